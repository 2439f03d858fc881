/*
 * Drives a status panel that shows healthcheck results, board temperature, GPS state and position,
 * license validity and a features section. Each of these sections stays collapsed until data for
 * it arrives. Once the system reports ready, a background thread keeps requesting system info,
 * waiting 5 seconds between requests while the healthcheck fails and 60 seconds while it passes; a
 * reset event set from incoming events can cut that wait short. Received system info is grouped
 * per subcategory into ServiceInformation records and rendered as service controls, and a change
 * in overall health is reported to the UI controller. Configuration parameter results decide which
 * other sections are visible, and logging out stops the polling loop and hides those sections
 * again.
 */
using System;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Threading;

namespace SilverIon
{
    public partial class WindowStatus : UserControl
    {
        /// <summary>
        /// Cache healthcheck
        /// </summary>
        internal class ServiceInformation
        {
            /// <summary>
            /// Per-subcategory accumulator. The five lists are parallel, so index i in each holds
            /// one field of the i-th error. nbErrors matches their common length because setUpError
            /// appends to all five together and increments it once.
            /// </summary>
            public List<string> errorId = new List<string>();
            public List<string> errorDateTime = new List<string>();
            public List<string> errorAdditionnalInfo = new List<string>();
            public List<string> errorServiceName = new List<string>();
            public List<string> errorSubCategory = new List<string>();
            public int nbErrors = 0;
            /// <summary>
            /// Holds the state of the first healthcheck entry seen for the subcategory. Each later
            /// entry that carries an error then overwrites it with its own state.
            /// </summary>
            public string state = string.Empty;

            /// <summary>
            /// Appends one error across all five lists in the same order, keeping the indexes
            /// aligned for the rendering loop that reads them back by position.
            /// </summary>
            public void setUpError(string ErrorId, string ErrorDatetime, string ErrorAddInfo, string name, string subCategory)
            {
                this.nbErrors++;
                this.errorId.Add(ErrorId);
                this.errorDateTime.Add(ErrorDatetime);
                this.errorAdditionnalInfo.Add(ErrorAddInfo);
                this.errorServiceName.Add(name);
                this.errorSubCategory.Add(subCategory);
            }
        }

        /// <summary>
        /// m_Running and m_SysInfoThread are set on the UI side and read by the polling loop to
        /// decide whether to continue. m_HealthCheckOk starts false, so polling begins at the short
        /// interval.
        /// </summary>
        bool m_Running          = false;
        bool m_HealthCheckOk    = false;
        /// <summary>
        /// Makes sure GpsLiveStart is requested only once per control instance; the flag is set to
        /// true and never cleared.
        /// </summary>
        bool m_RegisteredToLiveGps = false;
        /// <summary>
        /// Created unsignaled. Set releases the polling thread's current wait early, and being
        /// auto-reset it clears itself after releasing that wait. If it is set while no wait is
        /// pending, the next wait returns at once.
        /// </summary>
        private AutoResetEvent m_RefreshHealthcheckResetEvent = new AutoResetEvent(false);

        private const int c_HCMonitorOk             = 60000;    // 60 secondes en mode healthcheck OK
        private const int c_HCMonitorNotOk          = 5000;     // 5 secondes en mode healthcheck NOK

        System.Threading.Thread m_SysInfoThread = null;

