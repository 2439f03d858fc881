/*
 * Hosts the event-database and scheduled-download configuration sections and only gives them their
 * localized titles once the XAML tree is built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigDataManagement : UserControl
    {
        public ConfigDataManagement()
        {
            InitializeComponent();

            m_ConfigEventDatabase.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_EVENT_DATABASE;
            m_ConfigScheduledDownload.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_SCHEDULED_DOWNLOADS;
        }
    }
}
