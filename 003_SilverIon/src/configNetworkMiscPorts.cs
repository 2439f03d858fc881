/*
 * Binds two check boxes to the "system.commandconsoleenabled" and "system.netlogsenabled"
 * attributes, passing the strings "True" and "False" as the two values, and sets their localized
 * labels.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigNetworkMiscPorts : UserControl
    {
        public ConfigNetworkMiscPorts()
        {
            InitializeComponent();

            // In design mode the labels and bindings are skipped.
            if (!UIController.InDesignMode(this))
            {
                m_lblEnableCommandConsole.Text = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_COMMANDCONSOLE_ENABLED;
                m_lblEnableNetLogs.Text = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_NETLOGS_ENABLED;

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnableCommandConsole, "system.commandconsoleenabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnableNetLogs, "system.netlogsenabled", "True", "False");
            }
        }
    }
}