        #region Constructor
        public WindowStatus()
        {
            this.InitializeComponent();
            // Skipped in the designer so the control does not reach the UI controller singleton or
            // subscribe to runtime events there.
            if (UIController.InDesignMode(this) == false)
            {
                // Set pannel title
                this.m_lblWindowTitle.WindowTitle = SilverIon.Resources.Strings.CFG_SECTION_STATUS;
                // Set static reading strings
                this.m_lblSystemStatus.Text = SilverIon.Resources.Strings.STATUS_HEADER;
                // Set healthcheck title
                this.m_sectionHealthCheck.SectionTitle  = SilverIon.Resources.Strings.HEALTHCHECK_TITLE;
                // Set healthcheck strings
                this.m_hlHealthCheckViewAll.Content     = SilverIon.Resources.Strings.HEALTHCHECK_VIEWALL;
                // Shows a neutral querying message in black until the first system-info result
                // replaces it with the all-OK text.
                this.m_lblHealthCheckAllOk.Text         = SilverIon.Resources.Strings.HEALTHCHECK_QUERYING;
                this.m_lblHealthCheckAllOk.Foreground   = new SolidColorBrush(Colors.Black);

                // Hide by default reading states - displayed only if data has been received
                this.m_hlHealthCheckViewAll.Visibility  = System.Windows.Visibility.Collapsed;
                // The hardware, GPS, license and features sections start collapsed; the param-list
                // handler is what makes them visible.
                this.m_sectionHwStatus.Visibility = System.Windows.Visibility.Collapsed;


                this.m_sectionHwStatus.SectionTitle = SilverIon.Resources.Strings.HW_STATUS_TITLE;
                this.m_lblTemperature.Text = SilverIon.Resources.Strings.CFG_SECTION_STATUS_TEMPERATURE;
                this.m_txtTemperature.TextAlignment = TextAlignment.Right;

                this.m_sectionGPSStatus.Visibility = System.Windows.Visibility.Collapsed;
                this.m_sectionGPSStatus.SectionTitle = SilverIon.Resources.Strings.GPS_STATUS_TITLE;
                this.m_lblGPSStatus.Text = SilverIon.Resources.Strings.CFG_SECTION_STATUS_GPS;
                // The initial GPS text is looked up by key in the shared status dictionary. Later
                // event and GPS updates map their status values through the same dictionary.
                this.m_txtGPSStatus.Text = IonAPIConstants.POSSIBLE_GPSCONNECTION_STATUS["NotDetected"];
                this.m_txtGPSStatus.TextAlignment = TextAlignment.Right;
                this.m_txtGPSPosition.Text = string.Empty;
                this.m_txtGPSPosition.Visibility = System.Windows.Visibility.Collapsed;


                this.m_Licensing.SectionTitle = SilverIon.Resources.Strings.LICENSE;
                this.m_LicenseStatusTitle.Text = SilverIon.Resources.Strings.LICENSE_STATUS;
                this.m_Licensing.Visibility = System.Windows.Visibility.Collapsed;

                this.m_ConfigFeaturesSection.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_FEATURES;
                this.m_ConfigFeaturesSection.Visibility = System.Windows.Visibility.Collapsed;

                // Register to System Ready event
                UIController.GetInstance().SystemReady += this.WindowStatus_SystemReady;
                // The logout handler stops polling and hides the sections, and the next
                // SystemReady starts polling again.
                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
                // Register to Sys Info event. This event is triggered when system.getsysinfo method is called
                UIController.GetInstance().System.SysInfoReceived += System_SysInfoReceived;
                // Register to Param list event. This event is triggered when config.paramlist method is called
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(this.Configuration_ParamlistResult);
                // Register to events: needed to check if methods result has been succesffully received. if not, fail event is triggered
                UIController.GetInstance().System.EventsReceived += System_EventsReceived;

                // Subscribtion to GPS data receiption event
                UIController.GetInstance().System.GpsReceived += System_GpsReceived;
                // License package progress callbacks trigger a fresh request for the license
                // parameters.
                UIController.GetInstance().System.LicensePackageUpdateStatus += System_LicensePackageUpdateStatus;
            }
        }
        #endregion Constructor

        #region Event subscribers

