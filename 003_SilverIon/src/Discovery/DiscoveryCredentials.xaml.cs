/*
 * Popup content for entering a username and password for one discovered data source, identified by
 * the id given to the constructor. The constructor pre-fills the boxes from the state's entry for
 * that id, turning null into an empty string. OkButton_Click writes the edited values back to the
 * same entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using SilverIon.Resources;

namespace SilverIon.Discovery
{
    public partial class DiscoveryCredentials : UserControl
    {
        public DiscoveryCredentials(String id)
        {
            InitializeComponent();
            m_lblHeader.Text = Strings.CFG_SECTION_DATASOURCE_CREDENTIALS_REQUIRED;
            m_UsernameTextBlock.Text = Strings.CFG_SECTION_DATASOURCE_USERNAME;
            m_PasswordTextBlock.Text = Strings.CFG_SECTION_DATASOURCE_PASSWORD;

            m_OkButton.Content = Strings.BTN_OK;
            m_CancelButton.Content = Strings.BTN_CANCEL;


            m_Id = id;
            DataSourceDiscoveryState state = (DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"];
            // The entry is looked up again on OK rather than kept; if no entry matches the id, the
            // boxes stay empty here and OK writes nothing.
            IDataSourceDiscoveryInfo dataSourceInfo = state.GetDataSourceInfo(m_Id);
            if (dataSourceInfo != null)
            {
                m_UsernameTextBox.Text = String.IsNullOrEmpty(dataSourceInfo.Username) ? String.Empty : dataSourceInfo.Username;
                m_PasswordTextBox.Password = String.IsNullOrEmpty(dataSourceInfo.Password) ? String.Empty : dataSourceInfo.Password;
            }

            this.Loaded += DiscoveryCredentials_Loaded;
        }

        void DiscoveryCredentials_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set on Loaded because the text box must be in the visual tree before it can
            // take focus.
            m_UsernameTextBox.Focus();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DataSourceDiscoveryState state = (DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"];
            IDataSourceDiscoveryInfo dataSourceInfo = state.GetDataSourceInfo(m_Id);
            if (dataSourceInfo != null)
            {
                dataSourceInfo.Username = m_UsernameTextBox.Text;
                dataSourceInfo.Password = m_PasswordTextBox.Password;
            }
        }

        private String m_Id;
    }
}
