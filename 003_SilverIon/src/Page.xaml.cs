/*
 * Root page of the browser UI. It builds every section window once and puts one of them into
 * mMainWindow whenever the navigation controller reports a section change. When discovery
 * finishes, it applies branding to the page title, the logos and the header bar. The constructor
 * reads an optional nav parameter, hooks navigation, discovery and login events on the
 * UIController singleton, and starts it. The Loaded handler then navigates to the default section
 * and wires the idle timer, which runs from login to logout and compares mouse activity against
 * IDLE_TIMEOUT. A short debug log list is fed through the UI thread context and trimmed to
 * MaxDebugLogCount entries.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Threading;
using System.Security.Principal;
using System.Windows.Controls.Navigation;

using SilverIon.Resources;
using System.Collections.ObjectModel;

namespace SilverIon
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// Idle limit in seconds, compared with the seconds since the last recorded activity. 900
        /// is fifteen minutes, and with the 10-second tick an idle logout happens somewhere between
        /// 900 and about 910 seconds.
        /// </summary>
        const int IDLE_TIMEOUT = 900;
        
        /* The default section that starts on page load */
        UIController_Navigation.SECTIONS m_DefaultSection = UIController_Navigation.SECTIONS.LOGIN;
        /* All the window objects */
        WindowLogin mLoginWindow;
        WindowStatus mStatusWindow;
        WindowConfiguration mConfigWindow;
        WindowDiagnostics mDiagWindow;
        WindowMaintenance mMaintWindow;
        WindowLive mLiveWindow;
        WindowRecording mRecordingWindow;
        WindowInterlockDevices mDevicesInterlockWindow;
        WindowSOLRONIXDevices mDevicesSOLRONIXWindow;
        WindowExternalDevices mExternalDevicesWindow;
        WindowInterlockReporting mReportingInterlockWindow;
        WindowSOLRONIXReporting m_ReportingSOLRONIXWindow;
        WindowEventsReporting m_EventsReportingWindow;
        WindowNotification m_NotificationWindow;
        WindowApplications m_WindowsUpdate;

        /* Member zu ueberwachen ob User ungenutzt bleibt und sessionzeit ablaeuft*/
        DateTime m_LastActivityTime = DateTime.Now;
        /// <summary>
        /// Its tick handler and interval are set in the Loaded handler. It is started by
        /// Security_UserLoggedIn and stopped by Security_UserLoggedOut, so idle checks run only
        /// while a user is logged in.
        /// </summary>
        DispatcherTimer m_ActivityTimer = new DispatcherTimer();

        /* Member fuer die DebugLogs */
        ObservableCollection<string> m_DebugLogs = new ObservableCollection<string>();

        /*
        * Constructor
        */
        public Page(IDictionary<string, string> paramList)
        {
            InitializeComponent();
             
            // create all the window objects
            mLoginWindow = new WindowLogin();
            // Each window is created once and kept for the life of the page, so switching sections
            // reuses the same instance along with whatever state it holds.
            mLoginWindow.Margin = new Thickness(10);

            mStatusWindow = new WindowStatus();
            mStatusWindow.Margin = new Thickness(10);

            mConfigWindow = new WindowConfiguration();
            mConfigWindow.Margin = new Thickness(10);

            mDiagWindow = new WindowDiagnostics();
            mDiagWindow.Margin = new Thickness(10);
                        
            mMaintWindow = new WindowMaintenance();
            mMaintWindow.Margin = new Thickness(10);

            mLiveWindow = new WindowLive();
            mLiveWindow.Margin = new Thickness(10);

            mRecordingWindow = new WindowRecording();
            mRecordingWindow.Margin = new Thickness(10);

            mDevicesInterlockWindow = new WindowInterlockDevices();
            mDevicesInterlockWindow.Margin = new Thickness(10);

            mDevicesSOLRONIXWindow = new WindowSOLRONIXDevices();
            mDevicesSOLRONIXWindow.Margin = new Thickness(10);

            mExternalDevicesWindow = new WindowExternalDevices();
            mExternalDevicesWindow.Margin = new Thickness(10);

            mReportingInterlockWindow = new WindowInterlockReporting();
            mReportingInterlockWindow.Margin = new Thickness(10);

            m_ReportingSOLRONIXWindow = new WindowSOLRONIXReporting();
            m_ReportingSOLRONIXWindow.Margin = new Thickness(10);

            m_EventsReportingWindow = new WindowEventsReporting();
            m_EventsReportingWindow.Margin = new Thickness(10);

            m_NotificationWindow = new WindowNotification();
            m_NotificationWindow.Margin = new Thickness(10);

            m_WindowsUpdate = new WindowApplications();
            m_WindowsUpdate.Margin = new Thickness(10);
            
            // Set HtmlPage title to default
            HtmlPage.Document.SetProperty("title", SilverIon.Resources.Strings.STATUS_TITLE);
            
            // Look for a parameter that selects the initial section
            foreach (string key in paramList.Keys)
            {
                // The key is compared in lower case, so nav, NAV and Nav all match. The value is
                // also parsed ignoring case, so "status" selects SECTIONS.STATUS.
                string k = key.ToLower();
                if (k.Equals("nav"))
                {
                    // A value that names no section makes Enum.Parse throw. The empty catch drops
                    // that value and leaves the selector's initial section as it was.
                    try
                    {
                        string value = paramList[key];
                        if (!string.IsNullOrEmpty(value))
                        {
                            mSelector.InitialSection = (UIController_Navigation.SECTIONS)Enum.Parse(typeof(UIController_Navigation.SECTIONS), value, true);
                        }
                    }
                    catch
                    {}
               }
            }
            
            // don't initialize UIController in design mode
            if (!UIController.InDesignMode(this))
            {
                // Instantiate the main logic singleton, point it to the current SynchronizationContext
                UIController logic = UIController.GetInstance();
                
                // This is set before Start runs. AddLog posts entries through this context and
                // drops them whenever it is null.
                logic.UIThread = SynchronizationContext.Current;
                // All four handlers are attached before Start, so any of these events raised while
                // or after the controllers start reaches this page.
                logic.Navigation.SectionChanged += new UIController_SectionChanged_EventHandler(Navigation_SectionChanged);
                
                logic.System.OnDiscovered += new DiscoverHandler(OnDiscovered);
                logic.Security.UserLoggedIn += new UIController_UserLoggedIn_EventHandler(Security_UserLoggedIn);
                logic.Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
                logic.Start();
            }
            // MaxDebugLogCount starts at zero as an auto-property, so it must be given a real
            // limit here. The ObservableCollection lets the bound list show additions and removals
            // as they happen.
            m_lstLogs.ItemsSource = m_DebugLogs;
            MaxDebugLogCount = 5;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Disable right click anywhere on our page
            this.MouseRightButtonDown += new MouseButtonEventHandler(Page_MouseRightButtonDown);
            
            // tell the Navigation controller to start the UI in certain mode
            if (!UIController.InDesignMode(this))
            {
                // m_DefaultSection is LOGIN. The page itself changes windows only when its
                // SectionChanged handler is called.
                UIController.GetInstance().Navigation.Navigate(m_DefaultSection);

                // prepare the idle session timer
                m_ActivityTimer.Interval = TimeSpan.FromSeconds(10);
                // The tick handler is attached here, but ticks only arrive after a login starts
                // the timer.
                m_ActivityTimer.Tick += OnActivityTimerTick;
            }
        }

        /// <summary>
        /// Marking the right button press as handled keeps the default Silverlight context menu
        /// from opening over the page.
        /// </summary>
        void Page_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // just disable the right button
            e.Handled = true;
        }

        void OnActivityTimerTick(object sender, EventArgs e)
        {
            // The test is strictly greater than: a last activity 905 seconds ago passes, but
            // exactly 900 seconds does not.
            if ((DateTime.Now - m_LastActivityTime).TotalSeconds > IDLE_TIMEOUT)
            {
                // The clock is reset first so later ticks measure a fresh period instead of
                // repeating the logout every 10 seconds. The reset also happens when the board
                // type check below fails.
                m_LastActivityTime = DateTime.Now;

                // Idle logout applies only to the four board types listed below. If the attribute
                // is missing or names another board, nobody is logged out and the idle clock
                // simply restarts.
                IonAPIAttribute boardTypeAttr = IonAPIConfiguration.Attribute("system.boardtype");
                if (boardTypeAttr != null)
                {
                    // The attribute text is converted to a 16-bit number and cast to BoardType, so
                    // a non-numeric value makes Convert throw.
                    BoardType boardType = (BoardType)Convert.ToInt16(boardTypeAttr.Value);

                    if (boardType == BoardType.BOARDINFO_BOARDID_R100S ||
                        boardType == BoardType.BOARDINFO_BOARDID_R102 ||
                        boardType == BoardType.BOARDINFO_BOARDID_R150 ||
                        boardType == BoardType.BOARDINFO_BOARDID_R200)
                    {
                        UIController.GetInstance().Security.Logout();
                        mLoginWindow.OnUserIdle();
                    }
                }
            }
        }

        /// <summary>
        /// Besides login and logout, mouse movement is the only activity this code records, so it
        /// is what keeps a session alive.
        /// </summary>
        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            // update this such that the timer knows whether we need timeout
            m_LastActivityTime = DateTime.Now;
        }

        /// <summary>
        /// Sections not listed in this switch, and the cases below whose condition fails, leave
        /// mMainWindow showing the window it already had.
        /// </summary>
        private void Navigation_SectionChanged(UIController_Navigation.SECTIONS section)
        {
            // Change the window when receiving a section change event
            switch (section)
            {
                case UIController_Navigation.SECTIONS.LOGIN:
                    mMainWindow.Child = mLoginWindow;

                    /* When going to user log in page, perform an discovery again*/
                    UIController.GetInstance().System.Discover();
                    break;

                case UIController_Navigation.SECTIONS.STATUS:
                    mMainWindow.Child = mStatusWindow;
                    break;

                case UIController_Navigation.SECTIONS.CONFIGURATION:
                    mMainWindow.Child = mConfigWindow;
                    break;

                case UIController_Navigation.SECTIONS.DIAGNOSTICS:
                    mMainWindow.Child = mDiagWindow;
                    break;

                case UIController_Navigation.SECTIONS.MAINTENANCE:
                    mMainWindow.Child = mMaintWindow;
                    break;

                case UIController_Navigation.SECTIONS.LIVEVIEWER:
                    mMainWindow.Child = mLiveWindow;
                    break;

                case UIController_Navigation.SECTIONS.RECORDING:
                    mMainWindow.Child = mRecordingWindow;
                    break;

                case UIController_Navigation.SECTIONS.DEVICES:
                    // The devices window depends on the OEM id. Two ids share one window and a
                    // third uses the interlock window, while any other id leaves the current
                    // window in place.
                    switch (IonAPIConfiguration.OEMId)
                    {
                        case OemId.BOARDINFO_OEMID_ALTETIX:
                        case OemId.BOARDINFO_OEMID_SOLRONIX:
                            {
                                mMainWindow.Child = mDevicesSOLRONIXWindow;
                                break;
                            }
                        case OemId.BOARDINFO_OEMID_DIGITAL_ELECTRIC:
                            {
                                mMainWindow.Child = mDevicesInterlockWindow;
                                break;
                            }
                    }
                    break;
                    
                case UIController_Navigation.SECTIONS.EXTERNALDEVICES:
                    mMainWindow.Child = mExternalDevicesWindow;
                    break;

                case UIController_Navigation.SECTIONS.REPORTING:
                    {
                        
                        // The events reporting window is shown only when the reporting product
                        // feature is enabled. Otherwise the current window stays.
                        if (IonAPIConfiguration.IsProductFeatureEnabled("reporting"))
                        {
                            mMainWindow.Child = m_EventsReportingWindow;
                        }
                        
                        break;
                    }

                case UIController_Navigation.SECTIONS.NOTIFICATION:
                    mMainWindow.Child = m_NotificationWindow;
                    break;

                case UIController_Navigation.SECTIONS.APPLICATION:
                    mMainWindow.Child = m_WindowsUpdate;
                    break;
            }
        }
        
        private void OnDiscovered()
        {
            // OEM title first; SOLRONIX units then get a fixed title over it.
            HtmlPage.Document.SetProperty("title", IonAPIConfiguration.OEM + " - " + SilverIon.Resources.Strings.STATUS_TITLE);
            if(IonAPIConfiguration.OEMId == OemId.BOARDINFO_OEMID_SOLRONIX) HtmlPage.Document.SetProperty("title", "Northwind Transit Systems - " + SilverIon.Resources.Strings.STATUS_TITLE);
            
            // Each logo URI keeps the scheme, host and port of the page's own address and replaces
            // only the path with the value from discovery.
            UriBuilder web_logo1 = new UriBuilder(HtmlPage.Document.DocumentUri);
            web_logo1.Path = IonAPIConfiguration.GetDiscoveryInfo("weblogo1");
            UriBuilder web_logo2 = new UriBuilder(HtmlPage.Document.DocumentUri);
            web_logo2.Path = IonAPIConfiguration.GetDiscoveryInfo("weblogo2");
            m_Logo.Source = new BitmapImage(web_logo1.Uri);
            m_Logodots.Source = new BitmapImage(web_logo2.Uri);

            // The header colour is optional. An empty or missing value keeps whatever background
            // the header bar already has.
            if (!string.IsNullOrEmpty(IonAPIConfiguration.GetDiscoveryInfo("headerbarcolor")))
            {
                string bgcolor = IonAPIConfiguration.GetDiscoveryInfo("headerbarcolor");
                if (bgcolor.StartsWith("#"))
                {
                    bgcolor = bgcolor.Substring(1);
                }

                // The value is read as AARRGGBB, so "#80FF0000" gives alpha 128, red 255, green 0
                // and blue 0. A six-digit RRGGBB value leaves Substring(6, 2) out of range, and it
                // throws.
                byte alpha = Convert.ToByte(bgcolor.Substring(0, 2), 16);
                byte red = Convert.ToByte(bgcolor.Substring(2, 2), 16);
                byte green = Convert.ToByte(bgcolor.Substring(4, 2), 16);
                byte blue = Convert.ToByte(bgcolor.Substring(6, 2), 16);

                SolidColorBrush bgbrush = new SolidColorBrush(Color.FromArgb(alpha, red, green, blue));
                m_HeaderBar.Background = bgbrush;
            }
        }

        /// <summary>
        /// The idle clock is reset before the timer starts, so time spent on the login screen does
        /// not count toward the timeout.
        /// </summary>
        void Security_UserLoggedIn(IPrincipal user)
        {
            m_LastActivityTime = DateTime.Now;
            m_ActivityTimer.Start();
        }

        void Security_UserLoggedOut()
        {
            // Idle checks stop until the next login. The clock is also reset so that no stale
            // value is left behind.
            m_ActivityTimer.Stop();
            m_LastActivityTime = DateTime.Now;

        }