        /// <summary>
        /// Called when system is connected and ready to communicate
        /// </summary>
        private void WindowStatus_SystemReady()
        {
            // Retrieve status parameters
            UIController.GetInstance().Configuration.GetConfigForComponent(string.Format("{0},{1},{2}", "system.licenserequired", "system.licensevalid", "system.gps.enabled"));
            // Start sysinfo retriever thread
            if (m_SysInfoThread == null)
            {
                // m_Running must be true before Start, otherwise the loop condition fails after
                // the first pass and the thread ends after a single request. The null check keeps
                // a second thread from starting while one is registered.
                m_Running = true;
                m_SysInfoThread = new Thread(SysInfoThread);
                m_SysInfoThread.Start();
            }
        }

        /// <summary>
        /// Clearing m_SysInfoThread lets the next SystemReady start a fresh thread. It also makes
        /// the running loop's identity check fail, so the old thread exits after its current wait.
        /// The healthcheck section is left as it is.
        /// </summary>
        void Security_UserLoggedOut()
        {
            m_Running = false;
            m_SysInfoThread = null;
            this.m_sectionHwStatus.Visibility = Visibility.Collapsed;
            this.m_sectionGPSStatus.Visibility = Visibility.Collapsed;
            this.m_Licensing.Visibility = Visibility.Collapsed;
            this.m_ConfigFeaturesSection.Visibility = Visibility.Collapsed;

        }
        #endregion
        #region Event receivers

        /// <summary>
        /// Each pass requests system info, then waits on the reset event for a time chosen from the
        /// health state the last processed result recorded. Exceptions from a pass are swallowed,
        /// so one failed request does not end polling. The loop ends when m_Running is cleared or
        /// m_SysInfoThread no longer refers to this thread. After logout, for example, the
        /// condition fails only once the current wait finishes, which can take up to 60 seconds.
        /// </summary>
        private void SysInfoThread()
        {
            do
            {
                try
                {
                    UIController.GetInstance().System.GetSysInfo("64:0");
                    if (m_HealthCheckOk == false)
                    {
                        // Wait 5 sec
                        m_RefreshHealthcheckResetEvent.WaitOne(c_HCMonitorNotOk);
                    }
                    else
                    {
                        // Wait 60 sec
                        m_RefreshHealthcheckResetEvent.WaitOne(c_HCMonitorOk);
                    }
                }
                catch
                { }
            } while (m_Running && m_SysInfoThread == Thread.CurrentThread);
        }

