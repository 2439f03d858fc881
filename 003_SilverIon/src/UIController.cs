/*
 * Lazily created singleton that owns one IonAPIController and the sub-controllers built on it,
 * each exposed through a property. The constructor picks the API base URI from the page address,
 * builds the sub-controllers and listens for three results: the configuration schema, the feature
 * options and the license options. Once all three have completed, it raises SystemReady once, and
 * a logout clears those flags so readiness is reported again after the next round. Start and Stop
 * pass on to every sub-controller. Start also listens for system events, so that a
 * components-change event fetches the schema again.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Threading;
using System.Security;
using System.Security.Principal;

/*
 *  Main logic class, which acts as a layer on top of IonAPIController to automate command execution, etc.
 */
namespace SilverIon
{
    /*
     *   Singleton class that controls panel logic
     */
    public class UIController
    {
    #region Public members
        /*
         *  Returns whether the UI is running in Visual Studio
         */
        public static Boolean InDesignMode(DependencyObject obj)
        {
            // Design mode comes from the designer flag, or is inferred when there is no current
            // application or the current one is the plain Application type rather than a derived
            // class.
            Boolean val = global::System.ComponentModel.DesignerProperties.GetIsInDesignMode(obj);
            if (val == false) val = Application.Current == null || Application.Current.GetType() == typeof(Application);
            return val;
        }

        /*
         *   return the singleton instance
         */
        public static UIController GetInstance()
        {
            // The instance is created on the first call, and every later call returns the same
            // one. All callers therefore share one set of controllers and one IonAPIController.
            if (m_Instance == null)
            {
                m_Instance = new UIController();
            }
            return m_Instance;
        }

        /*
         *   start controllers
         */
        public void Start()
        {
            // Every sub-controller is started in a fixed order, beginning with configuration. Stop
            // uses a slightly different order, stopping IO after system.
            m_Configurator.Start();
            m_MediaController.Start();
            m_IOController.Start();
            m_Navigator.Start();
            m_SecurityController.Start();
            m_SystemController.Start();
            m_UnitManagementController.Start();
            m_ReportingController.Start();
            m_DeviceController.Start();
            m_DeviceMaintenanceController.Start();

            // only the main UIcontroller should subscribe to system event are right now
            m_SystemController.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
        }

        /*
         *   stop controllers
         */ 
        public void Stop()
        {
            m_Configurator.Stop();
            m_MediaController.Stop();
            m_Navigator.Stop();
            m_SecurityController.Stop();
            m_SystemController.Stop();
            m_IOController.Stop();
            m_UnitManagementController.Stop();
            m_ReportingController.Stop();
            m_DeviceController.Stop();
            m_DeviceMaintenanceController.Stop();
        }

        /* To notify to any subscriber that this UIController is busy, like when doing a IonAPI Call */
        public void NotifyBusyState(Boolean busyState)
        {
            // An exception from a handler is swallowed here. Handlers after it in the invocation
            // list are not called for that notification.
            if (BusyStateChange != null)
            {
                try
                {
                    BusyStateChange(busyState);
                }
                catch (Exception) { }
            }
        }

        /* To notify to any subscriber that a heathcheck detected a problem */
        public void NotifyHealthcheckStateChange(Boolean normal)
        {
            if (HealthcheckStateChanged != null)
            {
                try
                {
                    HealthcheckStateChanged(normal);
                }
                catch (Exception) { }
            }
        }
    #endregion Public members

    #region Properties
        public event UIController_Busy_EventHandler BusyStateChange;
        public event UIController_System_Ready_EventHandler SystemReady;
        public event UIController_Healthcheck_EventHandler HealthcheckStateChanged;

        /// <summary>
        /// This is true from the moment SystemReady is raised until the next logout clears it.
        /// </summary>
        public Boolean IsSystemReady
        {
            get
            {
                return m_SystemReady;
            }
        }

        /*
         *  navigation controller
         */
        public UIController_Navigation Navigation
        {
            get { return m_Navigator; }
        }

        /*
         *  configuration controller
         */
        public UIController_Config Configuration
        {
            get { return m_Configurator; }
        }

        /*
         *  system configuration controller
         */
        public UIController_System System
        {
            get { return m_SystemController; }
        }

        /* 
         * security controller
         */
        public UIController_Security Security
        {
            get { return m_SecurityController; }
        }

        /*
         *  media controller
         */
        public UIController_Media Media
        {
            get { return m_MediaController; }
        }

        public UIController_IO IO
        {
            get { return m_IOController; }
        }

        public UIController_UnitManagement UnitManagement
        {
            get { return m_UnitManagementController; }
        }

        public UIController_Reporting Reporting
        {
            get { return m_ReportingController; }
        }

        public UIController_Device Device
        {
            get { return m_DeviceController; }
        }

        public UIController_DeviceSOLRONIX DeviceMaintenance
        {
            get { return m_DeviceMaintenanceController; }
        }

        /* UI Thread SynchronizationContext, set from extenal module */
        public SynchronizationContext UIThread
        {
            // The property has no storage of its own. The context lives on the IonAPIController,
            // so setting it here changes what the API controller uses.
            get { return m_IonAPI.UIThread; }
            set { m_IonAPI.UIThread = value; }
        }

        /*
         *  Whether the system is running in the localhost
         */
        public Boolean IsLocalHost
        {
            get
            {
                // Make sure the target is localhost
                String host = HtmlPage.Document.DocumentUri.Host;
                // Only the exact name localhost, or a host starting with the tested loopback
                // prefix, counts as local. Every other host name does not.
                return host.Equals("localhost") || host.StartsWith("127.0.0.");
            }
        }
    #endregion

