/*
 * Builds the configuration panel for an output component's point-to-point stream, binds its
 * controls to parameters keyed by the component name, and shows or hides field groups to match the
 * chosen connection type and stream mode. Audio outputs get only the enabled flag, description,
 * address and port. Other outputs also get connection type and mode combos, an active-connection
 * URI and status, and handlers that redo the layout whenever a selection changes. When
 * configuration parameters arrive, the layout and status display refresh, and
 * "activeconnectionstatechange" events for this component update the cached status and its
 * display.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigMediaOutputP2P : UserControl
    {
        /// <summary>
        /// This constructor is private and empty: it skips InitializeComponent and every
        /// registration, so code outside the class has to pass a component name.
        /// </summary>
        ConfigMediaOutputP2P()
        {
        }

        /// <summary>
        /// Full component name, used as the prefix of every parameter key and compared with each
        /// event's Source.
        /// </summary>
        private string m_Component;

        public ConfigMediaOutputP2P(string componentName)
            : base()
        {
            this.InitializeComponent();
            m_Component = componentName;
            if (!UIController.InDesignMode(this))
            {
                this.m_lblEnabled.Text = Strings.CFG_SECTION_P2P_ENABLED;
                this.m_lblDescription.Text = Strings.CFG_SECTION_P2P_DESCRIPTION;

                this.m_lblConnectionType.Text = Strings.CFG_SECTION_P2P_OUT_CONN_TYPE;
                this.m_lblConnectionMode.Text = Strings.CFG_SECTION_P2P_OUT_CONN_CON_MODE;
                this.m_lblActiveConnectUri.Text = Strings.CFG_SECTION_P2P_OUT_CONN_URI;
                this.m_lblActiveConnectUriHelper.Text = Strings.CFG_SECTION_P2P_OUT_CONN_URI_HELPER;
                this.m_lblActiveConnectStatus.Text = Strings.CFG_SECTION_P2P_OUT_CONN_STATUS;
                this.m_lblMcastIP.Text = Strings.CFG_SECTION_P2P_MCASTIP;
                this.m_lblSrcIP.Text = Strings.CFG_SECTION_P2P_SRCIP;
                this.m_lblSrcPort.Text = Strings.CFG_SECTION_P2P_SRCPORT;
                this.m_lblConnectionTypeHint.Text = String.Empty;
                this.m_lblConnectionModeHint.Text = String.Empty;

                // The enabled, description, address, port and source-address bindings are made for
                // every output kind, before the audio check.
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkEnabled, m_Component + ".enabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtDescription, m_Component + ".description", IonAPIConfigUIElement.ParameterType.TEXT);

                //Multicast address
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtMcastIP, m_Component + ".dstaddress", IonAPIConfigUIElement.ParameterType.TEXT);
                //SrcPort
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtSrcPort, m_Component + ".dstport", IonAPIConfigUIElement.ParameterType.TEXT);
                //SrcIP
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtSrcIP, m_Component + ".srcaddress", IonAPIConfigUIElement.ParameterType.TEXT);

                // For audio outputs neither combo is bound or watched and the connection-related
                // grids are hidden. The configuration and event handlers further down are still
                // subscribed.
                if (componentName.Contains("audiooutput_"))
                {
                    this.m_ConnectTypeGrid.Visibility = Visibility.Collapsed;
                    this.m_ConnectionMode.Visibility = Visibility.Collapsed;
                    this.m_ActiveConnectionGrid.Visibility = Visibility.Collapsed;
                    this.m_gridSrcIP.Visibility = Visibility.Collapsed;
                }
                else
                {
                    //Connection type
                    UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboConnectionType, m_Component + ".connectiontype", IonAPIConstants.POSSIBLE_CONN_TYPE);
                    //Connection mode
                    UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboConnectionMode, m_Component + ".streammode", IonAPIConstants.POSSIBLE_CONN_STREAM_MODE);
                    //UI event handling
                    this.m_cboConnectionType.SelectionChanged += new SelectionChangedEventHandler(m_cboConnectionType_SelectionChanged);
                    //UI event handling
                    this.m_cboConnectionMode.SelectionChanged += new SelectionChangedEventHandler(m_cboConnectionMode_SelectionChanged);
                    //ActiveConnectionUri
                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtActiveConnectUri, m_Component + ".activeconnectionuri", IonAPIConfigUIElement.ParameterType.TEXT);
                    //ActiveConnectionState
                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtActiveConnectStatusReal, m_Component + ".activeconnectionstatus", IonAPIConfigUIElement.ParameterType.TEXT);
                    //UI event handling
                    this.m_txtMcastIP.TextChanged += new TextChangedEventHandler(m_txtMcastIP_TextChanged);
                }

                //Configuration params arrived -> Update UI
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                //Force update of the UI if events occur
                UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
            }
        }

        /// <summary>
        /// Results that are not IonAPIResult_Paramlist are ignored. The layout is recomputed first,
        /// then the status display, which happens only if the result carries
        /// ".activeconnectionstatus".
        /// </summary>
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramList = result as IonAPIResult_Paramlist;
            if(paramList != null)
            {
                this.UpdateUILayout();
                IonAPIAttribute rawConnectionStatus = paramList.Attribute(m_Component + ".activeconnectionstatus");
                if (rawConnectionStatus != null)
                {
                    this.UpdateConnectionStatus(rawConnectionStatus.Value);
                }
            }
        }

        /// <summary>
        /// Each event is checked in its own try block, so an exception from one event is dropped
        /// and the loop goes on to the next.
        /// </summary>
        private void System_EventsReceived(EventPart_Info[] eventList)
        {
            if (eventList != null)
            {
                foreach (EventPart_Info itEvent in eventList)
                {
                    try
                    {
                        if (itEvent.Type == "activeconnectionstatechange" && itEvent.Source == m_Component)
                        {
                            // The cached parameter is updated before the display, so later reads
                            // of the configuration match what is shown.
                            IonAPIConfiguration.UpdateComponentValue(m_Component + ".activeconnectionstatus", itEvent.Value.Value);
                            this.UpdateConnectionStatus(itEvent.Value.Value);
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        private void m_cboConnectionType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateUILayout();
        }

        /// <summary>
        /// The SSM address rule depends on the mode, so the colour check runs again after a mode
        /// change. Passing nulls works because the handler never reads its arguments.
        /// </summary>
        private void m_cboConnectionMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateUILayout();
            if (this.m_cboConnectionMode.SelectedItem != null)
            {
                this.m_txtMcastIP_TextChanged(null, null);
            }
        }

        private void m_txtMcastIP_TextChanged(object sender, TextChangedEventArgs e)
        {
            if ((this.m_cboConnectionMode.SelectedItem != null) &&
                ((((this.m_cboConnectionMode.SelectedItem as ComboBoxItem).Tag) as String).ToLower() == "ssm"))
            {
                if ((this.m_txtMcastIP.Text.Length >= 4) && 
                    (!this.m_txtMcastIP.Text.StartsWith("232.")))
                {
                    this.m_txtMcastIP.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                    return;
                }
            }
            this.m_txtMcastIP.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
        }

        private void UpdateUILayout()
        {
            // Does nothing until both combos have a selection, so it is safe to call before
            // configuration values arrive.
            if ((this.m_cboConnectionType.SelectedItem != null) &&
                (this.m_cboConnectionMode.SelectedItem != null))
            {
                string rawConnType = (this.m_cboConnectionType.SelectedItem as ComboBoxItem).Tag as String;
                string rawConnMode = (this.m_cboConnectionMode.SelectedItem as ComboBoxItem).Tag as String;
                //Update UI Layout
                if (rawConnType == "active")
                {
                    this.m_lblConnectionTypeHint.Text = Strings.CONN_TYPE_ACTIVE_HINT;
                    this.m_ActiveConnectionGrid.Visibility = Visibility.Visible;
                    switch (rawConnMode.ToLower())
                    {
                        case "unicast":
                        case "normal":
                            this.m_gridMcast.Visibility = Visibility.Collapsed;
                            this.m_gridSrcIP.Visibility = Visibility.Collapsed;
                            this.m_gridSrcPort.Visibility = Visibility.Collapsed;
                            this.m_lblConnectionModeHint.Text = String.Empty;
                            this.m_txtMcastIP.Text = "0.0.0.0";
                            this.m_txtSrcIP.Text = "0.0.0.0";
                            break;
                        case "multicast":
                            this.m_gridMcast.Visibility = Visibility.Visible;
                            this.m_gridSrcIP.Visibility = Visibility.Collapsed;
                            this.m_gridSrcPort.Visibility = Visibility.Visible;
                            this.m_lblConnectionModeHint.Text = String.Empty;
                            this.m_txtSrcIP.Text = "0.0.0.0";
                            break;
                        // In SSM mode all three groups show, the hint appears, and no address is
                        // reset.
                        case "ssm":
                            this.m_gridMcast.Visibility = Visibility.Visible;
                            this.m_gridSrcIP.Visibility = Visibility.Visible;
                            this.m_gridSrcPort.Visibility = Visibility.Visible;
                            this.m_lblConnectionModeHint.Text = Strings.CONN_MODE_SSM_HINT;
                            break;
                    }
                }
                else
                {
                    // In passive mode "normal" is grouped with multicast instead, and unicast
                    // keeps the port group visible.
                    this.m_lblConnectionTypeHint.Text = Strings.CONN_TYPE_PASSIVE_HINT;
                    this.m_ActiveConnectionGrid.Visibility = Visibility.Collapsed;
                    switch (rawConnMode.ToLower())
                    {
                        case "unicast":
                            this.m_gridMcast.Visibility = Visibility.Collapsed;
                            this.m_gridSrcIP.Visibility = Visibility.Collapsed;
                            this.m_gridSrcPort.Visibility = Visibility.Visible;
                            this.m_lblConnectionModeHint.Text = String.Empty;
                            this.m_txtMcastIP.Text = "0.0.0.0";
                            this.m_txtSrcIP.Text = "0.0.0.0";
                            break;
                        case "multicast":
                        case "normal":
                            this.m_gridMcast.Visibility = Visibility.Visible;
                            this.m_gridSrcIP.Visibility = Visibility.Collapsed;
                            this.m_gridSrcPort.Visibility = Visibility.Visible;
                            this.m_lblConnectionModeHint.Text = String.Empty;
                            this.m_txtSrcIP.Text = "0.0.0.0";
                            break;
                        case "ssm":
                            this.m_gridMcast.Visibility = Visibility.Visible;
                            this.m_gridSrcIP.Visibility = Visibility.Visible;
                            this.m_gridSrcPort.Visibility = Visibility.Visible;
                            this.m_lblConnectionModeHint.Text = Strings.CONN_MODE_SSM_HINT;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The bound raw-status text box is always hidden, and the lower-cased status is looked up
        /// in POSSIBLE_ACTIVECONNSTATE for display text. For example "Connected" becomes
        /// "connected" and shows in green. A status missing from the table clears the text. A
        /// status in the table but not in the switch keeps the previous colour.
        /// </summary>
        private void UpdateConnectionStatus(string status)
        {
            status = status.ToLower();
            this.m_txtActiveConnectStatusReal.Visibility = Visibility.Collapsed;
            if (IonAPIConstants.POSSIBLE_ACTIVECONNSTATE.ContainsKey(status))
            {
                this.m_txtActiveConnectStatus.Text = IonAPIConstants.POSSIBLE_ACTIVECONNSTATE[status];
                switch(status)
                {
                    case "connected":
                        this.m_txtActiveConnectStatus.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
                        break;
                    case "connecting":
                    case "notconnected":
                        this.m_txtActiveConnectStatus.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                        break;
                    case "invalid":
                    case "servernotfound":
                    case "unauthorized":
                    case "urinotfound":
                    case "unsupportedcompression":
                        this.m_txtActiveConnectStatus.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                        break;
                }
            }
            else this.m_txtActiveConnectStatus.Text = String.Empty;
        }
    }
}
