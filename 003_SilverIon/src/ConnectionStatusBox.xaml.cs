/*
 * Shows the page's connection state as one of six visual states with matching text, derived from
 * five fields that the shared UIController's events update. Subscriptions are made when the border
 * loads. Login is marked only by SystemReady and cleared by logout. Echo results set the
 * connection, busy events count open calls, the health check picks plain or degraded Connected,
 * and a system reboot event marks a reboot. Handlers that change state call Refresh, which picks
 * the state and subscribes or drops the device event stream.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;
using System.Windows.Browser;
using System.Security.Principal;
using System.Xml.Linq;

namespace SilverIon {
    public partial class ConnectionStatusBox : UserControl {

        #region Delegates & handlers
        #endregion

        #region Public Methods

        public ConnectionStatusBox() {
            InitializeComponent();

            if (!UIController.InDesignMode(this)) {
                textBlock.Text = Strings.CFG_STATUS_LOGGEDOUT;
            }
        }

        #endregion

        #region Event Handlers

        private bool m_IsLogged;
        private bool m_IsConnected;
        private bool m_IsRebooting;
        /// <summary>
        /// Starts true so the plain Connected state shows until a health check reports otherwise.
        /// </summary>
        private bool m_IsHealthcheckNormal = true;
        /// <summary>
        /// Number of busy periods now open; BusyStateChange raises and lowers it, and a lost
        /// connection resets it.
        /// </summary>
        private int m_ProcessingCount;

        private void border_Loaded(object sender, RoutedEventArgs e) {
            if (!UIController.InDesignMode(this)) {
                VisualStateManager.GoToState(this, "LoggedOut", true);

                UIController.GetInstance().System.EchoResult += new IonAPIDispatcher_ResultHandler(ConnectionStatusBox_EchoResult);
                UIController.GetInstance().Security.UserLoggedIn += new UIController_UserLoggedIn_EventHandler(ConnectionStatusBox_UserLoggedIn);
                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(ConnectionStatusBox_UserLoggedOut);
                UIController.GetInstance().BusyStateChange += new UIController_Busy_EventHandler(ConnectionStatusBox_BusyStateChange);
                UIController.GetInstance().HealthcheckStateChanged += new UIController_Healthcheck_EventHandler(ConnectionStatusBox_HealthcheckStateChanged);
                UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
                UIController.GetInstance().SystemReady += new UIController_System_Ready_EventHandler(ConnectionStatusBox_SystemReady);
            }
        }

        void ConnectionStatusBox_SystemReady()
        {
            m_IsLogged = true;
            // While the login's data loaded, this box still counted as logged out, so a busy change
            // dropped the event stream that UserLoggedIn opened: open it again.
            UIController.GetInstance().System.EventsSubscribe();

            Refresh();
        }

        void ConnectionStatusBox_UserLoggedIn(IPrincipal user)
        {
            // Opens the device event stream as soon as login succeeds, before SystemReady sets
            // m_IsLogged.
            UIController.GetInstance().System.EventsSubscribe();
        }

        void ConnectionStatusBox_UserLoggedOut()
        {
            m_IsLogged = false;

            Refresh();
        }

        void ConnectionStatusBox_EchoResult(IonAPIResult result) {
            // Only a completed call with an OK result counts; a failed or unfinished echo means
            // disconnected.
            bool isConnected = (result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK);
            // During a reboot, the first good echo reloads the page at its current address and
            // ends the reboot. A failed echo only records the disconnection, so the change check
            // below finds nothing new.
            if (m_IsRebooting == true) {
                if (isConnected == true)
                {                    
                    m_IsRebooting = false; // Reboot time ready
                    Uri url = HtmlPage.Document.DocumentUri;
                    HtmlPage.Window.Navigate(url);
                }
                else {
                    m_IsConnected = isConnected;
                }
                Refresh();
            }

            // State might have changed
            if (m_IsConnected != isConnected) {
                m_IsConnected = isConnected;

                // Reconnecting while marked logged in starts a new login; before SystemReady the
                // box is not marked logged in, so no login is retried.
                if (m_IsLogged == true && m_IsConnected == true) {
                    // Try to log
                    UIController.GetInstance().Security.Login();
                }

                // Zeroed so calls started before the drop do not hold the box in Processing after
                // a reconnect; the floor at zero in the busy handler keeps late busy ends from
                // going negative.
                if (!m_IsConnected)
                    m_ProcessingCount = 0;

                Refresh();
            }
        }

        void ConnectionStatusBox_BusyStateChange(bool busyState) {
            if (busyState == true) {
                m_ProcessingCount++;

                // Ten overlapping busy periods are allowed; the eleventh start throws from this
                // handler.
                if (m_ProcessingCount > 10) {
                    throw new Exception(String.Format("BusyState: processing count should never reach {0}.", m_ProcessingCount));
                }
            }
            else {
                if (m_ProcessingCount > 0)
                    m_ProcessingCount--;
            }

            Refresh();
        }

        void ConnectionStatusBox_HealthcheckStateChanged(bool normal) {
            m_IsHealthcheckNormal = normal;

            Refresh();
        }

        private void Refresh() {
            // Checks run in priority order: logged out, disconnected, processing, rebooting, then
            // health. A busy call therefore hides Rebooting, and a lost connection hides both.
            if (m_IsLogged == true) {
                if (m_IsConnected == true) {
                    if (m_ProcessingCount > 0) {
                        VisualStateManager.GoToState(this, "Processing", true);
                        textBlock.Text = Strings.CFG_STATUS_PROCESSING;
                        return;
                    }

                    if (m_IsRebooting) {
                        VisualStateManager.GoToState(this, "Rebooting", true);
                        textBlock.Text = Strings.CFG_STATUS_REBOOTING;
                        return;
                    }

                    // No processing
                    if(m_IsHealthcheckNormal) {
                        VisualStateManager.GoToState(this, "Connected", true);
                    }
                    else {
                        VisualStateManager.GoToState(this, "ConnectedDegraded", true);
                    }

                    textBlock.Text = Strings.CFG_STATUS_CONNECTED;
                }
                else {
                    VisualStateManager.GoToState(this, "Disconnected", true);
                    textBlock.Text = Strings.CFG_STATUS_DISCONNECTED;

                    // Event subscription is dropped whenever the panel is not both logged in and
                    // connected; it is renewed by the login and system-ready handlers.
                    UIController.GetInstance().System.EventsUnsubscribe();
                }
            }
            else {
                VisualStateManager.GoToState(this, "LoggedOut", true);
                textBlock.Text = Strings.CFG_STATUS_LOGGEDOUT;

                UIController.GetInstance().System.EventsUnsubscribe();
            }
        }
        void System_EventsReceived(EventPart_Info[] eventList) {
            if (eventList != null) {
                foreach (EventPart_Info next in eventList) {
                    // Each event has its own try block, so a malformed event is logged and the
                    // remaining ones are still read.
                    try {
                        if (next.Type == "globalsystemstatechange") {
                            //To parse (one of many):
                            //<event time="1381191227379" type="globalsystemstatechange">
                            //<globalstate type="system" state="reboot"/>
                            //</event>

                            XElement globalstate = next.Value.Element("globalstate");
                            // A missing globalstate element or attribute yields null and throws on
                            // access; the catch below logs it.
                            if (globalstate.Attribute("type").Value == "system" && globalstate.Attribute("state").Value == "reboot") {
                                // Only the echo handler clears this flag, when the device answers
                                // again.
                                m_IsRebooting = true;

                                Refresh();
                            }
                        }
                    }
                    catch (Exception ex) {
                        App.Log("Receive event: " + "\r\n" + ex.ToString());
                    }
                }
            }
        }

        #endregion
    }
}
