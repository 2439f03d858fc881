/*
 * Keyscan page that titles its import section from localized strings, doing so in design mode as
 * well.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media.Animation;
using System.Windows.Ink;

namespace SilverIon
{
    public partial class ConfigKeyscan : UserControl
    {
        public ConfigKeyscan()
        {
            InitializeComponent();
            m_ConfigKeyscanImport.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_KEYSCAN_IMPORT;
        }
    }
}
