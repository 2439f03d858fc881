/*
 * Sets the titles of the two embedded discovery sections from localized resource strings when the
 * control runs outside the designer; in design mode the XAML titles remain.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigDiscovery : UserControl
    {
        public ConfigDiscovery()
        {
            InitializeComponent();

            if (UIController.InDesignMode(this) == false)
            {
                m_ConfigUnitDiscovery.SectionTitle = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY;
                m_ConfigDiscoveryConnection.SectionTitle = Strings.CFG_SECTION_DISCOVERY_CONNECTION;
            }
        }
    }
}
