/*
 * Sets up the network-streaming settings panel. It labels its controls from the localized string
 * resources and binds each input to a configuration parameter key through the shared UIController
 * configuration. It also decides which of the two multicast sections are shown. Both sections
 * start collapsed. The enable section appears once a retrieved parameter list contains the
 * multicast-enable key, and the IGMP version section follows the state of the enable check box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigNetworkStreaming : UserControl
    {
        private string m_OriginalHostname = String.Empty;

        public ConfigNetworkStreaming()
        {
            InitializeComponent();

            // In design mode only the XAML is loaded: no labels are set, nothing is registered
            // with the configuration and no event is subscribed.
            if (!UIController.InDesignMode(this))
            {
                m_lblStreamingMtu.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_STREAMING_MTU;
                m_chkAddSpsPpsRtpMarker.Content = SilverIon.Resources.Strings.CFG_SECTION_NET_ADD_SPS_PPS_RTP_MARKER;
                m_chkStreamingJoinMulticastEnable.Content = SilverIon.Resources.Strings.CFG_SECTION_NET_STREAMING_JOIN_MULTICAST_ENABLE;
                m_lblStreamingJoinMulticastIgmpVer.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_STREAMING_JOIN_MULTICAST_IGMP_VER;

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox( m_txtStreamingMtu, "system.streamingmtu", IonAPIConfigUIElement.ParameterType.TEXT);
                // The check box is bound with the string pair "True" and "False" as the parameter
                // values it stands for.
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkAddSpsPpsRtpMarker, "system.addspsppsrtpmarker", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkStreamingJoinMulticastEnable, "system.streamingjoinmulticastenable", "True", "False");
                
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboStreamingJoinMulticastIgmpVer, "system.streamingjoinmulticastigmpver", null);

                // Both multicast rows stay hidden until the device reports the multicast-enable
                // parameter, so older parameter sets show neither.
                m_StreamingJoinMulticastEnable.Visibility = Visibility.Collapsed;
                m_StreamingJoinMulticastIgmpVer.Visibility = Visibility.Collapsed;

                // This handler is the only code here that makes the multicast-enable section
                // visible. Nothing here collapses it again afterwards.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
            }
        }

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // A result of any other type is ignored, and a parameter list without the key also
            // leaves the section collapsed.
            var parms = result as IonAPIResult_Paramlist;
            
            if (parms != null)
            {
                var streamingJoinMulticastEnableParam = parms.Attribute("system.streamingjoinmulticastenable");
                if (streamingJoinMulticastEnableParam != null)
                {
                    m_StreamingJoinMulticastEnable.Visibility = Visibility.Visible;
                }
            }
        }

        private void OnStreamingJoinMulticastEnableChecked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so both the unchecked and the indeterminate states
            // collapse the IGMP version section.
            m_StreamingJoinMulticastIgmpVer.Visibility = (m_chkStreamingJoinMulticastEnable.IsChecked == true) ? Visibility.Visible : Visibility.Collapsed;
        }
        
    }
}
