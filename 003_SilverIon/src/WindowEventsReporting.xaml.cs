/*
 * Sets up a reporting panel whose hyperlinks download event and audit reports from the hosting
 * page's server. The constructor fills the localized labels, sets the event range to the last
 * seven days and builds the events link. The audit link stays hidden until the system-ready event
 * shows it, and only to administrators. Each date picker change rebuilds the events link from both
 * pickers, so the query covers whole local days from the start date through the end date.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class WindowEventsReporting : UserControl
    {
        public WindowEventsReporting()
        {
            // Required to initialize variables
            InitializeComponent();

            // Set "static" bits
            // Design tool can't do localize,
            if (!UIController.InDesignMode(this))
            {
                m_lblWindowTitle.WindowTitle = SilverIon.Resources.Strings.CFG_SECTION_REPORTING;
                m_lblReporting.Text = SilverIon.Resources.Strings.REPORTING_SELECT;
                m_lblAuditsReport.Text = SilverIon.Resources.Strings.REPORTING_AUDITS_SELECTION;
                // The audit label and link start collapsed, so no one sees them before the
                // system-ready role check runs.
                m_lblAuditsReport.Visibility = Visibility.Collapsed;
                m_hlDownloadAudits.Content = SilverIon.Resources.Strings.MAINT_CLICK_HERE;
                m_hlDownloadAudits.Visibility = Visibility.Collapsed;
                m_lblEventsReport.Text = SilverIon.Resources.Strings.REPORTING_EVENTS_SELECTION;
                m_hlDownloadEvents.Content = SilverIon.Resources.Strings.MAINT_CLICK_HERE;
                m_lblEventStartTime.Text = SilverIon.Resources.Strings.REPORTING_STARTDATE;
                m_lblEventEndTime.Text = SilverIon.Resources.Strings.REPORTING_ENDDATE;

                // Seven days before now, keeping the current time of day; the URL below drops the
                // time through Date, so the range starts at local midnight.
                m_eventDateStart.SelectedDate = DateTime.Now.Subtract(new TimeSpan(7, 0, 0, 0));
                m_eventDateEnd.SelectedDate = DateTime.Now;

                Uri basePageUri = HtmlPage.Document.DocumentUri;
                // The end date is widened to 23:59:59 local time before UTC conversion; in a zone
                // two hours ahead of UTC that becomes 21:59:59.000 UTC on the same day. The same
                // string is built in both date handlers, so a change to its format must be made in
                // all three places.
                m_hlDownloadEvents.NavigateUri = new Uri(basePageUri, "/services/system.ion?sel=queryevents" 
                    + "&startdate=" + m_eventDateStart.SelectedDate.Value.Date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff")
                    + "&enddate=" + m_eventDateEnd.SelectedDate.Value.Date.Add(new TimeSpan(23, 59, 59)).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff") 
                    + "&stylesheet=eventreport.xsl");

                m_hlDownloadAudits.NavigateUri = new Uri(basePageUri, "/services/system.ion?sel=sysinfo&source=16:0&compressed=false&stylesheet=auditreport.xsl");

                // Subscribed only outside design mode; the handler sets audit visibility once the
                // system reports ready.
                UIController.GetInstance().SystemReady += new UIController_System_Ready_EventHandler(WindowEventsReporting_SystemReady);
            } // endif
        } // end WindowEventsReporting.WindowEventsReporting()


        /// <summary>
        /// In the system is ready (SilverIon.UIController.SystemReady) 
        /// event. Finish "oank" initialization.
        /// </summary>
        void WindowEventsReporting_SystemReady()
        {
            // Any role other than Administrator collapses the audit label and link, even if an
            // earlier call made them visible.
            if (UIController_Security.AccessLevel == IonAPIConstants.SECURITY_ROLE.Administrator)
            {
                m_hlDownloadAudits.Visibility = Visibility.Visible;
                m_lblAuditsReport.Visibility = Visibility.Visible;
            } // endif
            else
            {
                m_hlDownloadAudits.Visibility = Visibility.Collapsed;
                m_lblAuditsReport.Visibility = Visibility.Collapsed;
            } // endif
        } // end WindowEventsReporting.WindowEventsReporting_SystemReady()


        private void EventDateStart_SelectedDateChanged(object sender,
            SelectionChangedEventArgs e)
        {
            // If either picker is cleared, the previous link is kept, because reading Value on an
            // empty date would throw.
            if (!m_eventDateStart.SelectedDate.HasValue || !m_eventDateEnd.SelectedDate.HasValue)
                return;

            Uri basePageUri = HtmlPage.Document.DocumentUri;
            m_hlDownloadEvents.NavigateUri = new Uri(basePageUri, "/services/system.ion?sel=queryevents"
                + "&startdate=" + m_eventDateStart.SelectedDate.Value.Date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff")
                + "&enddate=" + m_eventDateEnd.SelectedDate.Value.Date.Add(new TimeSpan(23, 59, 59)).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff")
                + "&stylesheet=eventreport.xsl");
        } // end EventDateStart_SelectedDateChanged()


        private void EventDateEnd_SelectedDateChanged(object sender,
            SelectionChangedEventArgs e)
        {
            if (!m_eventDateStart.SelectedDate.HasValue || !m_eventDateEnd.SelectedDate.HasValue)
                return;

            Uri basePageUri = HtmlPage.Document.DocumentUri;
            // Same construction as in the constructor and the start-date handler: the start is
            // local midnight, the end is local 23:59:59, and each is converted to UTC with
            // milliseconds.
            m_hlDownloadEvents.NavigateUri = new Uri(basePageUri, "/services/system.ion?sel=queryevents"
                + "&startdate=" + m_eventDateStart.SelectedDate.Value.Date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff")
                + "&enddate=" + m_eventDateEnd.SelectedDate.Value.Date.Add(new TimeSpan(23, 59, 59)).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fff")
                + "&stylesheet=eventreport.xsl");
        } // end EventDateEnd_SelectedDateChanged()
    } // end class WindowEventsReporting
} // end namespace SilverIon
