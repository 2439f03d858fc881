using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using SilverIon.Resources;
using ToggleSwitch;
using SilverIon.Discovery;
using SilverIon.Helpers;

namespace SilverIon
{
    public partial class ExternalDeviceDialog : UserControl
    {
        /// <summary>
        /// Stays false until OK is clicked; Cancel also leaves it false, so DialogResult only
        /// reports which button was pressed last.
        /// </summary>
        private bool m_Ok = false;
        /// <summary>
        /// Holds display names, not protocol keys; the Protocol property maps the selected display
        /// name back to its key.
        /// </summary>
        private ProtocolList m_Protocols = new ProtocolList();
 
        public ExternalDeviceDialog()
        {
            InitializeComponent();

            // Localize UI strings
            m_lblName.Text = Strings.EXTERNALDEVICE_NAME;
            m_lblIpAddress.Text = Strings.EXTERNALDEVICE_IPADDRESS;
            m_lblHttpPort.Text = Strings.EXTERNALDEVICE_HTTPPORT;
            m_lblUsername.Text = Strings.EXTERNALDEVICE_USERNAME;
            m_lblPassword.Text = Strings.EXTERNALDEVICE_PASSWORD;
            m_lblProtocol.Text = Strings.EXTERNALDEVICE_PROTOCOL;
            m_lblUri.Text = Strings.EXTERNALDEVICE_URI;
            m_btnOk.Content = Strings.OK;
            m_btnCancel.Content = Strings.CANCEL;
            x_DiscoverHyperlink.Content = Strings.CFG_SECTION_CAMERA_FIND;

            // Protocols
            m_Protocols.Add(IonAPIConstants.POSSIBLE_DEVICE_PROTOCOL["OnVif"]);
            m_Protocols.Add(IonAPIConstants.POSSIBLE_DEVICE_PROTOCOL["Generic"]);
            m_cboProtocol.ItemsSource = m_Protocols;
            // Setting the index fires SelectionChanged, which runs the protocol handler once
            // before the defaults below are written.
            m_cboProtocol.SelectedIndex = 0;

            // Set the default Name
            m_txtName.Text = Strings.EXTERNALDEVICE_NEWDEVICE;

            // Set the default Port
            m_txtHttpPort.Text = "80";

            // Set focus on the UI so a cursor starts blinking in the textbox
            m_txtName.Focus();

            // Set some defaults
            m_txtUri.Text = "/"; // default value
            // Hidden at start because ONVIF is the default protocol; the protocol handler shows
            // these for Generic.
            m_lblUri.Visibility = Visibility.Collapsed; // show or hide the UI for this for certain Protocols
            m_txtUri.Visibility = Visibility.Collapsed; // show or hide the UI for this for certain Protocols
        }

        public string DeviceName
        {
            get
            {
                return m_txtName.Text;
            }
        }

        public string IpAddress
        {
            get
            {
                return m_txtIpAddress.Text;
            }
        }

        /// <summary>
        /// Throws if the port text is empty or not a whole number, so read it only after the text
        /// has been checked.
        /// </summary>
        public int HttpPort
        {
            get
            {
                return Convert.ToInt32(m_txtHttpPort.Text);
            }
        }

        public string Username
        {
            get
            {
                return m_txtUsername.Text;
            }
        }

        public string Password
        {
            get
            {
                return m_txtPassword.Password;
            }
        }

        /// <summary>
        /// Returns the dictionary key whose display value matches the selection, or an empty string
        /// when nothing matches or nothing is selected.
        /// </summary>
        public string Protocol
        {
            get
            {
                string protocol = string.Empty;

                string displayName = (string)m_cboProtocol.SelectedItem;

                foreach (string key in IonAPIConstants.POSSIBLE_DEVICE_PROTOCOL.Keys)
                {
                    if (string.Compare(displayName, IonAPIConstants.POSSIBLE_DEVICE_PROTOCOL[key]) == 0)
                    {
                        protocol = key;
                        break;
                    }
                }
                return protocol;
            }
        }

        public string Uri
        {
            get
            {
                // An empty path is sent as "/", the same value the constructor puts in the box.
                if (String.IsNullOrEmpty(m_txtUri.Text))
                {
                    return "/";
                }
                else
                {
                    return m_txtUri.Text;
                }
            }
        }

