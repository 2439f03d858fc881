/*
 * Sets up the NVR configuration view, giving its embedded general section a localized title at run
 * time but not in the designer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigNVR : UserControl
    {
        public ConfigNVR()
        {
            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                m_ConfigNVRGeneral.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_GENERAL;
            }
        }
    }
}
