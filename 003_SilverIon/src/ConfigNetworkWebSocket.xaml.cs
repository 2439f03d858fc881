/*
 * Sets up the WebSocket network settings panel: it fills the labels from localized resources, then
 * registers the enable checkbox, port box and authentication combo with the controller's
 * configuration under "webserver." keys.
 */
using System.Windows;
using System.Windows.Controls;

namespace SilverIon
{
    public partial class ConfigNetworkWebSocket : UserControl
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public ConfigNetworkWebSocket()
        {
            // Must run first so the named controls exist before they are used below.
            InitializeComponent();            

            // Labels and registrations are skipped in the designer.
            if (!UIController.InDesignMode(this))
            {
                m_lblWSPort.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_WEBSOCKET_PORT;
                m_lblAuthentication.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_HTTP_AUTHMODE;
                m_chkWSEnabled.Content = SilverIon.Resources.Strings.CFG_SECTION_NET_WEBSOCKET__ENABLE;

                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboAuthentication, "webserver.websocketauthenticationmode", null);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkWSEnabled, "webserver.websocketenabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtWSPort, "webserver.websocketport", IonAPIConfigUIElement.ParameterType.TEXT);                
            }
        }      
    }
}
