/*
 * Builds the scheduled-download settings panel. Labels and hints come from the localized string
 * resources, and four text boxes are bound as plain text parameters to scheduled-download
 * configuration keys through the shared UIController configuration. At the end of construction the
 * maximum-concurrent-downloads and reserved-storage sections are collapsed, though their text
 * boxes remain registered.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigScheduledDownloadGeneral : UserControl
    {
        public ConfigScheduledDownloadGeneral()
        {
            // No design-mode check is made here, so the resources and the controller are used even
            // when the designer creates the control.
            InitializeComponent();
            
            m_lblBasePath.Text = SilverIon.Resources.Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_BASE_PATH;
            m_lblHint.Text     = SilverIon.Resources.Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_HINT;
                        
            m_lblMaxConcurrentDownloads.Text     = SilverIon.Resources.Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_MAX_CONCURRENT_DOWNLOADS;
            m_lblMaxConcurrentDownloadsHint.Text = SilverIon.Resources.Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_RESERVED_SIZE_HINT;
            
            m_lblReservedStorageSize.Text  = SilverIon.Resources.Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_RESERVED_SIZE;
            m_lblReservedSizeHint.Text     = SilverIon.Resources.Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_RESERVED_SIZE_HINT;
            m_lblCurrentStorageSize.Text   = SilverIon.Resources.Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_CURRENT_SIZE;
            
            // Each registration ties a text box to one configuration key, so the base path,
            // download limit and storage sizes are read and written as text.
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                m_txtBasePath, "scheduleddownload.basepath", IonAPIConfigUIElement.ParameterType.TEXT);

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                m_txtMaxConcurrentDownloads, "scheduleddownload.maxconcurrentdownloads", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                m_txtReservedStorageSize, "scheduleddownload.reservedstoragesize", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                m_txtCurrentStorageSize, "scheduleddownload.currentstoragesize", IonAPIConfigUIElement.ParameterType.TEXT);

            // Collapsing a section only hides it. Its text box was registered above and stays
            // bound to its key.
            m_sectionMaxConcurrentDownloads.Visibility = System.Windows.Visibility.Collapsed;
            m_sectionReservedStorageSize.Visibility    = System.Windows.Visibility.Collapsed;
        }
    }
}
