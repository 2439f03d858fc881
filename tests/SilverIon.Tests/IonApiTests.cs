/*
 * Tests IonAPIController against FakeDevice, each test reading one request and its result. Every
 * test builds a fresh device and controller, swaps in a Handler that scripts the device's reply,
 * starts a call, and waits for the matching result event. It then checks the parsed result, the
 * static configuration caches the call fills, and the request text FakeDevice logged. Results are
 * posted through a plain SynchronizationContext, so they arrive on pool threads, and Wait turns
 * them into a blocking, bounded read. Dispose clears the security statics and stops the device,
 * because the tests run one after another and share that state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

// The dispatchers share statics (IonAPIController.GetInstance, credentials, logged-in flag, configuration caches).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SilverIon.Tests
{
    /// <summary>Drives IonAPIController as UIController creates it, its results posted through a plain
    /// SynchronizationContext, against FakeDevice.</summary>
    public class IonApiTests : IDisposable
    {
        private readonly FakeDevice m_Device = new FakeDevice();
        private readonly IonAPIController m_Api;

        public IonApiTests()
        {
            // Post on a plain SynchronizationContext queues callbacks to the thread pool. Result
            // events therefore fire on worker threads, not on the test thread.
            m_Api = new IonAPIController(m_Device.BaseUri) { UIThread = new SynchronizationContext() };
        }

        public void Dispose()
        {
            // Login state and credentials outlive the controller, so they are reset here;
            // otherwise a later test would start logged in or send old credentials.
            m_Api.Security.UserLoggedIn = false;
            m_Api.Security.Credentials.Reset();
            m_Device.Dispose();
        }

        /// <summary>Subscribes, calls, and returns the first result that passes until (bounded wait).</summary>
        private static T Wait<T>(Action<Action<T>> subscribe, Action call, Func<T, bool> until = null)
        {
            // A BlockingCollection lets events raised on pool threads be awaited from the test
            // thread.
            var results = new BlockingCollection<T>();
            // The handler is attached before call runs, so a result that comes back at once is not
            // lost.
            subscribe(results.Add);
            call();
            T result;
            do
            {
                // Each result gets its own 10 s bound. until skips results that are not final yet,
                // such as IN_PROGRESS updates during an upload.
                Assert.True(results.TryTake(out result, 10000), "no result within 10 s");
            } while (until != null && !until(result));
            return result;
        }

        private static void AssertOk(IonAPIResult result)
        {
            Assert.Equal(ION_API_CALL_STATUS.COMPLETED, result.CallStatus);
            Assert.Equal(ION_API_RESULT_STATUS.OK, result.ResultStatus);
        }

        private string Request(int index = 0)
        {
            // ElementAt enumerates the queue in enqueue order, so index 0 is the first request the
            // device received.
            return m_Device.Requests.ElementAt(index);
        }

        [Fact]
        public void Discover_SetsProductInfoOemAndFeatures()
        {
            // The test expects board.id and oem.id to map onto BoardType and OemId values, the
            // company param to IonAPIConfiguration.OEM, the feature to be enabled, and the
            // comma-separated PTZ list to be split into flags per source.
            m_Device.Handler = (c, body) => FakeDevice.Ok("<system.ion><discover><product.info board.id='6' product.id='0' oem.id='3'/>" +
                "<additional.infos><param name='company'>Northwind</param><param name='authenticationmethod'>TwoPassword</param></additional.infos>" +
                "<product><supported.features><feature id='reporting' enabled='true'/></supported.features></product>" +
                "<ptz.features><features source='videoinput_1'>PanTilt, Zoom</features></ptz.features></discover></system.ion>");

            // h.Invoke adapts the Action from Wait to the event's delegate type.
            var result = (IonAPIResult_Discover)Wait<IonAPIResult>(h => m_Api.System.DiscoverResult += h.Invoke, m_Api.System.Discover);

            AssertOk(result);
            Assert.Equal("TwoPassword", result.DiscoveryInfo["authenticationmethod"]);
            Assert.Equal(BoardType.BOARDINFO_BOARDID_R100, IonAPIConfiguration.BoardType);
            Assert.Equal(OemId.BOARDINFO_OEMID_SOLRONIX, IonAPIConfiguration.OEMId);
            Assert.Equal("Northwind", IonAPIConfiguration.OEM);
            Assert.True(IonAPIConfiguration.IsProductFeatureEnabled("reporting"));
            Assert.True(IonAPIConfiguration.IsPtzFeatureDefined("videoinput_1", PtzFeatures.Zoom));
            // The trailing '&' shows that more query parameters follow sel=discover. Only the
            // prefix is checked.
            Assert.StartsWith("GET /services/system.ion?sel=discover&", Request());
        }

        [Fact]
        public void LogIn_ReadsCurrentUser_RetriesA401ThenAsksForCredentials()
        {
            string password = "pw1";
            int refused = 0;
            // Only Basic credentials for admin whose password is the current password, a colon and
            // the phrase are accepted. Every other request gets a 401 with a Basic challenge.
            m_Device.Handler = (c, body) =>
            {
                string auth = c.Request.Headers["Authorization"];
                if (auth == "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:" + password + ":phrase")))
                {
                    return FakeDevice.Ok("<security.ion><users><user name='admin' role='administrator'/></users><roles><role name='administrator'/></roles></security.ion>");
                }
                // Requests without an Authorization header are not counted, so refused counts only
                // rejected credentials.
                if (auth != null)
                {
                    Interlocked.Increment(ref refused);
                }
                c.Response.StatusCode = 401;
                c.Response.AddHeader("WWW-Authenticate", "Basic realm=\"ion\"");
                return null;
            };
            m_Api.Security.Login("admin", "pw1", "phrase"); // two-password login: the passphrase rides on the password

            // While password is still "pw1", the login above satisfies the handler and CurrentUser
            // succeeds.
            var user = (IonAPIResult_Users)Wait<IonAPIResult>(h => m_Api.Security.CurrentUserResult += h.Invoke, m_Api.Security.CurrentUser);
            AssertOk(user);
            Assert.Equal("administrator", user.UsersList.Single().Role);

            // Logged in (as UIController_Security marks it), the device now refuses the credentials.
            m_Api.Security.UserLoggedIn = true;
            // From here on the handler expects "pw2", so the stored "pw1" credentials are refused.
            password = "pw2";
            var expired = new ManualResetEventSlim();
            m_Api.Security.UserCredentialsExpired += expired.Set;
            var roles = new BlockingCollection<IonAPIResult>();
            m_Api.Security.RolesResult += roles.Add;
            m_Api.Security.Roles();
            Assert.True(expired.Wait(10000), "credentials not asked for");
            // Two refusals mean the Roles call went out with the old credentials and was retried
            // once before UserCredentialsExpired fired. No RolesResult is raised while the call
            // waits.
            Assert.Equal(2, refused);
            Assert.Equal(0, roles.Count);

            // New credentials from the prompt send the queued call again.
            m_Api.Security.Login("admin", "pw2", "phrase");
            // Login with the new password makes the controller send the waiting Roles call again,
            // and only then is RolesResult raised.
            Assert.True(roles.TryTake(out IonAPIResult result, 10000), "queued call not sent again");
            AssertOk(result);
            Assert.Equal(new[] { "administrator" }, ((IonAPIResult_Roles)result).RolesList);
        }

        [Fact]
        public void Paramlist_IndexesComponentAndSubcomponentAttributes()
        {
            // The network component sits inside system, so its attribute is reached as
            // "system.network.dhcp".
            m_Device.Handler = (c, body) => FakeDevice.Ok("<configuration.ion><component name='system'><attributes><attribute name='hostname'>box1</attribute></attributes>" +
                "<component name='network'><attributes><attribute name='dhcp' possiblevalues='on,off' possiblevalueseparator=','>on</attribute></attributes></component>" +
                "</component></configuration.ion>");

            var result = (IonAPIResult_Paramlist)Wait<IonAPIResult>(h => m_Api.Configuration.ParamlistResult += h.Invoke, () => m_Api.Configuration.Paramlist("system.*", "token"));

            AssertOk(result);
            Assert.Equal("token", result.PrivateToken);
            Assert.Equal("box1", result.AttributeFromCurrentResult("system.hostname").Value);
            Assert.Equal("on,off", IonAPIConfiguration.Attribute("system.network.dhcp").PossibleVals);
            // Paramlist asks for possible values and measuring units along with the params
            // pattern.
            Assert.StartsWith("GET /services/configuration.ion?sel=paramlist&params=system.*&possiblevalues=true&measuringunits=true&", Request());
        }

        [Fact]
        public void Setparams_PostsTheChangesAndReadsTheSetList()
        {
            // setparams with format=text is answered with the set parameter names as plain text,
            // one per line.
            m_Device.Handler = (c, body) => FakeDevice.Ok("system.hostname\n");

            var result = (IonAPIResult_Setparams)Wait<IonAPIResult>(h => m_Api.Configuration.SetparamsResult += h.Invoke, () => m_Api.Configuration.Setparams("system.hostname=box2\r\n", true));

            AssertOk(result);
            // PrivateToken carries back whatever object was passed to Setparams, here the bool
            // true.
            Assert.Equal(true, result.PrivateToken);
            Assert.Equal(new[] { "system.hostname" }, result.ParamList.Keys);
            // Splitting only at the first newline keeps the request line apart from a body that
            // may contain newlines itself.
            string[] request = Request().Split(new[] { '\n' }, 2);
            Assert.StartsWith("POST /services/configuration.ion?action=setparams&format=text&", request[0]);
            // The change text is posted in a setparams element of an XML body. Trim removes the
            // CRLF that was passed in.
            Assert.Equal("system.hostname=box2", XDocument.Parse(request[1]).Root.Element("setparams").Value.Trim());
        }

        [Fact]
        public void Saveparams_PostsSaveOfAllParams()
        {
            AssertOk(Wait<IonAPIResult>(h => m_Api.Configuration.SaveparamsResult += h.Invoke, m_Api.Configuration.Saveparams));
            // The params=* query marks a save of all parameters.
            Assert.StartsWith("POST /services/configuration.ion?action=saveparams&params=*&", Request());
        }

        [Fact]
        public void Resetparams_PostsResetKeepingTheNetwork()
        {
            AssertOk(Wait<IonAPIResult>(h => m_Api.Configuration.ResetResult += h.Invoke, () => m_Api.Configuration.Reset(false)));
            // The bool is written with .NET's default ToString, so false appears as "False".
            Assert.StartsWith("POST /services/configuration.ion?action=resetparams&applytonetwork=False&", Request());
        }

        [Fact]
        public void Schema_AnswersComponentAndSubcomponentQueries()
        {
            // recorder has no subcomponents, while videoinput_1 has only recording.
            m_Device.Handler = (c, body) => FakeDevice.Ok("<configuration.ion><schema><component name='recorder'/>" +
                "<component name='videoinput_1'><subcomponent name='recording'><attribute name='enabled' access.role='2/2'/></subcomponent></component></schema></configuration.ion>");

            AssertOk(Wait<IonAPIResult>(h => m_Api.Configuration.SchemaResult += h.Invoke, m_Api.Configuration.ConfigurationSchema));

            // The schema lookups answer from what ConfigurationSchema parsed, and no further
            // request is made.
            Assert.True(m_Api.Configuration.IsSchemaComponentExist("recorder"));
            Assert.True(m_Api.Configuration.IsSchemaComponentExist("videoinput_1", "recording"));
            Assert.False(m_Api.Configuration.IsSchemaComponentExist("videoinput_1", "h264"));
            Assert.True(IonAPISchemaConfiguration.HasAttribute("videoinput_1", "enabled", true));
        }

        [Fact]
        public void LicenceAndFeatureOptions_AreReadAndMandatoryDependenciesDropped()
        {
            // One handler answers both calls and picks the reply by the sel value in the query.
            m_Device.Handler = (c, body) => c.Request.Url.Query.Contains("sel=licenseoptions")
                ? FakeDevice.Ok("<system.ion><licenseoptions><option name='Enable live stitching'>Yes</option></licenseoptions></system.ion>")
                : FakeDevice.Ok("<system.ion><productdefinition><feature id='reporting' mandatory='false' license='' enabled='true' dependencies='storage,gps'/>" +
                    "<feature id='storage' mandatory='true' license='' enabled='true' dependencies=''/><feature id='gps' mandatory='false' license='' enabled='false' dependencies=''/></productdefinition></system.ion>");

            var licence = (IonAPIResult_LicenseOptions)Wait<IonAPIResult>(h => m_Api.System.LicenseOptionsResult += h.Invoke, m_Api.System.GetLicenseOptions);
            AssertOk(licence);
            Assert.Equal("Yes", licence.LicOptions.Single().OptionValue);
            // The name arrives capitalized and is looked up in lowercase, so the test expects the
            // lookup to ignore case.
            Assert.True(IonAPIConfiguration.IsLicOptionValid("enable live stitching"));

            var features = (IonAPIResult_FeatureOptions)Wait<IonAPIResult>(h => m_Api.System.FeatureOptionsResult += h.Invoke, m_Api.System.GetFeatureOptions);
            AssertOk(features);
            FeatureOption reporting = features.FeatureOptions.Single(f => f.Type == "reporting");
            // storage is mandatory, so it is dropped from reporting's dependencies and only gps is
            // left.
            Assert.Equal(new[] { "gps" }, reporting.Dependencies);
            Assert.False(features.FeatureOptions.Single(f => f.Type == "gps").Enabled);
        }

        private static byte[] Event(string type)
        {
            // Each event part is a complete ionrsp document of its own, as the stream's parts
            // would be.
            return Encoding.UTF8.GetBytes(FakeDevice.Ok("<system.ion><events><event timestamp='2024-05-01T10:00:01Z' source='input_1' type='" + type + "'/></events></system.ion>"));
        }

        [Fact]
        public void EventStream_RaisesEachPartAsAnEvent()
        {
            // Both parts are written, and then the stream stays open until StopEvents or Dispose.
            m_Device.Handler = (c, body) => { m_Device.Stream(c, "event", Event("alarm"), Event("motion")); return null; };
            var parts = new BlockingCollection<IonAPIResult>();
            m_Api.System.EventPartResult += parts.Add;

            // EventsResult reports the stream as opened. The parts come separately through
            // EventPartResult.
            AssertOk(Wait<IonAPIResult>(h => m_Api.System.EventsResult += h.Invoke, () => m_Api.System.Events("subs_1=input_1=on")));

            // A plain SynchronizationContext posts to the thread pool, so the parts may come in either order.
            var types = new List<string>();
            while (types.Count < 2)
            {
                Assert.True(parts.TryTake(out IonAPIResult part, 10000), "no event part");
                types.Add(((IonAPIResult_EventPart)part).EventList.Single().Type);
            }
            // Sorting makes the check pass whichever order the pool delivered the parts in.
            Assert.Equal(new[] { "alarm", "motion" }, types.OrderBy(t => t));
            m_Api.System.StopEvents();
            Assert.StartsWith("GET /services/system.ion?sel=events&subs_1=input_1=on&", Request());
        }

        [Fact]
        public void FirmwareAndLicencePackageUpload_PostTheFileAsMultipart()
        {
            string file = Path.GetTempFileName();
            // The two halves give a 10000-character file whose start and end differ, so the whole
            // content must reach the body in order.
            string content = new string('x', 5000) + new string('y', 5000);
            File.WriteAllText(file, content);
            try
            {
                // The firmware upload may first report IN_PROGRESS results, and until waits past
                // them for the final one.
                AssertOk(Wait<IonAPIResult>(h => m_Api.System.UpdateFirmwareResult += h.Invoke, () => m_Api.System.UpdateFirmware(new FileInfo(file)),
                    r => r.CallStatus != ION_API_CALL_STATUS.IN_PROGRESS));
                AssertOk(Wait<IonAPIResult>(h => m_Api.System.UpdateLicensePackageResult += h.Invoke, () => m_Api.System.UpdateLicensePackage(new FileInfo(file))));
            }
            finally
            {
                File.Delete(file);
            }
            // The expected tail of each multipart body is the file name, the octet-stream part
            // header, the complete content, and the closing "fileboundary" marker.
            string part = "filename=\"" + Path.GetFileName(file) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n" + content + "\r\n--fileboundary--\r\n";
            Assert.StartsWith("POST /services/system.ion?action=updatefirmware&", Request(0));
            Assert.EndsWith(part, Request(0));
            Assert.StartsWith("POST /services/system.ion?action=licensingpackage&", Request(1));
            Assert.EndsWith(part, Request(1));
        }

        [Fact]
        public void Mjpeg_RaisesEachFrame()
        {
            // The frame starts with the JPEG start-of-image marker FF D8 and ends with
            // end-of-image FF D9.
            byte[] frame = { 0xFF, 0xD8, 1, 2, 3, 0xFF, 0xD9 };
            m_Device.Handler = (c, body) => { m_Device.Stream(c, "mjpegvideo", frame); return null; };

            var part = (IonAPIResult_MjpegPart)Wait<IonAPIResult>(h => m_Api.Media.MjpegPartResult += h.Invoke, () => m_Api.Media.Mjpeg("videoinput_1"));

            // ImageData must hold exactly the bytes of the part, with no boundary or header bytes.
            Assert.Equal(frame, part.MjpegPart.ImageData);
            m_Api.Media.MjpegStop();
            Assert.StartsWith("GET /services/media.ion?sel=mjpeg&source=videoinput_1&", Request());
        }

        [Fact]
        public void ClipInfo_ReadsClipsAndAlarms()
        {
            m_Device.Handler = (c, body) => FakeDevice.Ok("<media.ion><clipinfo success='true'><clip source='rec/List08/a.pcp' locked='True' start='2011-08-30T12:10:29.833Z' " +
                "end='2011-08-30T12:11:33.483Z' size='53098080'>clip1<alarms><alarm name='nm0' date='2011-08-30T12:10:33.490Z' state='on'/></alarms></clip></clipinfo></media.ion>");

            var result = (IonAPIResult_ClipInfo)Wait<IonAPIResult>(h => m_Api.Media.ClipInfoResult += h.Invoke, () => m_Api.Media.ClipInfo("source=videoinput_1"));

            AssertOk(result);
            IonAPIClip clip = result.ClipList().Single();
            Assert.Equal("rec/List08/a.pcp", clip.Source);
            Assert.True(clip.IsLocked);
            // DateTime equality compares ticks only, so this checks that the "Z" timestamp is kept
            // at its written time, milliseconds included.
            Assert.Equal(new DateTime(2011, 8, 30, 12, 11, 33, 483), clip.End);
            Assert.Equal(53098080, clip.Size);
            Assert.True(clip.ClipAlarms.Single().State);
        }

        [Fact]
        public void UnitManagement_QueriesAllUnitsAndOneUnit()
        {
            const string unit = "<unit uniqueid='7' displayname='Bus 7' type='Unit' parentid='1' producttype='R100' productname='R100' serialnumber='S7' " +
                "firmwareversion='5.1' macaddress='00:11:22:33:44:55' ipaddress='192.0.2.7' ionapiport='80' ionapiportsecure='443' ionapiusername='admin' " +
                "ionapipassword='pw' discoverystate='Unresponsive' discoverystatelastchanged='2024-05-01T10:00:00Z'/>";
            // Only the QueryAllUnits reply puts a group with id 1 before the unit.
            m_Device.Handler = (c, body) => FakeDevice.Ok("<unitmanagement.ion>" +
                (c.Request.Url.Query.Contains("sel=QueryAllUnits") ? "<unit uniqueid='1' displayname='Fleet' type='Group' parentid='0'/>" : "") + unit + "</unitmanagement.ion>");

            var all = (IonAPIResult_QueryAllUnits)Wait<IonAPIResult>(h => m_Api.UnitManagement.QueryAllUnitsResult += h.Invoke, () => m_Api.UnitManagement.QueryAllUnits(false));
            // The ids must come out in document order, the group first and then the unit.
            Assert.Equal(new uint[] { 1, 7 }, all.UnitList().Select(u => u.Id));
            var one = (IonAPIResult_QueryUnit)Wait<IonAPIResult>(h => m_Api.UnitManagement.QueryUnitResult += h.Invoke, () => m_Api.UnitManagement.QueryUnit(7));
            Assert.Equal(UnitDiscoveryState.Unresponsive, one.Unit().DiscoveryState);
            Assert.Equal(443, one.Unit().IonAPIPortSecure);

            // includegroups is written from the bool as "False".
            Assert.StartsWith("GET /services/unitmanagement.ion?sel=QueryAllUnits&includegroups=False&", Request(0));
            Assert.StartsWith("GET /services/unitmanagement.ion?sel=QueryUnit&uniqueid=7&", Request(1));

            AssertOk(Wait<IonAPIResult>(h => m_Api.UnitManagement.RemoveUnitsResult += h.Invoke, () => m_Api.UnitManagement.RemoveUnits(new List<string> { "7" })));
            string[] request = Request(2).Split(new[] { '\n' }, 2);
            Assert.StartsWith("POST /services/unitmanagement.ion?action=RemoveUnit&", request[0]);
            // RemoveUnits posts each id as a unit element under removeunit.
            Assert.Equal("7", (string)XDocument.Parse(request[1]).Root.Element("removeunit").Element("unit").Attribute("uniqueid"));
        }

        [Fact]
        public void OnDemandRecording_StartAndStopPostTheirResults()
        {
            AssertOk(Wait<IonAPIResult>(h => m_Api.Media.StartOnDemandRecordingResult += h.Invoke, () => m_Api.Media.StartOnDemandRecording("videoinput_1")));
            AssertOk(Wait<IonAPIResult>(h => m_Api.Media.StopOnDemandRecordingResult += h.Invoke, () => m_Api.Media.StopOnDemandRecording("videoinput_1")));
            Assert.StartsWith("GET /services/media.ion?sel=startondemandrecording&sources=videoinput_1&", Request(0));
            Assert.StartsWith("GET /services/media.ion?sel=stopondemandrecording&sources=videoinput_1&", Request(1));
        }

        [Fact]
        public void TestMailServer_PasswordsReachTheDeviceIntact()
        {
            string primary = null, secondary = null;
            // QueryString decodes percent-escapes, so the captured values are what the device
            // would see.
            m_Device.Handler = (c, body) => { primary = c.Request.QueryString["primarypwd"]; secondary = c.Request.QueryString["secondarypwd"]; return FakeDevice.Ok(""); };

            // "~~~" is "fn5+" in Base64; a bare '+' in the query arrives as a space.
            AssertOk(Wait<IonAPIResult>(h => m_Api.System.TestMailServerResult += h.Invoke,
                () => m_Api.System.TestMailServer("smtp1", 25, "u1", "~~~", false, "smtp2", 587, "u2", "pw", true, "a@example.com", "b@example.com")));

            // '+' surviving as '+' shows that the client percent-encoded the Base64 password in
            // the query.
            Assert.Equal("fn5+", primary);
            // The secondary password is also expected in its Base64 form.
            Assert.Equal("cHc=", secondary);
        }

        [Fact]
        public void GpsPart_ReadsDotDecimalsWhateverTheCulture()
        {
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so parsing with the current culture
            // would misread values like "45.5".
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var gps = new IonAPIResult_GpsPart();
                Assert.Equal(ION_API_RESULT_STATUS.OK, gps.ParseXML(XElement.Parse("<gps acc='0.5' lat='45.5' long='-73.6' speed='12.25' status='Online' ticks='0'/>")));
                Assert.Equal(45.5, gps.GpsPosition.Latitude);
                Assert.Equal(-73.6, gps.GpsPosition.Longitude);
            }
            finally
            {
                // The thread is reused by the test runner, so its culture is restored even when an
                // assertion fails.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SolronixDeviceStatus_ReadsFaultsAndCameras()
        {
            // The timestamp is sent as DateTime ticks, and the position as "latitude,longitude".
            m_Device.Handler = (c, body) => FakeDevice.Ok("<solronix.ion><devicestatus deviceid='7' timestamp='" + new DateTime(2024, 5, 1).Ticks + "' position='45.5,-73.6' " +
                "systemfault='false' gpsfault='true' storagefault='false' recordingfault='false'><camerastatus name='Front' fault='true'/></devicestatus></solronix.ion>");

            // This result event is typed, so Wait yields the concrete result type without a cast.
            var result = Wait<IonAPIResult_QueryDeviceStatus>(h => m_Api.DeviceSOLRONIX.QueryDeviceStatusResult += h.Invoke, () => m_Api.DeviceSOLRONIX.QueryDeviceStatus(7));

            AssertOk(result);
            Assert.Equal(7, result.OperationalStatus.DeviceId);
            Assert.True(result.OperationalStatus.GpsFault);
            Assert.False(result.OperationalStatus.StorageFault);
            // Front is the only camera with fault='true', so Single finds exactly one.
            Assert.Equal("Front", result.OperationalStatus.CameraFault.Single(cam => cam.Fault).Name);
            Assert.StartsWith("GET /services/solronix.ion?sel=querydevicestatus&deviceid=7&", Request());
        }

        [Fact]
        public void MaintenanceAndScheduledDownloads_AreQueriedAndAdded()
        {
            // Start and end are sent as UTC ticks, eight hours apart.
            DateTime start = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc), end = start.AddHours(8);
            string span = "start='" + start.Ticks + "' end='" + end.Ticks + "'";
            // The reply is chosen by the query: the maintenance query, the add action, or anything
            // else, which here is the scheduled download query.
            m_Device.Handler = (c, body) =>
                c.Request.Url.Query.Contains("sel=querydevicemaintenance") ? FakeDevice.Ok("<solronix.ion><maintenance uniqueid='3' deviceid='7' " + span + " details='Brakes &amp;amp; tyres'/></solronix.ion>")
                : c.Request.Url.Query.Contains("action=addscheduleddownload") ? FakeDevice.Ok("<solronix.ion><scheduleddownload uniqueid='11'/></solronix.ion>")
                : FakeDevice.Ok("<solronix.ion><scheduleddownload uniqueid='11' description='Shift 1' deviceid='7' " + span + " highpriority='True' state='InProgress' " +
                    "percent='40' created='0' started='0' completed='0'><videoinput name='videoinput_1' friendlyname='Front'/></scheduleddownload></solronix.ion>");

            var maintenance = Wait<IonAPIResult_QueryDeviceMaintenance>(h => m_Api.DeviceSOLRONIX.QueryDeviceMaintenanceResult += h.Invoke, () => m_Api.DeviceSOLRONIX.QueryDeviceMaintenance(7, start, end));
            // The attribute holds "&amp;amp;", which XML parsing turns into "&amp;". Expecting "&"
            // means the client decodes the entity once more.
            Assert.Equal("Brakes & tyres", maintenance.MaintenanceHistory.Single().Details);
            // The end time read back from ticks must equal the DateTime that was sent.
            Assert.Equal(end, maintenance.MaintenanceHistory.Single().End);

            var added = Wait<IonAPIResult_AddScheduledDownload>(h => m_Api.DeviceSOLRONIX.AddScheduledDownloadResult += h.Invoke,
                () => m_Api.DeviceSOLRONIX.AddScheduledDownload(7, start, end, "Shift 1", true, new Dictionary<string, string> { { "videoinput_1", "Front" } }));
            // The add reply carries only the new uniqueid, which is read into UniqueIds.
            Assert.Equal(new long[] { 11 }, added.UniqueIds);
            // Request 1 is the add, because the maintenance query was request 0. The dictionary is
            // posted as videoinput elements with friendlyname attributes.
            XElement posted = XElement.Parse(Request(1).Split(new[] { '\n' }, 2)[1]).Descendants("scheduleddownload").Single();
            Assert.Equal("Front", (string)posted.Element("videoinput").Attribute("friendlyname"));

            var queried = Wait<IonAPIResult_QueryScheduledDownload>(h => m_Api.DeviceSOLRONIX.QueryScheduledDownloadResult += h.Invoke, () => m_Api.DeviceSOLRONIX.QueryScheduledDownload(7));
            ScheduledDownload download = queried.ScheduledDownloads.Single();
            Assert.Equal(ScheduledDownloadState.InProgress, download.State);
            // VideoInputList maps each input name to its friendly name.
            Assert.Equal("Front", download.VideoInputList["videoinput_1"]);
        }

        [Fact]
        public void BuildReport_SendsTheSelectionAndReadsTheReportUrl()
        {
            // The URL is wrapped in spaces and newlines, so the expected value at 505 shows that
            // it is trimmed.
            m_Device.Handler = (c, body) => FakeDevice.Ok("<reporting.ion><buildreport>\n /reports/r1.pdf \n</buildreport></reporting.ion>");

            var result = (IonAPIResult_BuildReport)Wait<IonAPIResult>(h => m_Api.Reporting.BuildReportResult += h.Invoke,
                () => m_Api.Reporting.BuildReport(new Dictionary<string, string> { { "detaillevel", "systemdetailed" }, { "devices", "7" } }));

            AssertOk(result);
            Assert.Equal("/reports/r1.pdf", result.ReportUrl);
            // The selection is written to the query in the dictionary's insertion order.
            Assert.StartsWith("GET /services/reporting.ion?sel=buildreport&detaillevel=systemdetailed&devices=7&", Request());
        }

        [Fact]
        public void NonOkIonrsp_IsAFailWithItsErrorCode()
        {
            // A well-formed reply with stat='fail' still completes the call, but as a failure that
            // carries the err code.
            m_Device.Handler = (c, body) => FakeDevice.Reply("fail", "<err code='12'/>");

            IonAPIResult result = Wait<IonAPIResult>(h => m_Api.Security.AddUserResult += h.Invoke, () => m_Api.Security.AddUser("bob", "pw", "user"));

            Assert.Equal(ION_API_CALL_STATUS.COMPLETED, result.CallStatus);
            Assert.Equal(ION_API_RESULT_STATUS.FAIL, result.ResultStatus);
            // The error code is read from the err element into one IonResponses entry.
            Assert.Equal(12, result.IonResponses.Single().ErrorCode);
        }

        [Fact]
        public void BodyThatIsNotXml_IsAFail()
        {
            // The body is returned as text/xml but is not XML at all.
            m_Device.Handler = (c, body) => "Service Unavailable";

            // A body that cannot be parsed is expected to complete the call as FAIL, not as a call
            // ERROR.
            IonAPIResult result = Wait<IonAPIResult>(h => m_Api.System.SysInfoResult += h.Invoke, () => m_Api.System.SysInfo("cpu"));

            Assert.Equal(ION_API_CALL_STATUS.COMPLETED, result.CallStatus);
            Assert.Equal(ION_API_RESULT_STATUS.FAIL, result.ResultStatus);
        }

        [Fact]
        public void CallWithABody_ToADeviceThatRefusesTheConnection_IsAnError()
        {
            // The same port trick as FakeDevice, but nothing listens on the port afterwards, so a
            // connection is refused.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            m_Api.UnitManagement.BaseUrl = new Uri("http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/");
            probe.Stop();

            // RemoveUnits posts a body, so the failure comes while sending the request, and it
            // must come back as ERROR.
            IonAPIResult result = Wait<IonAPIResult>(h => m_Api.UnitManagement.RemoveUnitsResult += h.Invoke, () => m_Api.UnitManagement.RemoveUnits(new List<string> { "7" }));

            Assert.Equal(ION_API_CALL_STATUS.ERROR, result.CallStatus);
            Assert.Equal(ION_API_RESULT_STATUS.FAIL, result.ResultStatus);
        }

        [Fact]
        public void RefusedEventStream_IsAskedForAgainOnlyOnce()
        {
            // Every request, including the event stream, gets a 404 with an empty body.
            m_Device.Handler = (c, body) => { c.Response.StatusCode = 404; return ""; };
            var system = new UIController_System(m_Api);
            system.Start();
            try
            {
                system.EventsSubscribe();
                Thread.Sleep(2000);
                // After two seconds exactly two events requests are expected: the first and one
                // retry, with no further retries.
                Assert.Equal(2, m_Device.Requests.Count(r => r.StartsWith("GET /services/system.ion?sel=events&")));
            }
            finally
            {
                // Unsubscribe and Stop run in finally so that the UIController_System started here
                // does not keep running into later tests.
                system.EventsUnsubscribe();
                system.Stop();
            }
        }

        [Fact]
        public void CallThatTimesOut_IsCancelled()
        {
            // The handler holds the reply until Dispose or 10 s, longer than the 300 passed to
            // Echo, so the client gives up first.
            m_Device.Handler = (c, body) => { m_Device.Closing.Wait(10000); return FakeDevice.Ok(""); };

            IonAPIResult result = Wait<IonAPIResult>(h => m_Api.System.EchoResult += h.Invoke, () => m_Api.System.Echo("foo", "bar", 300));

            // A call that the client abandons is reported as CANCELLED and FAIL, not ERROR.
            Assert.Equal(ION_API_CALL_STATUS.CANCELLED, result.CallStatus);
            Assert.Equal(ION_API_RESULT_STATUS.FAIL, result.ResultStatus);
        }
    }
}
