/*
 * Builds the IPv4 settings panel for one network interface and keeps it in step with the shared
 * configuration cache. The constructor labels every control and registers each one with the
 * configuration controller under a key made of the interface path and an attribute suffix. It then
 * calls UpdateView, which hides rows whose key is not in the cache, picks the user name and
 * passkey labels, and sets the link status text. UpdateView runs again whenever the host sets
 * Active to true. Automatic_Changed enables or disables the address and DNS boxes from the three
 * automatic check boxes. In design mode none of the labelling, registration or cache reading
 * happens.
 */
using System.Windows;
using System.Windows.Controls;
using SilverIon.Resources;

namespace SilverIon
{
    /// <summary>
    /// IPv4 settings of one network interface. componentName is the interface path such as
    /// "system.networkinterface_N"; every key is built by appending to it. Rows the interface does
    /// not report are hidden, so wired and wireless interfaces share the panel.
    /// </summary>
    public partial class ConfigNetworkIPv4 : UserControl
    {
        /// <summary>
        /// Prefix of every key. Each key is this string followed directly by an attribute constant,
        /// with nothing inserted between them.
        /// </summary>
        private string m_Component;
        /// <summary>
        /// Only stored here. Reading it has no side effect; the refresh happens in the setter.
        /// </summary>
        private bool m_Active;

        /// <summary>
        /// Runs neither InitializeComponent nor any registration, so an instance made this way has
        /// no named child controls.
        /// </summary>
        private ConfigNetworkIPv4()
        {
        }

        public ConfigNetworkIPv4(string componentName)
        {
            // Creates the named controls from the markup. The code below reads and writes them, so
            // this call has to come first.
            InitializeComponent();
            m_Component = componentName;

            // In the designer the controls keep their markup defaults, and nothing touches the
            // configuration controller or its cache.
            if (!UIController.InDesignMode(this))
            {
                m_lblNicSpeed.Text = Strings.CFG_SECTION_NET_NIC_SPEED;
                m_lblCurrentNicSpeed.Text = Strings.CFG_SECTION_NET_CURRENT_NIC_SPEED;
                m_chkDhcp.Content = Strings.CFG_SECTION_NET_IPV4_DHCP;
                m_lblIpAddress.Text = Strings.CFG_SECTION_NET_IPV4_IPADDR;
                m_lblSubnet.Text = Strings.CFG_SECTION_NET_IPV4_SUBNET;
                m_lblGateway.Text = Strings.CFG_SECTION_NET_IPV4_GATEWAY;
                m_lblGatewayWarn.Text = Strings.CFG_SECTION_NET_IPV4_GATEWAY_WARN;
                m_chkAutoDns.Content = Strings.CFG_SECTION_NET_IPV4_AUTO_DNS;
                m_lblDns1.Text = Strings.CFG_SECTION_NET_IPV4_DNS1;
                m_lblDns2.Text = Strings.CFG_SECTION_NET_IPV4_DNS2;
                m_chkAutoDomain.Content = Strings.CFG_SECTION_NET_AUTO_SEARCH_DOMAIN;
                m_lblDomain.Text = Strings.CFG_SECTION_NET_IPV4_DNSDOMAIN;
                m_chkDhcpServer.Content = Strings.CFG_SECTION_NET_DHCP_SERVER_ENABLED;
                m_lblWireless.Text = Strings.CFG_SECTION_NET_WIRELESS;
                m_chkAccessPoint.Content = Strings.CFG_SECTION_NET_ACCESSPOINT;
                m_lblAccessPointChannel.Text = Strings.CFG_SECTION_NET_ACCESSPOINT_CHANNEL;
                m_lblSsid.Text = Strings.CFG_SECTION_NET_SSID;
                m_lblAuthentication.Text = Strings.CFG_SECTION_NET_AUTHENTICATION;
                m_chk8021x.Content = Strings.CFG_SECTION_NET_USE_8021X;
                m_lblEapMethod.Text = Strings.CFG_SECTION_NET_8021X_EAPMETHOD;

                // Each control is tied to one full key. Check boxes write "True" or "False". Text
                // boxes carry a parameter type, IPADDRESS for addresses and TEXT for names. Combo
                // boxes take either a table of possible values or null.
                UIController_Config config = UIController.GetInstance().Configuration;
                config.RegisterUIElement_ComboBox(m_cboNicSpeed, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_NIC_SPEED, null);
                config.RegisterUIElement_TextBlock(m_txtCurrentNicSpeed, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_CURRENT_NIC_SPEED);
                // The "True"/"False" strings written here are the same form IsTrue parses later.
                // An interface that reports "True" shows as checked.
                config.RegisterUIElement_CheckBox(m_chkDhcp, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_DHCPENABLED, "True", "False");
                config.RegisterUIElement_TextBox(m_txtIpAddress, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_IPADDRESS, IonAPIConfigUIElement.ParameterType.IPADDRESS);
                config.RegisterUIElement_TextBox(m_txtSubnet, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_SUBNET, IonAPIConfigUIElement.ParameterType.IPADDRESS);
                config.RegisterUIElement_TextBox(m_txtGateway, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_GATEWAY, IonAPIConfigUIElement.ParameterType.IPADDRESS);
                config.RegisterUIElement_CheckBox(m_chkAutoDns, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_AUTODNS, "True", "False");
                config.RegisterUIElement_TextBox(m_txtDns1, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_DNSPRIM, IonAPIConfigUIElement.ParameterType.IPADDRESS);
                config.RegisterUIElement_TextBox(m_txtDns2, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_DNSSECOND, IonAPIConfigUIElement.ParameterType.IPADDRESS);
                config.RegisterUIElement_CheckBox(m_chkAutoDomain, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_AUTODOMAIN, "True", "False");
                config.RegisterUIElement_TextBox(m_txtDomain, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_DOMAIN, IonAPIConfigUIElement.ParameterType.TEXT);
                config.RegisterUIElement_CheckBox(m_chkDhcpServer, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_DHCPSERVERENABLED, "True", "False");
                config.RegisterUIElement_CheckBox(m_chkAccessPoint, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_ACCESSPOINT, "True", "False");
                config.RegisterUIElement_ComboBox(m_cboAccessPointChannel, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_ACCESSPOINT_CHANNEL, null);
                config.RegisterUIElement_TextBox(m_txtSsid, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_SSID, IonAPIConfigUIElement.ParameterType.TEXT);
                config.RegisterUIElement_ComboBox(m_cboAuthentication, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_AUTH_MODE, IonAPIConstants.POSSIBLE_WIRELESS_AUTH_MODE);
                config.RegisterUIElement_CheckBox(m_chk8021x, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_USE8021X, "True", "False");
                config.RegisterUIElement_ComboBox(m_cboEapMethod, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_EAP_METHOD, IonAPIConstants.POSSIBLE_EAP_METHOD);
                config.RegisterUIElement_TextBox(m_txtUsername, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_USERNAME, IonAPIConfigUIElement.ParameterType.TEXT);
                // The passkey uses a password box rather than a text box, registered with the TEXT
                // parameter type.
                config.RegisterUIElement_PasswordBox(m_pswPasskey, m_Component + IonAPIConstants.ATTRIBUTE_NAME_NETIF_PASSKEY, IonAPIConfigUIElement.ParameterType.TEXT);

                // Reads the cache as it is at construction. If nothing has been cached for this
                // interface yet, every row collapses and the status is empty until Active is set.
                UpdateView();
            }
        }

