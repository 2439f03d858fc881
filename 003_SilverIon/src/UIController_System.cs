/*
 * Wraps the System part of an IonAPIController for the UI. Public methods forward requests to
 * m_IonApi.System, and private System_* handlers, attached in Start and detached in Stop, turn the
 * asynchronous results into this class's own events. Event subscriptions live in a dictionary that
 * maps each source to on or off; EventsSubscribe turns it into one query string. A failed
 * subscription is re-sent once until a valid event part arrives. Start also launches two
 * background loops that share m_Running: one sends an echo every 10 seconds, and one requests CPU
 * usage every 2 seconds while the system is ready.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Threading;
using SilverIon.Resources;

namespace SilverIon
{
  /// <summary>
  /// Apart from the subscription dictionary and the feature-option list, no result data is kept
  /// here; every other result goes straight to subscribers of the matching event.
  /// </summary>
  public class UIController_System
  {
    private IonAPIController m_IonApi;
    /// <summary>
    /// Maps each event source string to whether it is requested on or off, so keys are unique. It
    /// is guarded by locking on the dictionary itself, because Add/RemoveEventSubscription write it
    /// and EventsSubscribe reads it.
    /// </summary>
    private Dictionary<string, bool> m_EventSubscriptionList = new Dictionary<string, bool>();
    private Thread m_PingThread;
    private Thread m_CpuUsageThread;
    /// <summary>
    /// Shared stop flag for PingLoop and CpuUsageLoop; Start sets it true when it creates a thread
    /// and Stop sets it false.
    /// </summary>
    private bool m_Running;
    /// <summary>
    /// True between EventsSubscribe and EventsUnsubscribe. It decides whether a previous
    /// subscription must be stopped first and whether a failed request may be retried.
    /// </summary>
    private bool m_EventSubscribed;
    /// <summary>
    /// Set once a failed events request has been re-sent, which blocks further retries until a
    /// valid event part clears it.
    /// </summary>
    private bool m_EventResent;
    /// <summary>
    /// Filled only by System_FeatureOptionsResult, so it stays null until feature options arrive
    /// while a FeatureOptionsResult subscriber is attached.
    /// </summary>
    private ObservableCollection<FeatureOption> m_FeatureOptions;

    public UIController_System(IonAPIController apiController)
    {
      m_IonApi = apiController;

      // Initialize subscribed events
      AddEventSubscription("statusparamupdated:system.uptime", true);
      AddEventSubscription("firmwareupgradeprogress:*", true);
      AddEventSubscription("statechange:*:*", true);
      AddEventSubscription("outputrelaystatechange:*:*", true);
      AddEventSubscription("edgerecordingstatechange:*:*", true);
      AddEventSubscription("activeconnectionstatechange:*:*", true);
      AddEventSubscription("unitadded:*", true);
      AddEventSubscription("unitupdated:*", true);
      AddEventSubscription("unitremoved:*", true);
      AddEventSubscription("unitfound:*", true);
      AddEventSubscription("unitunresponsive:*", true);
      AddEventSubscription("unitlost:*", true);
      AddEventSubscription("unitdiscovery:*", true);
      AddEventSubscription("audiohdmistatechange:*:*", true);
      AddEventSubscription("deviceconnectionstatechange:*:*", true);
      AddEventSubscription("deviceoperationalstatusupdated:*", true);
      AddEventSubscription("globalsystemstatechange:*", true);
      AddEventSubscription("resourcestatechange:*", true);
      AddEventSubscription("edgerecordingclipupdated:*", true);
      AddEventSubscription("motionevent:*", true);
      AddEventSubscription("devicescheduleddownloadupdated:*", true);
      AddEventSubscription("devicediscovered:*", true);
      AddEventSubscription("recorderstatuschange:*", true);
      AddEventSubscription("recorderarchivechange:*", true);
      AddEventSubscription("componentschange:*", true);
      AddEventSubscription("configurationchange:*", true);
      AddEventSubscription("ptzdatachanged:*", true);
      AddEventSubscription("ptzcommandprogress:*:*", true);
    }

    /// <summary>
    /// Exposes the stored list as read-only enumeration; it is null until feature options have been
    /// received.
    /// </summary>
    public IEnumerable<FeatureOption> FeatureOptions
    {
      get { return m_FeatureOptions; }
    }

    /// <summary>
    /// Looks up the option by type with a case-insensitive, current-culture comparison and stops at
    /// the first match. A type with no matching option counts as enabled; otherwise its Enabled
    /// flag decides. Example: with option "Audio" disabled, "audio" gives false, and "Video", being
    /// absent, gives true.
    /// </summary>
    public bool IsFeatureOptionEnabled(string type)
    {
      FeatureOption option = null;
      foreach (FeatureOption fo in m_FeatureOptions)
      {
        if (string.Compare(fo.Type, type, System.StringComparison.CurrentCultureIgnoreCase) == 0)
        {
          option = fo;
          break;
        }
      }

      return (option == null) || option.Enabled;
    }

    public event IonAPIDispatcher_ResultHandler EchoResult;

    public event UIController_FirmwareUpdate_EventHandler FirmwareUpdateStatus;

    public event UIController_LicensePackageUpdate_EventHandler LicensePackageUpdateStatus;

    public event  UIController_EventsReceived_EventHandler EventsReceived;
    public event UIController_GpsReceived_EventHandler GpsReceived;
    public event UIController_SysInfo_EventHandler SysInfoReceived;
    public event DiscoverHandler OnDiscovered;

    public event IonAPIDispatcher_ResultHandler DiscoverDeviceCapabilitiesResult;

    public event IonAPIDispatcher_ResultHandler LicenseOptionsResult;

    public event IonAPIDispatcher_ResultHandler AddNotificationResult;
    public event IonAPIDispatcher_ResultHandler RemoveNotificationResult;

    public event IonAPIDispatcher_ResultHandler FeatureOptionsResult;
    public event IonAPIDispatcher_ResultHandler UpdateFeatureOptionsResult;

    public event IonAPIDispatcher_ResultHandler RecorderStorageChecked;
    public event IonAPIDispatcher_ResultHandler RecorderStorageCleaned;

    public event IdentifyDisplaysHandler IdentifyDisplaysResult;

    public event IonAPIDispatcher_ResultHandler CalibrateSensorResult;

    public event IonAPIDispatcher_ResultHandler UselessArmResult;

    public event IonAPIDispatcher_ResultHandler UselessDearmResult;

    public event IonAPIDispatcher_ResultHandler UselessTriggerResult;

    public event IonAPIDispatcher_ResultHandler CpuUsageResult;

    /// <summary>
    /// Each call adds the handlers again, so a second Start without Stop makes every result raise
    /// its event twice; calls to Start and Stop must be paired.
    /// </summary>
    public void Start()
    {
      m_IonApi.System.EchoResult += System_EchoResult;
      m_IonApi.System.UpdateFirmwareResult += System_UpdateFirmwareResult;
      m_IonApi.System.UpdateLicensePackageResult += System_UpdateLicensePackageResult;
      m_IonApi.System.EventPartResult += System_EventPartResult;
      m_IonApi.System.EventsResult += System_EventsResult;
      m_IonApi.System.GpsPartResult += System_GpsPartResult;
      m_IonApi.System.SysInfoResult += System_SysInfoResult;
      m_IonApi.System.DiscoverResult += System_DiscoverResult;
      m_IonApi.System.DiscoverDeviceCapabilitiesResult += System_DiscoverDeviceCapabilitiesResult;
      m_IonApi.System.LicenseOptionsResult += System_LicenseOptionsResult;
      m_IonApi.System.AddNotificationResult += System_AddNotificationResult;
      m_IonApi.System.RemoveNotificationResult += System_RemoveNotificationResult;
      m_IonApi.System.FeatureOptionsResult += System_FeatureOptionsResult;
      m_IonApi.System.UpdateFeatureOptionsResult += System_UpdateFeatureOptionsResult;
      m_IonApi.System.CheckRecorderStorageResult += System_CheckRecorderStorageResult;
      m_IonApi.System.CleanRecorderStorageResult += System_CleanRecorderStorageResult;
      m_IonApi.System.IdentifyDisplaysResult += System_IdentifyDisplaysResult;
      m_IonApi.System.CalibrateSensorResult += System_CalibrateSensorResult;
      m_IonApi.System.UselessArmResult += System_UselessArmResult;
      m_IonApi.System.UselessDearmResult += System_UselessDearmResult;
      m_IonApi.System.UselessTriggerResult += System_UselessTriggerResult;
      m_IonApi.System.CpuUsageResult += System_CpuUsageResult;

      // The threads are created only while their fields are null, and this class never resets
      // them, so each loop is started at most once per instance.
      if (m_PingThread == null)
      {
        m_Running = true;
        m_PingThread = new Thread(PingLoop) { IsBackground = true };
        m_PingThread.Start();
      }

      if (m_CpuUsageThread == null)
      {
        m_Running = true;
        m_CpuUsageThread = new Thread(CpuUsageLoop) { IsBackground = true };
        m_CpuUsageThread.Start();
      }
    }

    /// <summary>
    /// Detaching the handlers stops results from reaching subscribers at once. The loops see the
    /// cleared flag only after their current sleep, which can take up to 10 s for the ping loop and
    /// 2 s for the CPU loop.
    /// </summary>
    public void Stop()
    {
      m_IonApi.System.EchoResult -= System_EchoResult;
      m_IonApi.System.UpdateFirmwareResult -= System_UpdateFirmwareResult;
      m_IonApi.System.UpdateLicensePackageResult -= System_UpdateLicensePackageResult;
      m_IonApi.System.EventPartResult -= System_EventPartResult;
      m_IonApi.System.EventsResult -= System_EventsResult;
      m_IonApi.System.GpsPartResult -= System_GpsPartResult;
      m_IonApi.System.SysInfoResult -= System_SysInfoResult;
      m_IonApi.System.DiscoverResult -= System_DiscoverResult;
      m_IonApi.System.DiscoverDeviceCapabilitiesResult -= System_DiscoverDeviceCapabilitiesResult;
      m_IonApi.System.LicenseOptionsResult -= System_LicenseOptionsResult;
      m_IonApi.System.AddNotificationResult -= System_AddNotificationResult;
      m_IonApi.System.RemoveNotificationResult -= System_RemoveNotificationResult;
      m_IonApi.System.FeatureOptionsResult -= System_FeatureOptionsResult;
      m_IonApi.System.UpdateFeatureOptionsResult -= System_UpdateFeatureOptionsResult;
      m_IonApi.System.CheckRecorderStorageResult -= System_CheckRecorderStorageResult;
      m_IonApi.System.CleanRecorderStorageResult -= System_CleanRecorderStorageResult;
      m_IonApi.System.IdentifyDisplaysResult -= System_IdentifyDisplaysResult;
      m_IonApi.System.CalibrateSensorResult -= System_CalibrateSensorResult;
      m_IonApi.System.UselessArmResult -= System_UselessArmResult;
      m_IonApi.System.UselessDearmResult -= System_UselessDearmResult;
      m_IonApi.System.UselessTriggerResult -= System_UselessTriggerResult;
      m_IonApi.System.CpuUsageResult -= System_CpuUsageResult;
      
      m_Running = false;
    }

    public void Reboot(bool device)
    {
      m_IonApi.System.Reboot(device);
    }

    public void Identify()
    {
      m_IonApi.System.Identify(true, 20);
    }

    public void UpdateFirmware(FileInfo firmwareFile)
    {
      // Reports the start at 0 percent, as neither an error nor completed, before the upload
      // begins, so this status reaches listeners ahead of any result from the upload.
      OnFirmwareUpdate(false, false, Strings.MAINT_UPDATE_OP_START, 0);
      m_IonApi.System.UpdateFirmware(firmwareFile);
    }

    public void UpdateLicensePackage(FileInfo licensePackage)
    {
      m_IonApi.System.UpdateLicensePackage(licensePackage);
    }

    /// <summary>
    /// Adds or overwrites the entry: the indexer replaces the state of an existing source instead
    /// of throwing on a duplicate. Null or empty sources are ignored. The change reaches the device
    /// only on the next EventsSubscribe.
    /// </summary>
    public void AddEventSubscription(string evSource, bool evActive) 
    {
      // Check that actually an event was set
      if (string.IsNullOrEmpty(evSource)) 
      {
        return;
      }
      
      // Add event in list to subscribe/unsubscribe
      lock (m_EventSubscriptionList) 
      {
        m_EventSubscriptionList[evSource] = evActive;
      }
    }

    /// <summary>
    /// Removing a source that is not listed does nothing; as with adding, nothing is sent until
    /// EventsSubscribe runs.
    /// </summary>
    public void RemoveEventSubscription(string evSource) 
    {
      // Check that actually an event was set
      if (string.IsNullOrEmpty(evSource)) 
      {
        return;
      }
      
      // Remove event in list of events
      lock (m_EventSubscriptionList) 
      {
        m_EventSubscriptionList.Remove(evSource);
      }
    }

    /// <summary>
    /// Sends the whole dictionary as one request, stopping any current subscription first so the
    /// new list replaces it.
    /// </summary>
    public void EventsSubscribe() 
    {
      // Check if allready subscribed and unsubscribe if it is
      if (m_EventSubscribed) 
      {
        EventsUnsubscribe();
      }

      // Get subscription in whished state
      StringBuilder sb = new StringBuilder();
      lock (m_EventSubscriptionList) 
      {
        // Numbering starts at 1 and entries are joined with "&". Example: entries a=true and
        // b=false give "subs_1=a=on&subs_2=b=off"; an empty dictionary gives an empty string.
        int count = 1;
        foreach (string evSource in m_EventSubscriptionList.Keys)
        {
          if (count > 1)
          {
            sb.Append("&");
          }

          sb.Append(string.Format("subs_{0}={1}={2}", count, evSource, m_EventSubscriptionList[evSource] ? "on" : "off"));
          count++;
        }
      }

      // Update bool
      m_EventSubscribed = true;

      // Post events requested to update list
      m_IonApi.System.Events(sb.ToString());
    }

    /// <summary>
    /// Clears the flag before stopping events, so a failure result that arrives afterwards is not
    /// retried.
    /// </summary>
    public void EventsUnsubscribe() 
    {
      // Update bool
      m_EventSubscribed = false;

      // Unsubscribe events
      m_IonApi.System.StopEvents();
    }

    public void GpsLiveStart() 
    {
      m_IonApi.System.Gps();
    }

    public void GpsLiveStop() 
    {
      m_IonApi.System.StopGps();
    }

    public void GetSysInfo(string sysInfoPart) 
    {
      m_IonApi.System.SysInfo(sysInfoPart);
    }

    public void Discover() 
    {
      m_IonApi.System.Discover();
    }

    public void DiscoverOem() 
    {
      m_IonApi.System.DiscoverOem();
    }

    public void DiscoverDevices() 
    {
      m_IonApi.System.DiscoverDevices();
    }
    
    public void DiscoverDeviceCapabilities(string protocol, string ipaddress, string port, string username, string password)
    {
        m_IonApi.System.DiscoverDeviceCapabilities(protocol, ipaddress, port, username, password);
    }

    public void GetLicenseOptions()
    {
      m_IonApi.System.GetLicenseOptions();
    }

    public void GetFeatureOptions()
    {
      m_IonApi.System.GetFeatureOptions();
    }

    /// <summary>
    /// Sends the list last stored by System_FeatureOptionsResult, so feature options must have been
    /// received first.
    /// </summary>
    public void UpdateFeatureOptions()
    {
      m_IonApi.System.UpdateFeatureOptions(m_FeatureOptions);
    }

    /// <summary>
    /// Marks the UI busy; System_AddNotificationResult clears the busy state when the result
    /// arrives.
    /// </summary>
    public void AddNotification(string name)
    {
      UIController.GetInstance().NotifyBusyState(true);
      m_IonApi.System.AddNotification(name);
    }

    /// <summary>
    /// Marks the UI busy; System_RemoveNotificationResult clears the busy state when the result
    /// arrives.
    /// </summary>
    public void RemoveNotification(string component)
    {
      UIController.GetInstance().NotifyBusyState(true);
      m_IonApi.System.RemoveNotification(component);
    }

    /// <summary>
    /// Write-only; the value is passed straight to the API and not kept here.
    /// </summary>
    public System.Uri BaseUrl{set{m_IonApi.System.BaseUrl = value;}}

    public void CheckRecorderStorage(string storagePath, bool repair)
    {
      m_IonApi.System.CheckRecorderStorage(storagePath, repair);
    }

    public void CleanRecorderStorage(string storagePath, bool repair)
    {
      m_IonApi.System.CleanRecorderStorage(storagePath, repair);
    }

    public void IdentifyDisplays()
    {
      m_IonApi.System.IdentifyDisplays();
    }

    public void CalibrateSensor(string sensorName)
    {
      m_IonApi.System.CalibrateSensor(sensorName);
    }

    public void UselessArm(string password)
    {
      m_IonApi.System.UselessArm(password);
    }

    public void UselessDearm()
    {
      m_IonApi.System.UselessDearm();
    }

    public void UselessTrigger()
    {
      m_IonApi.System.UselessTrigger();
    }

    /// <summary>
    /// Echo results, including those caused by PingLoop, are forwarded unchanged to EchoResult
    /// subscribers.
    /// </summary>
    private void System_EchoResult(IonAPIResult result)
    {
      if (EchoResult != null)
      {
        EchoResult(result);
      }
    }

    /// <summary>
    /// Results of the requests made by CpuUsageLoop come back here and are forwarded unchanged.
    /// </summary>
    private void System_CpuUsageResult(IonAPIResult result)
    {
      if (CpuUsageResult != null)
      {
        CpuUsageResult.Invoke(result);
      }
    }

    /// <summary>
    /// Maps call and result status to a status callback. COMPLETED with OK reports nothing.
    /// IN_PROGRESS with DELAYED reports progress as not completed. Any other pair reports an error,
    /// marked completed, with the result's percentage.
    /// </summary>
    private void System_UpdateFirmwareResult(IonAPIResult res)
    {
      IonAPIResult_UpdateFirmware result = res as IonAPIResult_UpdateFirmware;

      // Nothing to report once the update is completed successfully
      if ((result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK))
      {
        return;
      }

      // Check if an update is in progress
      if ((result.CallStatus == ION_API_CALL_STATUS.IN_PROGRESS) && (result.ResultStatus == ION_API_RESULT_STATUS.DELAYED))
      {
        OnFirmwareUpdate(false, false, Strings.MAINT_UPDATE_OP_PROGESS, result.Percentage);
        return;
      }

      // Otherwise it is an error
      OnFirmwareUpdate(true, true, Strings.MAINT_UPDATE_OP_ERROR, result.Percentage);
    }

    /// <summary>
    /// Uses the same mapping as the firmware handler, except that success is reported as completed
    /// with the success message.
    /// </summary>
    private void System_UpdateLicensePackageResult(IonAPIResult res)
    {
      IonAPIResult_UpdateLicensePackage result = res as IonAPIResult_UpdateLicensePackage;

      // Check if update is a success
      if ((result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK))
      {
        OnLicensePackageUpdate(false, true, Strings.MAINT_UPDATE_OP_SUCCESS, result.Percentage);

        return;
      }

      // Check if an update is in progress
      if ((result.CallStatus == ION_API_CALL_STATUS.IN_PROGRESS) && (result.ResultStatus == ION_API_RESULT_STATUS.DELAYED))
      {
        OnLicensePackageUpdate(false, false, Strings.MAINT_UPDATE_OP_PROGESS, result.Percentage);
        return;
      }

      // Otherwise it is an error
      OnLicensePackageUpdate(true, true, Strings.MAINT_UPDATE_OP_ERROR, result.Percentage);
    }

    /// <summary>
    /// Acts only on ERROR with FAIL while subscribed, and then re-sends the subscription once.
    /// m_EventResent blocks a second retry, so repeated failures do not loop;
    /// System_EventPartResult clears it after valid events arrive.
    /// </summary>
    private void System_EventsResult(IonAPIResult result)
    {
      // Check if request is correct and event hasn't been resend already
      if ((result.CallStatus == ION_API_CALL_STATUS.ERROR) && (result.ResultStatus == ION_API_RESULT_STATUS.FAIL) && m_EventSubscribed && !m_EventResent) 
      {
        // Firmware have not been update with event fonctionnalities / Restart event request to precedent state
        m_EventResent = true;
        EventsSubscribe();
      }
    }

    /// <summary>
    /// Forwards the event list only for a completed, OK part whose events are valid. Such a part
    /// also re-arms the single retry in System_EventsResult.
    /// </summary>
    private void System_EventPartResult(IonAPIResult result)
    {
      IonAPIResult_EventPart events = result as IonAPIResult_EventPart;

      // Check if the received result is completed
      if ((result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK) && events.IsValidEvents)
      {
        m_EventResent = false;
        if (EventsReceived != null) 
        {
          EventsReceived(events.EventList);
        }
      }
    }

    /// <summary>
    /// Forwards the position only for a completed, OK part with a valid position; other parts are
    /// dropped silently.
    /// </summary>
    private void System_GpsPartResult(IonAPIResult result)
    {
      IonAPIResult_GpsPart gps = result as IonAPIResult_GpsPart;

      // Check if the received result is completed
      if ((result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK) && gps.IsValidGps)
      {
        if (GpsReceived != null) 
        {
          GpsReceived(gps.GpsPosition);
        }
      }
    }

    /// <summary>
    /// Only completed, OK results are forwarded; others are dropped without notice.
    /// </summary>
    private void System_SysInfoResult(IonAPIResult result)
    {
      IonAPIResult_SysInfo sysinfo = result as IonAPIResult_SysInfo;

      // Check if the received result is completed
      if ((result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK))
      {
        if (SysInfoReceived != null) 
        {
          SysInfoReceived(sysinfo.SysInfoParts);
        }
      }
    }

    /// <summary>
    /// OnDiscovered takes no arguments, so the content of the result is not passed on.
    /// </summary>
    private void System_DiscoverResult(IonAPIResult result)
    {
      if (OnDiscovered != null) {
        OnDiscovered();
      }
    }

    private void System_DiscoverDeviceCapabilitiesResult(IonAPIResult result)
    {
      if (DiscoverDeviceCapabilitiesResult != null)
      {
        DiscoverDeviceCapabilitiesResult(result);
      }
    }

    private void System_LicenseOptionsResult(IonAPIResult result)
    {
      if (LicenseOptionsResult != null)
      {
        LicenseOptionsResult(result);
      }
    }

    /// <summary>
    /// The options are stored only when a FeatureOptionsResult subscriber exists; otherwise the
    /// result is ignored and m_FeatureOptions keeps its previous value.
    /// </summary>
    private void System_FeatureOptionsResult(IonAPIResult result)
    {
      if (FeatureOptionsResult != null)
      {
        m_FeatureOptions = ((IonAPIResult_FeatureOptions)result).FeatureOptions;
        FeatureOptionsResult(result);
      }
    }

    private void System_UpdateFeatureOptionsResult(IonAPIResult result)
    {
      if (UpdateFeatureOptionsResult != null)
      {
        UpdateFeatureOptionsResult(result);
      }
    }

    /// <summary>
    /// Clears the busy state before anything else, so it is cleared even with no subscriber.
    /// Exceptions thrown by subscribers are caught and discarded, so they do not propagate back
    /// into the API's callback.
    /// </summary>
    void System_AddNotificationResult(IonAPIResult result)
    {
      UIController.GetInstance().NotifyBusyState(false);
      if (AddNotificationResult != null)
      {
        try
        {
          AddNotificationResult(result);
        }
        catch (System.Exception)
        {
        }
      }
    }

    void System_RemoveNotificationResult(IonAPIResult result)
    {
      UIController.GetInstance().NotifyBusyState(false);
      if (RemoveNotificationResult != null)
      {
        try
        {
          RemoveNotificationResult(result);
        }
        catch (System.Exception)
        {
        }
      }
    }

    /// <summary>
    /// Subscriber exceptions are swallowed here, as in the notification handlers.
    /// </summary>
    void System_CheckRecorderStorageResult(IonAPIResult result)
    {
      if (RecorderStorageChecked != null)
      {
        try
        {
          RecorderStorageChecked(result);
        }
        catch (System.Exception)
        {
        }
      }
    }

    void System_CleanRecorderStorageResult(IonAPIResult result)
    {
      if (RecorderStorageCleaned != null)
      {
        try
        {
          RecorderStorageCleaned(result);
        }
        catch (System.Exception)
        {
        }
      }
    }

    /// <summary>
    /// IdentifyDisplaysHandler takes no arguments, so only the arrival of a result is signalled.
    /// </summary>
    void System_IdentifyDisplaysResult(IonAPIResult result)
    {
      if (IdentifyDisplaysResult != null)
      {
        IdentifyDisplaysResult();
      }
    }

    void System_CalibrateSensorResult(IonAPIResult result)
    {
      if (CalibrateSensorResult != null)
      {
        CalibrateSensorResult(result);
      }
    }

    void System_UselessArmResult(IonAPIResult result)
    {
      if (UselessArmResult != null)
      {
        UselessArmResult(result);
      }
    }

    void System_UselessDearmResult(IonAPIResult result)
    {
      if (UselessDearmResult != null)
      {
        UselessDearmResult(result);
      }
    }

    void System_UselessTriggerResult(IonAPIResult result)
    {
      if (UselessTriggerResult != null)
      {
        UselessTriggerResult(result);
      }
    }

    /// <summary>
    /// Raises FirmwareUpdateStatus only when it has subscribers, passing the flags and percentage
    /// as given.
    /// </summary>
    private void OnFirmwareUpdate(bool isError, bool isCompleted, string message, uint progressPercent)
    {
      if (FirmwareUpdateStatus != null)
      {
        FirmwareUpdateStatus(isError, isCompleted, message, progressPercent);
      }
    }

    private void OnLicensePackageUpdate(bool isError, bool isCompleted, string message, uint progressPercent)
    {
      if (LicensePackageUpdateStatus != null)
      {
        LicensePackageUpdateStatus(isError, isCompleted, message, progressPercent);
      }
    }
    /// <summary>
    /// Sends an echo and swallows any exception, so a failed call does not end the thread, then
    /// sleeps 10000 ms. The do-while runs the body at least once and checks m_Running only after
    /// the sleep.
    /// </summary>
    private void PingLoop()
    {
      do
      {
        try
        {
          m_IonApi.System.Echo("foo", "bar", 10000);
        }
        catch
        {
        }

        // Wait time
        Thread.Sleep(10000);

      } while (m_Running);
    }

    /// <summary>
    /// Requests CPU usage every 2000 ms, but only while UIController reports the system ready.
    /// Exceptions, including those from the readiness check, are swallowed, and the loop runs until
    /// m_Running is false.
    /// </summary>
    private void CpuUsageLoop()
    {
      do
      {
        try
        {
          if (UIController.GetInstance().IsSystemReady)
          {
            m_IonApi.System.CpuUsage();
          }
        }
        catch
        {
        }

        // Wait time
        Thread.Sleep(2000);

      } while (m_Running);
    }
  }
}
