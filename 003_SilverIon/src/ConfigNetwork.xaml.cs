/*
 * Builds a scrolling network settings page whose sections stay collapsed until configuration data
 * arrives, then shows those the device and the signed-in user's role support. When loaded, it asks
 * the shared configuration controller for the system, web server, RTSP, pelreria and SNMP
 * components unless they were already fetched. The pre-config event builds the interface editors
 * once, picking by board type between ten fixed IPv4 panels or two IPv4 panels plus a POE list,
 * and marks the page ready once web server parameters are present. Each parameter-list event after
 * that sets section visibility, using the access level and user flag kept from the login event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigNetwork : UserControl
    {
        // ui members
        private ConfigNetworkIPv4 m_NetIf1;
        /// <summary>
        /// On Intevo ADV, CMP and MINI boards and on Cirrus server P102 products, only m_NetIf1 and
        /// m_NetIf2 can be created. Interfaces 3 to 10 become POE entries in the list box, so
        /// m_NetIf3 to m_NetIf10 stay null there.
        /// </summary>
        private ConfigNetworkIPv4 m_NetIf2;
        private ConfigNetworkIPv4 m_NetIf3;
        private ConfigNetworkIPv4 m_NetIf4;
        private ConfigNetworkIPv4 m_NetIf5;
        private ConfigNetworkIPv4 m_NetIf6;
        private ConfigNetworkIPv4 m_NetIf7;
        private ConfigNetworkIPv4 m_NetIf8;
        private ConfigNetworkIPv4 m_NetIf9;
        private ConfigNetworkIPv4 m_NetIf10;

        /// <summary>
        /// Set only by the pre-config handler. Until it is true, the parameter-list handler returns
        /// at once, so its unguarded uses of m_NetIf1 and m_NetIf2 run only after the editors
        /// exist.
        /// </summary>
        private bool m_IsInitialized;
        /// <summary>
        /// True whenever the principal is in the User role, even if it is also in a higher role. It
        /// is checked apart from m_AccessLevel and hides the static routes section.
        /// </summary>
        private bool m_IsUser;
        /// <summary>
        /// Highest role found at login. It is passed to the readiness check in the pre-config
        /// handler, so what counts as retrieved can depend on the role.
        /// </summary>
        private IonAPIConstants.SECURITY_ROLE m_AccessLevel;

        public ConfigNetwork()
        {
            InitializeComponent();

            // Returning before the event hookups keeps the designer from touching the UIController
            // singleton or the string resources.
            if (UIController.InDesignMode(this)) return;

            this.Loaded += this.ConfigNetwork_Loaded;

            // Interfaces get their titles here, and the parameter-list handler may later add the
            // device-reported interface name to each one.
            m_ConfigNetIf1.SectionTitle = Strings.CFG_SECTION_NET_IF_1;
            m_ConfigNetIf2.SectionTitle = Strings.CFG_SECTION_NET_IF_2;
            m_ConfigNetIf3.SectionTitle = Strings.CFG_SECTION_NET_IF_3;
            m_ConfigNetIf4.SectionTitle = Strings.CFG_SECTION_NET_IF_4;
            m_ConfigNetIf5.SectionTitle = Strings.CFG_SECTION_NET_IF_5;
            m_ConfigNetIf6.SectionTitle = Strings.CFG_SECTION_NET_IF_6;
            m_ConfigNetIf7.SectionTitle = Strings.CFG_SECTION_NET_IF_7;
            m_ConfigNetIf8.SectionTitle = Strings.CFG_SECTION_NET_IF_8;
            m_ConfigNetIf9.SectionTitle = Strings.CFG_SECTION_NET_IF_9;
            m_ConfigNetIf10.SectionTitle = Strings.CFG_SECTION_NET_IF_10;
            m_ConfigRoutes.SectionTitle = Strings.CFG_SECTION_NET_ROUTES;
            m_ConfigHostName.SectionTitle = Strings.CFG_SECTION_NET_HOSTNAME;
            m_ConfigStreaming.SectionTitle = Strings.CFG_SECTION_NET_STREAMING;
            m_ConfigNTP.SectionTitle = Strings.CFG_SECTION_NET_NTP;
            m_ConfigHttp.SectionTitle = Strings.CFG_SECTION_NET_HTTP;
            m_ConfigApi.SectionTitle = Strings.CFG_SECTION_NET_API;
            m_ConfigMiscPorts.SectionTitle = Strings.CFG_SECTION_NET_MISC_PORTS;
            m_ConfigBonjour.SectionTitle = Strings.CFG_SECTION_NET_BONJOUR;
            m_ConfigSNMP.SectionTitle = Strings.CFG_SECTION_NET_SNMP;
            m_ConfigRTSP.SectionTitle = Strings.CFG_SECTION_NET_RTSP;
            // The RTSP client section reuses the RTSP server title string, so the two sections
            // show the same heading.
            m_ConfigRTSPClient.SectionTitle = Strings.CFG_SECTION_NET_RTSP;
            m_ConfigMCast.SectionTitle = Strings.CFG_SECTION_NET_MULTICAST;
            m_ConfigGpsBroadcast.SectionTitle = Strings.CFG_SECTION_SYSTEM_GPS_BROADCAST;
            m_ConfigEntraPassWeb.SectionTitle = Strings.CFG_SECTION_PELRERIA_ENTRAPASSWEB_NAME;
            m_ConfigSmtp.SectionTitle = Strings.CFG_SECTION_SYSTEM_SMTP_CONFIG;
            m_ConfigNetIfPOE.SectionTitle = Strings.CFG_SECTION_POE_NET_INTF;
            
            // initialize UI elements
            m_Loading.Text = Strings.CFG_LOADING;
            // Every section starts collapsed and is only revealed by
            // Configuration_ParamlistResult. A section whose component never appears stays hidden.
            m_ConfigNetIf1.Visibility = Visibility.Collapsed;
            m_ConfigNetIf2.Visibility = Visibility.Collapsed;
            m_ConfigNetIf3.Visibility = Visibility.Collapsed;
            m_ConfigNetIf4.Visibility = Visibility.Collapsed;
            m_ConfigNetIf5.Visibility = Visibility.Collapsed;
            m_ConfigNetIf6.Visibility = Visibility.Collapsed;
            m_ConfigNetIf7.Visibility = Visibility.Collapsed;
            m_ConfigNetIf8.Visibility = Visibility.Collapsed;
            m_ConfigNetIf9.Visibility = Visibility.Collapsed;
            m_ConfigNetIf10.Visibility = Visibility.Collapsed;
            m_ConfigRoutes.Visibility = Visibility.Collapsed;
            m_ConfigHostName.Visibility = Visibility.Collapsed;
            m_ConfigStreaming.Visibility = Visibility.Collapsed;
            m_ConfigNTP.Visibility = Visibility.Collapsed;
            m_ConfigHttp.Visibility = Visibility.Collapsed;
            m_ConfigApi.Visibility = Visibility.Collapsed;
            m_ConfigMiscPorts.Visibility = Visibility.Collapsed;
            m_ConfigBonjour.Visibility = Visibility.Collapsed;
            m_ConfigSNMP.Visibility = Visibility.Collapsed;
            m_ConfigRTSP.Visibility = Visibility.Collapsed;
            m_ConfigRTSPClient.Visibility = Visibility.Collapsed;
            m_ConfigMCast.Visibility = Visibility.Collapsed;
            m_ConfigGpsBroadcast.Visibility = Visibility.Collapsed;
            m_ConfigEntraPassWeb.Visibility = Visibility.Collapsed;
            m_ConfigSmtp.Visibility = Visibility.Collapsed;
            m_ConfigNetIfPOE.Visibility = Visibility.Collapsed;

            // register delegates
            UIController.GetInstance().Security.UserLoggedIn += new UIController_UserLoggedIn_EventHandler(Security_UserLoggedIn);
            // The pre-config event must run before the parameter-list event does any work, because
            // it creates the interface editors and sets m_IsInitialized.
            UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreConfigParamsRetrieved);
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
        }

        /// <summary>
        /// The roles are tested from highest to lowest, so a principal holding both Superuser and
        /// User gets Superuser. One holding none of the four gets Unknown.
        /// </summary>
        private void Security_UserLoggedIn(System.Security.Principal.IPrincipal user)
        {
            if (user.IsInRole(IonAPIConstants.SECURITY_ROLE.Administrator.ToString()))
                m_AccessLevel = IonAPIConstants.SECURITY_ROLE.Administrator;
            else if (user.IsInRole(IonAPIConstants.SECURITY_ROLE.Superuser.ToString()))
                m_AccessLevel = IonAPIConstants.SECURITY_ROLE.Superuser;
            else if (user.IsInRole(IonAPIConstants.SECURITY_ROLE.Poweruser.ToString()))
                m_AccessLevel = IonAPIConstants.SECURITY_ROLE.Poweruser;
            else if (user.IsInRole(IonAPIConstants.SECURITY_ROLE.User.ToString()))
                m_AccessLevel = IonAPIConstants.SECURITY_ROLE.User;
            else
                m_AccessLevel = IonAPIConstants.SECURITY_ROLE.Unknown;

            // This test is made apart from the chain above, so an Administrator who is also in the
            // User role still has m_IsUser set.
            m_IsUser = user.IsInRole(IonAPIConstants.SECURITY_ROLE.User.ToString());
        }

        /// <summary>
        /// On Loaded, retrieve network config params
        /// </summary>
        private void ConfigNetwork_Loaded(object sender, RoutedEventArgs e)
        {
            // If the web server parameters are already cached, no request is sent. The page then
            // relies on the events raised by whichever earlier request loaded them.
            if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("webserver.*", true))
            {
                // Joins the seven wildcard patterns into one comma-separated request,
                // "system.*,system.*.*,webserver.*,rtspserver.*,rtspclientservice.*,pelreria.*,snmp.*".
                // "system.*.*" is what brings in nested entries such as the networkinterface_N
                // attributes.
                string list = string.Format("{0},{1},{2},{3},{4},{5},{6}", "system.*", "system.*.*", "webserver.*", "rtspserver.*", "rtspclientservice.*", "pelreria.*", "snmp.*");
                UIController.GetInstance().Configuration.GetConfigForComponent(list);
            }
        }

        /// <summary>
        /// Builds the interface editors once and then decides whether the page is ready. It can run
        /// many times. The m_NetIf1 null check stops the editors from being rebuilt, except on
        /// Intevo and P102 boards without networkinterface_1, where the build is tried again each
        /// time.
        /// </summary>
        private void Configuration_PreConfigParamsRetrieved(IonAPIResult result)
        {
            // create network interface UI
            if (m_NetIf1 == null)
            {
                // iCMP/iADV
                if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_ADV ||
                    IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_CMP ||
                    IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_MINI
                    || (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CIRRUS_SERVER 
                        && IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_P102)
                    )
                {
                    // Only interfaces that exist on the device get UI on these boards. For
                    // example, if interfaces 1, 2 and 4 exist, two IPv4 editors are created and a
                    // single POE entry is added for networkinterface_4.
                    for (int i = 1; i <= 10; i++)
                    {
                        string component = string.Format("{0}{1}", "networkinterface_", i);
                        if (IonAPIConfiguration.IsComponentExist("system", component))
                        {
                            // create network interface UI
                            if (i == 1)
                            {
                                // Each editor is tied to its configuration path by the string
                                // given to its constructor, and hosting it in the matching section
                                // is what puts it on screen.
                                m_NetIf1 = new ConfigNetworkIPv4("system.networkinterface_1");
                                m_ConfigNetIf1.Content = m_NetIf1;
                            }
                            else if (i == 2)
                            {
                                m_NetIf2 = new ConfigNetworkIPv4("system.networkinterface_2");
                                m_ConfigNetIf2.Content = m_NetIf2;
                            }
                            else
                            {
                                // POE entries are added to x_NicsPoeListBox rather than kept in
                                // fields, so the parameter-list handler can only show or hide them
                                // all at once through m_ConfigNetIfPOE.
                                ConfigNetworkPOE cfgPOE = new ConfigNetworkPOE(string.Format("{0}{1}", "system.networkinterface_", i));
                                x_NicsPoeListBox.Items.Add(cfgPOE);
                            }
                        }
                    }
                }
                else
                {
                    // Every other board gets all ten editors whether or not the interface exists.
                    // The parameter-list handler then reveals only those whose component is
                    // present.
                    m_NetIf1 = new ConfigNetworkIPv4("system.networkinterface_1");
                    m_NetIf2 = new ConfigNetworkIPv4("system.networkinterface_2");
                    m_NetIf3 = new ConfigNetworkIPv4("system.networkinterface_3");
                    m_NetIf4 = new ConfigNetworkIPv4("system.networkinterface_4");
                    m_NetIf5 = new ConfigNetworkIPv4("system.networkinterface_5");
                    m_NetIf6 = new ConfigNetworkIPv4("system.networkinterface_6");
                    m_NetIf7 = new ConfigNetworkIPv4("system.networkinterface_7");
                    m_NetIf8 = new ConfigNetworkIPv4("system.networkinterface_8");
                    m_NetIf9 = new ConfigNetworkIPv4("system.networkinterface_9");
                    m_NetIf10 = new ConfigNetworkIPv4("system.networkinterface_10");

                    m_ConfigNetIf1.Content = m_NetIf1;
                    m_ConfigNetIf2.Content = m_NetIf2;
                    m_ConfigNetIf3.Content = m_NetIf3;
                    m_ConfigNetIf4.Content = m_NetIf4;
                    m_ConfigNetIf5.Content = m_NetIf5;
                    m_ConfigNetIf6.Content = m_NetIf6;
                    m_ConfigNetIf7.Content = m_NetIf7;
                    m_ConfigNetIf8.Content = m_NetIf8;
                    m_ConfigNetIf9.Content = m_NetIf9;
                    m_ConfigNetIf10.Content = m_NetIf10;
                }
            }

            // check if network components are retrieved
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("webserver.*", true, m_AccessLevel) && m_NetIf1 != null)
            {
                // Readiness needs both the web server parameters, for the current access level,
                // and a first interface editor. If either is missing, parameter-list results are
                // ignored and the loading text stays up.
                m_IsInitialized = true;

                m_Loading.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Show/hide network config UI based on available config params
        /// </summary>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Counts the interfaces found in this result. It is only compared against 1 for boards
            // that use the ten fixed IPv4 editors.
            int enabledNICs = 0;
            if (!m_IsInitialized) return;

            // Other result types give null here, and the method then does nothing.
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;

            if (paramlist != null)
            {
                // Only whether the board type attribute exists is used here. The board itself is
                // taken from IonAPIConfiguration.BoardType. The variable is then reused below to
                // hold each interface name attribute.
                IonAPIAttribute boardType = paramlist.Attribute("system.boardtype");
                IonAPIAttribute isMobile = paramlist.Attribute("system.ismobile");
                bool mobile = false;
                if (isMobile != null)
                {
                    bool tmpBool = false;
                    // bool.TryParse accepts "true" or "false" in any case. A missing or unparsable
                    // value leaves mobile false.
                    if(bool.TryParse(isMobile.Value,out tmpBool))
                        mobile = tmpBool;
                }
                if (boardType != null)
                {
                    // GPS broadcast is offered on MPCX28 and TVM onboard boards or on any device
                    // reporting itself mobile, and only when the gps licence option is valid.
                    if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_MPCX28 || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_TVM_ONBOARD) || mobile)
                    {
                        if (IonAPIConfiguration.IsLicOptionValid("gps"))
                            m_ConfigGpsBroadcast.Visibility = Visibility.Visible;
                    }
                }

                // network interfaces
                if (IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_INTEVO_ADV &&
                    IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_INTEVO_CMP &&
                    IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_INTEVO_MINI)
                {
                    // Unlike the interface checks, this board test does not exclude Cirrus server
                    // P102, so those products still get the misc ports section.
                    if (paramlist.HasComponent("system"))
                        m_ConfigMiscPorts.Visibility = Visibility.Visible;
                }
                if (paramlist.HasComponent("system.networkinterface_1"))
                {
                    // Appends the device-reported interface name to the title once. If the title
                    // is T and the name is "eth0", it becomes "T  -  eth0", and later results with
                    // the same name leave it alone. A different name would add a second suffix,
                    // because only the exact suffix is checked.
                    boardType = paramlist.Attribute("system.networkinterface_1.name");
                    if (boardType != null && !String.IsNullOrEmpty(boardType.Value)
                        && !m_ConfigNetIf1.SectionTitle.Contains("  -  " + boardType.Value))
                    {
                        m_ConfigNetIf1.SectionTitle = m_ConfigNetIf1.SectionTitle + "  -  " + boardType.Value;
                    }
                    // Any interface that is present also reveals the shared host name and NTP
                    // sections. Setting them visible again for each later interface has no further
                    // effect.
                    m_NetIf1.Active = true;

                    enabledNICs++;

                    m_ConfigNetIf1.Visibility = Visibility.Visible;

                    m_ConfigHostName.Visibility = Visibility.Visible;

                    m_ConfigNTP.Visibility = Visibility.Visible;
                }
                if (paramlist.HasComponent("system.networkinterface_2"))
                {
                    boardType = paramlist.Attribute("system.networkinterface_2.name");
                    if (boardType != null && !String.IsNullOrEmpty(boardType.Value)
                         && !m_ConfigNetIf2.SectionTitle.Contains("  -  " + boardType.Value))
                    {
                        m_ConfigNetIf2.SectionTitle = m_ConfigNetIf2.SectionTitle + "  -  " + boardType.Value;
                    }
                    m_NetIf2.Active = true;

                    enabledNICs++;

                    m_ConfigNetIf2.Visibility = Visibility.Visible;

                    m_ConfigHostName.Visibility = Visibility.Visible;

                    m_ConfigNTP.Visibility = Visibility.Visible;
                }
                // The brace that closes this block comes after the multiple-NIC step. The else-if
                // below therefore belongs to this board test and not to the null check on
                // paramlist, even though the indentation suggests otherwise.
                if (IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_INTEVO_ADV &&
                IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_INTEVO_CMP &&
                IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_INTEVO_MINI
                && !(IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CIRRUS_SERVER
                    && IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_P102)
                    )
                {
                // Interfaces 3 to 10 are handled one by one only on boards that got all ten IPv4
                // editors. On the other boards their settings are shown through the POE list
                // instead.
                if (paramlist.HasComponent("system.networkinterface_3"))
                {
                    boardType = paramlist.Attribute("system.networkinterface_3.name");
                    if (boardType != null && !String.IsNullOrEmpty(boardType.Value)
                         && !m_ConfigNetIf3.SectionTitle.Contains("  -  " + boardType.Value))
                    {
                        m_ConfigNetIf3.SectionTitle = m_ConfigNetIf3.SectionTitle + "  -  " + boardType.Value;
                    }
                    m_NetIf3.Active = true;

                    enabledNICs++;

                    m_ConfigNetIf3.Visibility = Visibility.Visible;

                    m_ConfigHostName.Visibility = Visibility.Visible;

                    m_ConfigNTP.Visibility = Visibility.Visible;
                }
                if (paramlist.HasComponent("system.networkinterface_4"))
                {
                    boardType = paramlist.Attribute("system.networkinterface_4.name");
                    if (boardType != null && !String.IsNullOrEmpty(boardType.Value)
                         && !m_ConfigNetIf4.SectionTitle.Contains("  -  " + boardType.Value))
                    {
                        m_ConfigNetIf4.SectionTitle = m_ConfigNetIf4.SectionTitle + "  -  " + boardType.Value;
                    }
                    m_NetIf4.Active = true;

                    enabledNICs++;

                    m_ConfigNetIf4.Visibility = Visibility.Visible;

                    m_ConfigHostName.Visibility = Visibility.Visible;

                    m_ConfigNTP.Visibility = Visibility.Visible;
                }
                if (paramlist.HasComponent("system.networkinterface_5"))
                {
                    boardType = paramlist.Attribute("system.networkinterface_5.name");
                    if (boardType != null && !String.IsNullOrEmpty(boardType.Value)
                         && !m_ConfigNetIf5.SectionTitle.Contains("  -  " + boardType.Value))
                    {
                        m_ConfigNetIf5.SectionTitle = m_ConfigNetIf5.SectionTitle + "  -  " + boardType.Value;
                    }
                    m_NetIf5.Active = true;

                    enabledNICs++;

                    m_ConfigNetIf5.Visibility = Visibility.Visible;

                    m_ConfigHostName.Visibility = Visibility.Visible;

                    m_ConfigNTP.Visibility = Visibility.Visible;
                }
                if (paramlist.HasComponent("system.networkinterface_6"))
                {
                    boardType = paramlist.Attribute("system.networkinterface_6.name");
                    if (boardType != null && !String.IsNullOrEmpty(boardType.Value)
                         && !m_ConfigNetIf6.SectionTitle.Contains("  -  " + boardType.Value))
                    {
                        m_ConfigNetIf6.SectionTitle = m_ConfigNetIf6.SectionTitle + "  -  " + boardType.Value;
                    }
                    m_NetIf6.Active = true;

                    enabledNICs++;

                    m_ConfigNetIf6.Visibility = Visibility.Visible;

                    m_ConfigHostName.Visibility = Visibility.Visible;

                    m_ConfigNTP.Visibility = Visibility.Visible;
                }
                if (paramlist.HasComponent("system.networkinterface_7"))
                {
                    boardType = paramlist.Attribute("system.networkinterface_7.name");
                    if (boardType != null && !String.IsNullOrEmpty(boardType.Value)
                         && !m_ConfigNetIf7.SectionTitle.Contains("  -  " + boardType.Value))
                    {
                        m_ConfigNetIf7.SectionTitle = m_ConfigNetIf7.SectionTitle + "  -  " + boardType.Value;
                    }
                    m_NetIf7.Active = true;

                    enabledNICs++;

                    m_ConfigNetIf7.Visibility = Visibility.Visible;

                    m_ConfigHostName.Visibility = Visibility.Visible;

                    m_ConfigNTP.Visibility = Visibility.Visible;
                }
                if (paramlist.HasComponent("system.networkinterface_8"))
                {
                    boardType = paramlist.Attribute("system.networkinterface_8.name");
                    if (boardType != null && !String.IsNullOrEmpty(boardType.Value)
                         && !m_ConfigNetIf8.SectionTitle.Contains("  -  " + boardType.Value))
                    {
                        m_ConfigNetIf8.SectionTitle = m_ConfigNetIf8.SectionTitle + "  -  " + boardType.Value;
                    }
                    m_NetIf8.Active = true;

                    enabledNICs++;

                    m_ConfigNetIf8.Visibility = Visibility.Visible;

                    m_ConfigHostName.Visibility = Visibility.Visible;

                    m_ConfigNTP.Visibility = Visibility.Visible;
                }
                if (paramlist.HasComponent("system.networkinterface_9"))
                {
                    boardType = paramlist.Attribute("system.networkinterface_9.name");
                    if (boardType != null && !String.IsNullOrEmpty(boardType.Value)
                            && !m_ConfigNetIf9.SectionTitle.Contains("  -  " + boardType.Value))
                    {
                        m_ConfigNetIf9.SectionTitle = m_ConfigNetIf9.SectionTitle + "  -  " + boardType.Value;
                    }
                    m_NetIf9.Active = true;

                    enabledNICs++;

                    m_ConfigNetIf9.Visibility = Visibility.Visible;

                    m_ConfigHostName.Visibility = Visibility.Visible;

                    m_ConfigNTP.Visibility = Visibility.Visible;
                }
                if (paramlist.HasComponent("system.networkinterface_10"))
                {
                    boardType = paramlist.Attribute("system.networkinterface_10.name");
                    if (boardType != null && !String.IsNullOrEmpty(boardType.Value)
                          && !m_ConfigNetIf10.SectionTitle.Contains("  -  " + boardType.Value))
                    {
                        m_ConfigNetIf10.SectionTitle = m_ConfigNetIf10.SectionTitle + "  -  " + boardType.Value;
                    }
                    m_NetIf10.Active = true;

                    enabledNICs++;

                    m_ConfigNetIf10.Visibility = Visibility.Visible;

                    m_ConfigHostName.Visibility = Visibility.Visible;

                    m_ConfigNTP.Visibility = Visibility.Visible;
                }
                // Once two or more interfaces are present, every existing editor is switched to
                // multiple-NIC mode. It is never switched back here if later results show fewer
                // interfaces.
                if (enabledNICs > 1)
                {
                    m_NetIf1.MultipleNicMode(true);
                    m_NetIf2.MultipleNicMode(true);
                    // This block only runs on boards where the pre-config handler created all ten
                    // editors, so none of these references is null at this point.
                    m_NetIf3?.MultipleNicMode(true);
                    m_NetIf4?.MultipleNicMode(true);
                    m_NetIf5?.MultipleNicMode(true);
                    m_NetIf6?.MultipleNicMode(true);
                    m_NetIf7?.MultipleNicMode(true);
                    m_NetIf8?.MultipleNicMode(true);
                    m_NetIf9?.MultipleNicMode(true);
                    m_NetIf10?.MultipleNicMode(true);
                }
            }
            else if (paramlist.HasComponent("system.networkinterface_3"))
            {
                // Reached on Intevo ADV, CMP and MINI boards and on Cirrus server P102 products. A
                // third interface is taken as the sign that the POE list holds entries worth
                // showing.
                m_ConfigNetIfPOE.Visibility = Visibility.Visible;
            }
                // static routes
                boardType = paramlist.Attribute("system.staticnetworkroute1");
                // The routes section is also hidden again on each result. A User-role login or a
                // missing route attribute collapses it even if an earlier result showed it.
                if (!m_IsUser && boardType != null)
                    m_ConfigRoutes.Visibility = Visibility.Visible;
                else
                    m_ConfigRoutes.Visibility = Visibility.Collapsed;

                // http
                if (paramlist.HasComponent("webserver"))
                {
                    // The Bonjour section is tied to the web server component and not checked on
                    // its own.
                    m_ConfigHttp.Visibility = Visibility.Visible;

                    m_ConfigBonjour.Visibility = Visibility.Visible;

                    IonAPIAttribute psia = paramlist.Attribute("webserver.enablepsia");
                    IonAPIAttribute genetecapi = paramlist.Attribute("webserver.enablegenetecapi");
                    // One of the two API switches is enough to show the API section.
                    if (psia != null || genetecapi != null)
                    {
                        m_ConfigApi.Visibility = Visibility.Visible;
                    }
                }

                // rtsp server
                if (paramlist.HasComponent("rtspserver"))
                {
                    // The multicast section is tied to the RTSP server component and not checked
                    // on its own.
                    m_ConfigRTSP.Visibility = Visibility.Visible;
                    m_ConfigMCast.Visibility = Visibility.Visible;
                }

                // rtsp client
                if (paramlist.HasComponent("rtspclientservice"))
                {
                    m_ConfigRTSPClient.Visibility = Visibility.Visible;
                }

                // SNMP config
                if (paramlist.HasComponent("snmp"))
                {
                    // The component alone is not enough. The snmp feature option must also be on,
                    // and when it is off the section is collapsed again.
                    if (UIController.GetInstance().System.IsFeatureOptionEnabled("snmp"))
                        m_ConfigSNMP.Visibility = Visibility.Visible;
                    else
                        m_ConfigSNMP.Visibility = Visibility.Collapsed;
                }

                // Pelreria EntraPass Web Host NET Binding config
                if (paramlist.Attribute("pelreria.entrapasswebnetbinding") != null)
                {
                    // This is the only section gated by a single pelreria attribute rather than a
                    // component, so other pelreria settings in the result do not reveal it.
                    m_ConfigEntraPassWeb.Visibility = Visibility.Visible;
                }

                // stream management (not available for Cirrus/Intevo)
                if (!IonAPIConfiguration.IsCirrusFamily && !IonAPIConfiguration.IsDecoderFamily && !IonAPIConfiguration.IsIntevoFamily
                    && paramlist.Attribute("system.streamingmtu") != null)
                {
                    // Streaming settings need the MTU attribute and a device outside the Cirrus,
                    // decoder and Intevo families.
                    m_ConfigStreaming.Visibility = Visibility.Visible;
                }

                //SMTP Configuration
                if (!IonAPIConfiguration.IsCirrusFamily && !IonAPIConfiguration.IsDecoderFamily)
                {
                    if (paramlist.Attribute("system.smtphost") != null)
                    {
                        // SMTP settings need the smtphost attribute and the notification feature
                        // option. Cirrus and decoder family devices always have the section
                        // collapsed, whatever the result holds.
                        if (UIController.GetInstance().System.IsFeatureOptionEnabled("notification"))
                            m_ConfigSmtp.Visibility = Visibility.Visible;
                        else
                            m_ConfigSmtp.Visibility = Visibility.Collapsed;
                    }
                }
                else
                    m_ConfigSmtp.Visibility = Visibility.Collapsed;
                }
        }

        /// <summary>
        /// The viewer scrolls by the raw wheel delta in device-independent units. A wheel notch
        /// away from the user usually gives a Delta of +120, which lowers VerticalOffset by 120 and
        /// scrolls the content up. Values past either end are clamped by the ScrollViewer.
        /// </summary>
        private void Network_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // handle this event here instead of at the Pivot Control level because scrollviewer will eat the event 
            // before the pivot can get to it
            m_SVNetwork.ScrollToVerticalOffset(m_SVNetwork.VerticalOffset - e.Delta);
        }
    }
}