        /// <summary>
        /// Set by the host each time a parameter list reports this interface; the rows and the
        /// link status are then refreshed from the cache.
        /// </summary>
        public bool Active
        {
            get { return m_Active; }
            set
            {
                // Setting false only stores the flag. Setting true refreshes every time, even if
                // the flag was already true.
                m_Active = value;
                if (m_Active)
                {
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// With more than one interface shown, the gateway warning is displayed.
        /// </summary>
        public void MultipleNicMode(bool multipleNics)
        {
            // With one interface the warning takes no space (Collapsed rather than Hidden).
            m_lblGatewayWarn.Visibility = multipleNics ? Visibility.Visible : Visibility.Collapsed;
        }

        private IonAPIAttribute Attribute(string attribute)
        {
            // A null result means the interface does not report that key. ShowIfPresent, the
            // wireless test and the status logic all rely on that.
            return IonAPIResult_Paramlist.AttributeFromCache(m_Component + attribute);
        }

        private void ShowIfPresent(UIElement element, string attribute)
        {
            // Presence alone decides visibility. A key reported with an empty value still shows
            // its row.
            element.Visibility = (Attribute(attribute) != null) ? Visibility.Visible : Visibility.Collapsed;
        }

        private static bool IsTrue(IonAPIAttribute attribute)
        {
            bool value;
            // bool.TryParse ignores case, so "True" and "true" give true. "False", "1", an empty
            // value or a null value all give false.
            return bool.TryParse(attribute.Value, out value) && value;
        }

        private void UpdateView()
        {
            // Each row is shown or hidden on its own key. A wired interface that reports no
            // wireless keys ends up with only the address and DNS rows.
            ShowIfPresent(m_grdNicSpeed, IonAPIConstants.ATTRIBUTE_NAME_NETIF_NIC_SPEED);
            ShowIfPresent(m_grdCurrentNicSpeed, IonAPIConstants.ATTRIBUTE_NAME_NETIF_CURRENT_NIC_SPEED);
            ShowIfPresent(m_chkDhcp, IonAPIConstants.ATTRIBUTE_NAME_NETIF_DHCPENABLED);
            ShowIfPresent(m_grdIpAddress, IonAPIConstants.ATTRIBUTE_NAME_NETIF_IPADDRESS);
            ShowIfPresent(m_grdSubnet, IonAPIConstants.ATTRIBUTE_NAME_NETIF_SUBNET);
            ShowIfPresent(m_grdGateway, IonAPIConstants.ATTRIBUTE_NAME_NETIF_GATEWAY);
            ShowIfPresent(m_chkAutoDns, IonAPIConstants.ATTRIBUTE_NAME_NETIF_AUTODNS);
            ShowIfPresent(m_grdDns1, IonAPIConstants.ATTRIBUTE_NAME_NETIF_DNSPRIM);
            ShowIfPresent(m_grdDns2, IonAPIConstants.ATTRIBUTE_NAME_NETIF_DNSSECOND);
            ShowIfPresent(m_chkAutoDomain, IonAPIConstants.ATTRIBUTE_NAME_NETIF_AUTODOMAIN);
            ShowIfPresent(m_grdDomain, IonAPIConstants.ATTRIBUTE_NAME_NETIF_DOMAIN);
            ShowIfPresent(m_chkDhcpServer, IonAPIConstants.ATTRIBUTE_NAME_NETIF_DHCPSERVERENABLED);
            // The whole wireless section depends on the SSID key alone. The rows inside it are
            // still toggled on their own keys below.
            ShowIfPresent(m_spWireless, IonAPIConstants.ATTRIBUTE_NAME_NETIF_SSID);
            ShowIfPresent(m_chkAccessPoint, IonAPIConstants.ATTRIBUTE_NAME_NETIF_ACCESSPOINT);
            ShowIfPresent(m_grdAccessPointChannel, IonAPIConstants.ATTRIBUTE_NAME_NETIF_ACCESSPOINT_CHANNEL);
            ShowIfPresent(m_grdAuthentication, IonAPIConstants.ATTRIBUTE_NAME_NETIF_AUTH_MODE);
            ShowIfPresent(m_chk8021x, IonAPIConstants.ATTRIBUTE_NAME_NETIF_USE8021X);
            ShowIfPresent(m_grdEapMethod, IonAPIConstants.ATTRIBUTE_NAME_NETIF_EAP_METHOD);
            ShowIfPresent(m_grdUsername, IonAPIConstants.ATTRIBUTE_NAME_NETIF_USERNAME);
            ShowIfPresent(m_grdPasskey, IonAPIConstants.ATTRIBUTE_NAME_NETIF_PASSKEY);

            // The user name and passkey serve the wireless link, else the 802.1X login.
            bool wireless = Attribute(IonAPIConstants.ATTRIBUTE_NAME_NETIF_SSID) != null;
            // Both labels follow the same SSID test as the wireless section, so they always agree
            // with whether that section is shown.
            m_lblUsername.Text = wireless ? Strings.CFG_SECTION_NET_USERNAME : Strings.CFG_SECTION_NET_8021X_ID;
            m_lblPasskey.Text = wireless ? Strings.CFG_SECTION_NET_PASSKEY : Strings.CFG_SECTION_NET_8021X_PASSWORD;

            IonAPIAttribute enabled = Attribute(IonAPIConstants.ATTRIBUTE_NAME_NETIF_ENABLED);
            IonAPIAttribute connected = Attribute(IonAPIConstants.ATTRIBUTE_NAME_NETIF_CONNECTED);
            // Order matters. An interface reported as disabled shows "disabled" whatever its
            // connected value. A missing enabled key counts as enabled. Example: enabled missing
            // and connected "False" on an interface with an SSID gives the wireless-disconnected
            // text.
            if (enabled != null && !IsTrue(enabled))
                m_lblStatus.Text = Strings.CFG_SECTION_NET_IPV4_NIC_DISABLED;
            else if (connected == null)
                m_lblStatus.Text = string.Empty;
            else if (IsTrue(connected))
                m_lblStatus.Text = Strings.CFG_SECTION_NET_IPV4_NIC_CONNECTED;
            else
                m_lblStatus.Text = wireless ? Strings.CFG_SECTION_NET_IPV4_WIRELESS_DISCONNECTED : Strings.CFG_SECTION_NET_IPV4_NIC_DISCONNECTED;
        }

        /// <summary>
        /// Addresses are edited only without DHCP, DNS servers and domain only when not obtained
        /// automatically.
        /// </summary>
        private void Automatic_Changed(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool. Comparing with true treats an indeterminate DHCP box
            // as unchecked, which leaves the address boxes editable.
            bool dhcp = m_chkDhcp.IsChecked == true;
            m_txtIpAddress.IsEnabled = !dhcp;
            m_txtSubnet.IsEnabled = !dhcp;
            m_txtGateway.IsEnabled = !dhcp;
            // With != true, an unchecked or indeterminate auto-DNS box enables both DNS boxes;
            // only a checked one locks them.
            m_txtDns1.IsEnabled = m_chkAutoDns.IsChecked != true;
            m_txtDns2.IsEnabled = m_chkAutoDns.IsChecked != true;
            m_txtDomain.IsEnabled = m_chkAutoDomain.IsChecked != true;
        }
    }
}
