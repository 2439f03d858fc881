/*
 * Binds a single check box to the "rtspclientservice.sendrtcpreports" attribute using the values
 * "True" and "False", and sets its localized label; both steps are skipped in design mode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigNetworkRtspClient : UserControl
    {

        public ConfigNetworkRtspClient()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_lblSendRtcpReports.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_RTSP_SENDRTCPREPORTS;

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkSendRtcpReports, "rtspclientservice.sendrtcpreports", "True", "False");
            }
        }
    }
}
