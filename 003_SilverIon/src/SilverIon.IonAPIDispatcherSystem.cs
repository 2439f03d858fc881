/*
 * Sends commands to the device's system.ion service over HTTP and turns each reply into a result
 * object that is raised through a matching public event. Most commands follow one path: a public
 * method builds a URL under m_BaseUrl ending in a tick count and passes it to SendIonAPICommand
 * with a private completion method. That method parses the XML reply into an IonAPIResult subtype,
 * setting FAIL on any exception, and queues a Post method through UIThread.Post; the Post method
 * raises the event only if it has subscribers. Firmware and license uploads drive HttpWebRequest
 * directly, streaming a file as multipart form data across two asynchronous callbacks that read
 * the file from a field. Events and Gps keep long-lived responses open, holding a multipart reader
 * in a field until StopEvents or StopGps clears it, and raise one event per part.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace SilverIon
{
    /// <summary>
    /// Each command is made of a public starter, a private completion callback, a private Post
    /// method and a public event, and only the Post method raises the event. Adding a command means
    /// adding all four and choosing an IonAPIResult subtype whose ParseXML matches the reply. The
    /// Post method's cast must name that same subtype.
    /// </summary>
    public class IonAPIDispatcherSystem : IonAPIDispatcherBase
    {
        /// <summary>
        /// Raised with the result of an Echo call. Failed calls arrive here too, with ResultStatus
        /// set to FAIL.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler EchoResult;
        /// <summary>
        /// param and value are pasted into the query as name=value without escaping, so both must
        /// already be valid query text. For example, param "x" and value "1" give
        /// "?sel=echo&amp;x=1&amp;unused=&lt;ticks&gt;". Unlike most commands in this class, Echo
        /// forwards the caller's timeout to SendIonAPICommand.
        /// </summary>
        public void Echo(string param, string value, int timeout)
        {
            // The tick count in unused gives successive calls different URLs, so no response to an
            // identical earlier URL can be reused for them.
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=echo&" + param + "=" + value + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, false, client_EchoCompleted, null, timeout);
        }

        /// <summary>
        /// Callback shape shared by the simple commands. The transport status and the caller's
        /// private token are copied before any parsing, so both survive even when reading or
        /// parsing the body fails.
        /// </summary>
        private void client_EchoCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                // The response stream and the reader are both disposed when parsing finishes or
                // throws.
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    // The whole body is read into one string before parsing, so a reply that is
                    // not well-formed XML throws here and ends up in the catch.
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    // The status returned by ParseXML becomes ResultStatus. CallStatus keeps the
                    // value the transport delivered, so handlers must check the two separately.
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                // Any exception lands here, including a null webResponse reaching
                // GetResponseStream. The result is still dispatched, with FAIL in ResultStatus and
                // the original CallStatus.
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            // The result is handed to UIThread.Post instead of being raised here, so subscribers
            // run inside PostEchoResult whenever UIThread runs it, not inside this callback.
            UIThread.Post(PostEchoResult, result);
        }

        /// <summary>
        /// The as-cast turns anything that is not an IonAPIResult into null. With no subscribers,
        /// the result is dropped.
        /// </summary>
        private void PostEchoResult(object obj)
        {
            if (EchoResult != null)
            {
                EchoResult(obj as IonAPIResult);
            }
        }

        public event IonAPIDispatcher_ResultHandler RebootResult;
        /// <summary>
        /// device true adds id=-1 to the query:
        /// "/services/system.ion?action=reboot&amp;id=-1&amp;unused=&lt;ticks&gt;". False leaves
        /// the id out entirely. The six format slots are filled in order, so the id segment sits
        /// between the action and unused.
        /// </summary>
        public void Reboot(bool device)
        {
            Uri url = new Uri(m_BaseUrl, string.Format("{0}{1}{2}{3}{4}{5}", "/services/", "system.ion", "?action=reboot", device ? "&id=-1" : "", "&unused=", DateTime.Now.Ticks.ToString()));

            // Sent as a POST with a one-space body and no content type, through the overload that
            // takes no timeout.
            SendIonAPICommand(IonAPIHttpMethod.Post, url, " ", null, true, client_RebootCompleted, null);
        }

        /// <summary>
        /// Same parse-or-FAIL pattern as client_EchoCompleted, with a log line written before the
        /// result is queued.
        /// </summary>
        private void client_RebootCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request Reboot - Result received and ready to dispatch");

            UIThread.Post(PostRebootResult, result);
        }

        /// <summary>
        /// Subscribers receive the result as IonAPIResult, and they get null if the posted object
        /// has another type.
        /// </summary>
        private void PostRebootResult(object obj)
        {
            if (RebootResult != null)
            {
                RebootResult(obj as IonAPIResult);
            }
        }

        public event IonAPIDispatcher_ResultHandler IdentifyResult;
        /// <summary>
        /// duration is added only when it is positive. isOn true with duration 5 gives
        /// "?action=identify&amp;state=on&amp;duration=5&amp;unused=&lt;ticks&gt;". A duration of 0
        /// or below sends only the state.
        /// </summary>
        public void Identify(bool isOn, int duration)
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?action=identify&state=" + (isOn ? "on" : "off")
                + (duration > 0 ? "&duration=" + duration.ToString() : "")
                + "&unused=" + DateTime.Now.Ticks.ToString());

            // POST with a one-space body, like Reboot.
            SendIonAPICommand(IonAPIHttpMethod.Post, url, " ", null, true, client_IdentifyCompleted, null);
        }

        /// <summary>
        /// The reply is parsed as a plain IonAPIResult. No command-specific data is extracted.
        /// </summary>
        private void client_IdentifyCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request Identify - Result received and ready to dispatch");

            UIThread.Post(PostIdentifyResult, result);
        }

        /// <summary>
        /// Raises IdentifyResult on the UIThread-posted call, or does nothing when there are no
        /// subscribers.
        /// </summary>
        private void PostIdentifyResult(object obj)
        {
            if (IdentifyResult != null)
            {
                IdentifyResult(obj as IonAPIResult);
            }
        }

        /// <summary>
        /// Raised several times per upload. It fires once with Percentage 0, once per chunk read,
        /// once on a write failure, and once more with the final reply. If the request stream
        /// cannot be opened, a single ERROR result is raised instead.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler UpdateFirmwareResult;

        /// <summary>
        /// Holds the firmware file between UpdateFirmware and UpdateFirmware_RequestReady, which
        /// reads it only once the request stream is ready. A second UpdateFirmware call before that
        /// callback runs replaces it, so the earlier request would upload the newer file.
        /// </summary>
        private FileInfo m_FileInfo;
        /// <summary>
        /// Separator named in the Content-Type header and written in the part header and footer.
        /// All three must carry the same text for the body to split into the file part.
        /// </summary>
        private const string m_DataBoundary = "fileboundary";

        /// <summary>
        /// Builds the upload request by hand instead of using SendIonAPICommand, so the custom
        /// header, the no-cache header and the credentials are set here. Control continues in
        /// UpdateFirmware_RequestReady when the request stream is available.
        /// </summary>
        public void UpdateFirmware(FileInfo firmwareFile)
        {
            m_FileInfo = firmwareFile;
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?action=updatefirmware&unused=" + DateTime.Now.Ticks.ToString());

            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            // The x-ionsilverlight header is set here and set again on the same request object in
            // both callbacks.
            webRequest.Headers["x-ionsilverlight"] = "true";
            webRequest.Headers["Cache-Control"] = "no-cache";
            // Credentials are looked up for this exact URL with a null authentication type.
            webRequest.Credentials = Credentials.GetCredential(url, null);
            // The boundary parameter tells the server where the part written in
            // UpdateFirmware_RequestReady starts and ends.
            webRequest.ContentType = "multipart/form-data; boundary=" + m_DataBoundary;
            webRequest.Method = "POST";
            // The request itself is the async state, so each callback recovers it from AsyncState.
            webRequest.BeginGetRequestStream(new AsyncCallback(UpdateFirmware_RequestReady), webRequest);
        }

        /// <summary>
        /// Writes the multipart body in order: a header naming the form field File1, the raw file
        /// bytes in 4096-byte chunks, then the closing boundary. It posts progress along the way,
        /// closes the stream and only then requests the response.
        /// </summary>
        private void UpdateFirmware_RequestReady(IAsyncResult asyncResult)
        {
            // Progress results start as IN_PROGRESS and DELAYED, which tells them apart from the
            // final result that UpdateFirmware_ResponseReady creates separately.
            IonAPIResult_UpdateFirmware result = new IonAPIResult_UpdateFirmware();
            result.CallStatus = ION_API_CALL_STATUS.IN_PROGRESS;
            result.ResultStatus = ION_API_RESULT_STATUS.DELAYED;

            HttpWebRequest webRequest = asyncResult.AsyncState as HttpWebRequest;
            webRequest.Headers["x-ionsilverlight"] = "true";
            Stream webReqStream;
            try
            {
                // If the stream cannot be obtained, an ERROR/FAIL result is posted and the method
                // returns before the file is opened, so no response callback follows.
                webReqStream = webRequest.EndGetRequestStream(asyncResult);
            }
            catch (Exception)
            {
                result.CallStatus = ION_API_CALL_STATUS.ERROR;
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                UIThread.Post(PostUpdateFirmwareResult, result);
                return;
            }

            // The file is opened only after the request stream exists. The using block disposes it
            // even when a write fails.
            using (Stream fileStream = m_FileInfo.OpenRead())
            {
                try
                {
                    // Multipart form-data layout: "--" and the boundary, a Content-Disposition
                    // line with field name File1 and the file's Name, an octet-stream
                    // Content-Type, then a blank line before the bytes.
                    string dataHeader = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"File1\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", m_DataBoundary, m_FileInfo.Name);
                    byte[] dataHeaderBytes = Encoding.UTF8.GetBytes(dataHeader);

                    // The footer starts with CRLF to end the file bytes. The boundary then carries
                    // a trailing "--", which marks it as the last one.
                    string dataFooter = string.Format("\r\n--{0}--\r\n", m_DataBoundary);
                    byte[] dataFooterBytes = Encoding.UTF8.GetBytes(dataFooter);

                    {
                        // A 0% report is posted before any bytes are written.
                        result.Percentage = 0;
                        UIThread.Post(PostUpdateFirmwareResult, result);
                    }

                    webReqStream.Write(dataHeaderBytes, 0, dataHeaderBytes.Length);


                    byte[] buffer = new Byte[4096];
                    int bytesRead = 0;
                    // total is read once. For an empty file the first Read returns 0, so the loop
                    // body never runs and the division below never sees a zero total.
                    long total = fileStream.Length;
                    while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // The percentage comes from the position after the read, so it counts
                        // bytes read rather than bytes already sent. For a 10000-byte file, the
                        // first chunk gives 4096 / 10000 * 100 = 40.96, rounded to two places and
                        // then truncated to 40 by the uint cast. The last chunk gives 100.
                        decimal percent = Math.Round(((decimal)fileStream.Position / (decimal)total) * 100, 2);
                        result.Percentage = (uint)percent;
                        // Each report posts the same result instance, so a handler that reads
                        // Percentage later may see a value from a newer chunk.
                        UIThread.Post(PostUpdateFirmwareResult, result);

                        webReqStream.Write(buffer, 0, bytesRead);
                        // Each chunk is flushed before the next read.
                        webReqStream.Flush();
                    }

                    // The closing boundary is written only after the last chunk.
                    webReqStream.Write(dataFooterBytes, 0, dataFooterBytes.Length);
                }
                catch (Exception)
                {
                    // A read or write failure posts ERROR/FAIL. Execution then still falls through
                    // to closing the stream and requesting the response, so
                    // UpdateFirmware_ResponseReady delivers one more result.
                    result.CallStatus = ION_API_CALL_STATUS.ERROR;
                    result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                    UIThread.Post(PostUpdateFirmwareResult, result);
                }
            }
            // Closing the request stream completes the body. The response is requested only after
            // that.
            webReqStream.Close();

            webRequest.BeginGetResponse(new AsyncCallback(UpdateFirmware_ResponseReady), webRequest);
        }

        /// <summary>
        /// Builds a new result with no private token and no percentage. A 200 status marks it
        /// COMPLETED and parses the reply, any other status that comes back marks it ERROR, and any
        /// exception marks it ERROR/FAIL.
        /// </summary>
        private void UpdateFirmware_ResponseReady(IAsyncResult asyncResult)
        {
            IonAPIResult_UpdateFirmware result = new IonAPIResult_UpdateFirmware();

            try
            {
                HttpWebRequest webRequest = asyncResult.AsyncState as HttpWebRequest;
                webRequest.Headers["x-ionsilverlight"] = "true";
                // HttpWebRequest throws WebException for error statuses, so most failed uploads
                // reach the catch rather than the else branch.
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.EndGetResponse(asyncResult);

                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    result.CallStatus = ION_API_CALL_STATUS.COMPLETED;

                    Stream responseStream = webResponse.GetResponseStream();
                    StreamReader stmReader = new StreamReader(responseStream);
                    // The reply is read into one string before parsing, so malformed XML throws
                    // into the catch after CallStatus was already set to COMPLETED, and the catch
                    // then overwrites it with ERROR.
                    string buffer = stmReader.ReadToEnd();

                    XDocument xmlDoc = XDocument.Parse(buffer);
                    result.ParseXML(xmlDoc);
                }
                else
                {
                    result.CallStatus = ION_API_CALL_STATUS.ERROR;
                }
            }
            catch (Exception)
            {
                result.CallStatus = ION_API_CALL_STATUS.ERROR;
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            // Logged whether the upload succeeded or failed.
            App.Log("Request UpdateFirmwqre - Result received and ready to dispatch");

            UIThread.Post(PostUpdateFirmwareResult, result);
        }

        /// <summary>
        /// Both progress results and the final result are IonAPIResult_UpdateFirmware, so one cast
        /// serves all of them.
        /// </summary>
        private void PostUpdateFirmwareResult(object obj)
        {
            if (UpdateFirmwareResult != null)
            {
                UpdateFirmwareResult(obj as IonAPIResult_UpdateFirmware);
            }
        }

        /// <summary>
        /// Raised with the final result of a license upload, or with an ERROR result when the
        /// request stream cannot be opened.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler UpdateLicensePackageResult;

        /// <summary>
        /// Read by UpdateLicensePackage_RequestReady. It is separate from m_FileInfo, so a firmware
        /// upload and a license upload in flight at the same time keep their own files.
        /// </summary>
        private FileInfo m_FileInfoPackage;
        /// <summary>
        /// Holds the same text as m_DataBoundary. The license upload's Content-Type and part header
        /// use m_DataBoundary while its footer uses this constant, so changing either constant
        /// alone would leave the body's boundaries mismatched.
        /// </summary>
        private const string m_DataPackageBoundary = "fileboundary";

        /// <summary>
        /// Same hand-built multipart POST as UpdateFirmware, against action=licensingpackage.
        /// Control continues in UpdateLicensePackage_RequestReady.
        /// </summary>
        public void UpdateLicensePackage(FileInfo licensePackageFile)
        {
            m_FileInfoPackage = licensePackageFile;
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?action=licensingpackage&unused=" + DateTime.Now.Ticks.ToString());

            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            webRequest.Headers["x-ionsilverlight"] = "true";
            webRequest.Headers["Cache-Control"] = "no-cache";
            webRequest.Credentials = Credentials.GetCredential(url, null);
            webRequest.ContentType = "multipart/form-data; boundary=" + m_DataBoundary;
            webRequest.Method = "POST";
            webRequest.BeginGetRequestStream(new AsyncCallback(UpdateLicensePackage_RequestReady), webRequest);
        }

        /// <summary>
        /// This mirrors UpdateFirmware_RequestReady but posts no progress reports. Percentage is
        /// updated on the object, yet only the final result from the response callback is
        /// dispatched, or an ERROR result when the request stream cannot be opened.
        /// </summary>
        private void UpdateLicensePackage_RequestReady(IAsyncResult asyncResult)
        {
            // Starts as INVALID/INVALID. Within this method the object is posted only after both
            // statuses have been set to ERROR/FAIL.
            IonAPIResult_UpdateLicensePackage result = new IonAPIResult_UpdateLicensePackage();
            result.CallStatus = ION_API_CALL_STATUS.INVALID;
            result.ResultStatus = ION_API_RESULT_STATUS.INVALID;

            HttpWebRequest webRequest = asyncResult.AsyncState as HttpWebRequest;
            webRequest.Headers["x-ionsilverlight"] = "true";
            Stream webReqStream;
            try
            {
                webReqStream = webRequest.EndGetRequestStream(asyncResult);
            }
            catch (Exception)
            {
                result.CallStatus = ION_API_CALL_STATUS.ERROR;
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                UIThread.Post(PostUpdateLicensePackageResult, result);
                return;
            }

            // The file is opened only after the request stream is obtained, and disposed when the
            // block ends.
            using (Stream fileStream = m_FileInfoPackage.OpenRead())
            {
                try
                {
                    // Same header layout as the firmware upload, with the package file's Name as
                    // filename and field name File1.
                    string dataHeader = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"File1\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", m_DataBoundary, m_FileInfoPackage.Name);
                    byte[] dataHeaderBytes = Encoding.UTF8.GetBytes(dataHeader);

                    string dataFooter = string.Format("\r\n--{0}--\r\n", m_DataPackageBoundary);
                    byte[] dataFooterBytes = Encoding.UTF8.GetBytes(dataFooter);

                    {
                        result.Percentage = 0;
                    }

                    webReqStream.Write(dataHeaderBytes, 0, dataHeaderBytes.Length);


                    byte[] buffer = new Byte[4096];
                    int bytesRead = 0;
                    long total = fileStream.Length;
                    // Percentage is computed as in the firmware loop. For example, after 8192 of
                    // 20000 bytes it gives 40.96 and stores 40.
                    while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        decimal percent = Math.Round(((decimal)fileStream.Position / (decimal)total) * 100, 2);
                        result.Percentage = (uint)percent;

                        webReqStream.Write(buffer, 0, bytesRead);
                        webReqStream.Flush();
                    }

                    webReqStream.Write(dataFooterBytes, 0, dataFooterBytes.Length);
                }
                catch (Exception)
                {
                    // After a failure the stream is still closed and the response still requested,
                    // so the response callback supplies the dispatched result.
                    result.CallStatus = ION_API_CALL_STATUS.ERROR;
                    result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                }
            }
            webReqStream.Close();

            // The request object travels as the async state into
            // UpdateLicensePackage_ResponseReady.
            webRequest.BeginGetResponse(new AsyncCallback(UpdateLicensePackage_ResponseReady), webRequest);
        }

        /// <summary>
        /// Mirrors UpdateFirmware_ResponseReady. A 200 status marks COMPLETED and parses the body,
        /// another returned status marks ERROR, and any exception marks ERROR/FAIL.
        /// </summary>
        private void UpdateLicensePackage_ResponseReady(IAsyncResult asyncResult)
        {
            IonAPIResult_UpdateLicensePackage result = new IonAPIResult_UpdateLicensePackage();

            try
            {
                HttpWebRequest request = asyncResult.AsyncState as HttpWebRequest;
                request.Headers["x-ionsilverlight"] = "true";

                HttpWebResponse response = (HttpWebResponse)request.EndGetResponse(asyncResult);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    result.CallStatus = ION_API_CALL_STATUS.COMPLETED;

                    // For a 200 reply that is not XML, XDocument.Parse throws, and the catch turns
                    // the COMPLETED set just above into ERROR/FAIL.
                    var buffer = new StreamReader(response.GetResponseStream()).ReadToEnd();

                    XDocument xmlResult = XDocument.Parse(buffer);
                    result.ParseXML(xmlResult);
                }
                else
                {
                    result.CallStatus = ION_API_CALL_STATUS.ERROR;
                }
            }
            catch (Exception)
            {
                result.CallStatus = ION_API_CALL_STATUS.ERROR;
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request UpdateLicensePackage - Result received and ready to dispatch");

            UIThread.Post(PostUpdateLicensePackageResult, result);
        }

        /// <summary>
        /// Casts to IonAPIResult_UpdateLicensePackage, the only type posted for this command.
        /// </summary>
        private void PostUpdateLicensePackageResult(object obj)
        {
            if (UpdateLicensePackageResult != null)
            {
                UpdateLicensePackageResult(obj as IonAPIResult_UpdateLicensePackage);
            }
        }

        public event IonAPIDispatcher_ResultHandler SysInfoResult;
        /// <summary>
        /// sysInfoPart is inserted unescaped as the source value, and compressed=false is sent on
        /// every call.
        /// </summary>
        public void SysInfo(string sysInfoPart)
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=sysinfo&source=" + sysInfoPart + "&compressed=false" + "&unused=" + DateTime.Now.Ticks.ToString());

            // GET with the flag set to true, unlike the other GET queries except Events and Gps.
            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, true, client_SysInfoCompleted, null);
        }

        private void client_SysInfoCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // The reply is parsed by IonAPIResult_SysInfo, and PostSysInfoResult casts to that
            // type for handlers.
            IonAPIResult_SysInfo result = new IonAPIResult_SysInfo();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request SysInfo - Result received and ready to dispatch");

            UIThread.Post(PostSysInfoResult, result);
        }

        private void PostSysInfoResult(object obj)
        {
            if (SysInfoResult != null)
            {
                SysInfoResult(obj as IonAPIResult_SysInfo);
            }
        }

        /// <summary>
        /// EventsResult reports the state of the event stream itself. EventPartResult carries one
        /// parsed message per multipart part.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler EventsResult;
        public event IonAPIDispatcher_ResultHandler EventPartResult;

        /// <summary>
        /// subscriptions is appended as raw query text after "sel=events&amp;", so it must already
        /// be in name=value form, such as "a=1&amp;b=2".
        /// </summary>
        public void Events(string subscriptions)
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=events&" + subscriptions + "&unused=" + DateTime.Now.Ticks.ToString());

            // The keep-alive variant also hands the callback the HttpWebRequest, which
            // Events_ResponseReady passes on to the multipart reader.
            SendIonAPICommandKeepAlive(IonAPIHttpMethod.Get, url, null, null, true, Events_ResponseReady, null);
        }

        /// <summary>
        /// One reader per dispatcher. It is created on the first accepted Events response and
        /// reused until StopEvents sets it to null.
        /// </summary>
        private IonAPIHelperMultipart m_EventReader;
        /// <summary>
        /// Stops and forgets the reader, so the next accepted response builds a new one and
        /// attaches its part handler again. With no reader, the call does nothing.
        /// </summary>
        public void StopEvents()
        {
            if (m_EventReader != null)
            {
                m_EventReader.Stop();
                m_EventReader = null;
            }
        }

        /// <summary>
        /// Streams only when the status is 200 and the content type contains
        /// multipart/x-mixed-replace. Anything else, or an exception, is reported as FAIL on
        /// EventsResult.
        /// </summary>
        private void Events_ResponseReady(HttpWebRequest webRequest, HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    // A 200 reply with another content type is not read, and its body stream is
                    // closed at once.
                    if (webResponse.ContentType.IndexOf("multipart/x-mixed-replace") == -1)
                    {
                        result.ResultStatus = ION_API_RESULT_STATUS.FAIL;

                        Stream stream = webResponse.GetResponseStream();
                        stream.Close();
                    }
                    else
                    {
                        result.ResultStatus = ION_API_RESULT_STATUS.OK;

                        // The PartResult handler is attached only when the reader is created, so
                        // reusing the reader never subscribes m_EventReader_PartResult twice.
                        if (m_EventReader == null)
                        {
                            m_EventReader = new IonAPIHelperMultipart();
                            m_EventReader.PartResult += new IonAPIHelper_MultipartHandler(m_EventReader_PartResult);
                        }

                        // Parts are split on the "--event" boundary. The true flag and the request
                        // are passed through unchanged.
                        m_EventReader.ReadParts("--event", webResponse.GetResponseStream(), true, webRequest);
                    }
                }
                else
                {
                    result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request Events - Result received and ready to dispatch");

            // EventsResult gets OK once reading has started, or FAIL. Individual events arrive
            // separately on EventPartResult.
            UIThread.Post(PostEventsResult, result);
        }

        /// <summary>
        /// A null part is reported on EventsResult as ERROR/FAIL. A non-null part must contain both
        /// "&lt;?xml" and "&lt;/ionrsp&gt;", or it is dropped without any event.
        /// </summary>
        private void m_EventReader_PartResult(byte[] bytePart)
        {
            if (bytePart != null)
            {
                string strPart = Encoding.UTF8.GetString(bytePart, 0, bytePart.Length);

                int beginTag = strPart.IndexOf("<?xml");
                int endTag = strPart.IndexOf("</ionrsp>");
                if (beginTag != -1 && endTag != -1)
                {
                    IonAPIResult_EventPart result = new IonAPIResult_EventPart();
                    result.CallStatus = ION_API_CALL_STATUS.COMPLETED;
                    result.ResultStatus = ION_API_RESULT_STATUS.OK;

                    // The added 9 is the length of "</ionrsp>", so the closing tag is kept. With
                    // "<?xml" at index 10 and "</ionrsp>" at 50, Substring(10, 49) covers indexes
                    // 10 through 58, the tag's last character.
                    strPart = strPart.Substring(beginTag, endTag - beginTag + 9);
                    // Text before the declaration and after the first closing tag is cut away, so
                    // XDocument.Parse sees only the response document.
                    XDocument xmlDoc = XDocument.Parse(strPart);
                    result.ParseXML(xmlDoc);

                    UIThread.Post(PostEventPartResult, result);
                }
            }
            else
            {
                IonAPIResult result = new IonAPIResult();
                result.CallStatus = ION_API_CALL_STATUS.ERROR;
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                UIThread.Post(PostEventsResult, result);
            }
        }

        /// <summary>
        /// Receives both the stream-level status from Events_ResponseReady and the ERROR result for
        /// a null part.
        /// </summary>
        private void PostEventsResult(object obj)
        {
            if (EventsResult != null)
            {
                EventsResult(obj as IonAPIResult);
            }
        }

        /// <summary>
        /// Carries IonAPIResult_EventPart objects, but handlers receive them typed as IonAPIResult.
        /// </summary>
        private void PostEventPartResult(object obj)
        {
            if (EventPartResult != null)
            {
                EventPartResult(obj as IonAPIResult);
            }
        }

        /// <summary>
        /// DiscoverResult and DiscoverOemResult both deliver IonAPIResult_Discover objects cast to
        /// IonAPIResult.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler DiscoverResult;
        public event IonAPIDispatcher_ResultHandler DiscoverOemResult;

        /// <summary>
        /// GET of sel=discover. Its callback also updates IonAPIConfiguration.
        /// </summary>
        public void Discover()
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=discover" + "&unused=" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, false, client_DiscoverCompleted, null);
        }

        /// <summary>
        /// Besides filling the result, a reply that parses stores its discover element in
        /// IonAPIConfiguration.
        /// </summary>
        private void client_DiscoverCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_Discover result = new IonAPIResult_Discover();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    // ParseXML runs first. If the reply lacks ionrsp/system.ion/discover, Element
                    // returns null and the next access throws NullReferenceException, so the catch
                    // replaces the parsed status with FAIL and the configuration is not updated.
                    result.ResultStatus = result.ParseXML(xmlDoc);

                    /* 
                     * Add feature set to global configuration 
                     * */
                    IonAPIConfiguration.SetDiscoveryData(xmlDoc.Element("ionrsp").Element("system.ion").Element("discover"));
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request Discover - Result received and ready to dispatch");

            UIThread.Post(PostDiscoverResult, result);
        }

        private void PostDiscoverResult(object obj)
        {
            if (DiscoverResult != null)
            {
                DiscoverResult(obj as IonAPIResult);
            }
        }

        /// <summary>
        /// Queries sel=discoveroem. The reply uses the same result type as Discover, but
        /// IonAPIConfiguration is left untouched.
        /// </summary>
        public void DiscoverOem()
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=discoveroem" + "&unused=" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, false, client_DiscoverOemCompleted, null);
        }

        /// <summary>
        /// Parse-or-FAIL like the other callbacks. No configuration is stored.
        /// </summary>
        private void client_DiscoverOemCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_Discover result = new IonAPIResult_Discover();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request Discover Oem - Result received and ready to dispatch");

            UIThread.Post(PostDiscoverOemResult, result);
        }

        private void PostDiscoverOemResult(object obj)
        {
            if (DiscoverOemResult != null)
            {
                DiscoverOemResult(obj as IonAPIResult);
            }
        }

        /* System Features */
        #region System Features
        public event IonAPIDispatcher_ResultHandler LicenseOptionsResult;
        /// <summary>
        /// GET of sel=licenseoptions. The reply is parsed by IonAPIResult_LicenseOptions.
        /// </summary>
        public void GetLicenseOptions()
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=licenseoptions" + "&unused=" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, false, client_LicenseOptionsCompleted, null);
        }

        /// <summary>
        /// The transport status and token are kept, and only the parse status is decided here.
        /// </summary>
        private void client_LicenseOptionsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_LicenseOptions result = new IonAPIResult_LicenseOptions();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request LicenseOptions - Result received and ready to dispatch");

            UIThread.Post(PostLicenseOptionsResult, result);
        }

        private void PostLicenseOptionsResult(object obj)
        {
            if (LicenseOptionsResult != null)
            {
                LicenseOptionsResult(obj as IonAPIResult);
            }
        }

        public event IonAPIDispatcher_ResultHandler FeatureOptionsResult;
        /// <summary>
        /// The query selects productdefinition. The reply is parsed by IonAPIResult_FeatureOptions.
        /// </summary>
        public void GetFeatureOptions()
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=productdefinition" + "&unused=" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, false, client_FeatureOptionsCompleted, null);
        }

        /// <summary>
        /// Handlers receive the IonAPIResult_FeatureOptions instance typed as IonAPIResult.
        /// </summary>
        private void client_FeatureOptionsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_FeatureOptions result = new IonAPIResult_FeatureOptions();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request FeatureOptions - Result received and ready to dispatch");

            UIThread.Post(PostFeatureOptionsResult, result);
        }

        private void PostFeatureOptionsResult(object obj)
        {
            if (FeatureOptionsResult != null)
            {
                FeatureOptionsResult(obj as IonAPIResult);
            }
        }

        public event IonAPIDispatcher_ResultHandler UpdateFeatureOptionsResult;
        /// <summary>
        /// Sends the whole collection in one text/xml POST body. An empty collection still sends
        /// the wrapper elements, with no feature entries.
        /// </summary>
        public void UpdateFeatureOptions(ObservableCollection<FeatureOption> features)
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?action=updateproductdefinition" + "&unused=" + DateTime.Now.Ticks.ToString());

            StringBuilder body = new StringBuilder();
            body.Append("<system.ion><updateproductdefinition>");
            foreach (FeatureOption feature in features)
            {
                // Type and Enabled are written through their ToString output into single-quoted
                // attributes, without XML escaping. A Type of 3 and a bool Enabled of true produce
                // <feature id='3' enabled='True'/>.
                body.AppendFormat("<feature id='{0}' enabled='{1}'/>", feature.Type, feature.Enabled);
            }
            body.Append("</updateproductdefinition></system.ion>");

            SendIonAPICommand(IonAPIHttpMethod.Post, url, body.ToString(), "text/xml", true, client_UpdateFeatureOptionsCompleted, null);
        }

        /// <summary>
        /// The reply is parsed as a plain IonAPIResult, so only success or failure reaches the
        /// handler.
        /// </summary>
        private void client_UpdateFeatureOptionsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request UpdateFeatureOptions - Result received and ready to dispatch");

            UIThread.Post(PostUpdateFeatureOptionsResult, result);
        }

        private void PostUpdateFeatureOptionsResult(object obj)
        {
            if (UpdateFeatureOptionsResult != null)
            {
                UpdateFeatureOptionsResult(obj as IonAPIResult);
            }
        }
        #endregion

        public event IonAPIDispatcher_ResultHandler TestMailServerResult;
        /// <summary>
        /// Every argument, including both passwords, goes into the query string of a POST with a
        /// one-space body.
        /// </summary>
        public void TestMailServer(
            string primaryAddress, int primaryPort, string primaryUsername, string primaryPassword, bool primaryEncrypted,
            string secondaryAddress, int secondaryPort, string secondaryUsername, string secondaryPassword, bool secondaryEncrypted,
            string from, string to)
        {
            // Each password is UTF-8 encoded, Base64 encoded and then percent-escaped, because
            // Base64 output can hold '+', '/' and '=', which carry meaning in a query string. For
            // example, "a" becomes "YQ==" and then "YQ%3D%3D". A null password makes GetBytes
            // throw before any request is sent.
            string encodedPrimaryPwd = Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(primaryPassword)));
            string encodedSecondPwd = Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(secondaryPassword)));

            // Addresses, usernames and the from and to values are inserted without escaping. The
            // ports format as plain integers, and the primary and secondary flags format as "True"
            // or "False" under encrypted and secondaryencrypted.
            Uri url = new Uri(m_BaseUrl, "/services/system.ion" +
                string.Format("?action=testmailserver" +
                    "&primaryaddress={0}&primaryport={1}&primaryusername={2}&primarypwd={3}" +
                    "&secondaryaddress={4}&secondaryport={5}&secondaryusername={6}&secondarypwd={7}" +
                    "&from={8}&to={9}&unused={10}" +
                    "&encrypted={11}&secondaryencrypted={12}",
                    primaryAddress, primaryPort, primaryUsername, encodedPrimaryPwd,
                    secondaryAddress, secondaryPort, secondaryUsername, encodedSecondPwd, 
                    from, to, DateTime.Now.Ticks.ToString(), primaryEncrypted, secondaryEncrypted)
                    );

            SendIonAPICommand(IonAPIHttpMethod.Post, url, " ", null, true, client_TestMailServerCompleted, null);
        }

        /// <summary>
        /// Parse-or-FAIL, then queued to PostTestMailServerResult.
        /// </summary>
        private void client_TestMailServerCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request Identify - Result received and ready to dispatch");

            UIThread.Post(PostTestMailServerResult, result);
        }

        private void PostTestMailServerResult(object obj)
        {
            if (TestMailServerResult != null)
            {
                TestMailServerResult(obj as IonAPIResult);
            }
        }

        /* Notifications */
        #region Notifications
        public event IonAPIDispatcher_ResultHandler AddNotificationResult;
        public event IonAPIDispatcher_ResultHandler RemoveNotificationResult;

        /// <summary>
        /// A null name becomes an empty name= value. The name itself is not escaped.
        /// </summary>
        public void AddNotification(string name)
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?action=addnotification&name="
                    + (name ?? string.Empty)
                    + "&unused=" + DateTime.Now.Ticks.ToString());

            // POST with a one-space body and a text/xml content type.
            SendIonAPICommand(IonAPIHttpMethod.Post, url, " ", "text/xml", true, client_AddNotificationCompleted, null);
        }

        private void client_AddNotificationCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // IonAPIResult_AddNotification keeps the parsed document, so
            // GetAddedNotificationComponent can read it after dispatch.
            IonAPIResult_AddNotification result = new IonAPIResult_AddNotification();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request AddNotification - Result received and ready to dispatch");

            UIThread.Post(PostAddNotificationResult, result);
        }

        /// <summary>
        /// Casts to IonAPIResult_AddNotification, so handlers can call
        /// GetAddedNotificationComponent after checking for null.
        /// </summary>
        private void PostAddNotificationResult(object obj)
        {
            if (AddNotificationResult != null)
            {
                AddNotificationResult(obj as IonAPIResult_AddNotification);
            }
        }

        /// <summary>
        /// Stores the reply document before delegating to the base parser, so the added component
        /// can still be read once the result reaches a handler.
        /// </summary>
        public class IonAPIResult_AddNotification : IonAPIResult
        {
            public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
            {
                XmlPayload = xmlResult;
                return base.ParseXML(xmlResult);
            }

            /// <summary>
            /// Returns the trimmed text of ionrsp/system.ion/addnotification. If an element on that
            /// path is missing, Element returns null, the next access throws, and null is returned
            /// instead.
            /// </summary>
            public string GetAddedNotificationComponent()
            {
                try
                {
                    return XmlPayload.Element("ionrsp").Element("system.ion").Element("addnotification").Value.Trim();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// component goes in as the id value without escaping. A null component concatenates as an
        /// empty string, the same outcome AddNotification gets from its ?? check.
        /// </summary>
        public void RemoveNotification(string component)
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?action=removenotification&id=" + component + "&unused=" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Post, url, " ", "text/xml", true, client_RemoveNotificationCompleted, null);
        }

        /// <summary>
        /// The reply is parsed into IonAPIResult_RemoveNotification, which keeps the document for
        /// GetRemovedNotificationComponent.
        /// </summary>
        private void client_RemoveNotificationCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_RemoveNotification result = new IonAPIResult_RemoveNotification();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request RemoveNotification - Result received and ready to dispatch");

            UIThread.Post(PostRemoveNotificationResult, result);
        }

        private void PostRemoveNotificationResult(object obj)
        {
            if (RemoveNotificationResult != null)
            {
                RemoveNotificationResult(obj as IonAPIResult_RemoveNotification);
            }
        }

        /// <summary>
        /// Same pattern as IonAPIResult_AddNotification: the document is kept before the base
        /// parser runs.
        /// </summary>
        public class IonAPIResult_RemoveNotification : IonAPIResult
        {
            public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
            {
                XmlPayload = xmlResult;
                return base.ParseXML(xmlResult);
            }

            /// <summary>
            /// Returns the trimmed text of ionrsp/system.ion/removenotification, or null when any
            /// element on that path is missing.
            /// </summary>
            public string GetRemovedNotificationComponent()
            {
                try
                {
                    return XmlPayload.Element("ionrsp").Element("system.ion").Element("removenotification").Value.Trim();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        /* Gps data provider */
        #region GPS related APIs

        public event IonAPIDispatcher_ResultHandler GpsResult;
        /// <summary>
        /// GpsResult reports the state of the GPS stream. GpsPartResult carries one parsed
        /// IonAPIResult_GpsPart per part.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler GpsPartResult;

        /// <summary>
        /// Opens a long-lived stream for sel=gps the same way Events opens the event stream.
        /// </summary>
        public void Gps()
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=gps" + "&unused=" + DateTime.Now.Ticks.ToString());

            SendIonAPICommandKeepAlive(IonAPIHttpMethod.Get, url, null, null, true, Gps_ResponseReady, null);
        }

        /// <summary>
        /// Created on the first accepted GPS response and reused until StopGps clears it.
        /// </summary>
        private IonAPIHelperMultipart m_GpsReader;
        /// <summary>
        /// Stops and forgets the reader, so the next accepted response creates a fresh one. With no
        /// reader, the call does nothing.
        /// </summary>
        public void StopGps()
        {
            if (m_GpsReader != null)
            {
                m_GpsReader.Stop();
                m_GpsReader = null;
            }
        }

        /// <summary>
        /// Same acceptance rule as Events_ResponseReady: a 200 status and a
        /// multipart/x-mixed-replace content type. Unlike that method, no log line is written here.
        /// </summary>
        private void Gps_ResponseReady(HttpWebRequest webRequest, HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    if (webResponse.ContentType.IndexOf("multipart/x-mixed-replace") == -1)
                    {
                        result.ResultStatus = ION_API_RESULT_STATUS.FAIL;

                        Stream stream = webResponse.GetResponseStream();
                        stream.Close();
                    }
                    else
                    {
                        result.ResultStatus = ION_API_RESULT_STATUS.OK;

                        // The part handler is attached only when the reader is created, so a
                        // reused reader keeps a single subscription.
                        if (m_GpsReader == null)
                        {
                            m_GpsReader = new IonAPIHelperMultipart();
                            m_GpsReader.PartResult += new IonAPIHelper_MultipartHandler(m_GpsReader_PartResult);
                        }

                        // Parts are split on the "--gps" boundary.
                        m_GpsReader.ReadParts("--gps", webResponse.GetResponseStream(), true, webRequest);
                    }
                }
                else
                {
                    result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            UIThread.Post(PostGpsResult, result);
        }

        /// <summary>
        /// Each non-null part is parsed whole with XElement.Parse, with no trimming to XML markers
        /// as the event handler does, so the part must be exactly one XML element. A null part is
        /// reported on GpsResult as ERROR/FAIL.
        /// </summary>
        private void m_GpsReader_PartResult(byte[] bytePart)
        {
            if (bytePart != null)
            {
                string strPart = Encoding.UTF8.GetString(bytePart, 0, bytePart.Length);

                IonAPIResult_GpsPart result = new IonAPIResult_GpsPart();
                result.CallStatus = ION_API_CALL_STATUS.COMPLETED;
                result.ResultStatus = ION_API_RESULT_STATUS.OK;

                XElement xmlValue = XElement.Parse(strPart);
                // This is the XElement overload of ParseXML, not the XDocument one used by the
                // other callbacks.
                result.ParseXML(xmlValue);

                UIThread.Post(PostGpsPartResult, result);
            }
            else
            {
                IonAPIResult result = new IonAPIResult();
                result.CallStatus = ION_API_CALL_STATUS.ERROR;
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;

                App.Log("Request Gps - Result received and ready to dispatch");

                UIThread.Post(PostGpsResult, result);
            }
        }

        /// <summary>
        /// Receives the stream-level status and the null-part ERROR result.
        /// </summary>
        private void PostGpsResult(object obj)
        {
            if (GpsResult != null)
            {
                GpsResult(obj as IonAPIResult);
            }
        }

        private void PostGpsPartResult(object obj)
        {
            if (GpsPartResult != null)
            {
                GpsPartResult(obj as IonAPIResult);
            }
        }

        #endregion

        #region Recorder management

        public event IonAPIDispatcher_ResultHandler CheckRecorderStorageResult;
        /// <summary>
        /// storagePath is inserted unescaped, and repair formats as "True" or "False". The POST
        /// carries an empty text/xml body rather than a single space.
        /// </summary>
        public void CheckRecorderStorage(string storagePath, bool repair)
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?action=checkrecorderstorage&storage=" + storagePath + "&repair=" + repair.ToString()
                + "&unused=" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Post, url, string.Empty, "text/xml", true, client_CheckRecorderStorageCompleted, null);
        }

        /// <summary>
        /// Parse-or-FAIL into a plain IonAPIResult.
        /// </summary>
        private void client_CheckRecorderStorageCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request CheckRecorderStorage - Result received and ready to dispatch");

            UIThread.Post(PostCheckRecorderStorageResult, result);
        }

        private void PostCheckRecorderStorageResult(object obj)
        {
            if (CheckRecorderStorageResult != null)
            {
                CheckRecorderStorageResult(obj as IonAPIResult);
            }
        }

        public event IonAPIDispatcher_ResultHandler CleanRecorderStorageResult;
        /// <summary>
        /// Builds the storage query under action=cleanrecorderstorage and posts an empty text/xml
        /// body.
        /// </summary>
        public void CleanRecorderStorage(string storagePath, bool repair)
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?action=cleanrecorderstorage&storage=" + storagePath
                + "&unused=" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Post, url, string.Empty, "text/xml", true, client_CleanRecorderStorageCompleted, null);
        }

        /// <summary>
        /// Same callback pattern as client_CheckRecorderStorageCompleted, dispatched to
        /// CleanRecorderStorageResult.
        /// </summary>
        private void client_CleanRecorderStorageCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request CheckRecorderStorage - Result received and ready to dispatch");

            UIThread.Post(PostCleanRecorderStorageResult, result);
        }

        private void PostCleanRecorderStorageResult(object obj)
        {
            if (CleanRecorderStorageResult != null)
            {
                CleanRecorderStorageResult(obj as IonAPIResult);
            }
        }

        #endregion
        #region Camera Discovery
        public event IonAPIDispatcher_ResultHandler DiscoverCamerasResult;
        /// <summary>
        /// Every query value is fixed: protocol=onvif, the networkvideotransmitter filter and
        /// timeout=30 are sent exactly as written.
        /// </summary>
        public void DiscoverDevices()
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=discoverdevices&protocol=onvif&filter=networkvideotransmitter&timeout=30&unused=" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, false, client_DiscoverDevicesCompleted, null);
        }

        /// <summary>
        /// The reply is parsed as IonAPIResult_Discover, but unlike client_DiscoverCompleted,
        /// nothing is stored in IonAPIConfiguration. The result goes to DiscoverCamerasResult.
        /// </summary>
        private void client_DiscoverDevicesCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_Discover result = new IonAPIResult_Discover();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request Discover - Result received and ready to dispatch");

            UIThread.Post(PostDiscoverCamerasResult, result);
        }

        private void PostDiscoverCamerasResult(object obj)
        {
            if (DiscoverCamerasResult != null)
            {
                DiscoverCamerasResult(obj as IonAPIResult);
            }
        }
        #endregion

        #region Camera capability discovery
        public event IonAPIDispatcher_ResultHandler DiscoverDeviceCapabilitiesResult;
        /// <summary>
        /// Protocol, address and port go into the query unescaped, while the device credentials
        /// travel in a text/xml body.
        /// </summary>
        public void DiscoverDeviceCapabilities(string protocol, string ipaddress, string port, string username, string password)
        {
            Uri url = new Uri(m_BaseUrl, string.Format("{0}{1}?action=DiscoverDeviceCapabilities&protocol={2}&ipaddress={3}&port={4}&unused={5}",
                "/services/", "system.ion", protocol, ipaddress, port, DateTime.Now.Ticks.ToString()));

            // The password is UTF-8 encoded and then Base64 encoded, and Base64 output contains no
            // XML markup characters. The username is inserted as given. A null password throws in
            // GetBytes before the request is sent.
            string usercreds = string.Format("<system.ion><discovery><username>{0}</username><password>{1}</password></discovery></system.ion>",
                username, Convert.ToBase64String(Encoding.UTF8.GetBytes(password)));

            SendIonAPICommand(IonAPIHttpMethod.Post, url, usercreds, "text/xml", true, client_DiscoverDeviceCapabilities, null);
        }

        /// <summary>
        /// The reply is parsed into IonAPIResult_DiscoverDeviceCapabilities, which is the type
        /// PostDiscoverDeviceCapabilities casts to.
        /// </summary>
        private void client_DiscoverDeviceCapabilities(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_DiscoverDeviceCapabilities result = new IonAPIResult_DiscoverDeviceCapabilities();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request AddNotification - Result received and ready to dispatch");

            UIThread.Post(PostDiscoverDeviceCapabilities, result);
        }

        private void PostDiscoverDeviceCapabilities(object obj)
        {
            if (DiscoverDeviceCapabilitiesResult != null)
            {
                DiscoverDeviceCapabilitiesResult(obj as IonAPIResult_DiscoverDeviceCapabilities);
            }
        }
        #endregion

        #region Display Identify 
        public event IonAPIDispatcher_ResultHandler IdentifyDisplaysResult;
        /// <summary>
        /// The tick count is appended as a bare query segment with no name:
        /// "?sel=identifydisplays&amp;&lt;ticks&gt;".
        /// </summary>
        public void IdentifyDisplays()
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=identifydisplays&" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, false, client_IdentifyDisplaysCompleted, null);
        }

        /// <summary>
        /// Parse-or-FAIL into a plain IonAPIResult, dispatched to IdentifyDisplaysResult.
        /// </summary>
        private void client_IdentifyDisplaysCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request IdentifyDisplays - Result received and ready to dispatch");

            UIThread.Post(PostIdentifyDisplaysResult, result);
        }

        private void PostIdentifyDisplaysResult(object obj)
        {
            if (IdentifyDisplaysResult != null)
            {
                IdentifyDisplaysResult(obj as IonAPIResult);
            }
        }
        #endregion

        #region Device sensor calibration
        public event IonAPIDispatcher_ResultHandler CalibrateSensorResult;
        /// <summary>
        /// sensorName is inserted unescaped. The request is a POST with a null body and content
        /// type, and its query uses sel= rather than action=.
        /// </summary>
        public void CalibrateSensor(string sensorName)
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=calibratesensorydevice&sensor=" + sensorName + "&" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Post, url, null, null, false, client_CalibrateSensorCompleted, null);
        }

        /// <summary>
        /// Parse-or-FAIL, then dispatched to CalibrateSensorResult.
        /// </summary>
        private void client_CalibrateSensorCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request CalibrateSensor - Result received and ready to dispatch");

            UIThread.Post(PostCalibrateSensorResult, result);
        }

        private void PostCalibrateSensorResult(object obj)
        {
            if (CalibrateSensorResult != null)
            {
                CalibrateSensorResult(obj as IonAPIResult);
            }
        }
        #endregion

        /* Useless DMP/DEX Arm */
        #region UselessArm
        public event IonAPIDispatcher_ResultHandler UselessArmResult;
        /// <summary>
        /// The password is wrapped in an XElement, which escapes XML special characters: "a&lt;b"
        /// is written as &lt;password&gt;a&amp;lt;b&lt;/password&gt;. The body is the document's
        /// ToString text, sent with a null content type.
        /// </summary>
        public void UselessArm(string password)
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=renderuseless&cmd=arm&" + DateTime.Now.Ticks.ToString());

            XDocument xmlDoc = new XDocument();
            xmlDoc.Add(new XElement("system.ion",
                new XElement("renderuseless",
                    new XElement("password", password))));

            SendIonAPICommand(IonAPIHttpMethod.Post, url, xmlDoc.ToString(), null, false, client_UselessArmCompleted, null);
        }

        /// <summary>
        /// Parse-or-FAIL into a plain IonAPIResult for UselessArmResult.
        /// </summary>
        private void client_UselessArmCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request UselessArm - Result received and ready to dispatch");

            UIThread.Post(PostUselessArmResult, result);
        }

        private void PostUselessArmResult(object obj)
        {
            if (UselessArmResult != null)
            {
                UselessArmResult(obj as IonAPIResult);
            }
        }
        #endregion

        /* Useless DMP/DEX Dearm */
        #region UselessDearm
        public event IonAPIDispatcher_ResultHandler UselessDearmResult;
        /// <summary>
        /// Same renderuseless selection as UselessArm with cmd=dearm. No body is sent.
        /// </summary>
        public void UselessDearm()
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=renderuseless&cmd=dearm&" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Post, url, null, null, false, client_UselessDearmCompleted, null);
        }

        /// <summary>
        /// Parse-or-FAIL, dispatched to UselessDearmResult.
        /// </summary>
        private void client_UselessDearmCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request UselessDearm - Result received and ready to dispatch");

            UIThread.Post(PostUselessDearmResult, result);
        }

        private void PostUselessDearmResult(object obj)
        {
            if (UselessDearmResult != null)
            {
                UselessDearmResult(obj as IonAPIResult);
            }
        }
        #endregion

        /* Useless DMP/DEX trigger */
        #region UselessTrigger
        public event IonAPIDispatcher_ResultHandler UselessTriggerResult;
        /// <summary>
        /// Same renderuseless selection with cmd=trigger. No body is sent.
        /// </summary>
        public void UselessTrigger()
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=renderuseless&cmd=trigger&" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Post, url, null, null, false, client_UselessTriggerCompleted, null);
        }

        /// <summary>
        /// Parse-or-FAIL, dispatched to UselessTriggerResult.
        /// </summary>
        private void client_UselessTriggerCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request UselessTrigger - Result received and ready to dispatch");

            UIThread.Post(PostUselessTriggerResult, result);
        }

        private void PostUselessTriggerResult(object obj)
        {
            if (UselessTriggerResult != null)
            {
                UselessTriggerResult(obj as IonAPIResult);
            }
        }
        #endregion

        #region CPU usage
        public event IonAPIDispatcher_ResultHandler CpuUsageResult;
        /// <summary>
        /// Asks paramlist for system.cpuusage, passing 2000 as the timeout argument to
        /// SendIonAPICommand.
        /// </summary>
        public void CpuUsage()
        {
            Uri url = new Uri(m_BaseUrl, "/services/system.ion?sel=paramlist&params=system.cpuusage&unused=" + DateTime.Now.Ticks.ToString());

            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, true, client_CpuUsageCompleted, null, 2000/*timeout*/);
        }


        /// <summary>
        /// Unlike most callbacks here, it writes no log line before queuing the result.
        /// </summary>
        private void client_CpuUsageCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream stream = webResponse.GetResponseStream())
                using (StreamReader stmReader = new StreamReader(stream))
                {
                    XDocument xmlDoc = XDocument.Parse(stmReader.ReadToEnd());
                    result.ResultStatus = result.ParseXML(xmlDoc);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            UIThread.Post(PostCpuUsageResult, result);
        }

        /// <summary>
        /// Raises CpuUsageResult with the parsed result, or does nothing when there are no
        /// subscribers.
        /// </summary>
        private void PostCpuUsageResult(object obj)
        {
            if (CpuUsageResult != null)
            {
                CpuUsageResult(obj as IonAPIResult);
            }
        }
        #endregion
    }
}
