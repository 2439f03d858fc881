/*
 * Lets the user pick a data source discovery type from a combo box and keeps the configuration
 * attribute internal.datasourcediscoverytype set to the chosen entry's key. The constructor fills
 * the list from IonAPIConstants.POSSIBLE_DISCOVERY_TYPE, preselects the first entry and adds the
 * attribute. Only after that does it raise m_IsInitialized, and from then on SelectionChanged
 * overwrites the attribute's value. The attribute must exist before the handler acts, because the
 * handler looks it up rather than adding it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using SilverIon.Resources;

namespace SilverIon.Discovery
{
    public partial class SourceSelectionView : DiscoveryPage
    { 
        private bool m_IsInitialized = false;
  
        public SourceSelectionView()
        {
            // cache the page...
            NavigationCacheMode = System.Windows.Navigation.NavigationCacheMode.Required;

            InitializeComponent();

            // Initialize component's display...
            m_SelectDataSourceTextBlock.Text = Strings.CFG_SECTION_DATASOURCE_SELECT_TYPE;

            // Each entry shows the dictionary value and keeps the key in Tag; the key is what gets
            // written to the configuration.
            foreach (KeyValuePair<string, string> dataSourceType in IonAPIConstants.POSSIBLE_DISCOVERY_TYPE)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = dataSourceType.Value;
                item.Tag = dataSourceType.Key;
                m_DataSourceType.Items.Add( item );
            }

            // Item 0 is read right after this, so the dictionary must hold at least one discovery
            // type.
            m_DataSourceType.SelectedIndex = 0;

            IonAPIConfiguration.AddAttribute("internal.datasourcediscoverytype", ((ComboBoxItem)m_DataSourceType.Items[m_DataSourceType.SelectedIndex]).Tag.ToString());

            m_IsInitialized = true;

            Unloaded += new RoutedEventHandler(SourceSelectionView_Unloaded);
        }
        
        public override IonAPIConstants.DiscoveryViews ViewType
        {
            get
            {
                return IonAPIConstants.DiscoveryViews.SourceSelectionView;
            }
        }

        private void SourceSelectionView_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }
        
        protected override void OnNavigatedTo( System.Windows.Navigation.NavigationEventArgs e )
        {
        }

        private void DataSourceType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Selecting index 0 in the constructor can raise this event before the attribute
            // exists; the flag keeps the lookup from running until AddAttribute has happened.
            if (m_IsInitialized)
            {
                IonAPIConfiguration.Attribute("internal.datasourcediscoverytype").Value = ((ComboBoxItem)m_DataSourceType.Items[m_DataSourceType.SelectedIndex]).Tag.ToString();
            }
        }
     }
}
