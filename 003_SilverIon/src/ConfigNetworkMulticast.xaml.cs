/*
 * Binds the three multicast settings to their text boxes. After a configuration set that changed
 * the start address or start port, it asks the device again for each video and audio input's
 * multicast address and port. m_McastChange carries that fact across the events: ConfigModified
 * raises it, and AfterConfigSet or ConfigCancel clears it, so a cancelled edit triggers no reload.
 * The boxes are registered with the shared Configuration object by parameter name; this control
 * itself only sets the labels.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Text;

namespace SilverIon
{
    public partial class ConfigNetworkMulticast : UserControl
    {
        #region Private Variables

        /// <summary>
        /// True from a change to the start address or start port until the next set or cancel.
        /// </summary>
        private bool m_McastChange;

        #endregion

        #region Public Methods
        public ConfigNetworkMulticast()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_lblMcastStartIP.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_MCAST_STARTIP;
                m_lblMcastTTL.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_MCAST_TTL;
                m_lblMcastStartPort.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_MCAST_STARTPORT;

                // Only the start address is typed as an IP address; port and TTL are registered as
                // UNKNOWN.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMcastStartIP,
                        "system.multicaststartipaddress", IonAPIConfigUIElement.ParameterType.IPADDRESS);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMcastStartPort, 
                        "system.multicaststartport", IonAPIConfigUIElement.ParameterType.UNKNOWN);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMcastTTL,
                        "system.multicastttl", IonAPIConfigUIElement.ParameterType.UNKNOWN);

                UIController.GetInstance().Configuration.ConfigModified += new UIController_ConfigModified_EventHandler(Configuration_ConfigModified);
                UIController.GetInstance().Configuration.AfterConfigSet += new UIController_AfterConfigSet_EventHandler(Configuration_AfterConfigSet);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);
            }
        }

        void Configuration_ConfigModified(string attributeName)
        {
            // A TTL edit does not raise the flag, so changing only the TTL causes no reload of the
            // per-stream settings.
            if ("system.multicaststartipaddress" == attributeName || "system.multicaststartport" == attributeName)
            {
                m_McastChange = true;
            }
        }

        void Configuration_AfterConfigSet(IonAPIResult result, System.Collections.Generic.List<bool> errors)
        {
            if (m_McastChange == true)
            {
                //Videoinput and audioinput components need to have their multicast parameters changed
                //in response to a change in the multicaststartipaddress global parameter on the IONVideo device.
                //This is the preferred approach, since it keeps configuration-specific information on the IONVideo
                //device. (Alternatively, multicast ip addresses could be determined by the browser-based GUI
                //implementation; however, this would be more error-prone and confusing to a user or integrator, and
                //would require a more complicated implementation.)
                StringBuilder builder = new StringBuilder();
                // The request is one comma-joined string of wildcard paths: address and port for
                // the h264, h265 and mjpeg video streams, plus those of the audio codec, eight
                // paths in all.
                builder.Append("videoinput_*:*.h264_*.multicastipaddress");
                builder.Append(",");
                builder.Append("videoinput_*:*.h265_*.multicastipaddress");
                builder.Append(",");
                builder.Append("videoinput_*:*.mjpeg_*.multicastipaddress");
                builder.Append(",");
                builder.Append("videoinput_*:*.h264_*.multicastport");
                builder.Append(",");
                builder.Append("videoinput_*:*.h265_*.multicastport");
                builder.Append(",");
                builder.Append("videoinput_*:*.mjpeg_*.multicastport");
                builder.Append(",");
                builder.Append("audioinput_*:*.codec.multicastipaddress");
                builder.Append(",");
                builder.Append("audioinput_*:*.codec.multicastport");

                // Issued from the after-set event, so the request follows the set that carried the
                // new start values.
                UIController.GetInstance().Configuration.GetConfigForComponent(builder.ToString());
            }
            // Cleared after every set, whether or not the reload ran and whatever the errors list
            // holds.
            m_McastChange = false;
        }

        /// <summary>
        /// Discarding the edit also drops the pending reload.
        /// </summary>
        void Configuration_ConfigCancel()
        {
            m_McastChange = false;
        }
        #endregion
    }
}
