/*
 * Lists the cameras found by device discovery so the user can pick one and enter its credentials.
 * Discovered cameras arrive in the shared DataSourceDiscoveryState.CameraInfoList. Any change to
 * that list, to the sort choice or to the filter check box rebuilds the local m_CamerasList that
 * is bound to the list box. That copy is ordered by IP address or by name and model, and can leave
 * out cameras already configured as enabled RTSP data sources. Picking an item makes it the
 * state's CurrentDataSource, and ValidateForErrors copies the typed username and password onto it.
 * A refresh starts discovery and shows a spinning progress indicator, and refresh is enabled again
 * after ten seconds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;
using SilverIon.Resources;

namespace SilverIon.Discovery
{
    public partial class CameraDiscoveryView : DiscoveryPage
    {
        public CameraDiscoveryView()
        {
            // Required caching keeps this page instance, with its filled list, across navigations,
            // which lets OnNavigatedTo skip discovery when results are already shown.
            this.NavigationCacheMode = NavigationCacheMode.Required;
            InitializeComponent();

            m_TitleTextBlock.Text = SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_CAMERA_DISCOVERY;
            m_lblRefresh.Text = SilverIon.Resources.Strings.BTN_REFRESH;
            m_lblInProgress.Text = SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_DISCOVERY_IN_PROGRESS;
            m_UsernameTextBlock.Text = SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_USERNAME;
            m_PasswordTextBlock.Text = SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_PASSWORD;
            
            x_SortTextBlock.Text = Strings.CFG_SECTION_DATASOURCE_CAMERA_DISCOVERY_SORT;
            x_FilterAlreadySelectedCheckBox.Content = Strings.CFG_SECTION_DATASOURCE_CAMERA_DISCOVERY_FILTER_SELECTED;
            x_FilterAlreadySelectedCheckBox.IsChecked = false;
            
            x_SortComboBox.Items.Add(Strings.CFG_SECTION_DATASOURCE_CAMERA_DISCOVERY_SORT_IP);
            x_SortComboBox.Items.Add(Strings.CFG_SECTION_DATASOURCE_CAMERA_DISCOVERY_SORT_MODEL);
            // Index 0 is the IP sort and index 1 the model sort; SortCameraList treats index 0 as
            // IP and anything else as model.
            x_SortComboBox.SelectedIndex = 0;

            // The state comes from the shared object cache under this key and is not null-checked;
            // the other discovery views read and write the same cached instance.
            DataSourceDiscoveryState state = (DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"];
            m_DevicesListBox.ItemsSource = m_CamerasList;
            // The list box shows the sorted copy, never the state list itself, so each discovery
            // update reaches the screen only through SortCameraList.
            state.CameraInfoList.CollectionChanged += OnCamerasListChanged;

            // The static last-entered credentials outlive the page, so a new instance starts with
            // what the user typed before; empty values leave the boxes as the markup set them.
            if (!(String.IsNullOrEmpty(s_LastUsername)))
            {
                m_UsernameTextBox.Text = s_LastUsername;
            }

            if (!(String.IsNullOrEmpty(s_LastPassword)))
            {
                m_PasswordTextBox.Password = s_LastPassword;
            }

            m_InProgress.Visibility = Visibility.Collapsed;
            m_AnimateTimer = new DispatcherTimer();
            // The timer does not follow discovery progress: ten seconds after a refresh it simply
            // hides the progress panel and enables refresh again.
            m_AnimateTimer.Interval = new TimeSpan(0, 0, 10);
            m_AnimateTimer.Tick += OnAnimateTimerTick;
        }

        /// <summary>
        /// Written on every change by the text and password handlers and shared by all instances of
        /// this view.
        /// </summary>
        private static String s_LastUsername;
        private static String s_LastPassword;        
        private DispatcherTimer m_AnimateTimer;
        /// <summary>
        /// Holds references to the state's CameraInfo objects, so credentials set on the selected
        /// item through ValidateForErrors land on the state's entries.
        /// </summary>
        private ObservableCollection<CameraInfo> m_CamerasList = new ObservableCollection<CameraInfo>();
        #region Implementation of IonAPI.Config.DataSource.DiscoveryPage

        public override IonAPIConstants.DiscoveryViews ViewType
        {
            get { return IonAPIConstants.DiscoveryViews.CameraDiscoveryView; }
        }

        #endregion


        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Only an empty list triggers discovery, so returning to the cached page keeps earlier
            // results until the user presses refresh.
            if (m_DevicesListBox.Items.Count == 0)
            {
                RestartDiscovery();
            }
        }

        /// <summary>
        /// The refresh button was clicked. Run the discovery again
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefreshDiscoveryClick(object sender, RoutedEventArgs e)
        {
            RestartDiscovery();
        }

        private void OnCamerasListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SortCameraList();
        }

        // Front-end selection changed the selected item
        private void OnCameraListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When rebuilding the list leaves nothing selected, SelectedItem is null and the
            // previous CurrentDataSource is kept.
            CameraInfo ci = m_DevicesListBox.SelectedItem as CameraInfo;
            if (ci != null)
            {
                DataSourceDiscoveryState state = (DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"];
                state.CurrentDataSource = ci;
            }
        }

        // Do the discovery of cameras
        private void RestartDiscovery()
        {
            // Start the throbber animation
            Storyboard storyBoard = new Storyboard() { RepeatBehavior = RepeatBehavior.Forever, Duration = new Duration(TimeSpan.FromSeconds(2.0)) };
            // One full turn of the indicator's rotation every two seconds, repeated forever; the
            // image needs a RotateTransform as its RenderTransform for this property path to
            // resolve.
            DoubleAnimation animation = new DoubleAnimation() { From = 0.0, To = 360, Duration = storyBoard.Duration };
            Storyboard.SetTarget(animation, this.m_imgInProgress);
            Storyboard.SetTargetProperty(animation, new PropertyPath("(UIElement.RenderTransform).(RotateTransform.Angle)"));
            storyBoard.Children.Add(animation);
            storyBoard.Begin();

            // No results come back from this call; they show up as changes to CameraInfoList,
            // which OnCamerasListChanged turns into a re-sort.
            UIController.GetInstance().System.DiscoverDevices();

            m_InProgress.Visibility = Visibility.Visible;
            m_hlRefresh.IsEnabled = false;
            m_AnimateTimer.Start();
        }

        public override bool ValidateForErrors()
        {
            // Without a selected camera validation fails; otherwise the typed credentials are
            // stored on the camera first, so they are kept even when the check below fails.
            CameraInfo ci = m_DevicesListBox.SelectedItem as CameraInfo;
            if (ci != null)
            {
                // Set the username and password in our discovery data structure.
                ci.Username = m_UsernameTextBox.Text;
                ci.Password = m_PasswordTextBox.Password;

                // Validate that we have a username and password for this device
                if (String.IsNullOrEmpty(ci.Username) || String.IsNullOrEmpty(ci.Password))
                {
                    m_LastError = Strings.DISCOVERY_USERNAME_PASSWORD_REQUIRED;
                    return false;
                }
            }
            else
            {
                m_LastError = Strings.DISCOVERY_SELECT_CAMERA_ERROR;
                return false;
            }

            m_LastError = String.Empty;
            // The page's own checks passed, so the base class makes the final decision.
            return (base.ValidateForErrors());
        }

        private void RequestCredentials(CameraInfo ci)
        {
            DiscoveryCredentials dc = new DiscoveryCredentials(ci.UniqueId);
            ModalPopup popup = new ModalPopup();
            popup.ShowModal(dc);

            dc.m_CancelButton.Click += (s, args) => { popup.HideModal(); };
            dc.m_OkButton.Click += (s, args) => 
            {
                popup.HideModal();
            };
        }


        private void m_UsernameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Kept in the static so the constructor can pre-fill the next instance of this view.
            s_LastUsername = m_UsernameTextBox.Text;
        }

        private void m_PasswordTextBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            s_LastPassword = m_PasswordTextBox.Password;
        }

        private void OnAnimateTimerTick(object sender, EventArgs e)
        {
            // Stopping makes the timer fire once per refresh; the next RestartDiscovery starts
            // another ten-second wait.
            m_AnimateTimer.Stop();
            m_InProgress.Visibility = Visibility.Collapsed;
            m_hlRefresh.IsEnabled = true;
        }

        private void x_SortComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SortCameraList();
        }

        private void x_FilterAlreadySelectedCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            SortCameraList();
        }

        private void x_FilterAlreadySelectedCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SortCameraList();
        }

        private void SortCameraList()
        {
            // The bound collection is emptied and refilled, so the list box sees a reset followed
            // by one addition per camera that passes the filter.
            m_CamerasList.Clear();
            DataSourceDiscoveryState state = (DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"];
            List<String> selectedIpAddresses = new List<string>();

            // build up a list of IP addresses that have already been added.
            if (x_FilterAlreadySelectedCheckBox.IsChecked == true)
            {
                // Component names starting with datasource_ are the configured data sources; only
                // enabled ones of data type videortsp contribute a host.
                String[] videoConfigurations = IonAPIConfiguration.ComponentNames("datasource_", true);
                if (videoConfigurations != null)
                {
                    foreach (String config in videoConfigurations)
                    {
                        // Each component's settings are read by appending a suffix such as
                        // .enabled, .datatype or .sourceuri to its name.
                        if (Boolean.Parse(IonAPIConfiguration.Attribute(config + ".enabled").Value))
                        {
                            String dataType = IonAPIConfiguration.Attribute(config + ".datatype").Value;
                            if (!String.IsNullOrEmpty(dataType) && String.Compare (dataType, "videortsp", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                String uri = IonAPIConfiguration.Attribute(config + ".sourceuri").Value;
                                if (!String.IsNullOrEmpty(uri))
                                {
                                    try
                                    {
                                        // A source URI that cannot be parsed throws, the catch
                                        // below swallows it, and that component then filters
                                        // nothing.
                                        Uri sourceUri = new Uri(uri);
                                        if (!String.IsNullOrEmpty(sourceUri.Host))
                                        {
                                            // The host is matched against CameraInfo.IpAddress by
                                            // exact string comparison, so a source URI whose host
                                            // is a name instead of the camera's IP hides no
                                            // camera.
                                            selectedIpAddresses.Add(sourceUri.Host);
                                        }
                                    }
                                    catch { };
                                }
                            }
                        }
                    }
                }
            }

            if (x_SortComboBox.SelectedIndex == 0)
            {
                // IP Address sort
                foreach (CameraInfo info in state.CameraInfoList.OrderBy (x => Version.Parse (x.IpAddress)))
                {
                    if (!selectedIpAddresses.Contains (info.IpAddress))
                    {
                        m_CamerasList.Add(info);
                        continue;
                    }
                }
            }
            else
            {
                // Model sort
                foreach (CameraInfo info in state.CameraInfoList.OrderBy (x => x.Name + x.Model))
                {
                    if (!selectedIpAddresses.Contains (info.IpAddress))
                    {
                        m_CamerasList.Add(info);
                        continue;
                    }
                }
            }
        }
    }
}
