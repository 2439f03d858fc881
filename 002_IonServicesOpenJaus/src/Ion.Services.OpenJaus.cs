/*
 * Hosts an external JAUS process and bridges it to the device framework. StartOpenJaus launches it
 * through a daemonizer command, and JausProcessMonitor polls its pid to restart it after a crash
 * or a stalled start, or to reboot the system. Three Unix stream sockets carry messages with a
 * 16-byte little-endian header. The main and PTZ sockets go through ProcessSocket, the priority
 * socket feeds coalescing queues drained by worker threads, and replies leave only on the main
 * socket via SendToUnmanaged. Inbound SetConfig values are written to devices and announced as
 * ConfigurationChanged events, while config events, two timers and hardware detection push device
 * state back. InitializeDatabase must run before Initialize, since it fixes JausMode and so
 * m_JausConfigFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Ion.Framework;
using Ion.Framework.Core;
using Ion.Framework.Helpers;
using Ion.Framework.Logging;
using Ion.Framework.Point_to_Point;
using Ion.Framework.Security;
using Ion.Framework.Service;
using Ion.Services.Core;
using Ion.Services.Media;
using Ion.Services.Media.Common;
using Ion.Services.OpenJaus.Data;
using Ion.Services.Ports;
using Ion.Services.Ports.Common;
using TraceLevel = Ion.Framework.Logging.TraceLevel;
using VideoSensorExposureMode = Ion.Services.Media.Common.ExposureMode;

namespace Ion.Services.OpenJaus
{
  /// <summary>
  /// The attributes register the service with the framework. m_Configuration and m_Logger used
  /// throughout come from BaseService. IEventSubscribers exposes the three handlers returned by
  /// GetEventSubscribers. IApplyContextMember lets a setter defer a process restart into an apply
  /// batch, which ends in Apply.
  /// </summary>
  [ServiceCategory("C9E6743D-9FC3-44C4-B38E-EE58D2F662B3")]
  [ServiceVersion("1.0")]
  [System.ComponentModel.Description("openJAUS Service")]
  [HealthCheck("OpenJausService", "openJAUS Service", "internalservice", "Internal Services", HealthCheckState.Unknown)]
  [ServiceConfiguration("Ion.Services.OpenJaus.Data.OpenJausServiceConfiguration, Ion.Services.OpenJaus")]
  [ServiceIdentifier("OpenJausService")]
  [DisplayName("openJAUS Service")]
  public class OpenJausService: BaseService, IEventSubscribers, IApplyContextMember
  {
    /// <summary>
    /// Read once in the constructor; together with m_IsAeodrsDetect it decides which JausMode
    /// UpdateDefaultConfig writes when the configuration XML had to be created.
    /// </summary>
    private BoardInfoBoardType m_BoardType = BoardInfoBoardType.BOARD_UNKNOWN;
    /// <summary>
    /// Text file read by the OpenJausException property and deleted whenever it grows past
    /// EXCEPTION_FILE_MAX_SIZE bytes, either in InitializeDatabase or by the monitor once unmanaged
    /// initialization is done.
    /// </summary>
    private string m_JausExceptionFile = null;
    private const int EXCEPTION_FILE_MAX_SIZE = 25600;
    private bool m_IsAeodrsDetect = false;
    /// <summary>
    /// Set in Initialize for one board, product and firmware version combination; while true,
    /// UpdateSubsystemState no longer puts the health state back to Operational, so the deprecation
    /// warning stays visible.
    /// </summary>
    private bool m_PatchNotApplied = false;
    /// <summary>
    /// Loop condition of JausProcessMonitor; set by StartOpenJaus, cleared by StopOpenJaus or by
    /// the monitor itself once it has handled a crash or a stalled start.
    /// </summary>
    private bool m_JausMonitorRunning = false;
    private int m_JausMonitorThreadId = -1;
    /// <summary>
    /// The three crash fields are shared by every monitor run and StartOpenJaus does not reset
    /// them, so crash counting spans restarts; the tick values come from Environment.TickCount in
    /// milliseconds.
    /// </summary>
    private int m_JausCrashCount = 0;
    private int m_LastCrashTicks = 0;
    private int m_DurationBeforeLastCrash = 0;
    /// <summary>
    /// True while InitializeDatabase runs, so the JausMode assignment there keeps the stability
    /// file; Initialize clears it on every exit path, including failures.
    /// </summary>
    private bool m_Initializing = false;
    /// <summary>
    /// Set near the end of Initialize; after that a JausMode change schedules a process restart
    /// through AppendToApplyContext.
    /// </summary>
    private bool m_IsInitialized = false;
    /// <summary>
    /// Gates PtzUpdateTimerCallback: set at the end of DetectHardwarePresence and cleared by
    /// StopOpenJaus, so position polling pauses until the restarted process asks for hardware
    /// detection again.
    /// </summary>
    private bool m_HwDetectDone = false;
    /// <summary>
    /// True only while the main socket has an accepted client; OnCriticalLog queues logs in
    /// m_CriticalBackLog instead of sending while it is false.
    /// </summary>
    private bool m_CommReady = false;
    /// <summary>
    /// One stop flag for every comm thread, priority worker and boot wait; it is set only in
    /// Shutdown.
    /// </summary>
    private bool m_CommShutdown = false;
    private int m_CommThreadId = -1;
    /// <summary>
    /// Cleared by StartOpenJaus and set when the process sends InitializationComplete; the monitor
    /// restarts the process if it is still false 120 seconds after the monitor started.
    /// </summary>
    private bool m_UnmanagedInitDone = false;
    /// <summary>
    /// Each socket trio is a listening server bound in Initialize, the client returned by the
    /// latest Accept, and the bound path; only m_ClientSocket is used for outgoing messages.
    /// </summary>
    private Socket m_ServerSocket = null;
    private Socket m_ClientSocket = null;
    private UnixEndPoint m_EndPoint = null;
    private Socket m_ServerPtzSocket = null;
    private Socket m_ClientPtzSocket = null;
    private UnixEndPoint m_PtzEndPoint = null;
    private Socket m_ServerPrioritySocket = null;
    private Socket m_ClientPrioritySocket = null;
    private UnixEndPoint m_PriorityEndPoint = null;
    private int m_PtzCommThreadId = -1;
    private int m_PriorityCommThreadId = -1;
    private bool m_LogsActive = false;

    [DllImport("libIon.openJAUS", SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern IntPtr OpenJausCreateInstance();

    [DllImport("libIon.openJAUS", SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void OpenJausDeleteInstance(IntPtr pInst);

    [DllImport("libIon.openJAUS", SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void OpenJausStart(IntPtr pInst);

    [DllImport("libIon.openJAUS", SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void OpenJausStop(IntPtr pInst);

    /// <summary>
    /// All paths sit in the platform temp directory; the three socket files are deleted before
    /// binding, and the presence of JAUS_SHUTDOWN_FILE is the exit request StopOpenJaus gives the
    /// process.
    /// </summary>
    private readonly string UNIX_SOCKET_PATH = string.Format("{0}/IonOpenJAUS.sock", OSHelper.TempDir);
    private readonly string UNIX_PTZ_SOCKET_PATH = string.Format("{0}/IonOpenJAUSPtz.sock", OSHelper.TempDir);
    private readonly string UNIX_PRIORITY_SOCKET_PATH = string.Format("{0}/IonOpenJAUSHighPriority.sock", OSHelper.TempDir);
    private readonly string JAUS_SHUTDOWN_FILE = string.Format("{0}/jaus", OSHelper.TempDir);

    /// <summary>
    /// PTZ source names for video instances 1 and 2 (see SelectPtzSource); PTZ_SOURCE1 is also the
    /// only source used for pan-tilt moves, queries and motion profiles.
    /// </summary>
    private const string PTZ_SOURCE1 = "videoinput_1:0";
    private const string PTZ_SOURCE2 = "videoinput_2:0";

    /// <summary>
    /// SendSystemConfig builds IdCode only when at least this many input pins exist, taking the
    /// first four.
    /// </summary>
    private const int INPUT_PIN_COUNT = 4;
    /// <summary>
    /// Motion profiles travel over the socket as integers equal to radians per second times
    /// MOTION_PROFILE_SCALING; MOTION_PROFILE_CUSTOM_SCALING is the full-scale value of the custom
    /// PTZ commands in SetConfig.
    /// </summary>
    private const int MOTION_PROFILE_SCALING = 1000000;
    private const int MOTION_PROFILE_CUSTOM_SCALING = 10000;
    /// <summary>
    /// Divisors used by the PanTilt_MotionProfile case of SetConfig after the radian-to-revolution
    /// conversion; a requested value equal to one of them maps to MOTION_PROFILE_CUSTOM_SCALING.
    /// </summary>
    private const double MAX_PAN_VEL = 0.1388888888888889;
    private const double MAX_PAN_ACC = 0.5555555555555556;
    private const double MAX_PAN_DEC = 0.5555555555555556;
    private const double MAX_TILT_VEL = 0.1388888888888889;
    private const double MAX_TILT_ACC = 0.5555555555555556;
    private const double MAX_TILT_DEC = 0.5555555555555556;

    /// <summary>
    /// Selects one of the two priority queues; each has its own worker thread and processing
    /// function.
    /// </summary>
    private enum PriorityQueueType
    {
      Illuminator = 0,
      Camera,
    }

    /// <summary>
    /// A last-value-wins mailbox between PriorityCommThread, which writes under Lock, and one
    /// PriorityProcessThread, which takes a snapshot under Lock and processes it outside the lock.
    /// </summary>
    private class PriorityQueue
    {
      public PriorityQueueType QueueType = PriorityQueueType.Illuminator;
      public int ProcessThreadId = -1;
      /// <summary>
      /// Called with the snapshot and an empty list; whatever it adds to the list is fired as one
      /// ConfigurationChanged event.
      /// </summary>
      public Action<Dictionary<int, List<object>>, List<ConfigurationChangedInfo>> ProcessFunc = null;
      /// <summary>
      /// GetPriorityQueue returns the queue only for targets listed here, so anything else is
      /// logged and dropped.
      /// </summary>
      public List<BridgeTarget> SupportedParams = new List<BridgeTarget>();
      /// <summary>
      /// Set by AddItemToQueue and reset together with clearing Items under Lock, so a value added
      /// after the snapshot always leaves the event set.
      /// </summary>
      public ManualResetEvent ResetEvent = new ManualResetEvent(false);
      public object Lock = new object();
      /// <summary>
      /// Keyed by GenerateKey(target, instance); the value list holds the decoded payload, with the
      /// value at index 0.
      /// </summary>
      public Dictionary<int, List<object>> Items = new Dictionary<int, List<object>>();
    }

    /// <summary>
    /// Filled once in Initialize before the priority comm thread starts, and never changed after
    /// that.
    /// </summary>
    private Dictionary<PriorityQueueType, PriorityQueue> m_Queues = new Dictionary<PriorityQueueType, PriorityQueue>();

    private ServiceManager m_SvcMgr = ServiceManager.GetInstance();
    private CpuManager m_CpuMgr = CpuManager.GetInstance();
    private ISystemService m_SystemService = null;
    private IZenvoniaIlluminatorDevice m_Illuminator = null;
    private IPtzControl m_Ptz = null;
    private IVideoInputManager m_VideoInputMgr = null;
    private IVideoInput m_VideoInput1 = null;
    private IVideoSensor m_VideoSensor1 = null;
    private IVideoSource m_VideoEncoder1 = null;
    private IP2PMediaInputConnection m_VideoP2PConn1 = null;
    private IVideoInput m_VideoInput2 = null;
    private IVideoSensor m_VideoSensor2 = null;
    private IVideoSource m_VideoEncoder2 = null;
    private IP2PMediaInputConnection m_VideoP2PConn2 = null;
    private IAudioInputManager m_AudioInputMgr = null;
    private IAudioInput m_AudioInput = null;
    private IAudioOutput m_AudioOutput = null;
    private Timer m_HealthCheckTimer = null;
    private const int HEALTH_UPDATE_PERIOD = 10000;
    /// <summary>
    /// Capture counters seen at the previous health tick; a change between ticks is reported as
    /// live video.
    /// </summary>
    private uint m_VideoInput1_CaptureCount = 0;
    private uint m_VideoInput2_CaptureCount = 0;
    private Timer m_PtzUpdateTimer = null;
    private const int PTZ_UPDATE_PERIOD = 100;
    /// <summary>
    /// Filled in DetectHardwarePresence and sent by SendPtzVersion only when not blank.
    /// </summary>
    private string m_PanVersion = null;
    private string m_TiltVersion = null;
    /// <summary>
    /// Last values sent for pan and tilt position and speed; PtzUpdateTimerCallback sends only when
    /// a new reading differs, and SendPtzConfig and the velocity case of SetConfig refresh them.
    /// </summary>
    private int m_LastPanPosition = 0;
    private int m_LastTiltPosition = 0;
    private int m_LastPanSpeed = 0;
    private int m_LastTiltSpeed = 0;
    /// <summary>
    /// Limits reported by the PTZ, converted to radians in DetectHardwarePresence; until then every
    /// field is -1, which SendPtzMotionProfile sends as -1000000.
    /// </summary>
    private MotionProfile m_MaxMotionProfile = new MotionProfile()
    {
      PanProfile = new JointMotionProfile()
      {
        MaxVelocity = -1,   // profile not present
        MaxAcceleration = -1,
        MaxDeccelaration = -1,
      },
      TiltProfile = new JointMotionProfile()
      {
        MaxVelocity = -1,
        MaxAcceleration = -1,
        MaxDeccelaration = -1,
      },
    };
    /// <summary>
    /// Current profile in radians, refreshed in DetectHardwarePresence and replaced by
    /// PtzUpdateTimerCallback whenever a newly parsed profile differs.
    /// </summary>
    private MotionProfile m_MotionProfile = new MotionProfile()
    {
      PanProfile = new JointMotionProfile()
      {
        MaxVelocity = -1,   // profile not present
        MaxAcceleration = -1,
        MaxDeccelaration = -1,
      },
      TiltProfile = new JointMotionProfile()
      {
        MaxVelocity = -1,
        MaxAcceleration = -1,
        MaxDeccelaration = -1,
      },
    };
    /// <summary>
    /// Critical logs raised while no main client is connected; SendCriticalLogs sends and removes
    /// them oldest first.
    /// </summary>
    private List<IonCriticalLog> m_CriticalBackLog = new List<IonCriticalLog>();
    /// <summary>
    /// Zoom per video instance at index instance - 1, written by inbound commands,
    /// InternalSendVideoConfig and the PTZ timer; the timer sends Video_ZoomLevel only when a
    /// reading differs from the stored value.
    /// </summary>
    private int[] m_LastZoomLevel = new int[2];
    /// <summary>
    /// The three capability arrays are indexed by instance - 1 and filled by
    /// UpdateSensorCapabilities when a video input is found.
    /// </summary>
    private SupportedManualExposureModes[] m_SupportedModes = new SupportedManualExposureModes[2];
    private bool[] m_SupportDayNight = new bool[2];
    private VideoSensorAvailableZoomModes[] m_SensorZoomModes = new VideoSensorAvailableZoomModes[2];
    /// <summary>
    /// Chosen by the JausMode setter; it names the config file inside the database directory that
    /// the process is told to use.
    /// </summary>
    private string m_JausConfigFile = string.Empty;
    /// <summary>
    /// Manual-reset event set once the board reports boot; DetectHardwarePresence and SendAllConfig
    /// wait on it in 250 ms slices so Shutdown can break the wait.
    /// </summary>
    private ManualResetEvent m_SystemBootedEvent = new ManualResetEvent(false);
    private DirectoryInfo m_IondataDirectory = null;
    /// <summary>
    /// Marker that exists from process launch until the process reports InitializationComplete; if
    /// it is still present at the next Initialize, the previous start is logged as failed.
    /// </summary>
    private string m_StabilityFilename = string.Empty;

    /// <summary>
    /// Maps attribute-name suffixes to illuminator flags. The leading dot keeps them apart:
    /// "illuminator.maxbeamwidth" ends with ".maxbeamwidth" but not with ".beamwidth", so Single in
    /// OnConfigChanged finds exactly one match.
    /// </summary>
    private Dictionary<string, IlluminatorCfgFlag> m_IlluminatorCfgFlagMap = new Dictionary<string, IlluminatorCfgFlag>()
    {
      { ".type", IlluminatorCfgFlag.Type },
      { ".mode", IlluminatorCfgFlag.Mode },
      { ".brightness", IlluminatorCfgFlag.Brightness },
      { ".beamwidthenabled", IlluminatorCfgFlag.BeamWidthEnabled },
      { ".beamwidth", IlluminatorCfgFlag.BeamWidth },
      { ".maxbeamwidth", IlluminatorCfgFlag.MaxBeamWidth },
      { ".associatedvideoinputid", IlluminatorCfgFlag.AssociatedVideoInputId },
    };
    /// <summary>
    /// One send action per flag; SendIlluminatorConfig runs every action whose flag is set in its
    /// mask, reading the current value from m_Illuminator.
    /// </summary>
    private Dictionary<IlluminatorCfgFlag, Action<OpenJausService>> m_IlluminatorCfgAction = new Dictionary<IlluminatorCfgFlag, Action<OpenJausService>>()
    {
      { IlluminatorCfgFlag.Type, x => { x.SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_Type, x.m_Illuminator.Type); } },
      { IlluminatorCfgFlag.Mode, x => { x.SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_Mode, x.m_Illuminator.Mode); } },
      { IlluminatorCfgFlag.Brightness, x => { x.SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_Brightness, x.m_Illuminator.Brightness); } },
      { IlluminatorCfgFlag.BeamWidthEnabled, x =>
              {
                // Enabling or disabling the beam width also resends the width, so the receiver
                // gets both values together.
                x.SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_BeamWidthEnabled, x.m_Illuminator.BeamWidthEnabled);
                x.SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_BeamWidth, x.m_Illuminator.BeamWidth);
              }
      },
      { IlluminatorCfgFlag.BeamWidth, x => { x.SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_BeamWidth, x.m_Illuminator.BeamWidth); } },
      { IlluminatorCfgFlag.MaxBeamWidth, x => { x.SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_MaxBeamWidth, x.m_Illuminator.MaxBeamWidth); } },
      { IlluminatorCfgFlag.AssociatedVideoInputId, x => { x.SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_AssociatedVideoInputId, x.m_Illuminator.AssociatedVideoInputId); } },
    };

    /// <summary>
    /// The second base argument is passed as shown; board type and AEODRS add-on detection happen
    /// here because UpdateDefaultConfig needs them during InitializeDatabase.
    /// </summary>
    public OpenJausService()
      : base("openjaus", true)
    {
      m_BoardType = BoardInfoWrapper.GetBoardType(BoardInfoBoard.BOARD_SELF);
      m_IsAeodrsDetect = BoardInfoWrapper.IsAddonBoardPresent(BoardInfoBoard.BOARD_SELF, BoardInfoCpu.BOARD_CPU_SELF, BoardInfoAddonType.BOARD_PLUGIN_AEODRS);

      // Unsubscribed in Shutdown with a new delegate of the same target and method, which delegate
      // equality treats as the same handler.
      BoardInfoWrapper.OnSystemBooted += new BoardInfoWrapper.SystemBootedDelegate(BoardInfoWrapper_OnSystemBooted);

      m_StabilityFilename = Path.Combine(EnvironmentInfo.GetPrivateDataStoreDirectory(PRIVATE_STORE_ID, false).FullName, "stability");
      m_JausExceptionFile = Path.Combine(EnvironmentInfo.GetIonAppDirectory().ToString(), "bin", "Ion-exception.out");

      // Registers the property names exposed below with the base service.
      AddPropertyRegInfo("OpenJausConfig");
      AddPropertyRegInfo("OpenJausFilters");
      AddPropertyRegInfo("DeactivateInputEnable");
      AddPropertyRegInfo("ResetSensorOnInputDisable");
      AddPropertyRegInfo("JausMode");
      AddPropertyRegInfo("OpenJausMassList");
      AddPropertyRegInfo("OpenJausShapeList");
      AddPropertyRegInfo("OpenJausException");
    }

    private const string CFG_SEPERATED_FILENAME = "openjaus_micro.ojconf";
    private const string CFG_MERGED_FILENAME = "openjaus_dual.ojconf";
    private const string CFG_AEODRS_FILENAME = "openjaus_aeodrs.ojconf";
    private const string FILTER_FILENAME = "AltetixFilter.json";
    private const string MASSLIST_FILENAME = "MassList.json";
    private const string SHAPELIST_FILENAME = "ShapeList.json";
    /// <summary>
    /// Passed to the daemonizer on launch and read back by the monitor and StopOpenJaus to find the
    /// process id.
    /// </summary>
    private const string PID_FILENAME = "/var/run/IonOpenJAUS.pid";
    private static readonly Guid PRIVATE_STORE_ID = new Guid("5ed806ab-db41-4912-88fd-4f2fbd52058b");

    /// <summary>
    /// Creates missing database files from resources, settles JausMode and the config file name,
    /// migrates the legacy config file and trims an oversized exception file. Any exception marks
    /// the health state Failed and returns false.
    /// </summary>
    public override bool InitializeDatabase(bool resetConfiguration, bool toDefault)
    {
      try
      {
        m_Initializing = true;

        // The legacy single config file is migrated only when it exists and none of the three
        // mode-specific files do.
        string oldConfigPath = Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, "openjaus.ojconf");
        bool dualConfigExist = File.Exists(oldConfigPath);
        string seperatedConfigPath = Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, CFG_SEPERATED_FILENAME);
        string mergedConfigPath = Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, CFG_MERGED_FILENAME);
        string aeodrsConfigPath = Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, CFG_AEODRS_FILENAME);
        bool newConfigExist = File.Exists(seperatedConfigPath) || File.Exists(mergedConfigPath) || File.Exists(aeodrsConfigPath);

        // The two arrays are parallel: the file name at each index is created from the resource
        // name at the same index.
        CreateDatabase(
          new string[]
          {
            CFG_SEPERATED_FILENAME,
            CFG_MERGED_FILENAME,
            CFG_AEODRS_FILENAME,
            FILTER_FILENAME,
            "DigitalResources.json",
            "DigitalResources_Microphone.json",
            "DigitalResources_Speaker.json",
            "DigitalResources_Video.json",
            "HealthReminders.json",
            "HourMeter.json",
            "SoftwareVersions.json",
            MASSLIST_FILENAME,
            SHAPELIST_FILENAME,
            "OpenJausServiceConfiguration.xml"
          },
          new string[]
          {
            "openjaus_micro",
            "openjaus_dual",
            "openjaus_aeodrs",
            "AltetixFilter",
            "DigitalResources",
            "DigitalResources_Microphone",
            "DigitalResources_Speaker",
            "DigitalResources_Video",
            "HealthReminders",
            "HourMeter",
            "SoftwareVersions",
            "MassList",
            "ShapeList",
            "OpenJausServiceConfiguration"
          }, Resource.ResourceManager, resetConfiguration);

        // Loaded after CreateDatabase so that a configuration XML created just now is what gets
        // read.
        m_Configuration = Configuration.Retrieve("OpenJausService", this.GetType().Name, typeof(OpenJausServiceConfiguration), false);

        // Create any missing configuration file with default values
        if (!m_DatabaseAlreadyCreated
          && m_MissingDatabaseFiles.Contains("OpenJausServiceConfiguration.xml"))
        {
          // A freshly created configuration gets the board-dependent default mode, and the
          // stability marker from any earlier run is removed.
          RemoveStabilityFile();

          UpdateDefaultConfig();
        }

        // Reassigns the stored mode so the setter fills m_JausConfigFile. Because m_Initializing
        // is true and m_IsInitialized is false, the setter neither removes the stability file nor
        // schedules a restart here.
        JausMode = JausMode;

        if (dualConfigExist && !newConfigExist)
        {
          // Using old openjaus.ojconf config file
          try
          {
            // m_JausConfigFile was set by the JausMode assignment above, so the legacy file is
            // renamed to the file of the current mode.
            string newJausConfigFile = Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, m_JausConfigFile);

            // The target is deleted first because File.Move fails when the destination already
            // exists.
            File.Delete(newJausConfigFile);
            File.Move(oldConfigPath, newJausConfigFile);

          }
          catch (Exception e)
          {
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "Failed to move configuration file {0}", e.ToString());
          }
        }

        // Each of these files is checked through TransactedFile.Exists, and a failure for one file
        // is logged without stopping the others.
        new List<string>() { CFG_SEPERATED_FILENAME, CFG_MERGED_FILENAME, CFG_AEODRS_FILENAME, FILTER_FILENAME, MASSLIST_FILENAME, SHAPELIST_FILENAME }.ForEach(x => 
        {
          try
          {
            TransactedFile.Exists(Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, x));
          }
          catch (Exception e)
          {
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_INFO, "Failed to get {0}: {1}", x, e.ToString());
          }
        });

        // The limit is EXCEPTION_FILE_MAX_SIZE, 25600 bytes; a larger file is deleted rather than
        // truncated.
        if (File.Exists(m_JausExceptionFile))
        {
          FileInfo fileInfo = new FileInfo(m_JausExceptionFile);
          if (fileInfo.Length > EXCEPTION_FILE_MAX_SIZE)
          {
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "OpenJausService:InitializeDb Exception File {0} too big ({1})", m_JausExceptionFile, fileInfo.Length);
            File.Delete(m_JausExceptionFile);
          }
        }
      }
      catch (Exception ex)
      {
        // A failure anywhere above reports FAULT_SIGNATURE_CHECK_FAILURE and returns false,
        // leaving m_Initializing true.
        Console.WriteLine(ex);
        HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Failed;
        HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, HealthCheckErrorCode.FAULT_SIGNATURE_CHECK_FAILURE);
        return false;
      }

      return true;
    }


    /// <summary>
    /// Every message is a 16-byte header of four little-endian int32 values (command, target,
    /// instance, payload size) plus a payload, 256 bytes at most, so payloads are limited to 240
    /// bytes.
    /// </summary>
    private readonly int MESSAGE_HEADER_SIZE = 16;
    private readonly int MESSAGE_MAX_SIZE = 256;
    /// <summary>
    /// Bytes in front of the text of a critical log payload, holding the packed LogTime.
    /// </summary>
    private readonly int LOG_MESSAGE_HEADER_SIZE = 4;

    /// <summary>
    /// Returns the text of the current mode's config file or an empty string; writing it rewrites
    /// that file and schedules a process restart.
    /// </summary>
    [PropertyAttribute(ComponentAttributeName = "#.openjausconfig", IsCodeDefined = true, IsPublic = true, ReadAccess = (long)AccessGroupId.AccessGroup_OPERATOR, HttpServiceName = "system", ServiceName = "OpenJausService", MaxSize = 32 * 1024)]
    public string OpenJausConfig
    {
      get
      {
        string configFile = Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, m_JausConfigFile);

        if (TransactedFile.Exists(configFile))
        {
          return File.ReadAllText(configFile);
        }
        else
        {
          return string.Empty;
        }
      }
      set
      {
        // The file name is the one for the current JausMode, so the same text lands in a different
        // file after a mode change.
        UpdateJausConfigFile(m_JausConfigFile, value);
      }
    }

    /// <summary>
    /// The filter, mass list and shape list properties below follow the same read and write pattern
    /// as OpenJausConfig, each on its own fixed file.
    /// </summary>
    [PropertyAttribute(ComponentAttributeName = "#.openjausfilters", IsCodeDefined = true, IsPublic = true, ReadAccess = (long)AccessGroupId.AccessGroup_OPERATOR, HttpServiceName = "system", ServiceName = "OpenJausService", MaxSize = 32 * 1024)]
    public string OpenJausFilters
    {
      get
      {
        string configFile = Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, FILTER_FILENAME);

        if (TransactedFile.Exists(configFile))
        {
          return File.ReadAllText(configFile);
        }
        else
        {
          return string.Empty;
        }
      }
      set
      {
        UpdateJausConfigFile(FILTER_FILENAME, value);
      }
    }

    [PropertyAttribute(ComponentAttributeName = "#.openjausmasslist", IsCodeDefined = true, IsPublic = true, ReadAccess = (long)AccessGroupId.AccessGroup_OPERATOR, HttpServiceName = "system", ServiceName = "OpenJausService", MaxSize = 32 * 1024)]
    public string OpenJausMassList
    {
      get
      {
        string configFile = Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, MASSLIST_FILENAME);

        if (TransactedFile.Exists(configFile))
        {
          return File.ReadAllText(configFile);
        }
        else
        {
          return string.Empty;
        }
      }
      set
      {
        UpdateJausConfigFile(MASSLIST_FILENAME, value);
      }
    }

    [PropertyAttribute(ComponentAttributeName = "#.openjausshapelist", IsCodeDefined = true, IsPublic = true, ReadAccess = (long)AccessGroupId.AccessGroup_OPERATOR, HttpServiceName = "system", ServiceName = "OpenJausService", MaxSize = 32 * 1024)]
    public string OpenJausShapeList
    {
      get
      {
        string configFile = Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, SHAPELIST_FILENAME);

        if (TransactedFile.Exists(configFile))
        {
          return File.ReadAllText(configFile);
        }
        else
        {
          return string.Empty;
        }
      }
      set
      {
        UpdateJausConfigFile(SHAPELIST_FILENAME, value);
      }
    }

    /// <summary>
    /// When true, SetConfig ignores Video_InputEnabled requests from the process, although the
    /// sensor reset on disable still runs.
    /// </summary>
    [PropertyAttribute(ComponentAttributeName = "#.deactivateinputenable", IsCodeDefined = true, IsPublic = true, ReadAccess = (long)AccessGroupId.AccessGroup_OPERATOR, HttpServiceName = "system", ServiceName = "OpenJausService")]
    public bool DeactivateInputEnable
    {
      get
      {
        return Convert.ToBoolean(m_Configuration["DeactivateInputEnable"]);
      }
      set
      {
        m_Configuration["DeactivateInputEnable"] = value;
      }
    }

    /// <summary>
    /// When true, a Video_InputEnabled request carrying false resets the matching video sensor.
    /// </summary>
    [PropertyAttribute(ComponentAttributeName = "#.resetsensoroninputdisable", IsCodeDefined = true, IsPublic = true, ReadAccess = (long)AccessGroupId.AccessGroup_OPERATOR, HttpServiceName = "system", ServiceName = "OpenJausService")]
    public bool ResetSensorOnInputDisable
    {
      get
      {
        return Convert.ToBoolean(m_Configuration["ResetSensorOnInputDisable"]);
      }
      set
      {
        m_Configuration["ResetSensorOnInputDisable"] = value;
      }
    }

    /// <summary>
    /// Stored as the enum name and parsed back case-insensitively; Enum.Parse throws if the stored
    /// text names no member.
    /// </summary>
    [PropertyAttribute(ExportOrder = 1, ComponentAttributeName = "#.jausmode", PossibleValues = "iopseparate,iopmerge,aeodrs", IsCodeDefined = true, IsPublic = true, ReadAccess = (long)AccessGroupId.AccessGroup_OPERATOR, HttpServiceName = "system", ServiceName = "OpenJausService", MaxSize = 32 * 1024)]
    public JausMode JausMode
    {
      get
      {
        return (JausMode)Enum.Parse(typeof(JausMode), Convert.ToString(m_Configuration["JausMode"]), true);
      }
      set
      {
        m_Configuration["JausMode"] = value.ToString();

        switch (value)
        {
          case JausMode.iopseparate:
            // Each mode selects one config file; any other value keeps the previous file name.
            m_JausConfigFile = CFG_SEPERATED_FILENAME;
            break;
          case JausMode.iopmerge:
            m_JausConfigFile = CFG_MERGED_FILENAME;
            break;
          case JausMode.aeodrs:
            m_JausConfigFile = CFG_AEODRS_FILENAME;
            break;
          default:
              // noop
          break;
        }

        // Outside InitializeDatabase a mode change removes the stability marker, so the next
        // launch starts without it.
        if (!m_Initializing)
        {
          RemoveStabilityFile();
        }

        // After Initialize a change restarts the process, either at the end of the current apply
        // batch or at once.
        if (m_IsInitialized)
        {
          AppendToApplyContext("restart");
        }
      }
    }

    /// <summary>
    /// Read-only and not public; returns an empty string when no exception file exists.
    /// </summary>
    [PropertyAttribute(ComponentAttributeName = "#.openjausexception", IsCodeDefined = true, IsPublic = false, ReadAccess = (long)AccessGroupId.AccessGroup_OPERATOR, HttpServiceName = "system", ServiceName = "OpenJausService")]
    public string OpenJausException
    {
      get
      {
        string OpenJausException = string.Empty;

        if (File.Exists(m_JausExceptionFile))
        {
          OpenJausException = File.ReadAllText(m_JausExceptionFile);
        }

        return OpenJausException;
      }
    }

    /// <summary>
    /// Binds the three Unix sockets, starts the comm threads, priority workers and timers, and then
    /// launches the process. A bind failure marks the service Failed and returns false before any
    /// thread starts.
    /// </summary>
    public override bool Initialize()
    {
      if (!base.Initialize())
      {
        HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Failed;
        HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, HealthCheckErrorCode.COMPONENT_INITIALIZATION_FAILURE);
        m_Initializing = false;
        return false;
      }

      ////////////////////////  INITIALIZE UNMANAGED ///////////////////////////

      m_IondataDirectory = EnvironmentInfo.GetIonDataDirectory();

      // Stale socket files from an earlier run are removed because binding a Unix socket fails
      // while its path exists.
      if (File.Exists(UNIX_SOCKET_PATH))
      {
        File.Delete(UNIX_SOCKET_PATH);
      }
      if (File.Exists(UNIX_PTZ_SOCKET_PATH))
      {
        File.Delete(UNIX_PTZ_SOCKET_PATH);
      }
      if (File.Exists(UNIX_PRIORITY_SOCKET_PATH))
      {
        File.Delete(UNIX_PRIORITY_SOCKET_PATH);
      }
      try
      {
        // Only Bind happens here; each comm thread calls Listen and Accept on its own server
        // socket.
        m_EndPoint = new UnixEndPoint(UNIX_SOCKET_PATH);
        m_ServerSocket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);
        m_ServerSocket.Bind(m_EndPoint);

        m_PtzEndPoint = new UnixEndPoint(UNIX_PTZ_SOCKET_PATH);
        m_ServerPtzSocket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);
        m_ServerPtzSocket.Bind(m_PtzEndPoint);

        m_PriorityEndPoint = new UnixEndPoint(UNIX_PRIORITY_SOCKET_PATH);
        m_ServerPrioritySocket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);
        m_ServerPrioritySocket.Bind(m_PriorityEndPoint);
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, ex);
        HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Failed;
        HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, HealthCheckErrorCode.COMPONENT_INITIALIZATION_FAILURE);
        m_Initializing = false;
        return false;
      }
      // Cleared here so later JausMode changes remove the stability file.
      m_Initializing = false;

      m_SystemService = (ISystemService)m_SvcMgr.GetService("SystemService");

      // Reset before any comm thread starts, since every thread loop exits as soon as it is true.
      m_CommShutdown = false;
      ThreadManager thMgr = ThreadManager.GetInstance();

      // Open JAUS unmanaged commumication with ptz callbacks. Separated for performance purposes
      m_PtzCommThreadId = thMgr.GetPoolThread(thMgr.SystemThreadPoolId, "JausPtzComm", new ThreadStart(PtzCommThread));
      thMgr.StartThread(m_PtzCommThreadId);

      // Open JAUS unmanaged commumication high priority path
      {
        // Queues and their worker threads are created before PriorityCommThread starts, so
        // GetPriorityQueue finds them for the first message.
        PriorityQueue IlluminatorPriorityQueue = new PriorityQueue()
        {
          QueueType = PriorityQueueType.Illuminator,
          SupportedParams = new List<BridgeTarget>() { BridgeTarget.Illuminator_Brightness, BridgeTarget.Illuminator_Mode, BridgeTarget.Illuminator_BeamWidth },
          ProcessFunc = IlluminatorProcess,
        };
        PriorityQueue CameraPriorityQueue = new PriorityQueue()
        {
          QueueType = PriorityQueueType.Camera,
          SupportedParams = new List<BridgeTarget>() { BridgeTarget.Video_ZoomLevel },
          ProcessFunc = CameraProcess,
        };
        m_Queues.Add(IlluminatorPriorityQueue.QueueType, IlluminatorPriorityQueue);
        m_Queues.Add(CameraPriorityQueue.QueueType, CameraPriorityQueue);
        // Each worker gets its queue as the thread parameter; see PriorityProcessThread.
        StartPriorityProcessThreads(thMgr);
      }

      m_PriorityCommThreadId = thMgr.GetPoolThread(thMgr.SystemThreadPoolId, "JausPriorityComm", new ThreadStart(PriorityCommThread));
      thMgr.StartThread(m_PriorityCommThreadId);


      // Open JAUS unmanaged commumication
      m_CommThreadId = thMgr.GetPoolThread(thMgr.SystemThreadPoolId, "JausComm", new ThreadStart(CommThread));
      // Main channel: the only socket SendToUnmanaged writes to, and the one whose connection sets
      // m_CommReady.
      thMgr.StartThread(m_CommThreadId);

      // Register timer to check some device state every HEALTH_UPDATE_PERIOD
      m_HealthCheckTimer = new Timer(HealthCheckTimerCallback);
      // Both timers start before the process runs; each callback returns early until boot or
      // hardware detection is done.
      m_HealthCheckTimer.Change(HEALTH_UPDATE_PERIOD, HEALTH_UPDATE_PERIOD);

      // Register timer to check PTZ and Zoom position every PTZ_UPDATE_PERIOD
      m_PtzUpdateTimer = new Timer(PtzUpdateTimerCallback);
      m_PtzUpdateTimer.Change(PTZ_UPDATE_PERIOD, PTZ_UPDATE_PERIOD);

      m_IsInitialized = true;

      // The stability file still existing here means the previous launch never reached
      // InitializationComplete.
      if (File.Exists(m_StabilityFilename))
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "Open JAUS failed to start correctly on last boot");
      }

      // Launched after the sockets are bound and the threads are running, so the process has
      // endpoints to connect to.
      StartOpenJaus();

      IonVersion version = BoardInfoWrapper.GetBoardVersion(BoardInfoBoard.BOARD_SELF);
      BoardInfoBoardType boardType = BoardInfoWrapper.GetBoardType(BoardInfoBoard.BOARD_SELF);
      BoardInfoProductId productId = BoardInfoWrapper.GetProductId();
      // Checked after StartOpenJaus because StartOpenJaus sets the health state to Operational,
      // which would otherwise overwrite this warning.
      if (boardType == BoardInfoBoardType.BOARD_PODIUM
        && productId == BoardInfoProductId.PRODUCT_ELVOLIO_DCU
        && version == new IonVersion("1.1.0.4"))
      {
        m_PatchNotApplied = true;
        HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Warning;
        HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, HealthCheckErrorCode.DSS_WARN_FW_DEPRECATED);
      }

      return true;
    }

    /// <summary>
    /// Order matters: callbacks and timers stop first, the process is stopped while the sockets are
    /// still open, and then the stop flag is raised and the server sockets closed to unblock Accept
    /// before each thread is stopped.
    /// </summary>
    public override void Shutdown()
    {
      if (m_Ptz != null)
      {
        m_Ptz.OnMotionTimeout -= Ptz_OnMotionTimeout;
      }

      // A Change with Infinite for due time and period stops further callbacks.
      m_HealthCheckTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
      m_HealthCheckTimer = null;

      m_PtzUpdateTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
      m_PtzUpdateTimer = null;

      BoardInfoWrapper.OnSystemBooted -= new BoardInfoWrapper.SystemBootedDelegate(BoardInfoWrapper_OnSystemBooted);
      // StopOpenJaus blocks for up to 20 seconds while the process exits, then kills it if needed.
      StopOpenJaus();

      // Set before closing the server sockets so the loops that wake from Accept or Select see the
      // flag and end; the priority workers also exit within one 2.5 second wait.
      m_CommShutdown = true;
      ThreadManager thMgr = ThreadManager.GetInstance();
      m_ServerSocket.Close();
      m_ServerSocket = null;
      thMgr.StopThread(m_CommThreadId);

      m_ServerPtzSocket.Close();
      m_ServerPtzSocket = null;
      thMgr.StopThread(m_PtzCommThreadId);

      m_ServerPrioritySocket.Close();
      m_ServerPrioritySocket = null;
      thMgr.StopThread(m_PriorityCommThreadId);

      base.Shutdown();
    }

    public override bool Validate()
    {
      // Always validate the service
      return true;
    }

    /// <summary>
    /// When one batch sets both jausmode and openjausconfig, the openjausconfig entry is marked
    /// Skipped before the base applies the batch, so only the mode change is applied.
    /// </summary>
    public override List<PropertyDescription> SetProperties(List<PropertyDescription> properties)
    {
      // Matches on the text after the last dot of AlternateName; for example
      // "openjausservice.jausmode" yields "jausmode".
      List<PropertyDescription> setConfigProperties = properties.Where(prop => prop.AlternateName.Substring(prop.AlternateName.LastIndexOf('.') + 1) == "jausmode" || prop.AlternateName.Substring(prop.AlternateName.LastIndexOf('.') + 1) == "openjausconfig").ToList();

      // A count above one means both names are present (or one is repeated); First throws if no
      // openjausconfig entry is among them.
      if (setConfigProperties.Count > 1)
      {
        // only set OpenJausConfig
        setConfigProperties.First(x => x.AlternateName.Substring(x.AlternateName.LastIndexOf('.') + 1) == "openjausconfig").Status = AttributeStatus.Skipped;
      }

      return base.SetProperties(properties);
    }

    /// <summary>
    /// Returns the three handlers this service receives: configuration changes, critical logs and
    /// log activation.
    /// </summary>
    public IEnumerator<EventSubscriberAttribute> GetEventSubscribers()
    {
      var subscribers = new List<EventSubscriberAttribute>()
      {
        new EventSubscriberAttribute(EventTopics.Configuration_ConfigurationChanged, OnConfigChanged),
        new EventSubscriberAttribute(EventTopics.System_CriticalLog, OnCriticalLog),
        new EventSubscriberAttribute(EventTopics.System_ActivateLog, OnActivateLog),
      };

      return subscribers.GetEnumerator();
    }

    /// <summary>
    /// The element list is ignored; every apply results in a full stop and start of the process.
    /// </summary>
    public bool Apply(List<string> ElementsToApply)
    {
      RestartOpenJaus();

      return true;
    }

    /// <summary>
    /// Scans the changed-attribute list once, collecting illuminator flags and one flag per device
    /// group, then sends each affected group to the process once, however many of its attributes
    /// changed.
    /// </summary>
    [EventSubscriberAttribute(EventTopics.Configuration_ConfigurationChanged, IsBackground = true)]
    private void OnConfigChanged(object sender, string topicName, EventArgs e)
    {
      EventManagerArgs args = (EventManagerArgs) e;

      if (args.Args.ContainsKey("ChangedList"))
      {
        List<ConfigurationChangedInfo> changedList = args.Args["ChangedList"] as List<ConfigurationChangedInfo>;
        
        if (changedList != null)
        {
          IlluminatorCfgFlag flags = IlluminatorCfgFlag.None;
          bool updatePtz = false;
          bool updateVideoInput1 = false;
          bool updateVideoInput2 = false;
          bool updateAudioInput1 = false;
          bool updateAudioOutput1 = false;

          foreach (ConfigurationChangedInfo prop in changedList)
          {
            if (prop.AttributeName.StartsWith("illuminator"))
            {
              if (m_Illuminator != null)
              {
                try
                {
                  // Single requires exactly one suffix in m_IlluminatorCfgFlagMap to match; no
                  // match throws, and the catch logs the attribute as unsupported.
                  flags |= m_IlluminatorCfgFlagMap.Where(x => prop.AttributeName.EndsWith(x.Key)).Single().Value;
                }
                catch
                {
                  m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("Unsupported illuminator parameter {0}", prop.AttributeName));
                }
              }
            }
            else if (prop.AttributeName.StartsWith("ptz"))
            {
              updatePtz = true;
            }
            else if (prop.AttributeName.StartsWith("videoinput_1"))
            {
              updateVideoInput1 = true;
            }
            else if (prop.AttributeName.StartsWith("videoinput_2"))
            {
              updateVideoInput2 = true;
            }
            else if (prop.AttributeName.StartsWith("audioinput"))
            {
              updateAudioInput1 = true;
            }
            else if (prop.AttributeName.StartsWith("audiooutput"))
            {
              updateAudioOutput1 = true;
            }
          }

          // All illuminator changes in one event are combined into one mask, so one call sends
          // every changed value.
          if (flags != IlluminatorCfgFlag.None)
          {
            SendIlluminatorConfig(flags);
          }
          if (updatePtz)
          {
            SendPtzConfig();
          }
          if (updateVideoInput1)
          {
            SendVideoConfig(1);
          }
          if (updateVideoInput2)
          {
            SendVideoConfig(2);
          }
          if (updateAudioInput1)
          {
            SendMicrophoneConfig();
          }
          if (updateAudioOutput1)
          {
            SendSpeakerConfig();
          }
        }
      }
    }

    /// <summary>
    /// Builds a critical log record with a packed timestamp and sends it, or queues it in
    /// m_CriticalBackLog while no main client is connected.
    /// </summary>
    [EventSubscriberAttribute(EventTopics.System_CriticalLog, IsBackground = true)]
    private void OnCriticalLog(object sender, string topicName, EventArgs e)
    {
      string msg = (string) ((EventManagerArgs) e)["message"];

      // 14 characters of prefix plus a message cut to 235 characters, plus the 4-byte time and the
      // NUL, make 240 bytes, exactly the payload limit in SendToUnmanaged.
      msg = "Critical Log: " + msg.Replace("From 0.0: ", "");
      if (msg.Length > 235)
      {
        msg = msg.Substring(0, 235);
      }

      DateTime currentTime = DateTime.Now;
      IonCriticalLog log = new IonCriticalLog();
      // Packs local time into 32 bits: day in bits 27-31, hour 22-26, minute 16-21, second 10-15,
      // millisecond 0-9. Day 5 at 13:07:42.123 gives 671088640 + 54525952 + 458752 + 43008 + 123 =
      // 726116475.
      log.LogTime = (uint)((currentTime.Day << 27)
                         + (currentTime.Hour << 22)
                         + (currentTime.Minute << 16)
                         + (currentTime.Second << 10)
                         + (currentTime.Millisecond << 0));
      log.Message = msg;

      // The backlog is flushed before the new log so the process receives logs in the order they
      // were raised.
      if (m_CommReady)
      {
        SendCriticalLogs();

        SendToUnmanaged(BridgeCmd.CriticalLog, BridgeTarget.ALL, log);
      }
      else
      {
        m_CriticalBackLog.Add(log);
      }
    }

    /// <summary>
    /// Only the "jaus" module, compared case-insensitively, affects this service; the flag gates
    /// velocity debug logs in SetConfig and is forwarded to the process.
    /// </summary>
    [EventSubscriberAttribute(EventTopics.System_ActivateLog)]
    public void OnActivateLog(object sender, string topicName, EventArgs e)
    {
      EventManagerArgs args = (EventManagerArgs) e;

      if (String.Compare(args.Args["module"] as string, "jaus", true) == 0)
      {
        m_LogsActive = (bool)args.Args["enable"];

        m_Logger.Log(TraceModule.IONLOGMODULE_CONTROL, TraceLevel.TRACE_DEBUG, "OpenJausService: Log Active set to {0}.", m_LogsActive);

        SendToUnmanaged(BridgeCmd.LogsActive, BridgeTarget.ALL, m_LogsActive);
      }
    }

    /// <summary>
    /// Raised by the board layer; the event stays set, so waits that start after boot return at
    /// once.
    /// </summary>
    private void BoardInfoWrapper_OnSystemBooted()
    {
      m_SystemBootedEvent.Set();
    }

    /// <summary>
    /// AppendToContext returns false when no apply batch is open; the change is then applied at
    /// once, which restarts the process.
    /// </summary>
    private void AppendToApplyContext(string item)
    {
      if (!ApplyContext.AppendToContext(this, item))
      {
        // Not in the context of an apply
        Apply(null);
      }
    }

    /// <summary>
    /// Writes text received through a property to a database file, turning escaped line breaks into
    /// real ones, then removes the stability marker and schedules a restart.
    /// </summary>
    private void UpdateJausConfigFile(string baseFileName, string value)
    {
      string configFile = Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, baseFileName);
      string data;
      // The verbatim strings match literal backslash sequences, for example the typed text \\r\\n.
      // The combined pair is replaced first; otherwise it would turn into two line breaks.
      data = value.Replace(@"\\r\\n", Environment.NewLine);
      data = data.Replace(@"\\r", Environment.NewLine);
      data = data.Replace(@"\\n", Environment.NewLine);
      // OpenAlways opens an existing file as it is, so it is emptied before the new text is written.
      using (StreamWriter sw = new StreamWriter(TransactedFile.CreateFileStream(configFile, TransactedFile.CreationOption.OpenAlways)))
      {
        sw.BaseStream.SetLength(0);
        sw.Write(data);
      }

      // A new config starts without the marker of the previous run, and the restart lets the
      // process read the new file.
      RemoveStabilityFile();

      AppendToApplyContext("restart");
    }

    /// <summary>
    /// Creates an empty marker file; an existing file is left as is.
    /// </summary>
    private void CreateStabilityFile()
    {
      if (!File.Exists(m_StabilityFilename))
      {
        using (File.Create(m_StabilityFilename))
        {
        }
      }
    }

    private void RemoveStabilityFile()
    {
      if (File.Exists(m_StabilityFilename))
      {
        File.Delete(m_StabilityFilename);
      }
    }

    /// <summary>
    /// Handles the process's InitializationComplete message: stops the monitor's stall check and
    /// deletes the stability marker.
    /// </summary>
    private void InitializationComplete()
    {
      try
      {
        m_UnmanagedInitDone = true;

        RemoveStabilityFile();
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "InitializationComplete generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Logs the request and asks for a reboot after a 2000 ms delay; used for the process's
    /// SystemReboot message and by the crash monitor.
    /// </summary>
    private void RebootSystem()
    {
      try
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_FATAL, "OpenJaus Request system reboot");
        SystemReboot.DelayedReboot(2000);
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "RebootSystem generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Mirrors the subsystem status sent by the process into the health state, adding or removing
    /// DSS_WARN_SUBSYSTEM_STATUS.
    /// </summary>
    private void UpdateSubsystemState(bool isOk)
    {
      if (isOk)
      {
        if (!m_PatchNotApplied)
        {
          HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Operational;
        }
        HealthCheckManager.GetInstance().RemoveErrorCode(Description.Identifier, HealthCheckErrorCode.DSS_WARN_SUBSYSTEM_STATUS);
      }
      else
      {
        HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Warning;
        HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, HealthCheckErrorCode.DSS_WARN_SUBSYSTEM_STATUS);
      }
    }

    /// <summary>
    /// Podium boards default to the merged mode, bronze boards with the AEODRS add-on to aeodrs,
    /// and any other board to the separate mode.
    /// </summary>
    private void UpdateDefaultConfig()
    {
      if (m_BoardType == BoardInfoBoardType.BOARD_PODIUM)
      {
        m_Configuration["JausMode"] = JausMode.iopmerge.ToString();
      }
      else if (m_BoardType == BoardInfoBoardType.BOARD_BRONZE && m_IsAeodrsDetect)
      {
        m_Configuration["JausMode"] = JausMode.aeodrs.ToString();
      }
      else
      {
        m_Configuration["JausMode"] = JausMode.iopseparate.ToString();
      }
    }

    /// <summary>
    /// Null sorts before any file; two files are ordered by the name comparison below.
    /// </summary>
    private int JausCrashCompare(FileInfo x, FileInfo y)
    {
      if (x == null)
      {
        if (y == null)
        {
          return 0;
        }
        return -1;
      }
      else
      {
        if (y == null)
        {
          return 1;
        }
        return JausCrashCompare(x.Name, y.Name);
      }
    }

    /// <summary>
    /// Orders crash dump names of the form Jaus.N.crash by N. A name that does not split into three
    /// parts with a numeric middle sorts before every numbered name; two such names are compared as
    /// strings.
    /// </summary>
    private int JausCrashCompare(string x, string y)
    {
      int result = -1;

      int xCount = -1;
      int yCount = -1;
      string[] strings;
      if (x == null)
      {
        if (y == null)
        {
          return 0;
        }
        return -1;
      }
      else
      {
        if (y == null)
        {
          return 1;
        }

        // "Jaus.12.crash" splits into "Jaus", "12", "crash", so xCount becomes 12.
        strings = x.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        if (strings.Length == 3)
        {
          if (!Int32.TryParse(strings[1], out xCount))
          {
            xCount = -1;
          }
        }

        strings = y.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        if (strings.Length == 3)
        {
          if (!Int32.TryParse(strings[1], out yCount))
          {
            yCount = -1;
          }
        }

        // Numeric order puts Jaus.9.crash before Jaus.10.crash, where a plain string compare would
        // put "Jaus.10" first.
        if (-1 == xCount && -1 == yCount)
        {
          result = String.Compare(x, y);
        }
        else if (-1 == xCount)
        {
          // Make X greater than Y
          result = -1;
        }
        else if (-1 == yCount)
        {
          // Make Y greater than X
          result = 1;
        }
        else if (xCount == yCount)
        {
          // Equal
          result = 0;
        }
        else if (xCount < yCount)
        {
          // X is less than Y
          result = -1;
        }
        else
        {
          // X greater than Y
          result = 1;
        }
      }

      return result;
    }

    /// <summary>
    /// Moves a fresh Jaus.crash dump to the next free Jaus.N.crash, pruning old numbered dumps
    /// first.
    /// </summary>
    private void JausProcessCrashDumpFile()
    {
      string iondata = m_IondataDirectory.FullName;
      string crashSourceFile = Path.Combine(iondata, "Jaus.crash");
      if (File.Exists(crashSourceFile))
      {
        // Only numbered dumps match this pattern; the unnumbered Jaus.crash is the file being
        // moved.
        FileInfo[] files = m_IondataDirectory.GetFiles("Jaus.*.crash", SearchOption.TopDirectoryOnly);
        int dumpCounter = 0;

        if (files.Length != 0)
        {
          // After sorting, the highest counter is last and any unnumbered names come first.
          Array.Sort(files, new Comparison<FileInfo>((x, y) => { return JausCrashCompare(x, y); }));

          // With more than nine dumps, all but the four newest are deleted: for twelve files,
          // indexes 0 to 7 go and the four highest counters stay. Delete failures are ignored.
          if (files.Length > 9)
          {
            for (int i = 0; i < (files.Length - 4); ++i)
            {
              try
              {
                files[i].Delete();
              }
              catch
              { 
              }
            }
          }

          // The next counter follows the newest dump: if the last file is Jaus.11.crash the new
          // dump becomes Jaus.12.crash; with no numbered dump the counter stays 0.
          string[] digits = files.Last().Name.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
          if (digits.Length == 3)
          {
            int count = -1;
            if (Int32.TryParse(digits[1], out count))
            {
              dumpCounter = count + 1;
            }
          }
        }

        // Move onto next counter
        File.Move(crashSourceFile, Path.Combine(iondata, string.Format("Jaus.{0}.crash", dumpCounter)));

        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, string.Format("Jaus Crash File Jaus.{0}.crash retreived", dumpCounter));

        // Flush File caches
        if (EnvironmentInfo.IsUnixPlatform())
        {
          // Flushes file caches so the renamed dump survives an immediate reboot.
          LinuxHelper.ExecuteLinuxCommand("sync");
        }
      }
    }

    /// <summary>
    /// Reads the pid file written at launch; a missing file or non-numeric text yields false and
    /// pid -1.
    /// </summary>
    private bool GetProcesId(string pidFile, out int pid)
    {
      bool result = false;
      pid = -1;

      try
      {
        pid = Int32.Parse(File.ReadAllText(pidFile));
        result = true;
      }
      catch
      { 
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Process.GetProcessById throws when no process has that id, which is reported as not running;
    /// -1 is never looked up.
    /// </summary>
    private bool IsProcessRunning(int pid)
    {
      bool result = false;

      try
      {
        if (-1 != pid)
        {
          using (Process JausProcess = Process.GetProcessById(pid))
          {
          }
          result = true;
        }
      }
      catch
      {
        result = false;
      }

      return result;
    }

    /// <summary>
    /// 30 minutes in milliseconds: a crash more than this long after m_LastCrashTicks starts a new
    /// crash-count window.
    /// </summary>
    private const int JAUS_CRASH_TICK_COUNT_OK = (30 /*minutes*/ * 60 /*seconds*/ * 1000 /*milliseconds*/);
    /// <summary>
    /// Runs on its own pool thread per launch. After a 5 second delay it reads the pid, then checks
    /// every 250 ms that the process is alive, handling a crash, a stalled start or an oversized
    /// exception file until m_JausMonitorRunning is cleared.
    /// </summary>
    private void JausProcessMonitor(object obj)
    {
      string pidfile = Convert.ToString(obj);
      int initTicks = Environment.TickCount;
      // Gives the daemonizer time to write the pid file; if it still cannot be read, pid stays -1
      // and the loop never runs.
      System.Threading.Thread.Sleep(5 * 1000);
      // Nothing releases this semaphore here, so WaitOne(250) only paces the loop at 250 ms.
      Semaphore unblockSemaphore = new Semaphore(0, 1);
      int pid = -1;

      GetProcesId(pidfile, out pid);

      while (m_JausMonitorRunning && -1 != pid)
      {
        try
        {
          unblockSemaphore.WaitOne(250);

          if (!IsProcessRunning(pid))
          {
            // Record a Crash
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "Jaus Process Crashed!!!!");

            // Maintain crash related variables
            int currTicks = Environment.TickCount;
            // Opens a new window: the count restarts at zero, the window starts now, and
            // m_DurationBeforeLastCrash records how long this launch ran. Within a window
            // m_LastCrashTicks keeps the time of the window's first crash.
            if (currTicks > (m_LastCrashTicks + JAUS_CRASH_TICK_COUNT_OK))
            {
              m_JausCrashCount = 0;
              m_LastCrashTicks = currTicks;
              m_DurationBeforeLastCrash = currTicks - initTicks;
            }
            ++m_JausCrashCount;

            // Process the crash dump file (moves onto next counter)
            JausProcessCrashDumpFile();

            HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Warning;
            HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, HealthCheckErrorCode.FAULT_STK_BASE);

            // The first and second crash of a window restart the process on a separate pool
            // thread, because RestartOpenJaus stops this monitor thread.
            if (m_JausCrashCount < 3)
            {
              // Jaus crashed less than 3 times in 30 minutes, restart Jaus
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, string.Format("Jaus Crash count is {0}, restarting", m_JausCrashCount));

              ThreadManager thMgr = ThreadManager.GetInstance();
              thMgr.GetPoolThread(thMgr.SystemThreadPoolId, "JausRestart", new ThreadStart(RestartOpenJaus), true);
            }
            else if ((currTicks - m_LastCrashTicks < (20 /*seconds*/ * 1000 /*milliseconds*/))
              && m_DurationBeforeLastCrash > 3 /*minutes*/ * 60 * 1000)
            {
              // Jaus crashed repeatedly within 20 seconds after having run for more than 3 minutes, reboot system
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, string.Format("Jaus Crash count is {0}, rebooting", m_JausCrashCount));

              RebootSystem();
            }

            // Exit
            m_JausMonitorRunning = false;
          }
          else
          {
            // InitializationComplete has not arrived yet; 120 seconds after this monitor started,
            // the launch counts as stalled and the process is restarted.
            if (!m_UnmanagedInitDone)
            {
              if (Environment.TickCount - initTicks > 120 * 1000)
              {
                // init stalled for 2 minutes, firm reset
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "Jaus unamanged initialize stalled!!!!");

                // Exit
                m_JausMonitorRunning = false;

                HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Warning;
                HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, HealthCheckErrorCode.FAULT_STK_BASE);
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "Restarting Jaus");
                ThreadManager thMgr = ThreadManager.GetInstance();
                thMgr.GetPoolThread(thMgr.SystemThreadPoolId, "JausRestart", new ThreadStart(RestartOpenJaus), true);
              }
            }
            else
            {
              // Once initialized, the exception file is held to EXCEPTION_FILE_MAX_SIZE on each
              // pass by deleting it when it grows too large.
              if(File.Exists(m_JausExceptionFile))
              {
                FileInfo fileInfo = new FileInfo(m_JausExceptionFile);
                if (fileInfo.Length > EXCEPTION_FILE_MAX_SIZE)
                {
                  m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "OpenJausService:JausProcessMonitor Exception File {0} too big ({1})", m_JausExceptionFile, fileInfo.Length);
                  File.Delete(m_JausExceptionFile);
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, ex.ToString());
        }
      }
    }
    /// <summary>
    /// Launches the process and its monitor. Failures are caught and reported as health Suspended
    /// with FAULT_STK_BASE, so a failed start leaves the service without a running process but does
    /// not throw.
    /// </summary>
    private void StartOpenJaus()
    {
      try
      {
        m_UnmanagedInitDone = false;
        // The shutdown request file from the last stop is removed first; otherwise the new process
        // would see it and exit.
        File.Delete(JAUS_SHUTDOWN_FILE);

        // The daemonizer and the process executable are expected next to this assembly; the pid
        // file path is passed so the monitor can find the process.
        string appBinPath = Path.GetDirectoryName(GetType().Assembly.Location);
        // Start command
        LinuxHelper.ExecuteLinuxCommand(string.Format("{0}/Deamonizer {0} {0}/Ion.openJAUS {1}", appBinPath, PID_FILENAME));

        // The marker stays until InitializationComplete, so its presence at the next boot shows
        // this launch never finished.
        CreateStabilityFile();

        ThreadManager thMgr = ThreadManager.GetInstance();
        m_JausMonitorRunning = true;
        // The pid file path is the thread parameter that JausProcessMonitor reads.
        m_JausMonitorThreadId = thMgr.GetPoolThread(thMgr.SystemThreadPoolId, "JausProcessMonitor", new ParameterizedThreadStart(JausProcessMonitor), true, PID_FILENAME);

        // Clears the error codes from earlier crashes or failed starts.
        HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Operational;
        HealthCheckManager.GetInstance().RemoveErrorCode(Description.Identifier, HealthCheckErrorCode.COMPONENT_INITIALIZATION_FAILURE);
        HealthCheckManager.GetInstance().RemoveErrorCode(Description.Identifier, HealthCheckErrorCode.FAULT_STK_BASE);
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex);
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, ex);
        HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Suspended;
        HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, HealthCheckErrorCode.FAULT_STK_BASE);
      }
    }

    /// <summary>
    /// Stops the monitor first so it does not treat the planned exit as a crash, asks the process
    /// to exit through the shutdown file, waits up to 20 seconds, then kills it; if the kill fails
    /// the system reboots.
    /// </summary>
    private void StopOpenJaus()
    {
      try
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "StopOpenJaus");

        m_JausMonitorRunning = false;
        if (-1 != m_JausMonitorThreadId)
        {
          ThreadManager thMgr = ThreadManager.GetInstance();
          thMgr.StopThread(m_JausMonitorThreadId);
          m_JausMonitorThreadId = -1;
        }

        // Pauses PTZ timer updates until the next process asks for hardware detection again.
        m_HwDetectDone = false;

        // Get process Id
        int pid = -1;
        // Without a readable pid there is nothing to wait for or kill, so only the shutdown file
        // is created.
        bool processInfo = GetProcesId(PID_FILENAME, out pid);

        // Tell Jaus to Exit
        {
          // Create file to indicate Jaus Process to end
          File.Create(JAUS_SHUTDOWN_FILE).Close();
          // Wait for it to exit

          if(processInfo)
          {
            // Polls every 250 ms; a process that exits quickly ends the wait early.
            DateTime startOfWaitForExit = DateTime.UtcNow;
            while (IsProcessRunning(pid) && (DateTime.UtcNow - startOfWaitForExit).TotalSeconds < 20)
            {
              System.Threading.Thread.Sleep(250);
            }
          }
        }

        if(processInfo)
        {
          // Still alive after 20 seconds: it is killed, and a failed kill triggers an immediate
          // reboot.
          if (IsProcessRunning(pid) == true)
          {
            // kill
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_FATAL, "Unable to stop JAUS process, killing it");

            using (Process JausProcess = Process.GetProcessById(pid))
            {
              try
              {
                JausProcess.Kill();
              }
              catch (Exception exKill)
              {
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_FATAL, "Unable to kill JAUS process, rebooting");
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_FATAL, exKill.ToString());
                SystemReboot.Reboot();
              }
            }
          }
        }

        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "StopOpenJaus Stop done");

        // Suspended marks the process as stopped; StartOpenJaus sets Operational again.
        HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Suspended;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex);
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, ex);
        HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Suspended;
        HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, HealthCheckErrorCode.FAULT_STK_BASE);
      }
    }

    /// <summary>
    /// Used by Apply and by the monitor's restart threads; the stop always completes before the
    /// next launch.
    /// </summary>
    private void RestartOpenJaus()
    {
        StopOpenJaus();
        StartOpenJaus();
    }
        
    /// <summary>
    /// Blocks until the socket is readable, then reads one message: a 16-byte header and a payload
    /// of the size it declares. Returns false on socket error, shutdown, a short read or a size
    /// outside 0 to 240, which ends the caller's connection.
    /// </summary>
    private bool ReadData(Socket sock, out BridgeCmd cmd, out BridgeTarget target, out int instance, out byte[] data)
    {
      bool result = false;
      cmd = BridgeCmd.SetConfig;
      target = BridgeTarget.ALL;
      instance = 0;
      data = null;

      ArrayList readList = new ArrayList();
      ArrayList errList = new ArrayList();
      readList.Add(sock);
      errList.Add(sock);
      // A timeout of -1 makes Select wait with no limit; Shutdown closing the listening socket and
      // the m_CommShutdown flag are what release the thread.
      Socket.Select(readList, null, errList, -1);
      if (errList.Count > 0 || m_CommShutdown)
      {
        return false;
      }

      byte[] header = new byte[MESSAGE_HEADER_SIZE];
      if (ReceiveAll(sock, header, MESSAGE_HEADER_SIZE))
      {
        // Header fields are little-endian int32: bytes 05 00 00 00 decode to command 5, and bytes
        // 12 to 15 give the payload size.
        BridgeCmd tmpCmd = (BridgeCmd)((header[3] << 24) + (header[2] << 16) + (header[1] << 8) + (header[0] << 0));
        BridgeTarget tmpTarget = (BridgeTarget)((header[7] << 24) + (header[6] << 16) + (header[5] << 8) + (header[4] << 0));
        int tmpInstance = (header[11] << 24) + (header[10] << 16) + (header[9] << 8) + (header[8] << 0);
        int tmpSize = (header[15] << 24) + (header[14] << 16) + (header[13] << 8) + (header[12] << 0);
        // A negative or oversized size rejects the message and, through the caller, drops the
        // connection, since the stream position can no longer be trusted.
        if (tmpSize < 0 || tmpSize > MESSAGE_MAX_SIZE - MESSAGE_HEADER_SIZE)
        {
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, string.Format("ReadData invalid message size {0} {1} {2}", tmpCmd, tmpTarget, tmpSize));
          return false;
        }
        // A zero-size message leaves data null; handlers that read data assume a payload is
        // present.
        byte[] tmpData = null;
        if (tmpSize > 0)
        {
          tmpData = new byte[tmpSize];
          if (!ReceiveAll(sock, tmpData, tmpSize))
          {
            return false;
          }
        }
        cmd = tmpCmd;
        target = tmpTarget;
        instance = tmpInstance;
        data = tmpData;
        result = true;
      }

      return result;
    }

    /// <summary>
    /// Receive can return fewer bytes than asked for, so it loops until size bytes arrived; 0 means
    /// the peer closed the connection, which returns false.
    /// </summary>
    private bool ReceiveAll(Socket sock, byte[] buffer, int size)
    {
      int received = 0;
      while (received < size)
      {
        int count = sock.Receive(buffer, received, size - received, SocketFlags.None);
        if (count <= 0)
        {
          return false;
        }
        received += count;
      }
      return true;
    }

    /// <summary>
    /// Handles one connected client for the main and PTZ sockets, dispatching each message by
    /// command until a read fails or shutdown is requested. An exception in a handler is logged and
    /// the connection stays open.
    /// </summary>
    private void ProcessSocket(Socket sock)
    {
      // Process while sock connected and CommThread is requested to run
      while (!m_CommShutdown)
      {
        BridgeCmd cmd;
        BridgeTarget target;
        int instance;
        byte[] data;
        if (!ReadData(sock, out cmd, out target, out instance, out data))
        {
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "ProcessSocket ReadData Failed");
          break;
        }
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("ProcessSocket ReadData {0} {1}", cmd, target));

        try
        {
          switch (cmd)
          {
            case BridgeCmd.DebugLog:
              string debugLog = ASCIIEncoding.ASCII.GetString(data);
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, debugLog);
              break;

            case BridgeCmd.DetectHardwarePresence:
              DetectHardwarePresence();
              break;

            case BridgeCmd.GetConfig:
              SendAllConfig();
              break;

            case BridgeCmd.SetConfig:
              SetConfig(target, instance, data);
              break;

            case BridgeCmd.CriticalLog:
              SendCriticalLogs();
              break;

            case BridgeCmd.RenderUselessRequest:
              RenderUseless();
              break;

            case BridgeCmd.RunBuiltInTest:
              RunBuiltInTest(target, instance, data);
              break;

            case BridgeCmd.InitializationComplete:
              InitializationComplete();
              break;

            case BridgeCmd.SystemReboot:
              RebootSystem();
              break;

            case BridgeCmd.SubsystemStatus:
              {
                // The status payload is an int32 where any nonzero value means the subsystem is
                // OK.
                bool isOk = Convert.ToBoolean(BitConverter.ToInt32(data, 0));
                UpdateSubsystemState(isOk);
              }
              break;
          }
        }
        catch (Exception ex)
        {
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "Processing unmanaged Message generated exception {0}", ex.ToString());
        }
      }
    }

    /// <summary>
    /// Serves one client at a time on the main socket: accept, process until the connection ends,
    /// close it, then accept again. m_CommReady is true only between Accept and close.
    /// </summary>
    private void CommThread()
    {
      while (!m_CommShutdown)
      {
        try
        {
          // A backlog of one; a second client waits until the current one disconnects.
          m_ServerSocket.Listen(1);
          m_ClientSocket = m_ServerSocket.Accept();
          m_CommReady = true;

          try
          {
            ProcessSocket(m_ClientSocket);
          }
          catch (SocketException)
          {
          }
          finally
          {
            // Clearing m_ClientSocket before closing it makes SendToUnmanaged skip sends instead
            // of writing to a closed socket.
            if (m_ClientSocket != null)
            {
              Socket sockToClose = m_ClientSocket;
              m_ClientSocket = null;
              sockToClose.Close();
              m_CommReady = false;
            }
          }
        }
        catch (SocketException)
        {
          // shutdown server
        }
        catch (Exception e)
        {
          Console.WriteLine("OpenJausService CommThread exception: " + e);
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "CommThread Exception Type {0}", e.GetType());
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "CommThread Exception CallStack {0}", e.StackTrace);
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, e);
          HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Failed;
          HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, e.GetType().ToString(), HealthCheckErrorCode.FAULT_STK_BASE);
        }
      }
    }

    /// <summary>
    /// Same accept-process-close loop as CommThread for the PTZ socket, without touching
    /// m_CommReady; replies to these messages still go out on the main socket.
    /// </summary>
    private void PtzCommThread()
    {
      while (!m_CommShutdown)
      {
        try
        {
          m_ServerPtzSocket.Listen(1);
          m_ClientPtzSocket = m_ServerPtzSocket.Accept();

          try
          {
            ProcessSocket(m_ClientPtzSocket);
          }
          catch (SocketException)
          {
          }
          finally
          {
            if (m_ClientPtzSocket != null)
            {
              Socket sockToClose = m_ClientPtzSocket;
              m_ClientPtzSocket = null;
              sockToClose.Close();
            }
          }
        }
        catch (SocketException)
        {
          // shutdown server
        }
        catch (Exception e)
        {
          Console.WriteLine("OpenJausService PtzCommThread exception: " + e);
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "PtzCommThread Exception Type {0}", e.GetType());
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "PtzCommThread Exception CallStack {0}", e.StackTrace);
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, e);
          HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Failed;
          HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, e.GetType().ToString(), HealthCheckErrorCode.FAULT_STK_BASE);
        }
      }
    }

    /// <summary>
    /// High priority queue processing function for the illuminator queue
    /// </summary>
    private void IlluminatorProcess(Dictionary<int, List<object>> args, List<ConfigurationChangedInfo> modifiedList)
    {
      // Applies illuminator values inside one ApplyContext and commits them with context.Apply.
      // Only keys with instance 0 are applied; entries queued under another instance are dropped
      // with the snapshot.
      if (m_Illuminator != null)
      {
        using (ApplyContext context = new ApplyContext())
        {
          int currInst = 0;
          foreach (int key in args.Keys.Where(x => ExtractInstanceFromKey(x) == currInst))
          {
            List<object> param = args[key];
            BridgeTarget target = ExtractTargetFromKey(key);

            switch (target)
            {
              case BridgeTarget.Illuminator_Mode:
                m_Illuminator.Mode = (string)param[0];
                modifiedList.Add(new ConfigurationChangedInfo()
                {
                  Instance = m_Illuminator,
                  PropInfo = m_Illuminator.GetType().GetProperty("Mode"),
                  AttributeName = string.Format("{0}.mode", m_Illuminator.ComponentName),
                  PropertyName = "Mode",
                });
                break;
              case BridgeTarget.Illuminator_Brightness:
                m_Illuminator.Brightness = (int)param[0];
                modifiedList.Add(new ConfigurationChangedInfo()
                {
                  Instance = m_Illuminator,
                  PropInfo = m_Illuminator.GetType().GetProperty("Brightness"),
                  AttributeName = string.Format("{0}.brightness", m_Illuminator.ComponentName),
                  PropertyName = "Brightness",
                });
                break;
              case BridgeTarget.Illuminator_BeamWidth:
                m_Illuminator.BeamWidth = (int)param[0];
                modifiedList.Add(new ConfigurationChangedInfo()
                {
                  Instance = m_Illuminator,
                  PropInfo = m_Illuminator.GetType().GetProperty("BeamWidth"),
                  AttributeName = string.Format("{0}.beamwidth", m_Illuminator.ComponentName),
                  PropertyName = "BeamWidth",
                });
                break;
              default:
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("IlluminatorProcess unsupported Target {0}", target));
                break;
            }
          }

          // Commits all property writes made in this batch together.
          context.Apply();
        }
      }
    }

    /// <summary>
    /// High priority queue processing function for the camera queue
    /// </summary>
    private void CameraProcess(Dictionary<int, List<object>> args, List<ConfigurationChangedInfo> modifiedList)
    {
      // Applies queued zoom values for video instances 1 and 2, to the sensor when one exists,
      // otherwise to that instance's PTZ source; keys with any other instance are ignored.
      List<object> param;

      List<int> instances = new List<int>(){ 1, 2 };
      for (int i = 0; i < instances.Count; ++i)
      {
        int instId = instances[i];
        IEnumerable<int> instanceFilteredKeys = args.Keys.Where(key => ExtractInstanceFromKey(key) == instId);
        IVideoSensor targetSensor = SelectTargetSensor(instId);
        string targetPtzSource = SelectPtzSource(instId);

        foreach (int key in instanceFilteredKeys)
        {
          param = args[key];
          BridgeTarget target = ExtractTargetFromKey(key);

          PropertyNameList propertyList = new PropertyNameList();
          if (target == BridgeTarget.Video_ZoomLevel)
          {
            int zoom = (int)param[0];

            m_LastZoomLevel[instId - 1] = zoom;
            if (targetSensor != null)
            {
              if ((targetSensor.AvailableZoomModes.HasFlag(VideoSensorAvailableZoomModes.Mixed))
                && !targetSensor.DigitalZoomEnable)
              {
                // Sensors with mixed zoom and digital zoom off take a percentage: 32768 * 100 /
                // 65535 = 50 in integer math. Reading it back in PtzUpdateTimerCallback gives 50 *
                // 65535 / 100 = 32767.
                int tempZoom = (zoom * 100) / ushort.MaxValue;

                string key1 = targetSensor.ComponentName + ".currentzoomlevel";
                // The value is written through the registered property description for
                // "<component>.currentzoomlevel" rather than a typed setter, and the same
                // PropertyInfo is reported in the change list.
                PropertyInfo PropInfo = m_SvcMgr.GetPropertyDescription(key1).PropertyInfo;
                PropInfo.SetValue(targetSensor, (object)tempZoom, null);

                propertyList.AddPropertyName("ZoomLevel");

                modifiedList.Add(new ConfigurationChangedInfo()
                {
                  Instance = targetSensor,
                  PropInfo = PropInfo,
                  AttributeName = key1,
                  PropertyName = "ZoomLevel",
                });
              }
              else
              {
                // Other sensors take the raw 0 to 65535 value directly and are not added to the
                // change list.
                targetSensor.PreciseZoom = zoom;
              }
            }
            else if (!string.IsNullOrWhiteSpace(targetPtzSource) && m_Ptz != null)
            {
              Dictionary<PtzPositionElement, int> positions = new Dictionary<PtzPositionElement, int>();
              positions.Add(PtzPositionElement.ZoomPosition, zoom);
              // Without a sensor, the zoom goes to the PTZ source of the same instance as an
              // absolute zoom position.
              m_Ptz.GotoPosition(targetPtzSource, PtzPositionType.Absolute, positions);
            }
          }
          else
          {
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("CameraProcess unsupported Target {0}", target));
          }

          if (propertyList.Count > 0)
          {
            // Only the percentage path adds a property name, so only that path sends the change to
            // the sensor hardware.
            targetSensor.SetConfigToDestination(propertyList);
          }
        }
      }
    }

    /// <summary>
    /// One pool thread per queue, named after its type, with the queue passed as the thread
    /// parameter.
    /// </summary>
    private void StartPriorityProcessThreads(ThreadManager thMgr)
    {
      foreach (PriorityQueue queue in m_Queues.Values)
      {
        queue.ProcessThreadId = thMgr.GetPoolThread(thMgr.SystemThreadPoolId, string.Format("JausPriority{0}", queue.QueueType), new ParameterizedThreadStart(PriorityProcessThread));
        thMgr.StartThread(queue.ProcessThreadId, queue);
      }
    }

    /// <summary>
    /// Returns the queue only when it exists and lists the target in SupportedParams; both failures
    /// are logged and yield null, which callers treat as "drop the value".
    /// </summary>
    private PriorityQueue GetPriorityQueue(PriorityQueueType type, BridgeTarget target)
    {
      PriorityQueue result = null;

      PriorityQueue queue;
      if (m_Queues.TryGetValue(type, out queue))
      {
        if (queue.SupportedParams.Contains(target))
        {
          result = queue;
        }
        else
        {
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, string.Format("GetPriorityQueue Unsupported BridgeTarget {0} for Queue Type {1}", target, type));
        }
      }
      else
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, string.Format("GetPriorityQueue Unsupported Queue Type {0}", type));
      }

      return result;
    }

    /// <summary>
    /// Waits in slices of up to 2.5 seconds so m_CommShutdown is checked even when idle. Each
    /// wake-up takes and processes a snapshot of the queue and fires one ConfigurationChanged event
    /// for the changes made.
    /// </summary>
    private void PriorityProcessThread(object param)
    {
      PriorityQueue queue = param as PriorityQueue;

      while (queue != null && !m_CommShutdown)
      {
        try
        {
          if (queue.ResetEvent.WaitOne(250 * 10, true))
          {
            Dictionary<int, List<object>> dataToProcess = null;
            List<ConfigurationChangedInfo> modifiedList = new List<ConfigurationChangedInfo>();

            lock (queue.Lock)
            {
              // The copy is taken, the queue cleared and the event reset together under the lock,
              // so values arriving during processing wait for the next round instead of being
              // lost.
              dataToProcess = new Dictionary<int, List<object>>(queue.Items);
              queue.Items.Clear();
              queue.ResetEvent.Reset();
            }

            // Runs outside the lock so PriorityCommThread can keep queuing newer values while
            // devices are updated.
            queue.ProcessFunc(dataToProcess, modifiedList);

            if (modifiedList.Count > 0)
            {
              EventManagerArgs eventManArgs = new EventManagerArgs(this.ToString());
              eventManArgs["ChangedList"] = modifiedList;
              EventManager.GetInstance().Fire(this, EventTopics.Configuration_ConfigurationChanged, eventManArgs);
            }
          }
        }
        catch (Exception ex)
        {
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, ex);
        }
      }
    }

    /// <summary>
    /// Instance goes in the top byte and target in the low 24 bits: instance 2 with target 0x15
    /// gives 0x02000015. Targets must fit in 24 bits and instances in 0 to 255 for the extract
    /// helpers to recover them.
    /// </summary>
    private int GenerateKey(BridgeTarget target, int instance)
    {
      return (instance << 24) | (int)target;
    }
    private int ExtractInstanceFromKey(int key)
    {
      return ((key >> 24) & 0xff);
    }
    private BridgeTarget ExtractTargetFromKey(int key)
    {
      return (BridgeTarget)(key & 0xffffff);
    }

    /// <summary>
    /// A repeated target and instance replaces the pending value, so a burst of zoom commands is
    /// applied once with the latest value.
    /// </summary>
    private void AddItemToQueue(PriorityQueue queue, BridgeTarget target, int instance, List<object> args)
    {
      lock (queue.Lock)
      {
        // Override old item (we only care about the last sent value)
        queue.Items[GenerateKey(target, instance)] = args;
        queue.ResetEvent.Set();
      }
    }

    /// <summary>
    /// Accept loop for the priority socket. Only SetConfig messages for illuminator mode,
    /// brightness, beam width and video zoom are decoded and queued; other commands are logged and
    /// skipped, and other targets are ignored.
    /// </summary>
    private void PriorityCommThread()
    {
      while (!m_CommShutdown)
      {
        try
        {
          m_ServerPrioritySocket.Listen(1);
          m_ClientPrioritySocket = m_ServerPrioritySocket.Accept();

          try
          {
            while (!m_CommShutdown)
            {
              BridgeCmd cmd;
              BridgeTarget target;
              int instance;
              byte[] data;

              if (!ReadData(m_ClientPrioritySocket, out cmd, out target, out instance, out data))
              {
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "PriorityCommThread ReadData failed");
                break;
              }

              // Process command
              if (cmd == BridgeCmd.SetConfig)
              {
                try
                {
                  switch (target)
                  {
                    case BridgeTarget.Illuminator_Mode:
                      {
                        PriorityQueue queue = GetPriorityQueue(PriorityQueueType.Illuminator, target);
                        if (queue != null)
                        {
                          // Mode arrives as UTF-8 text; integer targets are the first four payload
                          // bytes.
                          string mode = Encoding.UTF8.GetString(data);
                          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "illuminator.Mode = {0}", mode);
                          AddItemToQueue(queue, target, instance, new List<object>() { mode });
                        }
                      }
                      break;

                    case BridgeTarget.Illuminator_Brightness:
                      {
                        PriorityQueue queue = GetPriorityQueue(PriorityQueueType.Illuminator, target);
                        if (queue != null)
                        {
                          int brightness = BitConverter.ToInt32(data, 0);
                          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "illuminator.Brightness = {0}", brightness);
                          AddItemToQueue(queue, target, instance, new List<object>() { brightness });
                        }
                      }
                      break;

                    case BridgeTarget.Illuminator_BeamWidth:
                      {
                        PriorityQueue queue = GetPriorityQueue(PriorityQueueType.Illuminator, target);
                        if (queue != null)
                        {
                          int beamWidth = BitConverter.ToInt32(data, 0);
                          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "illuminator.BeamWidth = {0}", beamWidth);
                          AddItemToQueue(queue, target, instance, new List<object>() { beamWidth });
                        }
                      }
                      break;

                    case BridgeTarget.Video_ZoomLevel:
                      {
                        PriorityQueue queue = GetPriorityQueue(PriorityQueueType.Camera, target);
                        if (queue != null)
                        {
                          int zoom = BitConverter.ToInt32(data, 0);
                          // Recorded before queuing so the PTZ timer does not report the old zoom
                          // back while the new one is still pending; an instance outside 1 and 2
                          // throws here and is logged by the catch below.
                          m_LastZoomLevel[instance - 1] = zoom;

                          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "videoinput_{0}.ZoomLevel = {1}", instance, zoom);
                          AddItemToQueue(queue, target, instance, new List<object>() { zoom });
                        }
                      }
                      break;

                    default:
                      // noop
                      break;
                  }
                }
                catch (Exception ex)
                {
                  m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "PriorityCommThread Exception while Handling parameter {0}.", target);
                  m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, ex.ToString());
                }
              }
              else
              {
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, string.Format("PriorityCommThread Unsupported command {0}", cmd));
                continue;
              }

            } // while loop for socket
          }
          catch (SocketException)
          {
          }
          finally
          {
            if (m_ClientPrioritySocket != null)
            {
              Socket sockToClose = m_ClientPrioritySocket;
              m_ClientPrioritySocket = null;
              sockToClose.Close();
            }
          }
        }
        catch (SocketException)
        {
          // shutdown server
        }
        catch (Exception e)
        {
          Console.WriteLine("OpenJausService PriorityCommThread exception: " + e);
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "PriorityCommThread Exception Type {0}", e.GetType());
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "PriorityCommThread Exception CallStack {0}", e.StackTrace);
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, e);
          HealthCheckManager.GetInstance()[Description.Identifier] = HealthCheckState.Failed;
          HealthCheckManager.GetInstance().AddErrorCode(Description.Identifier, e.GetType().ToString(), HealthCheckErrorCode.FAULT_STK_BASE);
        }
      }
    }

    /// <summary>
    /// Recomputes capabilities for instance 1 or 2 from scratch, so a missing sensor leaves no
    /// exposure modes, no day/night support and no zoom modes.
    /// </summary>
    private void UpdateSensorCapabilities(int inst, IVideoSensor sensor)
    {
      // compute supported exposure mode
      m_SupportedModes[inst -1] = SupportedManualExposureModes.None;
      m_SupportDayNight[inst - 1] = false;
      m_SensorZoomModes[inst - 1] = VideoSensorAvailableZoomModes.None;
      if (sensor != null)
      {
        IImagingFeatures imagingFeature = sensor as IImagingFeatures;
        if (imagingFeature != null)
        {
          ImagingFeatures supportedFeature = imagingFeature.SupportedImagingFeatures;
          ImagingMoveOptions supportedMoveOption = imagingFeature.SupportedImagingMoveOptions;
          // Shutter priority needs manual shutter and discrete moves; iris priority needs manual
          // iris and continuous moves.
          if ((supportedFeature & ImagingFeatures.FEATURE_MANUAL_SHUTTER) != 0
            && (supportedMoveOption & ImagingMoveOptions.OPTION_DISCRETE_MOVE) != 0)
          {
            m_SupportedModes[inst-1] |= SupportedManualExposureModes.ShutterPrioritySupport;
          }
          if ((supportedFeature & ImagingFeatures.FEATURE_MANUAL_IRIS) != 0
            && (supportedMoveOption & ImagingMoveOptions.OPTION_CONTINUOUS_MOVE) != 0)
          {
            m_SupportedModes[inst - 1] |= SupportedManualExposureModes.IrisPrioritySupport;
          }
        }

        m_SupportDayNight[inst - 1] = (sensor as IVideoSensorDayNight) != null;
        m_SensorZoomModes[inst - 1] = sensor.AvailableZoomModes;
      }
    }

    /// <summary>
    /// Answers DetectHardwarePresence: waits for boot, sends system config, looks up any device
    /// handles still missing, then reports which hardware is present and marks detection done.
    /// Handles already found are kept, so repeated calls only fill gaps.
    /// </summary>
    private void DetectHardwarePresence()
    {
      try
      {
        bool eventRecv = false;
        // Returns without waiting further once shutdown is requested, and the detection still
        // runs.
        while (!m_CommShutdown && !eventRecv)
        {
          eventRecv = m_SystemBootedEvent.WaitOne(250);
        }

        try
        {
          SendSystemConfig();
        }
        catch (Exception ex2)
        {
          m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "DetectHardwarePresence SendSystemConfig generated exception {0}", ex2.ToString());
        }

        if (m_Illuminator == null)
        {
          ISystemService svc = (ISystemService)m_SvcMgr.GetService("SystemService");
          if (svc != null)
          {
            m_Illuminator = svc.GetIlluminator() as IZenvoniaIlluminatorDevice;
          }
        }

        // PTZ  
        if (m_Ptz == null)
        {
          try
          {
            IPtzManager ptzMgr = (IPtzManager)m_SvcMgr.GetService("PtzManager");
            // PTZ control is taken only when PTZ_SOURCE1 is registered, and the motion-timeout
            // handler is attached once with it.
            if (ptzMgr != null && ptzMgr.IsRegistered(PTZ_SOURCE1))
            {
              m_Ptz = ptzMgr as IPtzControl;
              m_Ptz.OnMotionTimeout += Ptz_OnMotionTimeout;

              try
              {
                object panMaxVel = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "maxpanvelocity");
                object panMaxAcc = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "maxpanacceleration");
                object panMaxDec = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "maxpandeceleration");
                object tiltMaxVel = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "maxtiltvelocity");
                object tiltMaxAcc = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "maxtiltacceleration");
                object tiltMaxDec = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "maxtiltdeceleration");

                string panProfile = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "panmotionprofile").ToString();
                string tiltProfile = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "tiltmotionprofile").ToString();

                // The PTZ reports limits in revolutions; they are stored in radians. If any query
                // or conversion throws, the rest of this block is skipped and the affected fields
                // keep -1.
                m_MaxMotionProfile.PanProfile.MaxVelocity = RevToRadConvert(Convert.ToDouble(panMaxVel));
                m_MaxMotionProfile.PanProfile.MaxAcceleration = RevToRadConvert(Convert.ToDouble(panMaxAcc));
                m_MaxMotionProfile.PanProfile.MaxDeccelaration = RevToRadConvert(Convert.ToDouble(panMaxDec));
                m_MaxMotionProfile.TiltProfile.MaxVelocity = RevToRadConvert(Convert.ToDouble(tiltMaxVel));
                m_MaxMotionProfile.TiltProfile.MaxAcceleration = RevToRadConvert(Convert.ToDouble(tiltMaxAcc));
                m_MaxMotionProfile.TiltProfile.MaxDeccelaration = RevToRadConvert(Convert.ToDouble(tiltMaxDec));
                ParsePtzProfile(panProfile, ref m_MotionProfile.PanProfile);
                ParsePtzProfile(tiltProfile, ref m_MotionProfile.TiltProfile);
              }
              catch
              { 
              }

              // Versions are read in their own try so a failed limit query does not prevent them.
              try
              {
                string panVersion = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "panversion").ToString();
                string tiltVersion = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "tiltversion").ToString();
                m_PanVersion = panVersion;
                m_TiltVersion = tiltVersion;
              }
              catch
              { 
              }
            }
          }
          catch (Exception ex2)
          {
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "DetectHardwarePresence PTZ generated exception {0}", ex2.ToString());
          }
        }

        // Video Input 1
        if (m_VideoInput1 == null || m_VideoSensor1 == null || m_VideoEncoder1 == null || m_VideoP2PConn1 == null)
        {
          try
          {
            // A manager found once is reused; input 1 also needs its sensor, first encoder and
            // "p2pconnection_1" before it is complete.
            m_VideoInputMgr = m_VideoInputMgr ?? (IVideoInputManager)m_SvcMgr.GetService("VideoInputManagerService");
            if (m_VideoInputMgr != null)
            {
              m_VideoInput1 = m_VideoInputMgr.GetVideoInput("videoinput_1");
              if (m_VideoInput1 != null)
              {
                m_VideoSensor1 = m_VideoInput1.Base.GetVideoSensor();
                m_VideoEncoder1 = m_VideoInput1.Base.GetVideoSource(1);
                m_VideoP2PConn1 = m_VideoInput1.Base.GetP2PConnection("p2pconnection_1");
                UpdateSensorCapabilities(1, m_VideoSensor1);
              }
            }
          }
          catch (Exception ex2)
          {
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "DetectHardwarePresence Video Input 1 generated exception {0}", ex2.ToString());
          }
        }

        // Video Input 2
        if (m_VideoInput2 == null || m_VideoSensor2 == null || m_VideoEncoder2 == null || m_VideoP2PConn2 == null)
        {
          try
          {
            // Input 2 is looked up only when the board reports more than one video input.
            if(1 < BoardInfoWrapper.GetVideoInputCount(new BoardInfoBoardCpuInfo(BoardInfoBoard.BOARD_SELF, BoardInfoCpu.BOARD_CPU_SELF)))
            {
              m_VideoInputMgr = m_VideoInputMgr ?? (IVideoInputManager)m_SvcMgr.GetService("VideoInputManagerService");
              if (m_VideoInputMgr != null)
              {
                m_VideoInput2 = m_VideoInputMgr.GetVideoInput("videoinput_2");
                if (m_VideoInput2 != null)
                {
                  m_VideoSensor2 = m_VideoInput2.Base.GetVideoSensor();
                  m_VideoEncoder2 = m_VideoInput2.Base.GetVideoSource(1);
                  m_VideoP2PConn2 = m_VideoInput2.Base.GetP2PConnection("p2pconnection_1");
                  UpdateSensorCapabilities(2, m_VideoSensor2);
                }
              }
            }
          }
          catch (Exception ex2)
          {
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "DetectHardwarePresence Video Input 2 generated exception {0}", ex2.ToString());
          }
        }

        // Audio Input
        if (m_AudioInput == null)
        {
          try
          {
            m_AudioInputMgr = m_AudioInputMgr ?? (IAudioInputManager)m_SvcMgr.GetService("AudioInputManagerService");
            if (m_AudioInputMgr != null)
            {
              m_AudioInput = m_AudioInputMgr.GetAudioInput("audioinput_1");
            }
          }
          catch (Exception ex2)
          {
            m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "DetectHardwarePresence Audio Input generated exception {0}", ex2.ToString());
          }
        }

        // Audio Output
        m_AudioOutput = null;

        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_HardwarePresent, m_Illuminator != null);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_HardwarePresent, m_Ptz != null);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_HardwarePresent, 1, m_VideoEncoder1 != null);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_HardwarePresent, 2, m_VideoEncoder2 != null);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Microphone_HardwarePresent, m_AudioInput != null);
        // m_AudioOutput is cleared just above, so the speaker is always reported absent and
        // SendSpeakerConfig sends nothing.
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Speaker_HardwarePresent, m_AudioOutput != null);
        // Tells the process that all presence flags have been sent; it carries no payload.
        SendToUnmanaged(BridgeCmd.DetectHardwarePresenceComplete, BridgeTarget.ALL, null);

        // Enables PtzUpdateTimerCallback; reached only when nothing above threw outside the inner
        // try blocks.
        m_HwDetectDone = true;
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "DetectHardwarePresence generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Every 10 seconds after boot, sends resource usage and liveness of the illuminator, video
    /// sensors, video capture and pan-tilt motors. Each group has its own try, so one failing
    /// device does not suppress the others.
    /// </summary>
    private void HealthCheckTimerCallback(object state)
    {
      if (!BoardInfoWrapper.SystemBooted)
      {
        return;
      }

      try
      {
        SendResourceUsage();
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex);
      }

      try
      {
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Illuminator_IsAlive, m_Illuminator != null ? m_Illuminator.IsAlive : false);
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex);
      }

      try
      {
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_IsAlive, 1, m_VideoSensor1 != null ? m_VideoSensor1.IsAlive : false);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_IsAlive, 2, m_VideoSensor2 != null ? m_VideoSensor2.IsAlive : false);

        // Live video means the capture counter moved since the last tick: 500 then 740 reports
        // true, and 740 again ten seconds later reports false.
        bool liveVideo = false;
        if (m_VideoInput1 != null)
        {
          liveVideo = (m_VideoInput1.CaptureCount != m_VideoInput1_CaptureCount);
          m_VideoInput1_CaptureCount = m_VideoInput1.CaptureCount;
        }
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_LiveVideo, 1, liveVideo);

        liveVideo = false;
        if (m_VideoInput2 != null)
        {
          liveVideo = (m_VideoInput2.CaptureCount != m_VideoInput2_CaptureCount);
          m_VideoInput2_CaptureCount = m_VideoInput2.CaptureCount;
        }
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_LiveVideo, 2, liveVideo);
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex);
      }

      try
      {
        bool panAlive = false;
        bool tiltAlive = false;
        string panStatus = "";
        string tiltStatus = "";

        if (m_Ptz != null)
        {
          panAlive = Convert.ToBoolean(m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "ispanalive"));
          tiltAlive = Convert.ToBoolean(m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "istiltalive"));

          object panStatusObj = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "panmotorstatus");
          object tiltStatusObj = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "tiltmotorstatus");

          // A null motor status is replaced by a fixed status string, so the process always
          // receives a status value.
          panStatus = (panStatusObj != null ? panStatusObj.ToString() : "Comm:Timeout;Motion:Disable;Pos:Timeout");
          tiltStatus = (tiltStatusObj != null ? tiltStatusObj.ToString() : "Comm:Timeout;Motion:Disable;Pos:Timeout;Overuse:False");
        }

        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_PanIsAlive, panAlive);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_TiltIsAlive, tiltAlive);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_PanStatus, panStatus);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_TiltStatus, tiltStatus);
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex);
      }
    }

    /// <summary>
    /// Every 100 ms after hardware detection, sends zoom, pan-tilt position, speed and motion
    /// profile only when they differ from the last value sent. Zoom comes from the video sensor
    /// when one exists, otherwise from the PTZ source.
    /// </summary>
    private void PtzUpdateTimerCallback(object state)
    {
      // Marks which instances had a sensor this tick, so the PTZ zoom fallback below is used only
      // for the others.
      bool[] zoomNotificationSent = new bool [] { false, false };

      if (!m_HwDetectDone)
      {
        return;
      }

      // Sending zoom position updates
      if (m_VideoSensor1 != null)
      {
        zoomNotificationSent[0] = true;
        int zoom = 0;

        // Percentage zoom is scaled back to 0 to 65535: 50 becomes 50 * 65535 / 100 = 32767.
        if ((m_VideoSensor1.AvailableZoomModes.HasFlag(VideoSensorAvailableZoomModes.Mixed))
          && !m_VideoSensor1.DigitalZoomEnable)
        {
          zoom = (m_VideoSensor1.ZoomLevel * ushort.MaxValue) / 100;
        }
        else
        {
          zoom = m_VideoSensor1.PreciseZoom;
        }

        if (zoom != m_LastZoomLevel[0])
        {
          m_LastZoomLevel[0] = zoom;
          
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ZoomLevel, 1, zoom);
        }
      }
      if (m_VideoSensor2 != null)
      {
        zoomNotificationSent[1] = true;
        int zoom = (m_VideoSensor2.AvailableZoomModes.HasFlag(VideoSensorAvailableZoomModes.Mixed) && !m_VideoSensor2.DigitalZoomEnable)
          ? (m_VideoSensor2.ZoomLevel * ushort.MaxValue) / 100 : m_VideoSensor2.PreciseZoom;

        if (zoom != m_LastZoomLevel[1])
        {
          m_LastZoomLevel[1] = zoom;

          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ZoomLevel, 2, zoom);
        }
      }

      // Without PTZ control, zoom for sensorless inputs and all pan-tilt values are not reported.
      if (m_Ptz == null)
      {
        return;
      }

      try {

        // Sending Pan-Tilt Position updates
        IPtzPositionInformation posInfo = m_Ptz.QueryPtzPosition(PTZ_SOURCE1);

        if (posInfo != null)
        {
          if (posInfo.Pan != null)
          {
            int pan = posInfo.Pan.Value;
            if (pan != m_LastPanPosition)
            {
              m_LastPanPosition = pan;

              SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_PanPosition, m_LastPanPosition);
            }
          }
          if (posInfo.Tilt != null)
          {
            int tilt = posInfo.Tilt.Value;
            if (tilt != m_LastTiltPosition)
            {
              m_LastTiltPosition = tilt;

              SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_TiltPosition, m_LastTiltPosition);
            }
          }
        }
        // Speeds are integers from custom queries; a null result skips that axis for this tick.
        object panSpeed = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "panvelocity");
        object tiltSpeed = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "tiltvelocity");

        if (panSpeed != null)
        {
          int pan = Convert.ToInt32(panSpeed);
          if (pan != m_LastPanSpeed)
          {
            m_LastPanSpeed = pan;

            SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_PanVelocity, m_LastPanSpeed);
          }
        }
        if (tiltSpeed != null)
        {
          int tilt = Convert.ToInt32(tiltSpeed);
          if (tilt != m_LastTiltSpeed)
          {
            m_LastTiltSpeed = tilt;

            SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_TiltVelocity, m_LastTiltSpeed);
          }
        }

        object panMotionProfile = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "panmotionprofile");
        object tiltMotionProfile = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "tiltmotionprofile");
        if (panMotionProfile != null && tiltMotionProfile != null)
        {
          MotionProfile motionProfile = new MotionProfile();
          ParsePtzProfile(panMotionProfile.ToString(), ref motionProfile.PanProfile);
          ParsePtzProfile(tiltMotionProfile.ToString(), ref motionProfile.TiltProfile);

          // Compared with MotionProfile's inequality operator; on a difference the new profile
          // replaces m_MotionProfile and is sent.
          if ((motionProfile != m_MotionProfile))
          {
            m_MotionProfile = motionProfile;
            SendPtzMotionProfile(m_MotionProfile, BridgeTarget.PanTilt_MotionProfile);
          }
        }

        // When no video sensor is available, report the zoom of the pan-tilt position
        if (!zoomNotificationSent[0]
          && posInfo != null
          && posInfo.Zoom != null)
        {
          // Use PtzPort Zoom Data
          int zoom = posInfo.Zoom.Value;
          if (zoom != m_LastZoomLevel[0])
          {
            m_LastZoomLevel[0] = zoom;
            
            SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ZoomLevel, 1, zoom);
          }
        }
        // Instance 2 has its own PTZ source, so it needs a second position query.
        if (!zoomNotificationSent[1])
        {
          // Use PtzPort Zoom Data
          posInfo = m_Ptz.QueryPtzPosition(PTZ_SOURCE2);
          if(posInfo != null && posInfo.Zoom != null)
          {
            int zoom = posInfo.Zoom.Value;
            if (zoom != m_LastZoomLevel[1])
            {
              m_LastZoomLevel[1] = zoom;
              
              SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ZoomLevel, 2, zoom);
            }
          }
        }

      }
      catch (Exception ex)
      {
        Console.WriteLine(ex);
      }
    }

    /// <summary>
    /// Answers GetConfig once the system has booted: system, illuminator, PTZ state, versions,
    /// motion profiles, both video inputs and audio, in that order. Most senders catch their own
    /// errors, so one failing section does not stop the rest.
    /// </summary>
    private void SendAllConfig()
    {
      bool eventRecv = false;
      while (!m_CommShutdown && !eventRecv)
      {
        eventRecv = m_SystemBootedEvent.WaitOne(250);
      }

      try
      {
        SendSystemConfig();
        SendIlluminatorConfig(IlluminatorCfgFlag.All);
        SendPtzConfig();
        SendPtzVersion();
        SendPtzMotionProfileConfig();
        SendVideoConfig(1);
        SendVideoConfig(2);
        SendMicrophoneConfig();
        SendSpeakerConfig();
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "SendAllConfig generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Sends serial number, mode, full config file path and the input-pin ID code.
    /// </summary>
    private void SendSystemConfig()
    {
      try
      {
        string serial = m_SystemService.DeviceName;
        // A device name of "Unknown" in any letter case is replaced by the board serial number.
        if (String.Compare(serial, "Unknown", true) == 0)
        {
          BoardInfoString boardSerial = new BoardInfoString();
          BoardInfoWrapper.GetBoardSerialNumberString(BoardInfoBoard.BOARD_SELF, ref boardSerial);
          serial = boardSerial.value;
        }
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.System_SerialNumber, serial);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.System_JausMode, (int)this.JausMode);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.System_ConfigurationFile, Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, m_JausConfigFile));

        IInputPinManager inputPinManager = (IInputPinManager)m_SvcMgr.GetService("InputPinManager");
        int IdCode = -1;
        if (inputPinManager != null)
        {
          int inputPinCounter = 0;

          // Only the first four pins count, and fewer than four leaves IdCode at -1.
          var instanceNames = inputPinManager.GetInstanceNames(CommonObjectTypeNames.InputPin).ToList().Take(INPUT_PIN_COUNT);
          if (INPUT_PIN_COUNT == instanceNames.Count())
          {
            IdCode = 0;
            foreach (string prop in instanceNames)
            {
              PropertyDescription propDesc = m_SvcMgr.GetPropertyDescription(string.Format("{0}.state", prop));
              if (propDesc != null)
              {
                string state = Convert.ToString(propDesc.Value);
                if (string.Compare("on", state) == 0)
                {
                  // The first pin is the most significant of four bits: states on, off, off, on
                  // give 8 + 1 = 9. Only the exact lowercase text "on" sets a bit, and a pin
                  // without a description counts as off.
                  IdCode |= 1 << (INPUT_PIN_COUNT - 1 - inputPinCounter);
                }
              }
              inputPinCounter++;
            }
          }
        }

        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.System_IdCode, IdCode);
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "SendSystemConfig generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Sends CPU usage, used memory percentage and temperature as three little-endian int32 values
    /// in one 12-byte payload.
    /// </summary>
    private void SendResourceUsage()
    {
      int cpu = m_SystemService.CpuUsage;
      int memUsage = 100 - IonPerformanceCounter.MemFreePercent;
      int temperature = m_SystemService.Temperature;

      byte[] data = new byte[12];
      data[0] = (byte)cpu;
      data[1] = (byte)(cpu >> 8);
      data[2] = (byte)(cpu >> 16);
      data[3] = (byte)(cpu >> 24);
      data[4] = (byte)memUsage;
      data[5] = (byte)(memUsage >> 8);
      data[6] = (byte)(memUsage >> 16);
      data[7] = (byte)(memUsage >> 24);
      data[8] = (byte)temperature;
      data[9] = (byte)(temperature >> 8);
      data[10] = (byte)(temperature >> 16);
      data[11] = (byte)(temperature >> 24);

      SendToUnmanaged(BridgeCmd.ResourceUsage, BridgeTarget.ALL, data);
    }

    /// <summary>
    /// Sends the values selected by the mask; IlluminatorCfgFlag.All in SendAllConfig sends every
    /// value that has an action.
    /// </summary>
    private void SendIlluminatorConfig(IlluminatorCfgFlag modified)
    {
      try
      {
        if (m_Illuminator != null)
        {
          foreach (KeyValuePair<IlluminatorCfgFlag, Action<OpenJausService>> flag in m_IlluminatorCfgAction.Where(x => modified.HasFlag(x.Key))) 
          {
            flag.Value(this);
          }
        }
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "SendIlluminatorConfig generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Refreshes the cached position and speeds before sending them, so the PTZ timer does not
    /// immediately resend the same values; a failed query keeps the previous cached value.
    /// </summary>
    private void SendPtzConfig()
    {
      try
      {
        if (m_Ptz != null)
        {
          IPtzPositionInformation posInfo = m_Ptz.QueryPtzPosition(PTZ_SOURCE1);
          if (posInfo != null)
          {
            if (posInfo.Pan != null)
            {
              m_LastPanPosition = posInfo.Pan.Value;
            }
            if (posInfo.Tilt != null)
            {
              m_LastTiltPosition = posInfo.Tilt.Value;
            }
          }
          object panSpeed = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "panvelocity");
          object tiltSpeed = m_Ptz.CustomPtzQuery(PTZ_SOURCE1, "tiltvelocity");
          if (panSpeed != null)
          {
            m_LastPanSpeed = Convert.ToInt32(panSpeed);
          }
          if (tiltSpeed != null)
          {
            m_LastTiltSpeed = Convert.ToInt32(tiltSpeed);
          }

          // All four values are sent even when a query returned nothing, using the cached values.
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_PanPosition, m_LastPanPosition);
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_TiltPosition, m_LastTiltPosition);
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_PanVelocity, m_LastPanSpeed);
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_TiltVelocity, m_LastTiltSpeed);
        }
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "SendIlluminatorConfig generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Blank versions, including ones never read, are not sent.
    /// </summary>
    private void SendPtzVersion()
    {
      try
      {
        if (m_Ptz != null)
        {
          if (!string.IsNullOrWhiteSpace(m_PanVersion))
          {
            SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_PanVersion, m_PanVersion);
          }
          if (!string.IsNullOrWhiteSpace(m_TiltVersion))
          {
            SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.PanTilt_TiltVersion, m_TiltVersion);
          }
        }
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "SendPtzVersion generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Sends six int32 values, pan then tilt, each as velocity, acceleration and deceleration in
    /// radians times 1000000: 0.5 rad becomes 500000.
    /// </summary>
    private void SendPtzMotionProfile(MotionProfile profile, BridgeTarget target)
    {
      if (m_Ptz != null)
      {
        int[] motionProfile = new int[6];
        motionProfile[0] = (int)(profile.PanProfile.MaxVelocity * MOTION_PROFILE_SCALING);
        motionProfile[1] = (int)(profile.PanProfile.MaxAcceleration * MOTION_PROFILE_SCALING);
        motionProfile[2] = (int)(profile.PanProfile.MaxDeccelaration * MOTION_PROFILE_SCALING);
        motionProfile[3] = (int)(profile.TiltProfile.MaxVelocity * MOTION_PROFILE_SCALING);
        motionProfile[4] = (int)(profile.TiltProfile.MaxAcceleration * MOTION_PROFILE_SCALING);
        motionProfile[5] = (int)(profile.TiltProfile.MaxDeccelaration * MOTION_PROFILE_SCALING);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, target, motionProfile);
      }
    }

    /// <summary>
    /// Sends the limits first and then the current profile; both are skipped without PTZ control.
    /// </summary>
    private void SendPtzMotionProfileConfig()
    {
      try
      {
        if (m_Ptz != null)
        {
          SendPtzMotionProfile(m_MaxMotionProfile, BridgeTarget.PanTilt_MaxMotionProfile);
          SendPtzMotionProfile(m_MotionProfile, BridgeTarget.PanTilt_MotionProfile);
        }
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "SendPtzMotionProfileConfig generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Sends one video input's full state: encoder settings mapped to protocol enums, zoom, then
    /// sensor focus, camera, zoom and exposure modes when a sensor exists, and P2P destination when
    /// a connection exists.
    /// </summary>
    private void InternalSendVideoConfig(int inst, IVideoInput input, IVideoSource enc, IVideoSensor sensor, IP2PMediaInputConnection p2pConn, string ptzSource)
    {
      // Unrecognized resolution strings are reported as HD1080 and unknown profiles as MAIN, the
      // defaults set here.
      IonResolution encRes = IonResolution.HD1080;
      switch (enc.Resolution)
      {
        case "CIF":
          encRes = IonResolution.CIF;
          break;
        case "4CIF":
          encRes = IonResolution.CIF4;
          break;
        case "VGA":
          encRes = IonResolution.VGA;
          break;
        case "640x480":
          encRes = IonResolution.VGA;
          break;
        case "1280x720":
          encRes = IonResolution.HD720;
          break;
        case "1920x1080":
          encRes = IonResolution.HD1080;
          break;
      }

      IonEncodingProfile encProfile = IonEncodingProfile.MAIN;
      switch (enc.Profile)
      {
        case "baseline":
          encProfile = IonEncodingProfile.BASELINE;
          break;
        case "main":
          encProfile = IonEncodingProfile.MAIN;
          break;
        case "high":
          encProfile = IonEncodingProfile.HIGH;
          break;
      }

      // The PTZ zoom of this instance's source, when available, replaces the cached zoom before it
      // is sent below.
      if (m_Ptz != null)
      {
        IPtzPositionInformation posInfo = m_Ptz.QueryPtzPosition(ptzSource);
        if (posInfo != null && posInfo.Zoom != null)
        {
          m_LastZoomLevel[inst - 1] = posInfo.Zoom.Value;
        }
      }

      SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_InputEnabled, inst, input.Enabled);
      SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_EncoderEnabled, inst, enc.Enabled);
      SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_Resolution, inst, (int)encRes);
      SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_Bitrate, inst, enc.BitRate);
      SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_Framerate, inst, (int)enc.FrameRate);
      SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_EncodingProfile, inst, (int)encProfile);
      SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ZoomLevel, inst, m_LastZoomLevel[inst - 1]);

      if (sensor != null)
      {
        AvailableFocusModes focusModes = AvailableFocusModes.None;
        VideoSensorAvailableFocusModes supportedFocusModes = sensor.AvailableFocusModes;
        if (supportedFocusModes.HasFlag(VideoSensorAvailableFocusModes.Auto))
        {
          focusModes |= AvailableFocusModes.Auto;
        }
        if (supportedFocusModes.HasFlag(VideoSensorAvailableFocusModes.Manual))
        {
          focusModes |= AvailableFocusModes.Manual;
        }
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_SupportedFocusMode, inst, (int)focusModes);
        // The auto-focus flag is sent only when both focus modes exist, since only then can it be
        // switched.
        if (supportedFocusModes.HasFlag(VideoSensorAvailableFocusModes.Auto)
          && supportedFocusModes.HasFlag(VideoSensorAvailableFocusModes.Manual))
        {
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_AutoFocusEnabled, inst, sensor.CurrentAutoFocus);
        }
        if (supportedFocusModes.HasFlag(VideoSensorAvailableFocusModes.Manual))
        {
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_FocusLevel, inst, sensor.PreciseFocus);
        }

        SupportedCameraModes cameraModeSupport = SupportedCameraModes.Color;
        CameraMode cameraMode = CameraMode.Color;
        // Infrared sensors report only the infrared mode; colour sensors with day/night support
        // also offer low light, and report it as the current mode while the sensor is in night
        // mode.
        if (sensor.CameraImageType == CameraImageType.Infrared)
        {
          cameraModeSupport = SupportedCameraModes.Infrared;
          cameraMode = CameraMode.Infrared;
        }
        else
        {
          cameraModeSupport = SupportedCameraModes.Color;
          cameraMode = CameraMode.Color;
          if (this.m_SupportDayNight[inst - 1])
          {
            cameraModeSupport |= SupportedCameraModes.LowLight;
            if ((sensor as IVideoSensorDayNight).GetDayNightMode() == VideoSensorDayNightMode.Night)
            {
              cameraMode = CameraMode.LowLight;
            }
          }
        }
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_CameraModeSupport, inst, (int)cameraModeSupport);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_CameraMode, inst, (int)cameraMode);

        AvailableZoomModes proxyZoomModes = AvailableZoomModes.None;
        VideoSensorAvailableZoomModes zoomModes = sensor.AvailableZoomModes;
        if (zoomModes.HasFlag(VideoSensorAvailableZoomModes.Analog))
        {
          proxyZoomModes |= AvailableZoomModes.AnalogOnly;
        }
        if (zoomModes.HasFlag(VideoSensorAvailableZoomModes.Mixed))
        {
          proxyZoomModes |= AvailableZoomModes.Mixed;
        }
        if (zoomModes.HasFlag(VideoSensorAvailableZoomModes.Digital))
        {
          proxyZoomModes |= AvailableZoomModes.DigitalOnly;
        }
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_SupportedZoomMode, inst, (int)proxyZoomModes);

        // Digital-only capability reports digital, otherwise the sensor's DigitalZoomEnable flag
        // chooses between mixed and analog.
        VideoSensorZoomMode ionZoomMode = VideoSensorZoomMode.Analog;
        if (zoomModes.HasFlag(VideoSensorAvailableZoomModes.Digital))
        {
          ionZoomMode = VideoSensorZoomMode.Digital;
        }
        else if (sensor.DigitalZoomEnable)
        {
          ionZoomMode = VideoSensorZoomMode.Mixed;
        }
        else
        {
          ionZoomMode = VideoSensorZoomMode.Analog;
        }
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ZoomMode, inst, (int)ionZoomMode);

        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_SupportedExposureMode, inst, (int)m_SupportedModes[inst - 1]);
        // Without any manual exposure mode the exposure is always reported as Auto; otherwise the
        // sensor's current priority mode is mapped.
        if (m_SupportedModes[inst - 1] != SupportedManualExposureModes.None)
        {
          ExposureMode exposureMode = ExposureMode.Auto;
          if (sensor.AutomaticExposure == VideoSensorExposureMode.ShutterSpeedPriority)
          {
            exposureMode = ExposureMode.ShutterPriority;
          }
          else if (sensor.AutomaticExposure == VideoSensorExposureMode.IrisPriority)
          {
            exposureMode = ExposureMode.IrisPriority;
          }
          else
          {
            exposureMode = ExposureMode.Auto;
          }
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ExposureMode, inst, (int)exposureMode);
        }
        else
        {
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ExposureMode, inst, (int)ExposureMode.Auto);
        }

        if ((m_SupportedModes[inst - 1] & SupportedManualExposureModes.IrisPrioritySupport) != 0)
        {
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_IrisLevel, inst, sensor.PreciseIris);
        }
        if ((m_SupportedModes[inst - 1] & SupportedManualExposureModes.ShutterPrioritySupport) != 0)
        {
          int val = 0;
          int num = 1;
          int den = 1;
          string shutter = sensor.ShutterSpeed;
          if (!String.IsNullOrWhiteSpace(shutter))
          {
            // The shutter text is a fraction such as "1/250"; other forms, such as a bare number,
            // keep 1/1.
            string[] vals = shutter.Split("/".ToCharArray());
            if (vals.Length == 2)
            {
              if (!Int32.TryParse(vals[0], out num) || !Int32.TryParse(vals[1], out den))
              {
                num = 1;
                den = 1;
              }
              // Denominators above 1000 are capped: "1/2000" is sent as 1/1000.
              if (den > 1000)
              {
                den = 1000;
              }
            }
          }
          // Numerator in the high 16 bits, denominator in the low: 1/250 gives (1 << 16) | 250 =
          // 65786.
          val = (num << 16) | den;
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_ShutterSpeed, inst, val);
        }
      }

      if (p2pConn != null)
      {
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_P2PEnabled, inst, p2pConn.Enabled);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_P2PDestAddr, inst, p2pConn.DstAddress);
        SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Video_P2PDestPort, inst, (int)p2pConn.DstPort);
      }
    }

    /// <summary>
    /// Sends config only for instance 1 or 2 and only when both its input and encoder were found;
    /// the matching PTZ source supplies the zoom.
    /// </summary>
    private void SendVideoConfig(int instance)
    {
      try
      {
        // First Video Input
        if (instance == 1 && m_VideoInput1 != null && m_VideoEncoder1 != null)
        {
          InternalSendVideoConfig(instance, m_VideoInput1, m_VideoEncoder1, m_VideoSensor1, m_VideoP2PConn1, PTZ_SOURCE1);
        }

        // Second Video Input
        if (instance == 2 && m_VideoInput2 != null && m_VideoEncoder2 != null)
        {
          InternalSendVideoConfig(instance, m_VideoInput2, m_VideoEncoder2, m_VideoSensor2, m_VideoP2PConn2, PTZ_SOURCE2);
        }
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "SendVideoConfig generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Every codec, including MP3 and AAC, is reported as PCM, since outfmt starts as PCM and only
    /// PCM or default reassigns it.
    /// </summary>
    private void SendMicrophoneConfig()
    {
      try
      {
        if (m_AudioInput != null)
        {
          IonAudioFormat outfmt = IonAudioFormat.PCM;
          switch (m_AudioInput.Codec)
          {
            case AudioCodecType.PCM:
            default:
              outfmt = IonAudioFormat.PCM;
              break;
            case AudioCodecType.MP3:
              break;
            case AudioCodecType.AAC:
              break;
          }
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Microphone_AudioFormat, (int)outfmt);
        }
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "SendMicrophoneConfig generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Reports PCM whatever the codec text, since outfmt starts as PCM.
    /// </summary>
    private void SendSpeakerConfig()
    {
      try
      {
        if (m_AudioOutput != null)
        {
          IonAudioFormat outfmt = IonAudioFormat.PCM;
          if (m_AudioOutput.Codec == "PCM")
          {
            outfmt = IonAudioFormat.PCM;
          }
          SendToUnmanaged(BridgeCmd.ConfigUpdated, BridgeTarget.Speaker_AudioFormat, (int)outfmt);
        }
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "SendSpeakerConfig generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Sends the oldest log first and removes it only after the send returns, so a log whose send
    /// throws stays at the head of the backlog.
    /// </summary>
    private void SendCriticalLogs()
    {
      try
      {
        while (m_CriticalBackLog.Count > 0)
        {
          SendToUnmanaged(BridgeCmd.CriticalLog, BridgeTarget.ALL, m_CriticalBackLog[0]);
          m_CriticalBackLog.RemoveAt(0);
        }
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "SendCriticalLogs generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Instance 0 is used for messages that are not tied to a video instance.
    /// </summary>
    private void SendToUnmanaged(BridgeCmd cmd, BridgeTarget target, object data)
    {
      SendToUnmanaged(cmd, target, 0, data);
    }

    /// <summary>
    /// Frames and sends one message on the main socket. Supported payloads are bool and int (4
    /// bytes), uint, string (ASCII plus NUL), byte[], int[] (4 bytes each) and IonCriticalLog; null
    /// or any other type sends a header with size 0.
    /// </summary>
    private void SendToUnmanaged(BridgeCmd cmd, BridgeTarget target, int instance, object data)
    {
      byte[] arrayToSend = new byte[MESSAGE_MAX_SIZE];
      int cursor = 0;
      int size = 0;

      // The size is computed before any bytes are written, so an oversized payload is rejected
      // whole rather than truncated.
      if (data is bool || data is int || data is uint)
      {
        size = 4;
      }
      else if (data is string)
      {
        // A 239-character string needs 240 bytes with its NUL and still fits; 240 characters is
        // rejected.
        size = (data as string).Length + 1;
      }
      else if (data is byte[])
      {
        size = (data as byte[]).Length;
      }
      else if (data is int[])
      {
        size = (data as int[]).Length * 4;
      }
      else if (data is IonCriticalLog)
      {
        IonCriticalLog critLog = (IonCriticalLog)data;
        size = LOG_MESSAGE_HEADER_SIZE + ASCIIEncoding.ASCII.GetBytes(critLog.Message).Length + 1;
      }

      // Oversized messages are logged and dropped; the caller is not told.
      if (size > MESSAGE_MAX_SIZE - MESSAGE_HEADER_SIZE)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_FATAL, string.Format("SendToUnmanaged trying to send to big message {0} {1} {2} {3}", cmd, target, instance, size));
        return;
      }

      // The header is written little-endian, matching ReadData: ConfigUpdated for Video_ZoomLevel,
      // instance 2, value 1234 gives instance bytes 02 00 00 00, size 04 00 00 00, and 20 bytes in
      // all.
      arrayToSend[0] = (byte)cmd;
      arrayToSend[1] = (byte)((int)cmd >> 8);
      arrayToSend[2] = (byte)((int)cmd >> 16);
      arrayToSend[3] = (byte)((int)cmd >> 24);

      arrayToSend[4] = (byte)target;
      arrayToSend[5] = (byte)((int)target >> 8);
      arrayToSend[6] = (byte)((int)target >> 16);
      arrayToSend[7] = (byte)((int)target >> 24);

      arrayToSend[8] = (byte)instance;
      arrayToSend[9] = (byte)(instance >> 8);
      arrayToSend[10] = (byte)(instance >> 16);
      arrayToSend[11] = (byte)(instance >> 24);

      arrayToSend[12] = (byte)size;
      arrayToSend[13] = (byte)(size >> 8);
      arrayToSend[14] = (byte)(size >> 16);
      arrayToSend[15] = (byte)(size >> 24);

      cursor += MESSAGE_HEADER_SIZE;

      if (size > 0 && data != null)
      {
        byte[] convert = null;

        // A bool goes out as int32 1 or 0, the form ReadData callers decode with
        // BitConverter.ToInt32.
        if (data is bool)
        {
          convert = BitConverter.GetBytes(((bool)data) ? 1 : 0);
          Array.Copy(convert, 0, arrayToSend, cursor, convert.Length);
          cursor += convert.Length;
        }
        if (data is int)
        {
          convert = BitConverter.GetBytes((int)data);
          Array.Copy(convert, 0, arrayToSend, cursor, convert.Length);
          cursor += convert.Length;
        }
        else if (data is uint)
        {
          convert = BitConverter.GetBytes((int)data);
          Array.Copy(convert, 0, arrayToSend, cursor, convert.Length);
          cursor += convert.Length;
        }
        else if (data is string)
        {
          convert = ASCIIEncoding.ASCII.GetBytes((string)data);
          Array.Copy(convert, 0, arrayToSend, cursor, convert.Length);
          cursor += convert.Length;
          arrayToSend[cursor++] = 0;
        }
        else if (data is byte[])
        {
          convert = data as byte[];
          Array.Copy(convert, 0, arrayToSend, cursor, convert.Length);
          cursor += convert.Length;
        }
        else if (data is int[])
        {
          int[] ints = data as int[];

          int count = ints.Length * 4;
          // Buffer.BlockCopy copies the ints in the machine's byte order.
          Buffer.BlockCopy(ints, 0, arrayToSend, cursor, count);
          cursor += count;
        }
        else if (data is IonCriticalLog)
        {
          // The four LogTime bytes come first, then the ASCII message and a NUL, matching the size
          // computed above.
          IonCriticalLog critLog = (IonCriticalLog)data;
          convert = BitConverter.GetBytes(critLog.LogTime);
          Array.Copy(convert, 0, arrayToSend, cursor, convert.Length);
          cursor += convert.Length;
          convert = ASCIIEncoding.ASCII.GetBytes(critLog.Message);
          Array.Copy(convert, 0, arrayToSend, cursor, convert.Length);
          cursor += convert.Length;
          arrayToSend[cursor++] = 0;
        }
      }

      // With no connected client the message is dropped; the lock serializes sends from timers,
      // event handlers and comm threads on the same socket.
      if (m_ClientSocket != null)
      {
        lock (m_ClientSocket)
        {
          m_ClientSocket.Send(arrayToSend, cursor, SocketFlags.None);
        }
      }
    }

    /// <summary>
    /// Parses "velocity;acceleration;deceleration" in revolutions into radians: "0.1;0.5;0.5" gives
    /// about 0.628, 3.142 and 3.142.
    /// </summary>
    private void ParsePtzProfile(string profileString, ref JointMotionProfile jointProfile)
    {
      // Two semicolons make a one-character separator set; the string only supplies the split
      // characters.
      string fields = new String(';', 2); /*Maximum Velocity;Maximum Acceleration; Maximum Deceleration*/
      string[] values = profileString.Split(fields.ToCharArray());
      // Any other field count leaves the profile unchanged; a parse error keeps the fields already
      // converted before it and stops there.
      if (values.Length == 3)
      {
        try
        {
          jointProfile.MaxVelocity = RevToRadConvert(double.Parse(values[0]));
          jointProfile.MaxAcceleration = RevToRadConvert(double.Parse(values[1]));
          jointProfile.MaxDeccelaration = RevToRadConvert(double.Parse(values[2]));
        }
        catch
        { 
        }
      }
    }

    /// <summary>
    /// One revolution is 2π radians; the two helpers convert in each direction.
    /// </summary>
    private double RadToRevConvert(double radValue)
    {
      return (radValue / (2.0d * Math.PI));
    }

    private double RevToRadConvert(double revValue)
    {
      return (revValue * (2.0d * Math.PI));
    }

    /// <summary>
    /// The four Select helpers map instance 1 and 2 to their handles and return null for any other
    /// instance, which callers treat as "no device".
    /// </summary>
    private IVideoInput SelectTargetInput(int inst)
    {
      IVideoInput input = null;

      if (inst == 1)
      {
        input = m_VideoInput1;
      }
      else if (inst == 2)
      {
        input = m_VideoInput2;
      }

      return input;
    }

    private IVideoSensor SelectTargetSensor(int inst)
    {
      IVideoSensor sensor = null;

      if (inst == 1)
      {
        sensor = m_VideoSensor1;
      }
      else if (inst == 2)
      {
        sensor = m_VideoSensor2;
      }

      return sensor;
    }

    private IVideoSource SelectTargetEncoder(int inst)
    {
      IVideoSource encoder = null;

      if (inst == 1)
      {
        encoder = m_VideoEncoder1;
      }
      else if (inst == 2)
      {
        encoder = m_VideoEncoder2;
      }

      return encoder;
    }

    private string SelectPtzSource(int inst)
    {
      string source = null;

      if (inst == 1)
      {
        source = PTZ_SOURCE1;
      }
      else if (inst == 2)
      {
        source = PTZ_SOURCE2;
      }

      return source;
    }

    private IP2PMediaInputConnection SelectP2P(int inst)
    {
      IP2PMediaInputConnection conn = null;

      if (inst == 1)
      {
        conn = m_VideoP2PConn1;
      }
      else if (inst == 2)
      {
        conn = m_VideoP2PConn2;
      }

      return conn;
    }

    /// <summary>
    /// Applies one SetConfig message from the main or PTZ socket to the device it targets, after
    /// lazily fetching missing handles. Changes written to configuration objects are pushed to
    /// hardware with SetConfigToDestination and announced in one ConfigurationChanged event. Any
    /// exception is logged with the target.
    /// </summary>
    private void SetConfig(BridgeTarget target, int instance, byte[] data)
    {
      if(m_Illuminator == null)
      {
        ISystemService svc = (ISystemService)m_SvcMgr.GetService("SystemService");
        if (svc != null)
        {
          m_Illuminator = svc.GetIlluminator() as IZenvoniaIlluminatorDevice;
        }
      }

      // Unlike DetectHardwarePresence, this takes the PTZ manager without checking that
      // PTZ_SOURCE1 is registered and without attaching the motion-timeout handler.
      if (m_Ptz == null)
      {
        m_Ptz = (IPtzControl)m_SvcMgr.GetService("PtzManager");
      }

      // Make sure to retrieve video input handles
      if (instance == 1)
      {
        // Missing handles for the addressed instance are fetched here; errors are printed and the
        // message is still processed with whatever handles exist.
        if (m_VideoInput1 == null || m_VideoEncoder1 == null)
        {
          try
          {
            m_VideoInputMgr = m_VideoInputMgr ?? (IVideoInputManager)m_SvcMgr.GetService("VideoInputManagerService");
            m_VideoInput1 = m_VideoInput1 ?? m_VideoInputMgr.GetVideoInput("videoinput_1");
            m_VideoEncoder1 = m_VideoEncoder1 ?? m_VideoInput1.Base.GetVideoSource(1);
          }
          catch (Exception ex2)
          {
            Console.WriteLine(ex2);
          }
        }
      }
      if (instance == 2)
      {
        if (m_VideoInput2 == null || m_VideoEncoder2 == null)
        {
          try
          {
            m_VideoInputMgr = m_VideoInputMgr ?? (IVideoInputManager)m_SvcMgr.GetService("VideoInputManagerService");
            m_VideoInput2 = m_VideoInput2 ?? m_VideoInputMgr.GetVideoInput("videoinput_2");
            m_VideoEncoder2 = m_VideoEncoder2 ?? m_VideoInput2.Base.GetVideoSource(1);
          }
          catch (Exception ex2)
          {
            Console.WriteLine(ex2);
          }
        }
      }

      // sort commands
      Dictionary<PtzPositionElement, int> ptzPositions = null;
      // Each case sets at most one of input, encoder or sensor and names the changed properties in
      // propertyList; after the switch, the first non-null of them receives the list.
      PropertyNameList propertyList = new PropertyNameList();
      IVideoInput input = null;
      IVideoSource encoder = null;
      IVideoSensor sensor = null;
      List<ConfigurationChangedInfo> modifiedList = new List<ConfigurationChangedInfo>();
      try
      {
        switch (target)
        {
          case BridgeTarget.Illuminator_Mode:
            {
              // Mode is UTF-8 text; the numeric illuminator targets read the first four payload
              // bytes as a little-endian int32.
              string mode = Encoding.UTF8.GetString(data);
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "illuminator.Mode = {0}", mode);

              if (m_Illuminator != null)
              {
                m_Illuminator.Mode = mode;
                modifiedList.Add(new ConfigurationChangedInfo()
                    {
                      Instance = m_Illuminator,
                      PropInfo = m_Illuminator.GetType().GetProperty("Mode"),
                      AttributeName = string.Format("{0}.mode", m_Illuminator.ComponentName),
                      PropertyName = "Mode"
                    });
              }
            }
            break;

          case BridgeTarget.Illuminator_Brightness:
            {
              int brightness = BitConverter.ToInt32(data, 0);
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "illuminator.Brightness = {0}", brightness);

              if (m_Illuminator != null)
              {
                m_Illuminator.Brightness = brightness;
                modifiedList.Add(new ConfigurationChangedInfo()
                {
                  Instance = m_Illuminator,
                  PropInfo = m_Illuminator.GetType().GetProperty("Brightness"),
                  AttributeName = string.Format("{0}.brightness", m_Illuminator.ComponentName),
                  PropertyName = "Brightness"
                });
              }
            }
            break;

          case BridgeTarget.Illuminator_BeamWidth:
            {
              int beamwidth = BitConverter.ToInt32(data, 0);
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "illuminator.BeamWidth = {0}", beamwidth);

              if (m_Illuminator != null)
              {
                m_Illuminator.BeamWidth = beamwidth;
                modifiedList.Add(new ConfigurationChangedInfo()
                {
                  Instance = m_Illuminator,
                  PropInfo = m_Illuminator.GetType().GetProperty("BeamWidth"),
                  AttributeName = string.Format("{0}.beamwidth", m_Illuminator.ComponentName),
                  PropertyName = "BeamWidth"
                });
              }
            }
            break;

          case BridgeTarget.Illuminator_AssociatedVideoInputId:
            {
              int inpputId = BitConverter.ToInt32(data, 0);
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "illuminator.AssociatedVideoInputId = {0}", inpputId);

              if (m_Illuminator != null)
              {
                m_Illuminator.AssociatedVideoInputId = inpputId;
                modifiedList.Add(new ConfigurationChangedInfo()
                {
                  Instance = m_Illuminator,
                  PropInfo = m_Illuminator.GetType().GetProperty("AssociatedVideoInputId"),
                  AttributeName = string.Format("{0}.associatedvideoinputid", m_Illuminator.ComponentName),
                  PropertyName = "AssociatedVideoInputId"
                });
              }
            }
            break;

          case BridgeTarget.PanTilt_PanPosition:
          case BridgeTarget.PanTilt_TiltPosition:
            {
              // Both position targets carry both axes in one 4-byte payload: tilt int16 at offset
              // 0, pan int16 at offset 2, each times 8. Tilt 100 and pan -50 give a move to pan
              // -400, tilt 800.
              int pan = BitConverter.ToInt16(data, 2) * 8;
              int tilt = BitConverter.ToInt16(data, 0) * 8;
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "ptz.PanPosition = {0}", pan);
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "ptz.TiltPosition = {0}", tilt);
              if (m_Ptz != null)
              {
                ptzPositions = new Dictionary<PtzPositionElement, int>();
                ptzPositions.Add(PtzPositionElement.PanPosition, pan);
                ptzPositions.Add(PtzPositionElement.TiltPosition, tilt);
                m_Ptz.GotoPosition(PTZ_SOURCE1, PtzPositionType.Absolute, ptzPositions);
              }
            }
            break;

          case BridgeTarget.PanTilt_PanVelocity:
          case BridgeTarget.PanTilt_TiltVelocity:
            {
              int panVel = BitConverter.ToInt16(data, 2);
              int tiltVel = BitConverter.ToInt16(data, 0);
              m_LastPanSpeed = panVel;
              m_LastTiltSpeed = tiltVel;
              if (m_LogsActive)
              {
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "ptz.PanVelocity = {0}", panVel);
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "ptz.TiltVelocity = {0}", tiltVel);
              }

              if (m_Ptz != null)
              {
                // Sign picks direction: positive pan is left and negative right, positive tilt is
                // down and negative up, zero stops. Pan -20 with tilt 0 gives PAN_RIGHT |
                // TILT_STOP at speeds 20 and 0.
                PtzMoveCommand panCommand = panVel == 0 ? PtzMoveCommand.PMVmd_PAN_STOP : (panVel > 0 ? PtzMoveCommand.PMVmd_PAN_LEFT : PtzMoveCommand.PMVmd_PAN_RIGHT);
                PtzMoveCommand tiltCommand = tiltVel == 0 ? PtzMoveCommand.PMVmd_TILT_STOP : (tiltVel > 0 ? PtzMoveCommand.PMVmd_TILT_DOWN : PtzMoveCommand.PMVmd_TILT_UP);
                m_Ptz.Move(PTZ_SOURCE1, panCommand | tiltCommand, System.Math.Abs(panVel), System.Math.Abs(tiltVel), -1, 0, 0);
              }
            }
            break;
          case BridgeTarget.PanTilt_MotionProfile:
            {
              // The payload is read as int32 values; six are expected, pan then tilt, each
              // velocity, acceleration and deceleration.
              int[] motionProfile = new int[data.Length / sizeof(int)];
              Buffer.BlockCopy(data, 0, motionProfile, 0, data.Length);

              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("ptz.MotionProfile  pan = {0} {1} {2}", motionProfile[0], motionProfile[1], motionProfile[2]));
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("ptz.MotionProfile tilt = {0} {1} {2}", motionProfile[3], motionProfile[4], motionProfile[5]));
              if (m_Ptz != null)
              {
                // Each value goes from radians times 1000000 to revolutions, then to
                // ten-thousandths of the matching MAX constant, rounded: 872665 is 0.872665 rad,
                // 0.138889 rev, which gives 10000 for pan velocity, and 436332 gives 5000.
                int tempRevScale;

                // pan settings
                tempRevScale = (int)((RadToRevConvert((double)motionProfile[0] / (double)MOTION_PROFILE_SCALING) * (double)MOTION_PROFILE_CUSTOM_SCALING / MAX_PAN_VEL) + 0.5);
                m_Ptz.CustomPtzCommand(PTZ_SOURCE1, "maximumvelocity", new Dictionary<string, string>() { { "motor", "pan" }, { "value", tempRevScale.ToString() } });

                tempRevScale = (int)((RadToRevConvert((double)motionProfile[1] / (double)MOTION_PROFILE_SCALING) * (double)MOTION_PROFILE_CUSTOM_SCALING / MAX_PAN_ACC) + 0.5);
                m_Ptz.CustomPtzCommand(PTZ_SOURCE1, "maximumacceleration", new Dictionary<string, string>() { { "motor", "pan" }, { "value", tempRevScale.ToString() } });

                tempRevScale = (int)((RadToRevConvert((double)motionProfile[2] / (double)MOTION_PROFILE_SCALING) * (double)MOTION_PROFILE_CUSTOM_SCALING / MAX_PAN_DEC) + 0.5);
                m_Ptz.CustomPtzCommand(PTZ_SOURCE1, "maximumdeceleration", new Dictionary<string, string>() { { "motor", "pan" }, { "value", tempRevScale.ToString() } });

                // tilt settings
                tempRevScale = (int)((RadToRevConvert((double)motionProfile[3] / (double)MOTION_PROFILE_SCALING) * (double)MOTION_PROFILE_CUSTOM_SCALING / MAX_TILT_VEL) + 0.5);
                m_Ptz.CustomPtzCommand(PTZ_SOURCE1, "maximumvelocity", new Dictionary<string, string>() { { "motor", "tilt" }, { "value", tempRevScale.ToString() } });

                tempRevScale = (int)((RadToRevConvert((double)motionProfile[4] / (double)MOTION_PROFILE_SCALING) * (double)MOTION_PROFILE_CUSTOM_SCALING / MAX_TILT_ACC) + 0.5);
                m_Ptz.CustomPtzCommand(PTZ_SOURCE1, "maximumacceleration", new Dictionary<string, string>() { { "motor", "tilt" }, { "value", tempRevScale.ToString() } });

                tempRevScale = (int)((RadToRevConvert((double)motionProfile[5] / (double)MOTION_PROFILE_SCALING) * (double)MOTION_PROFILE_CUSTOM_SCALING / MAX_TILT_DEC) + 0.5);
                m_Ptz.CustomPtzCommand(PTZ_SOURCE1, "maximumdeceleration", new Dictionary<string, string>() { { "motor", "tilt" }, { "value", tempRevScale.ToString() } });
              }
            }
            break;

          case BridgeTarget.Video_InputEnabled:
            {
              bool inputEnabled = Convert.ToBoolean(BitConverter.ToInt32(data, 0));
              // The enable value is decoded first because the sensor reset below depends on it
              // even when DeactivateInputEnable blocks the enable change itself.
              if (!this.DeactivateInputEnable)
              {
                input = SelectTargetInput(instance);
                if (input != null)
                {
                  propertyList.AddPropertyName("Enabled");
                  input.Enabled = inputEnabled;
                  m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("{0}.Enabled = {1}", input.ComponentName, input.Enabled));
                  modifiedList.Add(new ConfigurationChangedInfo()
                  {
                    Instance = input,
                    PropInfo = input.GetType().GetProperty("Enabled"),
                    AttributeName = string.Format("{0}.enabled", input.ComponentName),
                    PropertyName = "Enabled"
                  });
                }
              }

              // A disable request resets the sensor when ResetSensorOnInputDisable is set, whether
              // or not the input itself was changed.
              if (!inputEnabled
                && this.ResetSensorOnInputDisable)
              {
                sensor = SelectTargetSensor(instance);
                if (sensor != null)
                {
                  sensor.Reset();
                }
              }
            }
            break;

          case BridgeTarget.Video_EncoderEnabled:
            {
              bool encoderEnabled = Convert.ToBoolean(BitConverter.ToInt32(data, 0));
              encoder = SelectTargetEncoder(instance);
              if (encoder != null)
              {
                propertyList.AddPropertyName("Enabled");
                encoder.Enabled = Convert.ToBoolean(BitConverter.ToInt32(data, 0));
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("{0}.Enabled = {1}", encoder.ComponentName, encoder.Enabled));
                modifiedList.Add(new ConfigurationChangedInfo()
                {
                  Instance = encoder,
                  PropInfo = encoder.GetType().GetProperty("Enabled"),
                  AttributeName = string.Format("{0}.enabled", encoder.ComponentName),
                  PropertyName = "Enabled"
                });
              }
            }
            break;

          case BridgeTarget.Video_Resolution:
            encoder = SelectTargetEncoder(instance);
            if (encoder != null)
            {
              propertyList.AddPropertyName("Resolution");
              // Unknown resolution values leave the encoder unchanged but still list Resolution as
              // changed.
              switch ((IonResolution)BitConverter.ToInt32(data, 0))
              {
                case IonResolution.CIF:
                  encoder.Resolution = "CIF";
                  break;
                case IonResolution.CIF4:
                  encoder.Resolution = "4CIF";
                  break;
                case IonResolution.VGA:
                  encoder.Resolution = "VGA";
                  break;
                case IonResolution.HD720:
                  encoder.Resolution = "1280x720";
                  break;
                case IonResolution.HD1080:
                  encoder.Resolution = "1920x1080";
                  break;
              }
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("{0} = {1}", encoder.ComponentName, encoder.Resolution), encoder.Resolution);
              modifiedList.Add(new ConfigurationChangedInfo()
              {
                Instance = encoder,
                PropInfo = encoder.GetType().GetProperty("Resolution"),
                AttributeName = string.Format("{0}.resolution", encoder.ComponentName),
                PropertyName = "Resolution"
              });
            }
            break;

          case BridgeTarget.Video_Bitrate:
            encoder = SelectTargetEncoder(instance);
            if (encoder != null)
            {
              propertyList.AddPropertyName("BitRate");
              encoder.BitRate = BitConverter.ToInt32(data, 0);
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("{0}.Bitrate = {1}", encoder.ComponentName, encoder.BitRate), encoder.BitRate);
              modifiedList.Add(new ConfigurationChangedInfo()
              {
                Instance = encoder,
                PropInfo = encoder.GetType().GetProperty("BitRate"),
                AttributeName = string.Format("{0}.bitrate", encoder.ComponentName),
                PropertyName = "BitRate"
              });
            }
            break;

          case BridgeTarget.Video_Framerate:
            encoder = SelectTargetEncoder(instance);
            if (encoder != null)
            {
              propertyList.AddPropertyName("FrameRate");
              encoder.FrameRate = (double)BitConverter.ToInt32(data, 0);
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("{0}.Framerate = {1}", encoder.ComponentName, encoder.FrameRate));
              modifiedList.Add(new ConfigurationChangedInfo()
              {
                Instance = encoder,
                PropInfo = encoder.GetType().GetProperty("FrameRate"),
                AttributeName = string.Format("{0}.framerate", encoder.ComponentName),
                PropertyName = "FrameRate"
              });
            }
            break;

          case BridgeTarget.Video_EncodingProfile:
            encoder = SelectTargetEncoder(instance);
            if (encoder != null)
            {
              propertyList.AddPropertyName("Profile");
              switch ((IonEncodingProfile)BitConverter.ToInt32(data, 0))
              {
                case IonEncodingProfile.BASELINE:
                  encoder.Profile = "baseline";
                  break;
                case IonEncodingProfile.MAIN:
                  encoder.Profile = "main";
                  break;
                case IonEncodingProfile.HIGH:
                  encoder.Profile = "high";
                  break;
              }
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("{0}.Profile = {1}", encoder.ComponentName, encoder.Profile));
              modifiedList.Add(new ConfigurationChangedInfo()
              {
                Instance = encoder,
                PropInfo = encoder.GetType().GetProperty("Profile"),
                AttributeName = string.Format("{0}.profile", encoder.ComponentName),
                PropertyName = "Profile"
              });
            }
            break;

          case BridgeTarget.Video_ZoomMode:
            sensor = SelectTargetSensor(instance);
            ZoomMode zoomMode = (ZoomMode)BitConverter.ToInt32(data, 0);
            if (sensor != null)
            {
              // Only sensors offering both analog and mixed zoom can switch; mixed sets
              // DigitalZoomEnable, and every other requested mode clears it.
              VideoSensorAvailableZoomModes combMode = VideoSensorAvailableZoomModes.Analog | VideoSensorAvailableZoomModes.Mixed;
              if ((sensor.AvailableZoomModes & combMode) == combMode)
              {
                if (zoomMode == ZoomMode.Mixed)
                {
                  sensor.DigitalZoomEnable = true;
                }
                else
                {
                  sensor.DigitalZoomEnable = false;
                }
                m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("{0}.DigitalZoomEnable = {1}", sensor.ComponentName, sensor.DigitalZoomEnable));
                string attrName = string.Format("{0}.digitalzoomenable", sensor.ComponentName);
                propertyList.AddPropertyName("DigitalZoomEnable");
                modifiedList.Add(new ConfigurationChangedInfo()
                {
                  Instance = sensor,
                  PropInfo = m_SvcMgr.GetPropertyDescription(attrName).PropertyInfo,
                  AttributeName = attrName,
                  PropertyName = "DigitalZoomEnable"
                });
              }
            }
            break;

          case BridgeTarget.Video_ZoomLevel:
            {
              IVideoSensor targetSensor = SelectTargetSensor(instance);
              string targetPtzSource = SelectPtzSource(instance);
              int zoom = BitConverter.ToInt32(data, 0);

              // Cached first so the PTZ timer compares later readings with the commanded zoom.
              m_LastZoomLevel[instance - 1] = zoom;
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "videoinput_{0}.ZoomLevel = {1}", instance, zoom);
              if (targetSensor != null)
              {
                if ((targetSensor.AvailableZoomModes.HasFlag(VideoSensorAvailableZoomModes.Mixed))
                  && !targetSensor.DigitalZoomEnable)
                {
                  sensor = targetSensor;
                  // Same percentage conversion as CameraProcess: 65535 becomes 100 and 32768
                  // becomes 50.
                  int tempZoom = (zoom * 100) / ushort.MaxValue;

                  string key = sensor.ComponentName + ".currentzoomlevel";
                  PropertyInfo PropInfo = m_SvcMgr.GetPropertyDescription(key).PropertyInfo;
                  PropInfo.SetValue(sensor, (object)tempZoom, null);

                  propertyList.AddPropertyName("ZoomLevel");

                  modifiedList.Add(new ConfigurationChangedInfo()
                  {
                    Instance = sensor,
                    PropInfo = PropInfo,
                    AttributeName = key,
                    PropertyName = "ZoomLevel",
                  });
                }
                else
                {
                  targetSensor.PreciseZoom = zoom;
                }
              }
              else if (!string.IsNullOrWhiteSpace(targetPtzSource) && m_Ptz != null)
              {
                Dictionary<PtzPositionElement, int> positions = new Dictionary<PtzPositionElement, int>();
                positions.Add(PtzPositionElement.ZoomPosition, zoom);
                m_Ptz.GotoPosition(targetPtzSource, PtzPositionType.Absolute, positions);
              }
            }
            break;

          case BridgeTarget.Video_AutoFocusEnabled:
            sensor = SelectTargetSensor(instance);
            if (sensor != null)
            {
              // Auto-focus and focus position go straight to the sensor; they are not listed as
              // configuration changes.
              bool autoFocusEnable = Convert.ToBoolean(BitConverter.ToInt32(data, 0));
              sensor.SetAutoFocus(autoFocusEnable);
            }
            break;

          case BridgeTarget.Video_FocusLevel:
            sensor = SelectTargetSensor(instance);
            if (sensor != null)
            {
              Dictionary<VideoSensorCommand, int> settings = new Dictionary<VideoSensorCommand, int>();
              settings.Add(VideoSensorCommand.VSC_FOCUS_POSITION, BitConverter.ToInt32(data, 0));
              sensor.GotoPosition(false, settings);
            }
            break;

          case BridgeTarget.Video_CameraMode:
            {
              CameraMode cameraMode = (CameraMode)BitConverter.ToInt32(data, 0);
              IVideoSensorDayNight dayNight = SelectTargetSensor(instance) as IVideoSensorDayNight;
              if (dayNight != null)
              {
                try
                {
                  // Color maps to day, gray scale and low light to night, and any other mode falls
                  // back to day.
                  VideoSensorDayNightMode dayNightMode = VideoSensorDayNightMode.Day;
                  switch (cameraMode)
                  {
                    case CameraMode.Color:
                      dayNightMode = VideoSensorDayNightMode.Day;
                      break;
                    case CameraMode.GrayScale:
                    case CameraMode.LowLight:
                      dayNightMode = VideoSensorDayNightMode.Night;
                      break;
                    default:
                      break;
                  }
                  dayNight.SetDayNightMode(dayNightMode);
                }
                catch
                {
                }
              }
            }
            break;

          case BridgeTarget.Video_ExposureMode:
            {
              ExposureMode exposureMode = (ExposureMode)BitConverter.ToInt32(data, 0);
              // Auto and unrecognized modes both map to None, meaning no priority mode.
              VideoSensorExposureMode outputExposureMode = VideoSensorExposureMode.None;
              switch (exposureMode)
              {
                case ExposureMode.IrisPriority:
                  outputExposureMode = VideoSensorExposureMode.IrisPriority;
                  break;
                case ExposureMode.ShutterPriority:
                  outputExposureMode = VideoSensorExposureMode.ShutterSpeedPriority;
                  break;
                case ExposureMode.Auto:
                default:
                  outputExposureMode = VideoSensorExposureMode.None;
                  break;
              }

              sensor = SelectTargetSensor(instance);
              if (sensor != null)
              {
                try
                {
                  sensor.AutomaticExposure = outputExposureMode;
                  propertyList.AddPropertyName("AutomaticExposure");
                  modifiedList.Add(new ConfigurationChangedInfo()
                  {
                    Instance = sensor,
                    PropInfo = sensor.GetType().GetProperty("AutomaticExposure"),
                    AttributeName = string.Format("{0}.automaticexposure", sensor.ComponentName),
                    PropertyName = "AutomaticExposure"
                  });
                }
                catch
                {
                }
              }
            }
            break;

          case BridgeTarget.Video_IrisLevel:
            sensor = SelectTargetSensor(instance);
            if (sensor != null)
            {
              sensor.PreciseIris = BitConverter.ToInt32(data, 0);
            }
            break;

          case BridgeTarget.Video_ShutterSpeed:
            sensor = SelectTargetSensor(instance);
            if (sensor != null)
            {
              // The received integer is divided by 1000: a value of 4 becomes 0.004, which
              // GetClosestExposure matches to an entry such as "1/250".
              double shutter = BitConverter.ToInt32(data, 0) / 1000.0;
              try
              {
                sensor.ShutterSpeed = GetClosestExposure(shutter, sensor);
                propertyList.AddPropertyName("ShutterSpeed");
                modifiedList.Add(new ConfigurationChangedInfo()
                {
                  Instance = sensor,
                  PropInfo = sensor.GetType().GetProperty("ShutterSpeed"),
                  AttributeName = string.Format("{0}.shutterspeed", sensor.ComponentName),
                  PropertyName = "ShutterSpeed"
                });
              }
              catch
              {
              }
            }
            break;

          case BridgeTarget.Video_P2PEnabled:
            IP2PMediaInputConnection p2pConn1 = SelectP2P(instance);
            if (p2pConn1 != null)
            {
              p2pConn1.Enabled = Convert.ToBoolean(BitConverter.ToInt32(data, 0));
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("{0}.Enabled = {1}", p2pConn1.ComponentName, p2pConn1.Enabled));

              // P2P changes are pushed through the video input manager; without one the value is
              // stored but nothing is updated.
              m_VideoInputMgr?.UpdateP2PConnections(BoardInfoBoard.BOARD_ALL, P2PUpdateReason.P2P_CFG_UPDATED);
            }
            break;

          case BridgeTarget.Video_P2PDestAddr:
            IP2PMediaInputConnection p2pConn2 = SelectP2P(instance);
            if (p2pConn2 != null)
            {
              p2pConn2.DstAddress = Encoding.UTF8.GetString(data);
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("{0}.DstAddress = {1}", p2pConn2.ComponentName, p2pConn2.DstAddress));

              m_VideoInputMgr?.UpdateP2PConnections(BoardInfoBoard.BOARD_ALL, P2PUpdateReason.P2P_CFG_UPDATED);
            }
            break;

          case BridgeTarget.Video_P2PDestPort:
            IP2PMediaInputConnection p2pConn3 = SelectP2P(instance);
            if (p2pConn3 != null)
            {
              // The port arrives as int32 and is truncated to 16 bits: 70000 becomes 4464.
              p2pConn3.DstPort = (ushort)BitConverter.ToInt32(data, 0);
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, string.Format("{0}.DstPort = {1}", p2pConn3.ComponentName, p2pConn3.DstPort));

              m_VideoInputMgr?.UpdateP2PConnections(BoardInfoBoard.BOARD_ALL, P2PUpdateReason.P2P_CFG_UPDATED);
            }
            break;

          case BridgeTarget.Microphone_AudioFormat:
            if (m_AudioInput != null)
            {
              // Only PCM is applied; other formats only produce the log line with the unchanged
              // codec.
              IonAudioFormat inFormat = (IonAudioFormat)BitConverter.ToInt32(data, 0);
              if (inFormat == IonAudioFormat.PCM)
              {
                m_AudioInput.Codec = AudioCodecType.PCM;
              }
              // Note: Do nothing for other formats as we can't easily change
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "audioinput_1.Codec = {0}", m_AudioInput.Codec);
            }
            break;

          case BridgeTarget.Speaker_AudioFormat:
            if (m_AudioOutput != null)
            {
              IonAudioFormat outFormat = (IonAudioFormat)BitConverter.ToInt32(data, 0);
              if (outFormat == IonAudioFormat.PCM)
              {
                m_AudioOutput.Codec = "PCM";
              }
              // Note: Do nothing for other formats as we can't easily change
              m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_DEBUG, "audiooutput_1.Codec = {0}", m_AudioOutput.Codec);
            }
            break;

          // read only parameters
          case BridgeTarget.System_SerialNumber:
          case BridgeTarget.System_ConfigurationFile:
          case BridgeTarget.System_JausMode:
          case BridgeTarget.System_IdCode:
          case BridgeTarget.Illuminator_HardwarePresent:
          case BridgeTarget.Illuminator_IsAlive:
          case BridgeTarget.Illuminator_Type:
          // Read-only targets and unknown targets fall through to this no-op, so such messages
          // change nothing and fire no event.
          default:
              // noop
              break;
        }

        // Only one handle is set per message, so at most one device receives its property list.
        if (0 < propertyList.Count)
        {
          if (input != null)
          {
            input.SetConfigToDestination(propertyList);
          }
          else if (encoder != null)
          {
            encoder.SetConfigToDestination(propertyList);
          }
          else if (sensor != null)
          {
            sensor.SetConfigToDestination(propertyList);
          }
        }

        // One event carries every change made by this message, so listeners see them together.
        if (modifiedList.Count > 0)
        {
          EventManagerArgs eventManArgs = new EventManagerArgs(this.ToString());
          eventManArgs["ChangedList"] = modifiedList;
          EventManager.GetInstance().Fire(this, EventTopics.Configuration_ConfigurationChanged, eventManArgs);
        }

      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, "Exception while setting parameter {0}.", target);
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_ERROR, ex.ToString());
      }
    }

    /// <summary>
    /// Picks the entry of the comma-separated "num/den" list nearest to exposureTime seconds: for
    /// 0.004 and "1/30,1/250,1/1000" the differences are about 0.029, 0 and 0.003, so "1/250" wins.
    /// </summary>
    private string GetClosestExposure(double exposureTime, IVideoSensor sensor)
    {
      string closestExposure = string.Empty;
      // Entries more than 5 seconds away are never chosen; if none is closer, the first entry is
      // returned.
      double minDiff = 5;
      string[] list = sensor.ShutterSpeedPossibleValues.Split(",".ToCharArray());
      for (int i = 0; i < list.Length; ++i)
      {
        string[] exp = list[i].Split("/".ToCharArray());
        int num = int.Parse(exp[0]);
        // A zero denominator is treated as 1; a malformed entry throws, which the caller's catch
        // swallows and the shutter speed stays unchanged.
        int den = Math.Max(int.Parse(exp[1]), 1);
        double currTime = ((double)num / (double)den);
        double currDiff = Math.Abs(exposureTime - currTime);
        if (currDiff < minDiff)
        {
          minDiff = currDiff;
          closestExposure = list[i];
        }
      }
      if (string.IsNullOrWhiteSpace(closestExposure))
      {
        // return first one
        closestExposure = list[0];
      }
      return closestExposure;
    }

    /// <summary>
    /// Reports the trigger result back to the process; false when the system service is missing or
    /// returns false.
    /// </summary>
    private void RenderUseless()
    {
      bool success = false;
      try
      {
        if (m_SystemService != null)
        {
          success = m_SystemService.RenderUselessTrigger();
        }
        SendToUnmanaged(BridgeCmd.RenderUselessResult, BridgeTarget.ALL, success);
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "RenderUseless generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Maps each test request to its result target and replies with a pass or fail flag. Only the
    /// pan-tilt test does real work through a custom PTZ command; the others report success, and an
    /// unknown target is answered with the same target and false.
    /// </summary>
    private void RunBuiltInTest(BridgeTarget target, int instance, byte[] data)
    {
      bool success = false;
      try
      {
        switch (target)
        {
          case BridgeTarget.BuiltIntest_Illuminator:
            target = BridgeTarget.BuiltIntest_IlluminatorResult;
            success = true;
            break;

          case BridgeTarget.BuiltIntest_PanTilt:
            target = BridgeTarget.BuiltIntest_PanTiltResult;
            if (m_Ptz != null)
            {
              Dictionary<string, string> args = new Dictionary<string, string>();
              success = m_Ptz.CustomPtzCommand(PTZ_SOURCE1, "builtintest", args);
            }
            break;
          
          case BridgeTarget.BuiltIntest_Video:
            target = BridgeTarget.BuiltIntest_VideoResult;
            success = true;
            break;
          
          case BridgeTarget.BuiltIntest_Microphone:
            target = BridgeTarget.BuiltIntest_MicrophoneResult;
            success = true;
            break;
          
          case BridgeTarget.BuiltIntest_Speaker:
            target = BridgeTarget.BuiltIntest_SpeakerResult;
            success = true;
            break;
        }
        // The reply keeps the request's instance so the process can match it.
        SendToUnmanaged(BridgeCmd.BuiltInTestResult, target, instance, success);
      }
      catch (Exception ex)
      {
        m_Logger.Log(TraceModule.IONLOGMODULE_SERVICE_USER1, TraceLevel.TRACE_WARNING, "RunBuiltInTest generated exception {0}", ex.ToString());
      }
    }

    /// <summary>
    /// Only timeouts on PTZ_SOURCE1 are forwarded, as instance 1 with value 0.
    /// </summary>
    private void Ptz_OnMotionTimeout(string source)
    {
      if (PTZ_SOURCE1 == source)
      {
        SendToUnmanaged(BridgeCmd.PtzMoveTimeout, BridgeTarget.ALL, 1, 0);
      }
    }
  }
}
