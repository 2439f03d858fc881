/*
 * Fills in the general NVR settings section at run time, leaving the designer untouched. It sets
 * localized text on the labels and the auto-add check box. It then hands the auto-add check box
 * and the user name and password text boxes to the shared Configuration object, each under its own
 * system key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigNVRGeneral : UserControl
    {
        public ConfigNVRGeneral()
        {
            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                m_lblNvrUser.Text = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_NVR_USER;
                m_lblNvrPass.Text = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_NVR_PASS;
                m_chkAutoAddEnabled.Content = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_NVR_AUTOADD;
                // The check box is registered with the strings True and False as its two values,
                // while the two text boxes use the TEXT parameter type.
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkAutoAddEnabled, "system.nvrautoadd", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtNvrUser, "system.nvrusername", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtNvrPass, "system.nvrpassword", IonAPIConfigUIElement.ParameterType.TEXT);
            }
        }
    }
}
