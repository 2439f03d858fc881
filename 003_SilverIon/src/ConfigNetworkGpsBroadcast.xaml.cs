/*
 * Fills the GPS broadcast labels from localized strings, then binds the controls to their
 * system.gps parameters, all of it skipped in the designer. The enable checkbox is registered with
 * True and False as its values. The interval and port boxes are registered as plain TEXT rather
 * than a numeric type, and the interface combo box gets null as its third argument. No event
 * handlers are attached, and this control keeps no state of its own.
 */
using System.Windows;
using System.Windows.Controls;

using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigNetworkGpsBroadcast : UserControl
    {
        public ConfigNetworkGpsBroadcast()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_chkEnable.Content = Strings.CFG_SECTION_SYSTEM_GPS_BROADCAST_ENABLE;
                m_lblInterval.Text = Strings.CFG_SECTION_SYSTEM_GPS_BROADCAST_INTERVAL;
                m_lblInterface.Text = Strings.CFG_SECTION_SYSTEM_GPS_BROADCAST_INTERFACE;
                m_lblPort.Text = Strings.CFG_SECTION_SYSTEM_GPS_BROADCAST_PORT;

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(
                                                        m_chkEnable, "system.gps.broadcastenabled", "True", "False");

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                                                        m_txtInterval, "system.gps.broadcastinterval", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                                                        m_cboInterface, "system.gps.broadcastinterface", null);

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                                                        m_txtPort, "system.gps.broadcastport", IonAPIConfigUIElement.ParameterType.TEXT);
            }
        }
    }
}