        /// <summary>
        /// Event triggered when system.getsysinfo method has been asked and success response received 
        /// </summary>
        /// <param name="sysInfo"></param>
        private void System_SysInfoReceived(SysInfoPart_Info sysInfo)
        {
            // Update display only if event "getsysinfo result" has been received. Otherwise, a failed event is triggered instead (logged)
            if (sysInfo != null)
            {
                // Health check
                bool healthCheckOk = true;

                // If health check list container is not empty, clear it.
                this.m_HealthCheckList.Children.Clear();
                // Set default states: health check OK
                m_lblHealthCheckAllOk.Text = SilverIon.Resources.Strings.HEALTHCHECK_STATUS_ALLOK;
                // Each result rebuilds the list from scratch, starting from the all-OK label; the
                // service controls then decide whether that label still holds.
                this.m_lblHealthCheckAllOk.Foreground = new SolidColorBrush(Colors.Green);

                // Groups healthcheck entries by subcategory, so each subcategory gets one control
                // holding all of its errors.
                Dictionary<string, ServiceInformation> dicoServicesInformation = new Dictionary<string, ServiceInformation>();

                foreach (var hc in sysInfo.HealthCheckList)
                {
                    String subCategoryTmp = null;
                    ServiceInformation myServiceInformation = new ServiceInformation();

                    // Entries with an empty subcategory are grouped under the fixed key "Internal
                    // Services", but each of their errors still records the entry's own empty
                    // subcategory.
                    if (hc.SubCategory == string.Empty)
                    {
                        subCategoryTmp = "Internal Services";
                    }
                    else
                        subCategoryTmp = hc.SubCategory;

                    // Only the first entry of a subcategory creates its record. For later entries
                    // the newly built ServiceInformation is not stored, and the existing record is
                    // updated instead.
                    if (dicoServicesInformation.ContainsKey(subCategoryTmp) == false)
                    {
                        myServiceInformation.state = hc.State;
                        dicoServicesInformation.Add(subCategoryTmp, myServiceInformation);
                    }
                    // An entry with an error overwrites the subcategory state with its own. For
                    // entries A (no error, state S1) then B (error, state S2), the record ends
                    // with state S2 and one error. The id, date.time and additional.info
                    // attributes are read from the error element.
                    if (hc.Error != null)
                    {
                        dicoServicesInformation[subCategoryTmp].state = hc.State;
                        dicoServicesInformation[subCategoryTmp].setUpError(hc.Error.Attribute("id").Value, hc.Error.Attribute("date.time").Value, hc.Error.Attribute("additional.info").Value, hc.Name, hc.SubCategory);
                    }
                }
                // Builds one StatusHealthCheckService per subcategory in the dictionary's
                // enumeration order, replaying each stored error by index.
                foreach (string i_serviceName in dicoServicesInformation.Keys)
                {
                    StatusHealthCheckService serviceControl = new StatusHealthCheckService();
                    serviceControl.ServiceName = i_serviceName;
                    serviceControl.State = dicoServicesInformation[i_serviceName].state;
                    for (int i = 0; i < dicoServicesInformation[i_serviceName].nbErrors; i++)
                    {
                        serviceControl.SetUpStackPanelError(dicoServicesInformation[i_serviceName].errorId[i], dicoServicesInformation[i_serviceName].errorDateTime[i]
                                                            , dicoServicesInformation[i_serviceName].errorAdditionnalInfo[i], dicoServicesInformation[i_serviceName].errorServiceName[i]
                                                            , dicoServicesInformation[i_serviceName].errorSubCategory[i]);
                    }
                    // The control's IsOk decides overall health: a single service that is not OK
                    // makes the whole healthcheck fail.
                    if (serviceControl.IsOk == false)
                    {
                        healthCheckOk = false;
                    }
                    this.m_HealthCheckList.Children.Add(serviceControl);
                }

                // Notify main controller
                if (healthCheckOk != m_HealthCheckOk)
                {
                    // The controller is notified only when overall health flips. Because
                    // m_HealthCheckOk starts false, a first all-OK result sends true, while a
                    // first failing result sends nothing.
                    m_HealthCheckOk = healthCheckOk;
                    UIController.GetInstance().NotifyHealthcheckStateChange(m_HealthCheckOk);
                }

                // When healthy, the summary label and view-all link are shown and the service list
                // stays hidden until the link is clicked. When unhealthy, the list is shown
                // directly and the summary is hidden.
                this.m_lblHealthCheckAllOk.Visibility = m_HealthCheckOk ? Visibility.Visible : Visibility.Collapsed;
                this.m_hlHealthCheckViewAll.Visibility = m_HealthCheckOk ? Visibility.Visible : Visibility.Collapsed;

                // Display widget if data has been received
                this.m_HealthCheckList.Visibility = m_HealthCheckOk ? Visibility.Collapsed : Visibility.Visible;
                // The whole section is hidden when the result contains no healthcheck entries,
                // whatever state was computed.
                this.m_sectionHealthCheck.Visibility = sysInfo.HealthCheckList.Length>0 ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                // A null result hides the section but leaves m_HealthCheckOk, and with it the
                // polling interval, unchanged.
                this.m_sectionHealthCheck.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Callback called when Configuration.ParamList method results has been received
        /// </summary>
        /// <param name="result">IonAPIResult_Paramlist</param>
        /// <returns></returns>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Results of any other type are ignored. Each attribute is checked for presence before
            // use, since a given result need not contain all of them.
            IonAPIResult_Paramlist paramListResult = result as IonAPIResult_Paramlist;

            if (paramListResult != null)
            {
                IonAPIAttribute param = paramListResult.Attribute("system.temperature");
                if (param != null )
                {
                    // Temperature stays hidden for one OEM. Otherwise the section is shown and the
                    // value gets a Celsius suffix, so "42" becomes "42 (ºC)".
                    bool temperatureOk = true;

                    // Temperature is not displayed for this OEM
                    if (IonAPIConfiguration.OEMId == OemId.BOARDINFO_OEMID_VALROLOR)
                    {
                        temperatureOk = false;
                    }

                    if (temperatureOk == true)
                    {
                        this.m_sectionHwStatus.Visibility = Visibility.Visible;
                        this.m_txtTemperature.Text = param.Value + " (ºC)";
                    }
                }

                param = paramListResult.Attribute("system.gps.enabled");
                if (param != null && !String.IsNullOrEmpty(param.Value))
                {
                    // Convert.ToBoolean accepts only "True" or "False", ignoring case and
                    // surrounding whitespace; any other non-empty value throws FormatException out
                    // of this handler.
                    if (Convert.ToBoolean(param.Value) == true)
                    {
                        this.m_sectionGPSStatus.Visibility = Visibility.Visible;
                        this.m_txtGPSPosition.Visibility = Visibility.Visible;

                    }
                    else
                    {
                        this.m_sectionGPSStatus.Visibility = Visibility.Collapsed;
                        this.m_txtGPSPosition.Visibility = Visibility.Collapsed;
                    }
                    // Live GPS is started on the first result that carries a non-empty
                    // system.gps.enabled value, whether that value is true or false.
                    if (m_RegisteredToLiveGps == false)
                    {
                        UIController.GetInstance().System.GpsLiveStart();
                        m_RegisteredToLiveGps = true;
                    }
                }
                else
                {
                    // A missing or empty gps.enabled value hides only the section and leaves the
                    // position line's visibility as it is.
                    this.m_sectionGPSStatus.Visibility = Visibility.Collapsed;
                }

                // License flags are read through AttributeFromCache rather than from this result.
                // The license section is only ever shown here, and logout is what hides it again.
                param = IonAPIResult_Paramlist.AttributeFromCache("system.licenserequired");
                if (param != null && !String.IsNullOrEmpty(param.Value) && Convert.ToBoolean(param.Value) == true)
                {
                    this.m_Licensing.Visibility = Visibility.Visible;

                    // If licensevalid is missing or empty, the status text and colour keep their
                    // previous values.
                    param = IonAPIResult_Paramlist.AttributeFromCache("system.licensevalid");
                    if (param != null && !String.IsNullOrEmpty(param.Value))
                    {
                        if (Convert.ToBoolean(param.Value) == true)
                        {
                            this.m_LicenseStatus.Text = SilverIon.Resources.Strings.LICENSE_STATUS_VALID;
                            this.m_LicenseStatus.Foreground = new SolidColorBrush(Colors.Green);
                        }
                        else
                        {
                            this.m_LicenseStatus.Text = SilverIon.Resources.Strings.LICENSE_STATUS_INVALID;
                            this.m_LicenseStatus.Foreground = new SolidColorBrush(Colors.Red);
                        }
                    }
                }

                // The features section also requires the current access level to be Administrator.
                // Like the license section, it is never collapsed here, only on logout.
                param = paramListResult.Attribute("system.isfeaturesconfigurable");
                if ((param != null) && !String.IsNullOrEmpty(param.Value) && (Convert.ToBoolean(param.Value) == true))
                {
                    // Get current user level
                    if (UIController_Security.AccessLevel == IonAPIConstants.SECURITY_ROLE.Administrator)
                    {
                        this.m_ConfigFeaturesSection.Visibility = Visibility.Visible;
                    }
                }
            }
        }


        /// <summary>
        /// Event triggered when system events 'received event' has been received
        /// </summary>
        /// <param name="eventList"></param>
        void System_EventsReceived(EventPart_Info[] eventList)
        {
            // Each event is handled in its own try block, so a malformed event or an unmapped GPS
            // status is logged and the remaining events are still processed.
            if (eventList != null)
            {
                foreach (var evtNode in eventList)
                {
                    try
                    {
                        if (evtNode.Type == "statusparamupdated")
                        {
                            // The event is a parameter updated event
                            XElement paramStatus = evtNode.Value.Element("param");
                            // The raw status value is mapped through
                            // POSSIBLE_GPSCONNECTION_STATUS; a value missing from that dictionary
                            // throws and is logged by the catch below.
                            if (paramStatus != null && paramStatus.Attribute("name").Value == "system.gps.status")
                            {
                                this.m_txtGPSStatus.Text = IonAPIConstants.POSSIBLE_GPSCONNECTION_STATUS[paramStatus.Attribute("value").Value];
                            }
                        }
                        else if(evtNode.Type == "globalsystemstatechange")
                        {
                            XElement globalState = evtNode.Value.Element("globalstate");
                            // Only a healthcheck statuschanged notification signals the reset
                            // event. This wakes the polling thread, so the new health state is
                            // fetched without waiting out the 5 or 60 second interval.
                            if (globalState.Attribute("type").Value == "healthcheck"
                                && globalState.Attribute("state").Value == "statuschanged")
                            {
                                m_RefreshHealthcheckResetEvent.Set();
                            }
                        }
                    }
                    catch (Exception expGetEvent)
                    {
                        App.Log("Receive event: \r\n" + expGetEvent);
                    }
                }
            }
        }


        /// <summary>
        /// Event triggered when GPS position data has been received
        /// </summary>
        /// <param name="gpsPosition"></param>
        void System_GpsReceived(GpsPart_Info gpsPosition)
        {
            // Null positions are ignored. Otherwise the status is mapped through the same
            // dictionary and the position line is built, for example "Latitude: 45.1,  Longitude:
            // 5.7,  Speed: 12".
            if (gpsPosition != null)
            {
                this.m_txtGPSStatus.Text = IonAPIConstants.POSSIBLE_GPSCONNECTION_STATUS[gpsPosition.Status];
                this.m_txtGPSPosition.Text = String.Format("{0}: {1},  {2}: {3},  {4}: {5}", 
                                                           "Latitude",
                                                           gpsPosition.Latitude,
                                                           "Longitude",
                                                           gpsPosition.Longitude,
                                                           "Speed",
                                                           gpsPosition.Speed);
                this.m_txtGPSPosition.Visibility = Visibility.Visible;
            }
        }

        #endregion

        /// <summary>
        /// Reveals the service list while healthy. The next system-info result reapplies the
        /// visibility rules, which collapse the list again when health is OK.
        /// </summary>
        private void m_hlHealthCheckExpand_Click(object sender, RoutedEventArgs e)
        {
            this.m_lblHealthCheckAllOk.Visibility = Visibility.Collapsed;
            this.m_hlHealthCheckViewAll.Visibility = Visibility.Collapsed;
            this.m_HealthCheckList.Visibility   = Visibility.Visible;
        }

        /// <summary>
        /// Ignores all of its arguments and re-requests the two license parameters on every
        /// progress callback.
        /// </summary>
        private void System_LicensePackageUpdateStatus(bool isError, bool isCompleted, string message, uint progressPercent)
        {
            // Retrieve status parameters
            UIController.GetInstance().Configuration.GetConfigForComponent(string.Format("{0},{1}", "system.licenserequired", "system.licensevalid"));
        }

        private void WindowStatus_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Subtracting Delta scrolls up for a positive wheel delta; for example, offset 300
            // with Delta 120 becomes 180.
            this.m_MainScrollViewer.ScrollToVerticalOffset(this.m_MainScrollViewer.VerticalOffset - e.Delta);
        }
    }
}
