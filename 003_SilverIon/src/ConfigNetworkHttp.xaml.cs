/*
 * Binds the HTTP and HTTPS ports, the authentication mode and the two HTTPS checkboxes to their
 * webserver parameters. It also keeps the HTTPS-only checkbox out of view while HTTPS is off.
 * Visibility is driven from two places: the parameter-list handler hides HTTPS-only when the
 * loaded webserver.usehttps is false, and the HTTPS checkbox handler shows or hides it as the user
 * toggles.
 */
using System.Windows;
using System.Windows.Controls;

using SilverIon.Resources;


namespace SilverIon
{
    public partial class ConfigNetworkHttp : UserControl
    {
        public ConfigNetworkHttp()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_lblHttpPort.Text = Strings.CFG_SECTION_NET_HTTP_PORT;
                m_lblHttpsPort.Text = Strings.CFG_SECTION_NET_HTTPS_PORT;
                m_lblAuthentication.Text = Strings.CFG_SECTION_NET_HTTP_AUTHMODE;
                m_chkSSL.Content = Strings.CFG_SECTION_NET_HTTP_HTTPS;
                m_chkSSLOnly.Content = Strings.CFG_SECTION_NET_HTTP_HTTPSONLY;

                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                                                        m_cboAuthentication, "webserver.authenticationmode", null);

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(
                                                        m_chkSSL, "webserver.usehttps", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(
                                                        m_chkSSLOnly, "webserver.accepthttpsonly", "True", "False");

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                        m_txtHttpPort, "webserver.port", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                        m_txtHttpsPort, "webserver.sslport", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(
                                                        this.Configuration_ParamlistResult);
            }
        }

        /// <summary>
        /// Only ever collapses the HTTPS-only box and never makes it visible, so a later list with
        /// usehttps True leaves it as it was. Convert.ToBoolean accepts True or False in any letter
        /// case and throws FormatException on other text.
        /// </summary>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (null != paramlist)
            {
                IonAPIAttribute useHTTPSAttr = paramlist.Attribute("webserver.usehttps");
                if (null != useHTTPSAttr)
                {
                    bool useHTTPS = System.Convert.ToBoolean(useHTTPSAttr.Value);
                    if (false == useHTTPS)
                    {
                        m_chkSSLOnly.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the sender rather than m_chkSSL, so a sender that is not a CheckBox is ignored.
        /// </summary>
        private void m_chkSSL_CheckedChanged(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;
            if (null != checkbox)
            {
                // IsChecked is a nullable bool, so an indeterminate box (null) takes the else
                // branch and hides HTTPS-only without clearing it. Only an explicit false unticks
                // it.
                if (true == checkbox.IsChecked)
                {
                    // HTTPS Checked, show HTTPS Only
                    m_chkSSLOnly.Visibility = Visibility.Visible;
                }
                else
                {
                    // Not checked, hide HTTPS Only, and ensure HTTPS Only is not checked
                    m_chkSSLOnly.Visibility = Visibility.Collapsed;
                    if (false == checkbox.IsChecked)
                    {
                        m_chkSSLOnly.IsChecked = false;
                    }
                }
            }
        }
    }
}
