/*
 * Localizes the RTSP server labels and registers the port, session timeout, authentication mode
 * combo box and RTCP report check box with the shared configuration controller, under
 * "rtspserver." parameter names.
 */
using System.Windows.Controls;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigNetworkRtsp : UserControl
    {
        public ConfigNetworkRtsp()
        {
            InitializeComponent();

		    // This is the same design-mode guard as the other settings controls, so the designer
		    // never reaches the controller singleton.
		    if (!UIController.InDesignMode(this))
            {
                //Localization
                m_lblPort.Text = Strings.CFG_SECTION_NET_RTSP_PORT;
                m_lblSessionTimeout.Text = Strings.CFG_SECTION_NET_RTSP_SESSIONTIMEOUT;
                m_lblAuthentication.Text = Strings.CFG_SECTION_NET_RTSP_AUTHMODE;
                m_lblSendRtcpReports.Text = Strings.CFG_SECTION_NET_RTSP_SENDRTCPREPORTS;

                //Register UI
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPort, "rtspserver.port", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtSessionTimeout, "rtspserver.sessiontimeout", IonAPIConfigUIElement.ParameterType.TEXT);
                // Passes null as the third argument, where the SNMP combo boxes pass an
                // IonAPIConstants list.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboAuthentication, "rtspserver.authenticationmode", null);
                // The check box is registered with the strings "True" and "False" as its two
                // parameter values.
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkSendRtcpReports, "rtspserver.sendrtcpreports", "True", "False");
            }
        }
    }
}
