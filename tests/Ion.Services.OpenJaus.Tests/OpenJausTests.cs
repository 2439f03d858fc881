/*
 * Integration tests of OpenJausService first register illuminator, system, PTZ, video, audio and
 * input pin services in the ServiceManager. They then start the service and act as the JAUS
 * process on its Unix sockets. Peer writes and reads frames made of four Int32 header fields
 * (command, target, instance, payload length) followed by the payload. Frames.Find picks the
 * newest ConfigUpdated frame for a target and instance. Tests check the device objects,
 * OpenJausService's health state and error codes, files under the temporary root, and events.
 * ServiceManager, EventManager and HealthCheckManager are process-wide singletons and the pid file
 * path is fixed, so tests run one at a time and Dispose tears down the peers, the service, the
 * registrations, the pid file and the root, in that order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ion.Framework;
using Ion.Framework.Core;
using Ion.Framework.Helpers;
using Ion.Framework.Point_to_Point;
using Ion.Framework.Service;
using Ion.Services.Core;
using Ion.Services.Media;
using Ion.Services.Media.Common;
using Ion.Services.Ports;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ion.Services.OpenJaus.Tests
{
    /// <summary>Each test starts the service on the device stand-ins in its own server root and plays the
    /// JAUS peer on its Unix sockets; the JAUS process stand-in stays idle (ION_JAUS_IDLE).</summary>
    public class OpenJausTests : IDisposable
    {
        /// <summary>
        /// A fixed path outside the test root that every test shares, so Dispose deletes it after
        /// each test.
        /// </summary>
        private const string PidFile = "/var/run/IonOpenJAUS.pid";
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "ion-openjaus-" + Guid.NewGuid().ToString("N").Substring(0, 12));
        /// <summary>
        /// Every connection a test opens, closed in Dispose before the service shuts down.
        /// </summary>
        private readonly List<Peer> m_Peers = new List<Peer>();
        /// <summary>
        /// Appended by the configuration-changed subscription under a lock, and read under the same
        /// lock, because events can arrive while a test is reading.
        /// </summary>
        private readonly List<ConfigurationChangedInfo> m_Changes = new List<ConfigurationChangedInfo>();
        /// <summary>
        /// Set only by Start. Dispose shuts the service down unless a test already did so and
        /// cleared this field.
        /// </summary>
        private OpenJausService m_Service;
        private Illuminator m_Illuminator;
        private SystemService m_System;
        private PtzManager m_Ptz;
        private VideoInputManager m_Video;
        private AudioInput m_Audio;

        public OpenJausTests()
        {
            Environment.SetEnvironmentVariable("ION_ROOT", m_Root);
            // No board description by default; tests that need one set it before Start.
            Environment.SetEnvironmentVariable("ION_BOARD", null);
            Environment.SetEnvironmentVariable("ION_JAUS_IDLE", "1");
            ServiceManager.GetInstance().Clear();
            // SystemReboot.Requests and LinuxHelper.Commands are static collections of recorded
            // calls, so calls from an earlier test would otherwise remain.
            SystemReboot.Requests.Clear();
            LinuxHelper.Commands.Clear();
            RegisterDevices();
            // Every ChangedList of a configuration-changed event is added to m_Changes, whoever
            // fired it, including the tests themselves.
            EventManager.GetInstance().Subscribe(new Listener(EventTopics.Configuration_ConfigurationChanged, (s, t, e) =>
            {
                lock (m_Changes) { m_Changes.AddRange((List<ConfigurationChangedInfo>)((EventManagerArgs)e)["ChangedList"]); }
            }));
        }

        public void Dispose()
        {
            m_Peers.ForEach(p => p.Dispose());
            m_Service?.Shutdown();
            ServiceManager.GetInstance().Clear();
            // File.Delete does nothing when no pid file was written.
            File.Delete(PidFile);
            Directory.Delete(m_Root, true);
        }

        /// <summary>
        /// Builds one illuminator attached to SystemService, a PTZ head at videoinput_1:0 whose
        /// Queries hold the values the service reads, two video inputs 1 and 2 with a sensor, a
        /// source and a P2P connection each, one MP3 audio input and four input pins. Each is
        /// registered under the name the service looks it up by.
        /// </summary>
        private void RegisterDevices()
        {
            ServiceManager manager = ServiceManager.GetInstance();
            m_Illuminator = new Illuminator("illuminator_1") { Type = 1, Mode = "Auto", Brightness = 40, BeamWidthEnabled = true, BeamWidth = 20, MaxBeamWidth = 60, AssociatedVideoInputId = 1, IsAlive = true };
            m_System = new SystemService { DeviceName = "Unknown", CpuUsage = 12, Temperature = 45, Illuminator = m_Illuminator };
            manager.Register("SystemService", m_System);
            m_Ptz = new PtzManager();
            m_Ptz.Positions["videoinput_1:0"] = new PtzPosition { Pan = 100, Tilt = -50, Zoom = 0 };
            // Keys are built from the axis; for pan they are maxpanvelocity, maxpanacceleration,
            // maxpandeceleration, panmotionprofile, panversion, ispanalive, panmotorstatus and
            // panvelocity.
            foreach (string axis in new[] { "pan", "tilt" })
            {
                m_Ptz.Queries["max" + axis + "velocity"] = 0.2;
                m_Ptz.Queries["max" + axis + "acceleration"] = 0.6;
                m_Ptz.Queries["max" + axis + "deceleration"] = 0.6;
                // A motion profile is three numbers separated by semicolons.
                m_Ptz.Queries[axis + "motionprofile"] = "0.1;0.5;0.5";
                m_Ptz.Queries[axis + "version"] = axis + "-1.2";
                m_Ptz.Queries["is" + axis + "alive"] = true;
                m_Ptz.Queries[axis + "motorstatus"] = "Comm:OK";
                m_Ptz.Queries[axis + "velocity"] = 0;
            }
            manager.Register("PtzManager", m_Ptz);
            m_Video = new VideoInputManager();
            foreach (string id in new[] { "1", "2" })
            {
                m_Video.Inputs["videoinput_" + id] = new VideoInput("videoinput_" + id)
                {
                    Enabled = true,
                    Sensor = new VideoSensor("videosensor_" + id)
                    {
                        IsAlive = true,
                        AvailableZoomModes = VideoSensorAvailableZoomModes.Analog | VideoSensorAvailableZoomModes.Mixed,
                        AvailableFocusModes = VideoSensorAvailableFocusModes.Auto | VideoSensorAvailableFocusModes.Manual,
                        SupportedImagingFeatures = ImagingFeatures.FEATURE_MANUAL_IRIS | ImagingFeatures.FEATURE_MANUAL_SHUTTER,
                        SupportedImagingMoveOptions = ImagingMoveOptions.OPTION_CONTINUOUS_MOVE | ImagingMoveOptions.OPTION_DISCRETE_MOVE,
                        ShutterSpeed = "1/30",
                        ShutterSpeedPossibleValues = "1/30,1/250,1/1000",
                    },
                    Source = new VideoSource("videosource_" + id) { Enabled = true, Resolution = "1920x1080", Profile = "main", BitRate = 4000, FrameRate = 30 },
                    P2P = new P2PConnection("p2pconnection_1") { DstAddress = "localhost", DstPort = 5000 },
                };
            }
            manager.Register("VideoInputManagerService", m_Video);
            AudioInputManager audio = new AudioInputManager();
            audio.Inputs["audioinput_1"] = m_Audio = new AudioInput { Codec = AudioCodecType.MP3 };
            manager.Register("AudioInputManagerService", audio);
            InputPinManager pins = new InputPinManager();
            // The index gives the names: the states on, off, on, on go to inputpin_1 through
            // inputpin_4.
            pins.Pins.AddRange(new[] { "on", "off", "on", "on" }.Select((state, i) => new InputPin("inputpin_" + (i + 1)) { State = state }));
            manager.Register("InputPinManager", pins);
        }

        /// <summary>
        /// Registers the service, writes its database and initializes it, asserting that both steps
        /// succeed. It keeps the service in m_Service for Set and Dispose, then raises the
        /// system-booted signal.
        /// </summary>
        private OpenJausService Start()
        {
            OpenJausService service = new OpenJausService();
            ServiceManager.GetInstance().Register("OpenJausService", service);
            Assert.True(service.InitializeDatabase(false, false));
            Assert.True(service.Initialize());
            m_Service = service;
            BoardInfoWrapper.RaiseSystemBooted();
            return service;
        }

        /// <summary>
        /// Connects to a service socket in OSHelper.TempDir, retrying while the service has not
        /// bound it yet, and records the peer so Dispose closes it.
        /// </summary>
        private Peer Connect(string socketName = "IonOpenJAUS.sock")
        {
            Peer peer = new Peer(Path.Combine(OSHelper.TempDir, socketName));
            m_Peers.Add(peer);
            return peer;
        }

        private string Database(string fileName)
        {
            return Path.Combine(m_Root, "database", fileName);
        }

        /// <summary>
        /// Read by service name, so these properties give the state set by whichever
        /// OpenJausService instance ran last.
        /// </summary>
        private static HealthCheckState Health
        {
            get { return HealthCheckManager.GetInstance()["OpenJausService"]; }
        }

        private static IList<string> ErrorCodes
        {
            get { return HealthCheckManager.GetInstance().GetErrorCodes("OpenJausService"); }
        }

        /// <summary>
        /// Waits up to 15 s until the pid file holds a number naming a live process. A file still
        /// naming an exited process is not accepted, so after a restart the method returns only the
        /// new pid.
        /// </summary>
        private static int JausPid()
        {
            int pid = -1;
            // The lambda writes pid through its out argument, so pid holds the number parsed on
            // the check that succeeded.
            WaitFor(() => File.Exists(PidFile) && int.TryParse(File.ReadAllText(PidFile), out pid) && Running(pid));
            return pid;
        }

        /// <summary>
        /// Process.GetProcessById throws ArgumentException when no process has that id; the using
        /// disposes the Process it returns.
        /// </summary>
        private static bool Running(int pid)
        {
            try
            {
                using (Process.GetProcessById(pid)) { return true; }
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Polls every 20 ms for up to 15 s, then fails the test if the condition is still false.
        /// The condition is evaluated before the time check, so it gets one last try on the pass
        /// that exceeds the limit.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            bool met;
            while (!(met = condition()) && watch.ElapsedMilliseconds < 15000)
            {
                Thread.Sleep(20);
            }
            Assert.True(met);
        }

        /// <summary>
        /// Reads the current value of an attribute by its dotted name, such as
        /// openjaus.openjausconfig, through the ServiceManager.
        /// </summary>
        private static object Get(string attribute)
        {
            return ServiceManager.GetInstance().GetPropertyDescription(attribute).Value;
        }

        /// <summary>
        /// Takes name and value pairs: Set("a", 1, "b", true) builds two PropertyDescriptions with
        /// NewValue set and status Pending and passes both to the service in one SetProperties
        /// call. It returns what that call returns. It needs Start first, and an odd count of
        /// arguments throws IndexOutOfRangeException on the last name.
        /// </summary>
        private List<PropertyDescription> Set(params object[] attributesAndValues)
        {
            List<PropertyDescription> properties = new List<PropertyDescription>();
            for (int i = 0; i < attributesAndValues.Length; i += 2)
            {
                PropertyDescription property = ServiceManager.GetInstance().GetPropertyDescription((string)attributesAndValues[i]);
                property.NewValue = attributesAndValues[i + 1];
                property.Status = AttributeStatus.Pending;
                properties.Add(property);
            }
            return m_Service.SetProperties(properties);
        }

        /// <summary>
        /// Same pairing as Set, but into EventManagerArgs, fired with no sender.
        /// </summary>
        private static void Fire(string topic, params object[] keysAndValues)
        {
            EventManagerArgs args = new EventManagerArgs("test");
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                args[(string)keysAndValues[i]] = keysAndValues[i + 1];
            }
            EventManager.GetInstance().Fire(null, topic, args);
        }

        /// <summary>
        /// Four bytes in the machine's byte order, the same order Frame.Int reads them back in.
        /// </summary>
        private static byte[] Int(int value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Tilt first, then pan, two bytes each: TiltPan(10, 20) is 10 as an Int16 followed by 20.
        /// </summary>
        private static byte[] TiltPan(short tilt, short pan)
        {
            return BitConverter.GetBytes(tilt).Concat(BitConverter.GetBytes(pan)).ToArray();
        }

        [Fact]
        public void ProviderPublishesTheServiceOnlyOnTheBoardsItNames()
        {
            // Each tuple is a board description and whether the service must be registered for it:
            // an empty description or an IAI product gets the service, a CORE product or an
            // unknown type does not.
            foreach (var board in new[] { ("", true), ("type=IAI;product=IAI", true), ("type=IAI;product=CORE", false), ("type=BOARD_UNKNOWN", false) })
            {
                // Cleared on each pass so that one board's registration cannot satisfy the next
                // check.
                ServiceManager.GetInstance().Clear();
                Environment.SetEnvironmentVariable("ION_BOARD", board.Item1);

                new ServiceProvider().RegisterServices();

                Assert.Equal(board.Item2, ServiceManager.GetInstance().GetService("OpenJausService") is OpenJausService);
            }
        }

        [Fact]
        public void InitializeDatabaseWritesTheFilesPicksTheModeByBoardAndMovesALegacyConfigurationOnce()
        {
            // A first run on an empty root writes 14 files into database and, with no board named,
            // chooses iopmerge.
            Assert.True(new OpenJausService().InitializeDatabase(false, false));
            Assert.Equal(14, Directory.GetFiles(Path.Combine(m_Root, "database")).Length);
            Assert.Contains("key=\"JausMode\" value=\"iopmerge\"", File.ReadAllText(Database("OpenJausServiceConfiguration.xml")));

            // A second root inside the first and a board with the Core2CAM addon select aeodrs
            // mode. A legacy openjaus.ojconf found there becomes OpenJausConfig and is removed.
            Environment.SetEnvironmentVariable("ION_ROOT", Path.Combine(m_Root, "aeodrs"));
            Environment.SetEnvironmentVariable("ION_BOARD", "type=IAI;product=IAI;addons=Core2CAM");
            string legacy = Path.Combine(m_Root, "aeodrs", "database", "openjaus.ojconf");
            Directory.CreateDirectory(Path.GetDirectoryName(legacy));
            File.WriteAllText(legacy, "legacy");
            OpenJausService service = new OpenJausService();

            Assert.True(service.InitializeDatabase(false, false));
            Assert.Equal(JausMode.aeodrs, service.JausMode);
            Assert.Equal("legacy", service.OpenJausConfig);
            Assert.False(File.Exists(legacy));

            // A second run leaves a new legacy file where it is, so the legacy file is taken over
            // only once; the first instance still reports its old text.
            File.WriteAllText(legacy, "older");
            Assert.True(new OpenJausService().InitializeDatabase(false, false));
            Assert.Equal("legacy", service.OpenJausConfig);
            Assert.True(File.Exists(legacy));
        }

        [Fact]
        public void InitializeBindsTheSocketsAndLaunchesJausAndShutdownStopsThem()
        {
            Start();
            // JausPid waits for the process launched by Initialize.
            int pid = JausPid();
            Assert.Equal(HealthCheckState.Operational, Health);
            // Each of the three sockets accepts a connection after Start.
            foreach (string socket in new[] { "IonOpenJAUS.sock", "IonOpenJAUSPtz.sock", "IonOpenJAUSHighPriority.sock" })
            {
                Connect(socket).Dispose();
            }

            m_Service.Shutdown();
            // Cleared so that Dispose does not shut the service down a second time.
            m_Service = null;

            Assert.False(Running(pid));
            Assert.True(File.Exists(Path.Combine(OSHelper.TempDir, "jaus")));
            Assert.Equal(HealthCheckState.Suspended, Health);
            // With zero retries the constructor throws at once, which shows the main socket no
            // longer accepts connections.
            Assert.Throws<SocketException>(() => new Peer(Path.Combine(OSHelper.TempDir, "IonOpenJAUS.sock"), 0));
        }

        [Fact]
        public void MonitorKeepsTheCrashFileMarksHealthWarningAndRestartsACrashedJausProcess()
        {
            // Every state change is recorded, because the Warning state can be brief and the final
            // health is Operational again. The lock is needed because changes may arrive on other
            // threads.
            List<HealthCheckState> states = new List<HealthCheckState>();
            Action<string, HealthCheckState> record = (id, state) => { lock (states) { states.Add(state); } };
            HealthCheckManager.GetInstance().StateChanged += record;
            try
            {
                Start();
                int crashed = JausPid();
                // A crash dump written before the kill; after the crash it is expected under the
                // name Jaus.0.crash.
                File.WriteAllText(Path.Combine(m_Root, "iondata", "Jaus.crash"), "dump");

                Process.GetProcessById(crashed).Kill();

                // JausPid accepts only a live process, so this waits until the monitor has
                // launched a new one.
                WaitFor(() => JausPid() != crashed);
            }
            finally
            {
                HealthCheckManager.GetInstance().StateChanged -= record;
            }
            Assert.Equal("dump", File.ReadAllText(Path.Combine(m_Root, "iondata", "Jaus.0.crash")));
            Assert.Contains(HealthCheckState.Warning, states);
            // The monitor is also expected to run sync, which LinuxHelper.Commands records.
            Assert.Contains("sync", LinuxHelper.Commands);
            WaitFor(() => Health == HealthCheckState.Operational);
        }

        [Fact]
        public void PropertiesReplaceTheJausFilesSelectTheModeSteerInputEnablingAndReadTheExceptionLog()
        {
            Start();
            // Each pair is a property and the database file it mirrors; the property's value is
            // that file's text.
            string[][] files =
            {
                new[] { "openjaus.openjausconfig", "openjaus_dual.ojconf" },
                new[] { "openjaus.openjausfilters", "AltetixFilter.json" },
                new[] { "openjaus.openjausmasslist", "MassList.json" },
                new[] { "openjaus.openjausshapelist", "ShapeList.json" },
            };
            foreach (string[] file in files)
            {
                Assert.Equal(File.ReadAllText(Database(file[1])), Get(file[0]));
                int pid = JausPid();

                // A long text and then a short one show that the file is replaced, with no tail of
                // the longer text left. The verbatim @"a\\nb" holds two backslashes before n,
                // which the service writes as Environment.NewLine, so the file reads a, a line
                // break, and b.
                Set(file[0], "a much longer first text");
                Set(file[0], @"a\\nb");

                Assert.Equal("a" + Environment.NewLine + "b", File.ReadAllText(Database(file[1])));
                // Each file change restarts the JAUS process, so a new pid appears.
                Assert.NotEqual(pid, JausPid());
            }

            Set("openjaus.jausmode", "iopseparate");
            // In iopseparate mode the openjausconfig property reads openjaus_micro.ojconf instead
            // of openjaus_dual.ojconf.
            Assert.Equal(File.ReadAllText(Database("openjaus_micro.ojconf")), Get("openjaus.openjausconfig"));

            // With deactivateinputenable on, a request to disable input 1 leaves the input
            // enabled, and with resetsensoroninputdisable on, its sensor is reset once.
            Set("openjaus.deactivateinputenable", true, "openjaus.resetsensoroninputdisable", true);
            Peer peer = Connect();
            peer.Handshake();
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_InputEnabled, 1, Int(0));
            // Sync makes sure the service has handled the SetConfig before the device is checked.
            peer.Sync();
            Assert.True(m_Video.Inputs["videoinput_1"].Enabled);
            Assert.Equal(1, m_Video.Inputs["videoinput_1"].Sensor.Resets);
            Set("openjaus.deactivateinputenable", false);
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_InputEnabled, 1, Int(0));
            peer.Sync();
            Assert.False(m_Video.Inputs["videoinput_1"].Enabled);

            Assert.Equal(string.Empty, Get("openjaus.openjausexception"));
            // The exception property reads app/bin/Ion-exception.out under the root, and gives an
            // empty string while that file is absent.
            Directory.CreateDirectory(Path.Combine(m_Root, "app", "bin"));
            File.WriteAllText(Path.Combine(m_Root, "app", "bin", "Ion-exception.out"), "exception text");
            Assert.Equal("exception text", Get("openjaus.openjausexception"));
        }

        [Fact]
        public void DetectHardwarePresenceAnswersWithTheSystemConfigurationAndTheDevicesPresent()
        {
            // serial=SN42 in the board description comes back in the System_SerialNumber frame.
            Environment.SetEnvironmentVariable("ION_BOARD", "serial=SN42");
            Start();

            // Handshake returns every frame up to DetectHardwarePresenceComplete, so all the
            // presence answers are in this list.
            List<Frame> frames = Connect().Handshake();

            Assert.Equal("SN42", frames.Find(BridgeTarget.System_SerialNumber).Text);
            Assert.Equal((int)JausMode.iopmerge, frames.Find(BridgeTarget.System_JausMode).Int);
            Assert.Equal(Database("openjaus_dual.ojconf"), frames.Find(BridgeTarget.System_ConfigurationFile).Text);
            Assert.Equal(11, frames.Find(BridgeTarget.System_IdCode).Int);
            Assert.Equal(1, frames.Find(BridgeTarget.Illuminator_HardwarePresent).Int);
            Assert.Equal(1, frames.Find(BridgeTarget.PanTilt_HardwarePresent).Int);
            Assert.Equal(1, frames.Find(BridgeTarget.Video_HardwarePresent, 1).Int);
            Assert.Equal(1, frames.Find(BridgeTarget.Video_HardwarePresent, 2).Int);
            Assert.Equal(1, frames.Find(BridgeTarget.Microphone_HardwarePresent).Int);
            // Microphone presence comes from the registered audio input; the speaker answers 0.
            Assert.Equal(0, frames.Find(BridgeTarget.Speaker_HardwarePresent).Int);
        }

        [Fact]
        public void GetConfigSendsEveryDeviceValue()
        {
            Start();
            Peer peer = Connect();
            peer.Handshake();

            peer.Send(BridgeCmd.GetConfig, BridgeTarget.ALL, 0);
            // ReadUntil stops at Microphone_AudioFormat, so every value checked below has to
            // arrive before that frame.
            List<Frame> frames = peer.ReadUntil(BridgeCmd.ConfigUpdated, BridgeTarget.Microphone_AudioFormat);

            Assert.Equal(1, frames.Find(BridgeTarget.Illuminator_Type).Int);
            Assert.Equal("Auto", frames.Find(BridgeTarget.Illuminator_Mode).Text);
            Assert.Equal(40, frames.Find(BridgeTarget.Illuminator_Brightness).Int);
            Assert.Equal(20, frames.Find(BridgeTarget.Illuminator_BeamWidth).Int);
            Assert.Equal(60, frames.Find(BridgeTarget.Illuminator_MaxBeamWidth).Int);
            Assert.Equal(100, frames.Find(BridgeTarget.PanTilt_PanPosition).Int);
            Assert.Equal(-50, frames.Find(BridgeTarget.PanTilt_TiltPosition).Int);
            Assert.Equal("pan-1.2", frames.Find(BridgeTarget.PanTilt_PanVersion).Text);
            // Motion values travel as integers equal to value × 2π × 10^6, so maxpanvelocity 0.2
            // gives (int)1256637.06 = 1256637 in the first four bytes.
            Assert.Equal((int)(0.2 * 2 * Math.PI * 1000000), BitConverter.ToInt32(frames.Find(BridgeTarget.PanTilt_MaxMotionProfile).Payload, 0));
            // The Int32 at byte offset 20 is 0.5 × 2π × 10^6 = 3141592.65, truncated to 3141592.
            Assert.Equal((int)(0.5 * 2 * Math.PI * 1000000), BitConverter.ToInt32(frames.Find(BridgeTarget.PanTilt_MotionProfile).Payload, 20));
            Assert.Equal((int)IonResolution.HD1080, frames.Find(BridgeTarget.Video_Resolution, 2).Int);
            Assert.Equal(4000, frames.Find(BridgeTarget.Video_Bitrate, 1).Int);
            Assert.Equal((int)IonEncodingProfile.MAIN, frames.Find(BridgeTarget.Video_EncodingProfile, 1).Int);
            // The shutter speed 1/30 is packed with 1 in the high 16 bits and 30 in the low 16
            // bits: (1 << 16) | 30 = 65566.
            Assert.Equal((1 << 16) | 30, frames.Find(BridgeTarget.Video_ShutterSpeed, 1).Int);
            // The sensor's manual iris and manual shutter features are reported as iris priority
            // and shutter priority support.
            Assert.Equal((int)SupportedManualExposureModes.IrisPrioritySupport | (int)SupportedManualExposureModes.ShutterPrioritySupport, frames.Find(BridgeTarget.Video_SupportedExposureMode, 2).Int);
            Assert.Equal("localhost", frames.Find(BridgeTarget.Video_P2PDestAddr, 1).Text);
            Assert.Equal(5000, frames.Find(BridgeTarget.Video_P2PDestPort, 2).Int);
            Assert.Equal((int)IonAudioFormat.PCM, frames.Find(BridgeTarget.Microphone_AudioFormat).Int);
        }

        [Fact]
        public void SetConfigAppliesTheSettingsToTheDevicesAndFiresConfigurationChanged()
        {
            Start();
            Peer peer = Connect();
            peer.Handshake();
            VideoInput input1 = m_Video.Inputs["videoinput_1"];
            VideoInput input2 = m_Video.Inputs["videoinput_2"];

            // All the SetConfig frames are sent without waiting. Sync at the end returns the
            // ConfigUpdated echoes they caused together with the built-in test answer.
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Illuminator_Mode, 0, Encoding.ASCII.GetBytes("Manual"));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Illuminator_Brightness, 0, Int(70));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Illuminator_BeamWidth, 0, Int(30));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Illuminator_AssociatedVideoInputId, 0, Int(2));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.PanTilt_PanPosition, 0, TiltPan(10, 20));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.PanTilt_PanVelocity, 0, TiltPan(-3, 5));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.PanTilt_MotionProfile, 0, new[] { 872664, 3490658, 3490658, 436332, 1745329, 1745329 }.SelectMany(BitConverter.GetBytes).ToArray());
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_InputEnabled, 1, Int(0));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_EncoderEnabled, 2, Int(0));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_Resolution, 1, Int((int)IonResolution.HD720));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_Bitrate, 1, Int(2000));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_Framerate, 1, Int(15));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_EncodingProfile, 1, Int((int)IonEncodingProfile.HIGH));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_ZoomMode, 1, Int((int)ZoomMode.Mixed));
            // Zoom travels on a 0 to 65535 scale: 32768 × 100 / 65535 gives a ZoomLevel of 50 in
            // the sensor.
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_ZoomLevel, 2, Int(32768));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_AutoFocusEnabled, 1, Int(1));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_FocusLevel, 1, Int(123));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_CameraMode, 1, Int((int)CameraMode.LowLight));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_ExposureMode, 1, Int((int)OpenJaus.ExposureMode.IrisPriority));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_IrisLevel, 1, Int(7));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_ShutterSpeed, 1, Int(4));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_P2PEnabled, 1, Int(1));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_P2PDestAddr, 1, Encoding.ASCII.GetBytes("localhost"));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Video_P2PDestPort, 1, Int(6000));
            peer.Send(BridgeCmd.SetConfig, BridgeTarget.Microphone_AudioFormat, 0, Int((int)IonAudioFormat.PCM));
            List<Frame> frames = peer.Sync();

            Assert.Equal(new object[] { "Manual", 70, 30, 2 }, new object[] { m_Illuminator.Mode, m_Illuminator.Brightness, m_Illuminator.BeamWidth, m_Illuminator.AssociatedVideoInputId });
            Assert.Equal(70, frames.Find(BridgeTarget.Illuminator_Brightness).Int);
            Assert.Equal(30, frames.Find(BridgeTarget.Illuminator_BeamWidth).Int);
            Assert.Equal(new int?[] { 160, 80 }, new[] { m_Ptz.Positions["videoinput_1:0"].Pan, m_Ptz.Positions["videoinput_1:0"].Tilt });
            Assert.Equal(new object[] { 5, -3 }, new[] { m_Ptz.Queries["panvelocity"], m_Ptz.Queries["tiltvelocity"] });
            Assert.Equal(new object[] { "0.2;0.6;0.6", "0.1;0.3;0.3" }, new[] { m_Ptz.Queries["panmotionprofile"], m_Ptz.Queries["tiltmotionprofile"] });
            Assert.False(input1.Enabled);
            Assert.False(input2.Source.Enabled);
            // HD720 becomes "1280x720", HIGH becomes "high", and the frame rate is stored as a
            // double.
            Assert.Equal(new object[] { "1280x720", 2000, 15.0, "high" }, new object[] { input1.Source.Resolution, input1.Source.BitRate, input1.Source.FrameRate, input1.Source.Profile });
            // Mixed zoom mode turns on the sensor's digital zoom.
            Assert.True(input1.Sensor.DigitalZoomEnable);
            Assert.Equal(50, input2.Sensor.ZoomLevel);
            Assert.True(input1.Sensor.CurrentAutoFocus);
            Assert.Equal(123, input1.Sensor.PreciseFocus);
            // The LowLight camera mode becomes the sensor's Night mode.
            Assert.Equal(VideoSensorDayNightMode.Night, input1.Sensor.DayNightMode);
            Assert.Equal(Media.Common.ExposureMode.IrisPriority, input1.Sensor.AutomaticExposure);
            Assert.Equal(7, input1.Sensor.PreciseIris);
            Assert.Equal("1/250", input1.Sensor.ShutterSpeed);
            Assert.Equal(new object[] { true, "localhost", (ushort)6000 }, new object[] { input1.P2P.Enabled, input1.P2P.DstAddress, input1.P2P.DstPort });
            // The three P2P settings sent for input 1 (enabled, address and port) are expected to
            // arrive as three updates.
            Assert.Equal(3, m_Video.P2PUpdates);
            Assert.Equal(AudioCodecType.PCM, m_Audio.Codec);
            lock (m_Changes)
            {
                // Subset only requires these attributes to be among those reported; others may
                // appear too, and each entry must carry its PropInfo.
                Assert.Subset(new HashSet<string>(m_Changes.Select(c => c.AttributeName)), new HashSet<string> { "illuminator_1.brightness", "illuminator_1.beamwidth", "videosource_1.bitrate", "videosensor_2.currentzoomlevel", "videoinput_1.enabled" });
                Assert.All(m_Changes, c => Assert.NotNull(c.PropInfo));
            }
        }

        [Fact]
        public void HighPrioritySocketAppliesTheLatestIlluminatorAndZoomRequests()
        {
            Start();
            Connect().Handshake();
            Peer priority = Connect("IonOpenJAUSHighPriority.sock");

            // Nine requests are queued on the high-priority socket. The test waits only for the
            // last values (brightness 30, beam width 31, zoom 100), so the service may skip
            // earlier ones.
            foreach (int value in new[] { 10, 20, 30 })
            {
                priority.Send(BridgeCmd.SetConfig, BridgeTarget.Illuminator_Brightness, 0, Int(value));
                priority.Send(BridgeCmd.SetConfig, BridgeTarget.Illuminator_BeamWidth, 0, Int(value + 1));
                priority.Send(BridgeCmd.SetConfig, BridgeTarget.Video_ZoomLevel, 1, Int(value * 1000));
            }
            // 65535 is full scale, so this last request sets ZoomLevel to 100 and overrides the
            // 30000 sent before it.
            priority.Send(BridgeCmd.SetConfig, BridgeTarget.Video_ZoomLevel, 1, Int(65535));

            WaitFor(() => m_Illuminator.Brightness == 30 && m_Illuminator.BeamWidth == 31 && m_Video.Inputs["videoinput_1"].Sensor.ZoomLevel == 100);
            // Changes made through the high-priority socket still fire a configuration-changed
            // event for the brightness.
            WaitFor(() => { lock (m_Changes) { return m_Changes.Any(c => c.AttributeName == "illuminator_1.brightness"); } });
        }

        [Fact]
        public void SmallJausRequestsAreHandledAndAnswered()
        {
            StringWriter log = new StringWriter();
            TextWriter error = Console.Error;
            // Console.Error goes to a synchronized writer because the DebugLog text may be written
            // from another thread; finally restores the original writer.
            Console.SetError(TextWriter.Synchronized(log));
            try
            {
                Start();
                // A critical log fired before any JAUS request is kept and sent back later, in
                // answer to the CriticalLog request.
                Fire(EventTopics.System_CriticalLog, "message", "From 0.0: disk full");
                Peer peer = Connect();
                peer.Handshake();
                // The stability file in this Guid's private data store exists after the handshake,
                // and a subsystem status of 0 removes it.
                string stability = Path.Combine(EnvironmentInfo.GetPrivateDataStoreDirectory(new Guid("5ed806ab-db41-4912-88fd-4f2fbd52058b"), false).FullName, "stability");
                Assert.True(File.Exists(stability));
                // With the tilt axis reported dead, the pan-tilt built-in test for instance 3
                // answers 0.
                m_Ptz.Queries["istiltalive"] = false;

                peer.Send(BridgeCmd.DebugLog, BridgeTarget.ALL, 0, Encoding.ASCII.GetBytes("hello from jaus"));
                peer.Send(BridgeCmd.InitializationComplete, BridgeTarget.ALL, 0);
                // Status 0 lowers health to Warning with DSS_WARN_SUBSYSTEM_STATUS; status 1
                // further down brings it back to Operational and clears the code.
                peer.Send(BridgeCmd.SubsystemStatus, BridgeTarget.ALL, 0, Int(0));
                peer.Send(BridgeCmd.RunBuiltInTest, BridgeTarget.BuiltIntest_PanTilt, 3);
                Assert.Equal(0, peer.Expect(BridgeCmd.BuiltInTestResult, BridgeTarget.BuiltIntest_PanTiltResult, 3).Int);
                Assert.Equal(HealthCheckState.Warning, Health);
                Assert.Contains("DSS_WARN_SUBSYSTEM_STATUS", ErrorCodes);
                Assert.False(File.Exists(stability));
                Assert.Contains("hello from jaus", log.ToString());

                peer.Send(BridgeCmd.SubsystemStatus, BridgeTarget.ALL, 0, Int(1));
                peer.Send(BridgeCmd.RenderUselessRequest, BridgeTarget.ALL, 0);
                // The render-useless request is answered with 1 and counted once on SystemService.
                Assert.Equal(1, peer.Expect(BridgeCmd.RenderUselessResult, BridgeTarget.ALL).Int);
                Assert.Equal(1, m_System.RenderUselessRequests);
                Assert.Equal(HealthCheckState.Operational, Health);
                Assert.DoesNotContain("DSS_WARN_SUBSYSTEM_STATUS", ErrorCodes);

                // The reboot request is expected to record one delayed reboot of 2000; the
                // CriticalLog request after it is answered with the stored message, without its
                // "From 0.0: " prefix.
                peer.Send(BridgeCmd.SystemReboot, BridgeTarget.ALL, 0);
                peer.Send(BridgeCmd.CriticalLog, BridgeTarget.ALL, 0);
                Frame critical = peer.Expect(BridgeCmd.CriticalLog, BridgeTarget.ALL);
                // The text skips the first four payload bytes and the last byte: offset 4, length
                // Payload.Length - 5.
                Assert.Equal("Critical Log: disk full", Encoding.ASCII.GetString(critical.Payload, 4, critical.Payload.Length - 5));
                Assert.Equal(new[] { "DelayedReboot 2000" }, SystemReboot.Requests);
            }
            finally
            {
                Console.SetError(error);
            }
        }

        [Fact]
        public void StatusGoesToJausEvery10sAndPtzAndZoomChangesEvery100ms()
        {
            Start();
            Peer peer = Connect();
            peer.Handshake();

            // Changed in the order each 100 ms update sends them.
            m_Video.Inputs["videoinput_1"].Sensor.ZoomLevel = 50;
            m_Video.Inputs["videoinput_2"].Sensor.ZoomLevel = 100;
            m_Ptz.Positions["videoinput_1:0"].Pan = 300;
            m_Ptz.Queries["tiltvelocity"] = 7;
            m_Ptz.Queries["panmotionprofile"] = "0.05;0.25;0.25";
            m_Video.Inputs["videoinput_1"].CaptureCount = 25;
            // 50 % on the 0 to 65535 scale is 50 × 65535 / 100 = 32767 in integer arithmetic.
            Assert.Equal(50 * 65535 / 100, peer.Expect(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ZoomLevel, 1).Int);
            Assert.Equal(65535, peer.Expect(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ZoomLevel, 2).Int);
            Assert.Equal(300, peer.Expect(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_PanPosition).Int);
            Assert.Equal(7, peer.Expect(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_TiltVelocity).Int);
            // 0.05 × 2π × 10^6 = 314159.27, truncated to 314159.
            Assert.Equal((int)(0.05 * 2 * Math.PI * 1000000), peer.Expect(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_MotionProfile).Int);

            // Resource usage arrives with the 10 s status, within ReadUntil's 15 s. Its payload
            // holds three Int32: CPU usage, a value between 0 and 100, and temperature.
            Frame usage = peer.Expect(BridgeCmd.ResourceUsage, BridgeTarget.ALL);
            // The status frames that follow end with PanTilt_TiltStatus.
            List<Frame> frames = peer.ReadUntil(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_TiltStatus);

            Assert.Equal(12, BitConverter.ToInt32(usage.Payload, 0));
            Assert.InRange(BitConverter.ToInt32(usage.Payload, 4), 0, 100);
            Assert.Equal(45, BitConverter.ToInt32(usage.Payload, 8));
            Assert.Equal(1, frames.Find(BridgeTarget.Illuminator_IsAlive).Int);
            Assert.Equal(1, frames.Find(BridgeTarget.Video_IsAlive, 2).Int);
            // Input 1, whose CaptureCount was set to 25, reports live video as 1; input 2 reports
            // 0.
            Assert.Equal(1, frames.Find(BridgeTarget.Video_LiveVideo, 1).Int);
            Assert.Equal(0, frames.Find(BridgeTarget.Video_LiveVideo, 2).Int);
            Assert.Equal(1, frames.Find(BridgeTarget.PanTilt_PanIsAlive).Int);
            Assert.Equal("Comm:OK", frames.Find(BridgeTarget.PanTilt_TiltStatus).Text);
        }

        [Fact]
        public void ChangesLogsAndPtzTimeoutsFromElsewhereAreRelayedToJaus()
        {
            Start();
            Peer peer = Connect();
            peer.Handshake();

            m_Illuminator.Brightness = 99;
            m_Video.Inputs["videoinput_2"].Enabled = false;
            // Values changed directly on the devices are relayed to JAUS after a
            // configuration-changed event names their attributes.
            Fire(EventTopics.Configuration_ConfigurationChanged, "ChangedList", new List<ConfigurationChangedInfo> { new ConfigurationChangedInfo { AttributeName = "illuminator_1.brightness" }, new ConfigurationChangedInfo { AttributeName = "videoinput_2.enabled" } });
            Assert.Equal(99, peer.Expect(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_Brightness).Int);
            Assert.Equal(0, peer.Expect(BridgeCmd.ConfigUpdated, BridgeTarget.Video_InputEnabled, 2).Int);

            Fire(EventTopics.System_CriticalLog, "message", "From 0.0: fan stopped");
            Assert.Contains("Critical Log: fan stopped", peer.Expect(BridgeCmd.CriticalLog, BridgeTarget.ALL).Text);

            // Activating logs for the JAUS module is relayed as LogsActive with the value 1.
            Fire(EventTopics.System_ActivateLog, "module", "JAUS", "enable", true);
            Assert.Equal(1, peer.Expect(BridgeCmd.LogsActive, BridgeTarget.ALL).Int);

            // A PTZ motion timeout on videoinput_1:0 is sent as PtzMoveTimeout with instance 1.
            m_Ptz.RaiseMotionTimeout("videoinput_1:0");
            Assert.Equal(0, peer.Expect(BridgeCmd.PtzMoveTimeout, BridgeTarget.ALL, 1).Int);
        }

        [Fact]
        public void BrokenServiceConfigurationMarksHealthFailed()
        {
            Directory.CreateDirectory(Path.Combine(m_Root, "database"));
            // An unclosed element again; for this service it gives health Failed with
            // FAULT_SIGNATURE_CHECK_FAILURE.
            File.WriteAllText(Database("OpenJausServiceConfiguration.xml"), "<configuration>");

            Assert.False(new OpenJausService().InitializeDatabase(false, false));

            Assert.Equal(HealthCheckState.Failed, Health);
            Assert.Contains("FAULT_SIGNATURE_CHECK_FAILURE", ErrorCodes);
        }

        [Fact]
        public void InitializeFailsWhenASocketCannotBeBound()
        {
            OpenJausService service = new OpenJausService();
            ServiceManager.GetInstance().Register("OpenJausService", service);
            Assert.True(service.InitializeDatabase(false, false));
            // A directory at the PTZ socket path makes binding that socket fail, so Initialize
            // returns false.
            Directory.CreateDirectory(Path.Combine(OSHelper.TempDir, "IonOpenJAUSPtz.sock"));

            Assert.False(service.Initialize());

            Assert.Equal(HealthCheckState.Failed, Health);
            Assert.Contains("COMPONENT_INITIALIZATION_FAILURE", ErrorCodes);
        }

        [Fact]
        public void OversizedFrameDropsTheConnectionAndTheNextPeerIsServed()
        {
            Start();
            Peer first = Connect();

            // A 241-byte payload makes the service close the connection.
            first.Send(BridgeCmd.SetConfig, BridgeTarget.Illuminator_Brightness, 0, new byte[241]);

            Assert.True(first.Closed());
            // A new peer is still served after the dropped one.
            Assert.Equal(1, Connect().Handshake().Find(BridgeTarget.Illuminator_HardwarePresent).Int);
        }

        [Fact]
        public void DeprecatedFirmwareKeepsHealthAtWarningWhenTheSubsystemIsOk()
        {
            Environment.SetEnvironmentVariable("ION_BOARD", "version=1.1.0.4");
            Start();
            Assert.Equal(HealthCheckState.Warning, Health);
            Assert.Contains("DSS_WARN_FW_DEPRECATED", ErrorCodes);

            Peer peer = Connect();
            peer.Send(BridgeCmd.SubsystemStatus, BridgeTarget.ALL, 0, Int(1));
            peer.Sync();

            Assert.Equal(HealthCheckState.Warning, Health);
        }

        [Fact]
        public void JausModeWinsOverOpenJausConfigInOneRequest()
        {
            Start();
            string before = File.ReadAllText(Database("openjaus_dual.ojconf"));

            // When both arrive in one request, the openjausconfig change is Skipped and the mode
            // change Applied, in request order, and openjaus_dual.ojconf keeps its text.
            List<PropertyDescription> result = Set("openjaus.openjausconfig", "new text", "openjaus.jausmode", "iopseparate");

            Assert.Equal(new[] { AttributeStatus.Skipped, AttributeStatus.Applied }, result.Select(p => p.Status).ToArray());
            Assert.Equal(JausMode.iopseparate, m_Service.JausMode);
            Assert.Equal(before, File.ReadAllText(Database("openjaus_dual.ojconf")));
        }

        /// <summary>
        /// Hands the EventManager one subscription, built once in the constructor.
        /// </summary>
        private class Listener : IEventSubscribers
        {
            private readonly EventSubscriberAttribute m_Subscription;

            public Listener(string topic, Action<object, string, EventArgs> behavior)
            {
                m_Subscription = new EventSubscriberAttribute(topic, behavior);
            }

            public IEnumerator<EventSubscriberAttribute> GetEventSubscribers()
            {
                return new List<EventSubscriberAttribute> { m_Subscription }.GetEnumerator();
            }
        }
    }

    /// <summary>
    /// One frame as read from a socket: the three header fields and the payload, whose length came
    /// from the fourth header field.
    /// </summary>
    public class Frame
    {
        public BridgeCmd Cmd;
        public BridgeTarget Target;
        public int Instance;
        public byte[] Payload;

        public int Int
        {
            // The first four payload bytes; throws if the payload is shorter.
            get { return BitConverter.ToInt32(Payload, 0); }
        }

        public string Text
        {
            // ASCII text with trailing NUL bytes removed.
            get { return Encoding.ASCII.GetString(Payload).TrimEnd('\0'); }
        }
    }

    public static class Frames
    {
        /// <summary>The last ConfigUpdated value of the target and instance.</summary>
        public static Frame Find(this List<Frame> frames, BridgeTarget target, int instance = 0)
        {
            // LastOrDefault makes a value updated twice in the list give its newest frame. The
            // assert names the missing target and instance rather than failing later on null.
            Frame frame = frames.LastOrDefault(f => f.Cmd == BridgeCmd.ConfigUpdated && f.Target == target && f.Instance == instance);
            Assert.True(frame != null, "no ConfigUpdated " + target + " " + instance);
            return frame;
        }
    }

    /// <summary>The JAUS side of one of the service's Unix sockets.</summary>
    public sealed class Peer : IDisposable
    {
        private Socket m_Socket;

        /// <summary>
        /// Tries up to retries + 1 times, 100 ms apart, with a fresh socket each time because the
        /// failed one is closed. The filter lets the SocketException of the last attempt escape, so
        /// with retries 0 the first failure throws.
        /// </summary>
        public Peer(string path, int retries = 50)
        {
            for (int attempt = 0; ; attempt++)
            {
                m_Socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
                try
                {
                    m_Socket.Connect(new UnixEndPoint(path));
                    break;
                }
                catch (SocketException) when (attempt < retries)
                {
                    m_Socket.Close();
                    Thread.Sleep(100);
                }
            }
            // Bounds each blocking receive at 15 s, matching WaitFor and ReadUntil.
            m_Socket.ReceiveTimeout = 15000;
        }

        public void Dispose()
        {
            m_Socket.Close();
        }

        public void Send(BridgeCmd cmd, BridgeTarget target, int instance, byte[] payload = null)
        {
            payload = payload ?? new byte[0];
            // Four Int32 header fields (command, target, instance, payload length) followed by the
            // payload; a frame with no payload is 16 bytes.
            m_Socket.Send(new[] { (int)cmd, (int)target, instance, payload.Length }.SelectMany(BitConverter.GetBytes).Concat(payload).ToArray());
        }

        /// <summary>Reads frames until one of the command, target and instance; returns all it read.</summary>
        public List<Frame> ReadUntil(BridgeCmd cmd, BridgeTarget target, int instance = 0)
        {
            List<Frame> frames = new List<Frame>();
            Stopwatch watch = Stopwatch.StartNew();
            // The deadline is checked only between frames. A Receive that blocks is bounded by the
            // socket's 15 s receive timeout instead, which ends in a SocketException.
            while (watch.ElapsedMilliseconds < 15000)
            {
                byte[] header = Receive(16);
                Frame frame = new Frame { Cmd = (BridgeCmd)BitConverter.ToInt32(header, 0), Target = (BridgeTarget)BitConverter.ToInt32(header, 4), Instance = BitConverter.ToInt32(header, 8) };
                frame.Payload = Receive(BitConverter.ToInt32(header, 12));
                frames.Add(frame);
                if (frame.Cmd == cmd && frame.Target == target && frame.Instance == instance)
                {
                    return frames;
                }
            }
            // Reached when frames keep arriving for 15 s without the wanted one among them.
            throw new TimeoutException(cmd + " " + target + " " + instance);
        }

        public Frame Expect(BridgeCmd cmd, BridgeTarget target, int instance = 0)
        {
            // The matching frame is always the last one in the list ReadUntil returns.
            return ReadUntil(cmd, target, instance).Last();
        }

        public List<Frame> Handshake()
        {
            Send(BridgeCmd.DetectHardwarePresence, BridgeTarget.ALL, 0);
            return ReadUntil(BridgeCmd.DetectHardwarePresenceComplete, BridgeTarget.ALL);
        }

        /// <summary>Waits until the service has handled all sent before (it answers in order).</summary>
        public List<Frame> Sync()
        {
            // The video built-in test serves as a marker: its result arrives after the answers to
            // everything sent before it.
            Send(BridgeCmd.RunBuiltInTest, BridgeTarget.BuiltIntest_Video, 0);
            return ReadUntil(BridgeCmd.BuiltInTestResult, BridgeTarget.BuiltIntest_VideoResult);
        }

        public bool Closed()
        {
            try
            {
                // Receive returning 0 means the service closed the connection, and a reset counts
                // as closed too. Received data or any other socket error, such as a timeout, gives
                // false.
                return m_Socket.Receive(new byte[1]) == 0;
            }
            catch (SocketException ex)
            {
                return ex.SocketErrorCode == SocketError.ConnectionReset;
            }
        }

        private byte[] Receive(int size)
        {
            byte[] buffer = new byte[size];
            // Loops because a stream socket can return fewer bytes than asked for; a return of 0
            // means the peer closed in the middle of a frame.
            for (int received = 0; received < size;)
            {
                int count = m_Socket.Receive(buffer, received, size - received, SocketFlags.None);
                if (count == 0)
                {
                    throw new IOException("closed");
                }
                received += count;
            }
            return buffer;
        }
    }
}