        public bool DialogResult 
        {
            get
            {
                return m_Ok;
            }
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            m_Ok = true;
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            m_Ok = false;
        }

        private void m_cboProtocol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Protocol never returns null, so this check always passes; an unmatched selection
            // yields an empty string and takes the ONVIF branch.
            string protocol = this.Protocol;

            if (protocol != null)
            {

                if (string.Compare(protocol, "Generic") == 0) // Generic RTSP device
                {
                    // The port changes only while the name is still the default and the port still
                    // holds the other protocol's default, e.g. 80 becomes 554 but 8080 stays as
                    // typed.
                    if ((string.Compare(m_txtName.Text, Strings.EXTERNALDEVICE_NEWDEVICE) == 0) && (string.Compare(m_txtHttpPort.Text, "80") == 0)) // only revert the port if user hasn't changed it
                    {
                        m_txtHttpPort.Text = "554";
                    }
                    m_lblHttpPort.Text = Strings.EXTERNALDEVICE_RTSPPORT;
                    m_lblUri.Visibility = Visibility.Visible;
                    m_txtUri.Visibility = Visibility.Visible;
                    x_DiscoverHyperlink.Visibility = Visibility.Collapsed;
                }
                else // Import as ONVIF device
                {
                    // Mirrors the Generic branch: 554 goes back to 80 only while the name and port
                    // are untouched.
                    if ((string.Compare(m_txtName.Text, Strings.EXTERNALDEVICE_NEWDEVICE) == 0) && (string.Compare(m_txtHttpPort.Text, "554") == 0)) // only revert the port if user hasn't changed it
                    {
                        m_txtHttpPort.Text = "80";
                    }
                    m_lblHttpPort.Text = Strings.EXTERNALDEVICE_HTTPPORT;
                    m_lblUri.Visibility = Visibility.Collapsed;
                    m_txtUri.Visibility = Visibility.Collapsed;
                    x_DiscoverHyperlink.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Opens the discovery wizard in a modal popup and copies the chosen camera's details into
        /// the dialog.
        /// </summary>
        private void x_DiscoverHyperlink_Click(object sender, RoutedEventArgs e)
        {
            ModalPopup popup = new ModalPopup();

            // Configure which discovery views our wizard will display (use defaults for camera information)
            List<IonAPIConstants.DiscoveryViews> views = new List<IonAPIConstants.DiscoveryViews> { IonAPIConstants.DiscoveryViews.CameraDiscoveryView };
                            
            DataSourceSelectionWizard wizard = new DataSourceSelectionWizard(views);

            // Set the usercontrol we loaded up as the content of the popup
            popup.ShowModal(wizard);

            // Cancel wizard handler. 
            wizard.m_CancelButton.Click += (s, args) =>
            {
                popup.HideModal();
                wizard.Dispose();
            };

            // Wizard completion handler: copy the discovered camera data into the dialog
            wizard.OnNavigationCompleted += () =>
            {
                popup.HideModal();

                // Cast the latest results to what we were expecting so we can cherry pick data
                IDataSourceDiscoveryInfo dataSourceInfo = (ObjectCache.GetInstance()["DataSourceDiscoveryState"] as SilverIon.Discovery.DataSourceDiscoveryState).CurrentDataSource;

                if (dataSourceInfo.DataSourceType == IonAPIConstants.DataSourceType.camera)
                {
                    CameraInfo cameraInfo = dataSourceInfo as CameraInfo;

                    // Only copy the name there is not one supplied
                    if (String.IsNullOrWhiteSpace(m_txtName.Text)) 
                    { 
                        m_txtName.Text = cameraInfo.Model; 
                    }

                    // This runs after the check above, so the name field is always replaced with
                    // the discovered model.
                    m_txtName.Text = cameraInfo.Model; // Always copy whatever name was initially discovered

                    // Overwrites any port, address and credentials already typed in.
                    m_txtHttpPort.Text = cameraInfo.Port;
                    m_txtIpAddress.Text = cameraInfo.IpAddress;
                    m_txtUsername.Text = cameraInfo.Username;
                    m_txtPassword.Password = cameraInfo.Password;   
                }

                wizard.Dispose();
            };
        }
    }
}
