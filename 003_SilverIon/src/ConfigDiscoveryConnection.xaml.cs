/*
 * Sets localized labels and binds the controls to two "unitmanagement" parameters, only when the
 * control runs outside the designer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigDiscoveryConnection : UserControl
    {
        public ConfigDiscoveryConnection()
        {
            InitializeComponent();

            if (UIController.InDesignMode(this) == false)
            {
                m_lblHint.Text = Strings.CFG_SECTION_DISCOVERY_CONNECTION_HINT;
                m_lblSyncUnitTime.Text = Strings.CFG_SECTION_DISCOVERY_SYNCUNITTIME;
                m_lblDeviceEventRetention.Text = Strings.CFG_SECTION_DISCOVERY_DEVRETENTION;

                // The check box is tied to "unitmanagement.syncunittime" with "True" and "False"
                // as the parameter strings for its two states; the retention box takes free text.
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkSyncUnitTime, "unitmanagement.syncunittime", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDeviceEventRetention, "unitmanagement.deviceeventretention", IonAPIConfigUIElement.ParameterType.TEXT);
            }
        }
    }
}
