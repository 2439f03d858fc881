/*
 * Fills the info side box with the product model, firmware version, user, up time and an averaged
 * CPU load, all driven by controller events that the constructor subscribes to outside design
 * mode. Up time is parsed from the device's text into m_UpTime whenever config parameters or a
 * status event report it. A one-second timer then advances that value and redraws it. m_Connected
 * follows echo results and m_LoggedIn follows system-ready and logout, and the timer writes the up
 * time only when both are true. CPU results feed a five-sample moving average that sets the bar's
 * value and colour.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO.IsolatedStorage;
using System.Windows.Media;
using System.Xml.Linq;
using System.Threading;
using System.Security.Principal;

namespace SilverIon
{
    public partial class SideBoxInfo : UserControl
    {
        /// <summary>
        /// Size of the moving window used to smooth CPU readings.
        /// </summary>
        private const int c_MaxCpuUsageSamples = 5;
        private const int c_PseudoRefreshPeriod = 1000; // In milliseconds

        /// <summary>
        /// Drives the one-second up-time tick; its callback runs off the UI thread.
        /// </summary>
        private Timer m_PseudoRefreshTimer;
        /// <summary>
        /// Oldest reading first; it never holds more than c_MaxCpuUsageSamples entries.
        /// </summary>
        private List<double> m_CpuUsageSamples = new List<double>(c_MaxCpuUsageSamples);
        private bool m_Connected = false;
        private bool m_LoggedIn = false;

        /// <summary>
        /// Last known up time, reset from device text and advanced by one second on each timer
        /// tick.
        /// </summary>
        private TimeSpan m_UpTime = new TimeSpan(0);

        //---------------------------------------------------------------------
        public SideBoxInfo()
        {
            InitializeComponent();

            // Captions and controller subscriptions are skipped when UIController reports design
            // mode.
            if (!UIController.InDesignMode(this))
            {
                m_lblBoxTitle.BoxTitle = SilverIon.Resources.Strings.INFO_BOX_TITLE;
                m_lblProductType.Text = SilverIon.Resources.Strings.INFO_BOX_PRODTYPE;
                m_lblVersion.Text = SilverIon.Resources.Strings.INFO_BOX_VERSION;
                m_lblUpTime.Text = SilverIon.Resources.Strings.INFO_BOX_UPTIME;
                m_lblUser.Text = SilverIon.Resources.Strings.INFO_BOX_USER;
                m_lblCpu.Text = SilverIon.Resources.Strings.INFO_BOX_CPU;

                m_pbCpu.Minimum = 0;
                m_pbCpu.Maximum = 100;
                m_pbCpu.Foreground = new SolidColorBrush(Colors.Green);

                UIController.GetInstance().System.OnDiscovered += new DiscoverHandler(OnDiscovered);
                UIController.GetInstance().System.EchoResult += new IonAPIDispatcher_ResultHandler(System_EchoResult);
                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                UIController.GetInstance().SystemReady += new UIController_System_Ready_EventHandler(SideBoxInfo_SystemReady);
                UIController.GetInstance().System.CpuUsageResult += new IonAPIDispatcher_ResultHandler(SideBoxInfo_CpuUsage);
                UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
            }

            // The timer starts in both modes; it first fires after one period and then once every
            // period.
            m_PseudoRefreshTimer = new Timer(PseudoRefreshTimerCallback, (Object)this, c_PseudoRefreshPeriod, c_PseudoRefreshPeriod);
        }

        //---------------------------------------------------------------------
        private void OnDiscovered()
        {
            m_txtProductType.Text = IonAPIConfiguration.GetDiscoveryInfo("model");
            m_txtVersion.Text = IonAPIConfiguration.GetDiscoveryInfo("firmwareversion");
        }

        //---------------------------------------------------------------------
        private void System_EchoResult(IonAPIResult result)
        {
            // The box counts as connected only when the echo call completed and the device
            // answered OK. Any other result blanks the up time, and the timer stops rewriting it.
            m_Connected = (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK);
            if (!m_Connected)
            {
                m_txtUpTime.Text = string.Empty;
            }
        }

        //---------------------------------------------------------------------
        private void SideBoxInfo_CpuUsage(IonAPIResult result)
        {
            if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                if (result.XmlPayload != null)
                {
                    // The null-conditional chain yields null if any element is missing, and the
                    // empty check below then skips the update; only the first attribute element's
                    // text is read.
                    string cpuUsageString = result.XmlPayload.Element("ionrsp")?.Element("system.ion")?.Element("paramlist")?.Element("component")?.Element("attributes")?.Element("attribute")?.Value;
                    if (!string.IsNullOrEmpty(cpuUsageString))
                    {
                        int cpuUsage = Convert.ToInt32(cpuUsageString);
                        UpdateCpuUsage(cpuUsage);
                    }
                }
            }
            else
            {
                // On failure the raw payload is logged, or the result status when there is no payload.
                App.Log(result.XmlPayload != null ? result.XmlPayload.ToString() : result.ResultStatus.ToString());
            }
        }

        //---------------------------------------------------------------------
        private void SideBoxInfo_SystemReady()
        {
            // The name comes from the current principal when the system becomes ready; this also
            // marks the box as logged in so the timer may show the up time.
            m_txtUser.Text = UIController_Security.CurrentUser.Identity.Name;
            m_LoggedIn = true;
        }

        //---------------------------------------------------------------------
        private void Security_UserLoggedIn(IPrincipal user)
        {
            m_txtUser.Text = user.Identity.Name;
            m_LoggedIn = true;
        }

        //---------------------------------------------------------------------
        private void Security_UserLoggedOut()
        {
            // Logging out stops the timer's screen updates and clears the user and up-time fields.
            m_LoggedIn = false;
            m_txtUpTime.Text = string.Empty;
            m_txtUser.Text = string.Empty;
        }

        //---------------------------------------------------------------------
        private void Configuration_ConfigParamsRetrieved(SilverIon.IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (paramlist != null)
            {
                SilverIon.IonAPIAttribute attr = paramlist.Attribute("system.uptime");
                if (attr != null)
                {
                    m_txtUpTime.Text = attr.Value;

                    // Update up time from the text
                    string[] timeParts = m_txtUpTime.Text.Split(new char[] { 'd', 'h', 'm', 's', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Splitting on the unit letters and spaces turns "2d 03h 04m 05s" into "2",
                    // "03", "04", "05", giving TimeSpan(2, 3, 4, 5); the text is expected to hold
                    // days, hours, minutes and seconds in that order.
                    m_UpTime = new TimeSpan(Convert.ToInt32(timeParts[0]), Convert.ToInt32(timeParts[1]), Convert.ToInt32(timeParts[2]), Convert.ToInt32(timeParts[3]));
                }
            }
        }

        //---------------------------------------------------------------------
        private void UpdateCpuUsage(int cpuUsage)
        {
            // When the window is full the oldest sample is dropped first, so the average covers
            // the latest five readings.
            if (m_CpuUsageSamples.Count == c_MaxCpuUsageSamples)
            {
                m_CpuUsageSamples.RemoveAt(0);
            }
            m_CpuUsageSamples.Add(cpuUsage);

            double sampleSum = 0;
            for (int ndx = 0; ndx < m_CpuUsageSamples.Count; ndx++)
            {
                sampleSum += m_CpuUsageSamples[ndx];
            }

            // The count is at least one here because a sample was just added. Example: samples 70,
            // 80, 90, 95, 100 give 435 / 5 = 87, shown as 87 on an orange bar.
            double mean = sampleSum / m_CpuUsageSamples.Count;
            m_pbCpu.Value = Math.Round(mean);

            // A mean above 90 turns the bar red, above 80 up to 90 orange, and anything else
            // green.
            if (mean > 90)
            {
                m_pbCpu.Foreground = new SolidColorBrush(Colors.Red);
            }
            else if (mean > 80)
            {
                m_pbCpu.Foreground = new SolidColorBrush(Colors.Orange);
            }
            else
            {
                m_pbCpu.Foreground = new SolidColorBrush(Colors.Green);
            }
        }

        //---------------------------------------------------------------------
        private void System_EventsReceived(EventPart_Info[] eventList)
        {
            if (eventList != null)
            {
                foreach (EventPart_Info curEvent in eventList)
                {
                    try
                    {
                        // Only status parameter updates for system.uptime are used; their value
                        // has the same text form as in Configuration_ConfigParamsRetrieved.
                        if (curEvent.Type == "statusparamupdated")
                        {
                            XElement paramElem = curEvent.Value.Element("param");
                            if (paramElem != null)
                            {
                                if (paramElem.Attribute("name").Value == "system.uptime")
                                {
									m_txtUpTime.Text = paramElem.Attribute("value").Value;

                                    // Update up time from the text
                                    string[] timeParts = m_txtUpTime.Text.Split(new char[] { 'd', 'h', 'm', 's', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                    // A parse error here is caught below and logged, and the
                                    // previous m_UpTime stays in place.
                                    m_UpTime = new TimeSpan(Convert.ToInt32(timeParts[0]), Convert.ToInt32(timeParts[1]), Convert.ToInt32(timeParts[2]), Convert.ToInt32(timeParts[3]));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Each event is handled on its own, so one bad event does not stop the
                        // rest of the list.
                        App.Log("Receive event: \r\n" + ex.ToString());
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        private void PseudoRefreshTimerCallback(object state)
        {
            // This is a bit of a hack, but will allow the uptime to stay roughly current until during periods that the event socket
            // is down
            m_UpTime += new TimeSpan(0,0,1);

			// The value advances on every tick but reaches the screen only while the box is
			// connected and logged in.
			if (m_Connected && m_LoggedIn)
			{
				// The callback runs on a thread-pool thread, so the text box is updated through
				// the Dispatcher.
				Dispatcher.BeginInvoke(() =>
				{
					// This uses the same layout the parser expects: 1 day 2 h 3 min 4 s shows as
					// "1d 02h 03m 04s", which parses back to the same value.
					m_txtUpTime.Text = string.Format("{0}d {1:00}h {2:00}m {3:00}s", m_UpTime.Days, m_UpTime.Hours, m_UpTime.Minutes, m_UpTime.Seconds);
				});
			}
        }
    }
}
