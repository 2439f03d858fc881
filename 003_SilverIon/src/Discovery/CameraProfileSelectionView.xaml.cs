/*
 * Shows the video profiles of the camera chosen in the shared discovery state and records which
 * one the user picks. On navigation the list box is bound to CurrentDataSource.Profiles. An empty
 * list triggers RestartDiscovery, which clears the profiles and asks the system for the device
 * capabilities, using the camera's protocol, address, port and credentials. Changes to Profiles
 * hide the progress panel, while the state's capabilities-error event shows an error text instead.
 * The chosen index is stored in SelectedProfileIndex, and validation requires it to be set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;
using SilverIon.Resources;
using System.Collections.Specialized;

namespace SilverIon.Discovery
{
    /// <summary>
    /// This view allows users to configure their video stream
    /// </summary>
    public partial class CameraProfileSelectionView : DiscoveryPage
    {
        public CameraProfileSelectionView()
        {
            this.NavigationCacheMode = NavigationCacheMode.Required;
            InitializeComponent();

            m_TitleTextBlock.Text = SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_VIDEO_PROFILE_SELECTION;
            m_lblRefresh.Text = SilverIon.Resources.Strings.BTN_REFRESH;
            m_lblInProgress.Text = SilverIon.Resources.Strings.DISCOVERY_RETRIEVING_VIDEO_PROFILE;

            this.Loaded += CameraProfileSelectionView_Loaded;
            m_InProgress.Visibility = Visibility.Collapsed;

            m_RefreshHyperlinkButton.IsEnabled = true;
        }

        #region Implementation of IonAPI.Config.DataSource.DiscoveryPage
        public override IonAPIConstants.DiscoveryViews ViewType
        {
            get { return IonAPIConstants.DiscoveryViews.CameraProfileSelectionView; }
        }
        #endregion

        private void CameraProfileSelectionView_Loaded(object sender, RoutedEventArgs e)
        {
            // update the UI when retrieving the capabilities fails
            DataSourceDiscoveryState state = (DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"];
            // The error handler is attached when the page loads and updates the progress area when
            // capability retrieval fails.
            state.OnGetDeviceCapabilitiesError += CameraProfileSelectionView_OnGetDeviceCapabilitiesError;
        }

        /// <summary>
        /// True while OnNavigatedTo rebinds the list and restores the selection, so the selection
        /// events this raises don't overwrite the stored SelectedProfileIndex.
        /// </summary>
        bool m_IsNavigating;
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            m_IsNavigating = true;

            CameraInfo cameraInfo = ((DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"]).CurrentDataSource as CameraInfo;
            if (cameraInfo != null)
            {
                m_CameraProfilesListBox.ItemsSource = cameraInfo.Profiles;
                // An empty profile list means capabilities were never fetched or were cleared, so
                // they are requested now.
                if (cameraInfo.Profiles.Count == 0)
                {
                    RestartDiscovery();
                }
                else if (cameraInfo.SelectedProfileIndex > -1 && cameraInfo.Profiles.Count > cameraInfo.SelectedProfileIndex)
                {
                    // The earlier choice is restored only when in range: index 2 with 3 profiles
                    // is selected, while index 2 with 2 profiles leaves the list unselected.
                    m_CameraProfilesListBox.SelectedIndex = cameraInfo.SelectedProfileIndex;
                }
            }
            m_IsNavigating = false;
        }

        private void OnRefreshDiscoveryClick(object sender, RoutedEventArgs e)
        {
            RestartDiscovery();
        }

        private void OnDiscoverProfilesResult(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the profile list, the first profile arriving included, ends the
            // progress display.
            m_InProgress.Visibility = Visibility.Collapsed;
            m_RefreshHyperlinkButton.IsEnabled = true;
        }

        private void CameraProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!m_IsNavigating)
            {
                CameraInfo cameraInfo = ((DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"]).CurrentDataSource as CameraInfo;
                if (cameraInfo != null)
                {
                    // A cleared selection stores -1, which makes ValidateForErrors fail until a
                    // profile is picked.
                    cameraInfo.SelectedProfileIndex = m_CameraProfilesListBox.SelectedIndex;
                }
            }
        }

        // Operations

        private void Transport_DropDownOpened(object sender, EventArgs e)
        {
            if (!m_IsNavigating)
            {
                ComboBox comboBox = sender as ComboBox;
                if (comboBox != null)
                {
                    // select the ListBoxItem to show the current value
                    DependencyObject parent = comboBox;
                    // Walks up the visual tree from the combo box to the ListBoxItem hosting it,
                    // so opening a row's transport list also selects that row's profile; with no
                    // such parent the loop ends at null.
                    while ((!(parent is ListBoxItem)) && (parent != null))
                        parent = VisualTreeHelper.GetParent(parent);
                    if (parent != null)
                        (parent as ListBoxItem).IsSelected = true;

                    // hack to open correctly: reopen the drop down once the selection has been handled
                    UIController.GetInstance().UIThread.Post(DelayedOpenTransportDropDown, comboBox);
                }
            }
        }

        /// <summary>
        /// Runs from the message posted to the UI thread, after the row selection has been handled,
        /// and opens the drop-down again.
        /// </summary>
        private void DelayedOpenTransportDropDown(object sender)
        {
            (sender as ComboBox).IsDropDownOpen = true;
        }

        private void RestartDiscovery()
        {            
            // Label and indicator are reset because the capabilities error handler replaces the
            // text and hides the image.
            m_lblInProgress.Text = SilverIon.Resources.Strings.DISCOVERY_RETRIEVING_VIDEO_PROFILE;
            m_imgInProgress.Visibility = Visibility.Visible;

            // Start the throbber animation
            Storyboard storyBoard = new Storyboard() { RepeatBehavior = RepeatBehavior.Forever, Duration = new Duration(TimeSpan.FromSeconds(2.0)) };
            DoubleAnimation animation = new DoubleAnimation() { From = 0.0, To = 360, Duration = storyBoard.Duration };
            Storyboard.SetTarget(animation, this.m_imgInProgress);
            Storyboard.SetTargetProperty(animation, new PropertyPath("(UIElement.RenderTransform).(RotateTransform.Angle)"));
            storyBoard.Children.Add(animation);
            storyBoard.Begin();

            // Clear out all profiles so we force a refresh
            CameraInfo cameraInfo = ((DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"]).CurrentDataSource as CameraInfo;
            if (cameraInfo != null)
            {
                // Emptying the profiles makes GetCapabilities send a new request, since it only
                // asks the system when the list is empty.
                cameraInfo.Profiles.Clear();
            }

            GetCapabilities();

            // Set after GetCapabilities: if OnDiscoverProfilesResult is already attached, the
            // Clear above raises it and hides the panel, and these lines show it again.
            m_InProgress.Visibility = Visibility.Visible;
            m_RefreshHyperlinkButton.IsEnabled = false;
        }

        public override bool ValidateForErrors()
        {
            CameraInfo cameraInfo = ((DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"]).CurrentDataSource as CameraInfo;
            // Fails only for a camera with no chosen profile; when the current data source is null
            // or not a CameraInfo the check passes, and the base validation is never consulted.
            if (cameraInfo != null && cameraInfo.SelectedProfileIndex < 0)
            {
                m_LastError = Strings.DISCOVERY_SELECT_VIDEO_PROFILE_ERROR;
                return false;
            }
            return (true);
        }

        void CameraProfileSelectionView_OnGetDeviceCapabilitiesError(IDataSourceDiscoveryInfo dataSource)
        {
            // The progress panel stays visible to carry the error text, but the spinning image is
            // hidden and refresh is enabled so the user can retry.
            m_RefreshHyperlinkButton.IsEnabled = true;

            m_lblInProgress.Text = SilverIon.Resources.Strings.DISCOVERY_VIDEO_PROFILE_RETRIEVAL_ERROR;
            m_imgInProgress.Visibility = Visibility.Collapsed;
        }

        // Request the device capabilities and show the profiles as they arrive
        private void GetCapabilities()
        {
            CameraInfo cameraInfo = ((DataSourceDiscoveryState)SilverIon.Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"]).CurrentDataSource as CameraInfo;
            if (cameraInfo != null)
            {
                // Binding again here covers the refresh path, where OnNavigatedTo did not run.
                this.m_CameraProfilesListBox.ItemsSource = cameraInfo.Profiles;
                cameraInfo.Profiles.CollectionChanged += OnDiscoverProfilesResult;
                if (cameraInfo.Profiles.Count == 0)
                {
                    m_RefreshHyperlinkButton.IsEnabled = false;
                    // The call returns no profiles; the page reacts through
                    // OnDiscoverProfilesResult when the Profiles collection changes.
                    UIController.GetInstance().System.DiscoverDeviceCapabilities(cameraInfo.Protocol, cameraInfo.IpAddress, cameraInfo.Port, cameraInfo.Username, cameraInfo.Password);
                }
            }
        }
    }
}