    #region Private members
        /* singleton instance */
        private static UIController m_Instance;
        private UIController_Navigation m_Navigator;
        private UIController_Config m_Configurator;
        private UIController_System m_SystemController;
        private UIController_Security m_SecurityController;
        private UIController_Media m_MediaController;
        private UIController_IO m_IOController;
        private UIController_UnitManagement m_UnitManagementController;
        private UIController_Reporting m_ReportingController;
        private UIController_Device m_DeviceController;
        private UIController_DeviceSOLRONIX m_DeviceMaintenanceController;
        private IonAPIController m_IonAPI;
        private Boolean m_FeatureListRetrieved;
        private Boolean m_SchemaRetrieved;
        private Boolean m_LicOptionsRetreived;
        private Boolean m_SystemReady;

        /* Private Constructor */
        private UIController()
        {
            // A page opened from the file system has no server address to use, so a fixed local
            // emulator URI replaces it. Otherwise the page's own URI becomes the API base.
            Uri mdiUri = HtmlPage.Document.DocumentUri;
            if (mdiUri.ToString().StartsWith("file"))
            {
              mdiUri = new Uri("http://localhost:9999/");   // local emulator server
            }            
            m_IonAPI = new IonAPIController(mdiUri);
            
            // Navigation is the only sub-controller built without the shared IonAPIController.
            m_Navigator = new UIController_Navigation();
            m_Configurator = new UIController_Config(m_IonAPI);
            m_SystemController = new UIController_System(m_IonAPI);
            m_SecurityController = new UIController_Security(m_IonAPI);
            m_MediaController = new UIController_Media(m_IonAPI);
            m_IOController = new UIController_IO(m_IonAPI);
            m_UnitManagementController = new UIController_UnitManagement(m_IonAPI);
            m_ReportingController = new UIController_Reporting(m_IonAPI);
            m_DeviceController = new UIController_Device(m_IonAPI);
            m_DeviceMaintenanceController = new UIController_DeviceSOLRONIX(m_IonAPI);

            // These three results feed the readiness check, and the logout handler below resets
            // it.
            m_Configurator.ConfigSchemaRetrieved += new IonAPIDispatcher_ResultHandler(m_Configurator_ConfigSchemaRetrieved);
            m_SystemController.FeatureOptionsResult += new IonAPIDispatcher_ResultHandler(m_SystemController_FeatureOptionsResult);
            m_SystemController.LicenseOptionsResult += new IonAPIDispatcher_ResultHandler(m_SystemController_LicenseOptionsResult);
            m_SecurityController.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(m_SecurityController_UserLoggedOut);
        }

        private void m_SecurityController_UserLoggedOut()
        {
            // With every flag cleared, the next session needs all three results to complete again
            // before SystemReady fires once more.
            m_FeatureListRetrieved = false;
            m_LicOptionsRetreived = false;
            m_SchemaRetrieved = false;
            m_SystemReady = false;
        }

        private void m_SystemController_LicenseOptionsResult(IonAPIResult result)
        {
            IonAPIResult_LicenseOptions liceceResult = result as IonAPIResult_LicenseOptions;
            // A call that did not complete leaves the flag unchanged, so an earlier success still
            // counts.
            if (liceceResult.CallStatus == ION_API_CALL_STATUS.COMPLETED)
            {
                m_LicOptionsRetreived = true;
            }

            // For example, the schema completes, then the features, then the license. Only the
            // third result finds all three flags set, so it sets m_SystemReady and raises the
            // event, and later results raise nothing.
            if (m_FeatureListRetrieved && m_SchemaRetrieved && m_LicOptionsRetreived)
            {
                // With no subscriber attached, m_SystemReady stays false, so a result arriving
                // after someone subscribes can still raise the event.
                if (SystemReady != null && m_SystemReady == false)
                {
                    m_SystemReady = true; SystemReady();
                }
            }
        }

        private void m_SystemController_FeatureOptionsResult(IonAPIResult result)
        {
            IonAPIResult_FeatureOptions featResult = result as IonAPIResult_FeatureOptions;
            if (featResult.CallStatus == ION_API_CALL_STATUS.COMPLETED)
            {
                m_FeatureListRetrieved = true;
            }

            if (m_FeatureListRetrieved && m_SchemaRetrieved && m_LicOptionsRetreived)
            {
                if (SystemReady != null && m_SystemReady == false)
                {
                    m_SystemReady = true; SystemReady();
                }
            }
        }

        void m_Configurator_ConfigSchemaRetrieved(IonAPIResult result)
        {
            // The schema result is checked through the base result type. The same three-flag test
            // as the other two handlers follows.
            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED)
            {
                m_SchemaRetrieved = true;
            }

            if (m_FeatureListRetrieved && m_SchemaRetrieved && m_LicOptionsRetreived)
            {
                if (SystemReady != null && m_SystemReady == false)
                {
                    m_SystemReady = true; SystemReady();
                }
            }
        }
    #endregion Private members

    #region Event Processing
        private void System_EventsReceived(EventPart_Info[] eventList)
        {
            // A null list is ignored.
            if (eventList != null)
            {
                foreach (EventPart_Info e in eventList)
                {
                    // Each event is handled on its own, so an exception on one does not stop the
                    // rest. Every components-change event requests the schema, so two such events
                    // in one list cause two requests.
                    try
                    {
                        if (e.Type == "componentschange")
                        {
                            m_Configurator.GetConfigurationSchema();
                        }
                    }
                    catch { }
                }
            }
        }
    #endregion
    }

}
