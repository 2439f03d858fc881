/*
 * Localizes the SNMP agent settings and registers the port, version check boxes, community
 * strings, authentication and privacy methods and the privacy passphrase with the shared
 * configuration controller. It keeps the privacy method and passphrase controls enabled only while
 * the authentication method is not the first entry. That rule is checked again when parameters are
 * retrieved, when a configuration edit is canceled and when the authentication selection changes,
 * since each of these can change the selected index.
 */
using System.Windows.Controls;
using SilverIon.Resources;
using System.Windows;

namespace SilverIon
{
    public partial class ConfigNetworkSnmp : UserControl
    {
        public ConfigNetworkSnmp()
        {
            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                //Localization
                m_lblAgentPort.Text = Strings.CFG_SECTION_NET_SNMP_PORT;
                m_lblEnabled.Text = Strings.CFG_SECTION_NET_SNMP_ENABLED;
                m_chkV1Enabled.Content = Strings.CFG_SECTION_NET_SNMP_V1ENABLED;
                m_chkV2Enabled.Content = Strings.CFG_SECTION_NET_SNMP_V2ENABLED;
                m_chkV3Enabled.Content = Strings.CFG_SECTION_NET_SNMP_V3ENABLED;
                m_lblReadCommunity.Text = Strings.CFG_SECTION_NET_SNMP_READ_COMMUNITY;
                m_lblWriteCommunity.Text = Strings.CFG_SECTION_NET_SNMP_WRITE_COMMUNITY;
                m_lblV3Security.Text = Strings.CFG_SECTION_NET_SNMP_V3SECURITY;
                m_lblUsers.Text = Strings.CFG_SECTION_NET_SNMP_USERS;
                m_chkAllowAdminUsers.Content = Strings.CFG_SECTION_NET_SNMP_ALLOWADMINUSERS;
                m_chkPasswords.Content = Strings.CFG_SECTION_NET_SNMP_PASSWORDS;
                m_lblAuthenticationMethod.Text = Strings.CFG_SECTION_NET_SNMP_AUTH_METHOD;
                m_lblPrivacyMethod.Text = Strings.CFG_SECTION_NET_SNMP_PRIVACY_METHOD;
                m_lblPrivacyPassphrase.Text = Strings.CFG_SECTION_NET_SNMP_PRIVACY_PASSPHRASE;
                // The admin-users and passwords check boxes are forced on and disabled, and they
                // are not registered with the controller, so they only show a fixed setting.
                m_chkAllowAdminUsers.IsChecked = true;
                m_chkAllowAdminUsers.IsEnabled = false;
                m_chkPasswords.IsChecked = true;
                m_chkPasswords.IsEnabled = false;

                //Register UI
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtAgentPort, "snmp.agentport", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkV1Enabled, "snmp.snmpv1enabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkV2Enabled, "snmp.snmpv2enabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkV3Enabled, "snmp.snmpv3enabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtReadCommunity, "snmp.readcommunity", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtWriteCommunity, "snmp.writecommunity", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboAuthenticationMethod, "snmp.authenticationmethod", IonAPIConstants.POSSIBLE_SNMP_AUTHMETHOD);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboPrivacyMethod, "snmp.privacymethod", IonAPIConstants.POSSIBLE_SNMP_PRIVACYMETHOD);
                // The passphrase is entered in a PasswordBox, so it has its own registration call
                // rather than the text box one.
                UIController.GetInstance().Configuration.RegisterUIElement_PasswordBox(m_pswPrivacyPassphrase, "snmp.privacypassphrase", IonAPIConfigUIElement.ParameterType.TEXT);
                m_cboAuthenticationMethod.SelectionChanged += new SelectionChangedEventHandler(OnAuthenticationMethodSelectionChanged);
                // These handlers attach to events on the controller singleton, so the
                // configuration object holds a reference to this control for as long as the
                // subscription lasts.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(OnConfigParamsRetrieved);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(OnConfigCancel);
            }
        }

        /// <summary>
        /// The result is not inspected. Any retrieval triggers a recheck of the enabled state.
        /// </summary>
        private void OnConfigParamsRetrieved(IonAPIResult result)
        {
            UpdateUI();
        }

        private void OnConfigCancel()
        {
            UpdateUI();
        }

        private void OnAuthenticationMethodSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// The constructor does not call this, so the enabled state is only set once one of the
        /// three events fires. Index 0 disables both privacy controls. Any other index enables
        /// them, including -1 when nothing is selected; for example, index 2 enables them and index
        /// 0 disables them.
        /// </summary>
        private void UpdateUI()
        {
            bool bEnable = m_cboAuthenticationMethod.SelectedIndex != 0;
            m_cboPrivacyMethod.IsEnabled = bEnable;
            m_pswPrivacyPassphrase.IsEnabled = bEnable;
        }
    }
}