#region DebugLog API
        /*
         *  Maximum number of items to have in debug logs
         */
        public int MaxDebugLogCount
        {
            set;
            get;
        }

        /* Displays debug log section */
        public void ShowDebugLog()
        {
            m_grdDebugLog.Visibility = Visibility.Visible;
        }

        /* Hides debug log section */
        public void HideDebugLog()
        {
            m_grdDebugLog.Visibility = Visibility.Collapsed;
        }

        /* Empties the log list */
        public void ResetDebugLog()
        {
            m_DebugLogs.Clear();
        }

        /* Add a log to the log list */
        public void AddLog(String log)
        {
            // Entries are posted to the UI thread's context so the bound collection is changed
            // only on that thread. While UIThread is null, the entry is silently dropped.
            if (UIController.GetInstance().UIThread != null)
            {
                UIController.GetInstance().UIThread.Post(AddLogInternal, log);
            }
        }

        public void AddLogInternal(object obj)
        {
            String log = obj as String;
            // The oldest entry goes first. With MaxDebugLogCount at 5 and five entries present,
            // adding a sixth removes index 0 and leaves five.
            if (m_DebugLogs.Count >= MaxDebugLogCount)
            {
                m_DebugLogs.RemoveAt(0);
            }
            m_DebugLogs.Add(log);
        }
#endregion DebugLog API
    }
}
