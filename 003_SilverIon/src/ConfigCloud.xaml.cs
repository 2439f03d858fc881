/*
 * Lets the user edit cloud connection settings and control cloud live streaming. The constructor
 * translates the labels and binds each input control to a "cloud." configuration key. The content
 * stays collapsed until the answer to this control's own configuration request arrives. On Loaded
 * it requests the video input names and all cloud settings under a per-instance GUID token, and
 * results carrying any other token are ignored. The test, start and stop buttons each attach a
 * result handler, send the request and raise busy state; the handler detaches itself and clears
 * busy state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using SilverIon.Resources;
using System.Windows.Media.Imaging;

namespace SilverIon
{
    public partial class ConfigCloud : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        # region Events

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string Property)
        {
            // announce "Property" did change
            if (PropertyChanged != null)
            {
                // at least one component is bound to us, so we can announce something
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(Property));
            }
        }

        # endregion

        #region Member
        /// <summary>
        /// Per-instance token sent with every configuration request made here; the result handlers
        /// compare the returned PrivateToken with it and drop replies meant for other requesters on
        /// the same events.
        /// </summary>
        private string m_RequestToken = System.Guid.NewGuid().ToString();
        /// <summary>
        /// Starts true, so input-combo selection changes raised before any configuration result
        /// arrives are ignored; Configuration_ParamlistResult sets it again while it changes the
        /// selection in code.
        /// </summary>
        private bool m_IsSuspended = true;

        /// <summary>
        /// The images
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage m_StatusOk;
        /// <summary>
        /// m_StatusOk and m_StatusFaulty are loaded once in the constructor and assigned to
        /// m_imgConnectionStatus by Cloud_TestCloudConnectionResult.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage m_StatusFaulty;
        private System.Windows.Media.Imaging.BitmapImage m_StatusUnknown;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs this instance.
        /// </summary>
        public ConfigCloud()
        {
            InitializeComponent();
            // At design time the constructor stops after building the visual tree, so none of the
            // controller singletons, string resources or subscriptions below are touched.
            if (UIController.InDesignMode(this))
                return;

            // The configuration fetch happens on Loaded, not here; see ConfigSystem_Loaded.
            this.Loaded += new RoutedEventHandler(ConfigSystem_Loaded);

            // Translate labels and controls
            m_ConfigGeneral.SectionTitle = Strings.CFG_SECTION_CLOUD;
            m_lblUsername.Text = Strings.CFG_SECTION_USERS_USERNAME;
            m_lblPassword.Text = Strings.CFG_SECTION_USERS_PASSWORD;
            m_lblConnectionId.Text = Strings.CFG_SECTION_CLOUD_CONNECTION_ID;
            m_lblCloudProvider.Text = Strings.CFG_SECTION_CLOUD_PROVIDER;
            m_lblAddress.Text = Strings.CFG_SECTION_CLOUD_ENDPOINT;
            m_lblPort.Text = Strings.CFG_SECTION_CLOUD_PORT;
            m_cbIsSecured.Content = Strings.CFG_SECTION_CLOUD_IS_SECURED;
            m_ConfigInputSel.SectionTitle = Strings.CFG_SECTION_CLOUD_STREAMING_SECTION;
            m_lblTransport.Text = Strings.CFG_SECTION_CLOUD_TRANSPORT;
            m_lblEncoder.Text = Strings.CFG_SECTION_CLOUD_ENCODER_SELECTION;

            x_StartStreamingButton.Content = Strings.CFG_SECTION_CLOUD_STARTSTREAMING;
            x_StopStreamingButton.Content = Strings.CFG_SECTION_CLOUD_STOPSTREAMING;
            x_StreamingUrlTextBlock.Text = Strings.CFG_SECTION_CLOUD_LIVE_STREAMING_URL;

            x_UploadRecordedClipCheckBox.Content = Strings.CFG_SECTION_CLOUD_UPLOAD_RECORDED_CLIPS;
            x_UploadThumbnailCheckBox.Content = Strings.CFG_SECTION_CLOUD_UPLOAD_THUMBNAIL;
            
            //Set Images
            m_StatusOk = new BitmapImage(new Uri("Images/status_ok.png", UriKind.Relative));
            m_StatusFaulty = new BitmapImage(new Uri("Images/status_faulty.png", UriKind.Relative));
            m_StatusUnknown = new BitmapImage(new Uri("Images/status_unknown.png", UriKind.Relative));

            //Configure the InputSel-Control
            m_ConfigInputSelControl.ShowAllVideoInputs = true;
            // Hands the selector this control's request token, the same token used for the
            // combined videoinput and cloud request in ConfigSystem_Loaded.
            m_ConfigInputSelControl.SetRequestToken(m_RequestToken);
            // Selection changes go to ComboControl_SelectionChanged, which returns early while
            // m_IsSuspended is true.
            m_ConfigInputSelControl.ComboControl.SelectionChanged += new SelectionChangedEventHandler(ComboControl_SelectionChanged);

            // Default Configuration Elements
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtConnectionId, "cloud.connectionid", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtAddress, "cloud.endpoint", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPort, "cloud.port", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtUsername, "cloud.username", IonAPIConfigUIElement.ParameterType.TEXT);
            // The password box has its own registration method and uses parameter type UNKNOWN
            // rather than TEXT.
            UIController.GetInstance().Configuration.RegisterUIElement_PasswordBox(m_txtPassword, "cloud.password", IonAPIConfigUIElement.ParameterType.UNKNOWN);
            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_cbIsSecured, "cloud.isconnectionsecured", "True", "False");
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboCloudProvider, "cloud.provider", IonAPIConstants.POSSIBLE_CLOUD_PROVIDERS);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboTransport, "cloud.rtptransport", IonAPIConstants.POSSIBLE_RTP_TRANSPORT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboEncoder, "cloud.videosource", IonAPIConstants.POSSIBLE_VID_ENCODERS_H264);
            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(x_UploadThumbnailCheckBox, "cloud.uploadthumbnail", "True", "False");
            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(x_UploadRecordedClipCheckBox, "cloud.uploadrecordedclips", "True", "False");

            // Hide the Content...
            m_ConfigGeneral.Visibility = Visibility.Collapsed;

            // Correct the position of the Combobox (Evil hack)
            m_ConfigInputSelControl.ComboControl.Margin = new Thickness(150, 5, 0, 5);

            //Register result delegates
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
            // Both handlers receive results tagged with a PrivateToken and return at once when it
            // does not match m_RequestToken.
            UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreParamlistResult);
        }
        #endregion

        #region Controller Event Handlers

        /// <summary>
        /// Sends one request for both filters, e.g. "videoinput_*:*.name,cloud.*", but only when
        /// the cloud component has not yet been retrieved.
        /// </summary>
        private void ConfigSystem_Loaded(object sender, RoutedEventArgs e)
        {
            // Get required information...
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("cloud.*", true) == false)
                UIController.GetInstance().Configuration.GetConfigForComponent(string.Format("{0},{1}", "videoinput_*:*.name", "cloud.*"), m_RequestToken);
        }

        private void Configuration_PreParamlistResult(IonAPIResult result)
        {
            if ((string)result.PrivateToken != m_RequestToken)
                return;
        }

        /// <summary>
        /// Handles the initial load and every later "cloud.livestreamingurl" request from this
        /// control, because all of them carry m_RequestToken.
        /// </summary>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            if ((string)result.PrivateToken != m_RequestToken)
                return;

            // Show constent...
            m_ConfigGeneral.Visibility = Visibility.Visible;

            // Suspends selection handling while SetSelection changes the combo in code, so the
            // preselection is not handled as a user edit.
            m_IsSuspended = true;

            // Preselect the videoinput
            IonAPIAttribute temp = IonAPIConfiguration.Attribute("cloud.videoinput");
            if (temp != null)
                m_ConfigInputSelControl.SetSelection(temp.Value);

            temp = IonAPIConfiguration.Attribute("cloud.livestreamingurl");
            if (temp != null)
                x_LiveStreamingUrlTextBox.Text = temp.Value;

            // From here on, user changes in the input combo reach ComboControl_SelectionChanged.
            m_IsSuspended = false;
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Handles user changes only; it takes the first added item and reads its Tag as a string,
        /// and gets null when the item is not a ListBoxItem or the Tag is not a string.
        /// </summary>
        private void ComboControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_IsSuspended == true)
                return;

            if (e.AddedItems.Count > 0)
            {
                ListBoxItem item = e.AddedItems[0] as ListBoxItem;
                if (item != null)
                {
                    string itemData = item.Tag as string;
                }
            }
        }

      private void System_MouseWheel(object sender, MouseWheelEventArgs e)
      {
          // Delta is positive when the wheel turns away from the user, so subtracting it scrolls
          // up; e.g. Delta 120 at offset 300 asks for offset 180.
          m_SVCloud.ScrollToVerticalOffset(m_SVCloud.VerticalOffset - e.Delta);
      }
        #endregion

        private void m_TestConnectionButton_Click(object sender, RoutedEventArgs e)
        {
            // Subscribes before sending the request, so a result raised during the call still
            // reaches the handler.
            IonAPIController.GetInstance().Cloud.TestCloudConnectionResult += new IonAPIDispatcher_ResultHandler(Cloud_TestCloudConnectionResult);
            IonAPIController.GetInstance().Cloud.TestCloudConnection();
            UIController.GetInstance().NotifyBusyState(true);
        }

        /// <summary>
        /// FAIL and INVALID both show the faulty image and OK shows the ok image; any other status
        /// leaves the image unchanged.
        /// </summary>
        void Cloud_TestCloudConnectionResult(IonAPIResult result)
        {
            // until IonAPI comes with consisten results queries, we need to deal with both values...
            if (result.ResultStatus == ION_API_RESULT_STATUS.FAIL || result.ResultStatus == ION_API_RESULT_STATUS.INVALID)
                m_imgConnectionStatus.Source = m_StatusFaulty;
            else if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
                m_imgConnectionStatus.Source = m_StatusOk;

            // A new delegate for the same target and method compares equal, so this removes the
            // handler added in the click handler, and each click is answered once.
            IonAPIController.GetInstance().Cloud.TestCloudConnectionResult -= new IonAPIDispatcher_ResultHandler(Cloud_TestCloudConnectionResult);
            UIController.GetInstance().NotifyBusyState(false);
        }

        private void x_StartStreaming_Click(object sender, RoutedEventArgs e)
        {
            IonAPIController.GetInstance().Cloud.CloudStartLiveStreamingResult += new IonAPIDispatcher_ResultHandler(Cloud_CloudStartLiveStreamingResult);
            IonAPIController.GetInstance().Cloud.CloudStartLiveStreaming();
            UIController.GetInstance().NotifyBusyState(true);
        }

        void Cloud_CloudStartLiveStreamingResult(IonAPIResult result)
        {
            IonAPIController.GetInstance().Cloud.CloudStartLiveStreamingResult -= new IonAPIDispatcher_ResultHandler(Cloud_CloudStartLiveStreamingResult);
            UIController.GetInstance().NotifyBusyState(false);
            // Asks for the new URL with this control's token, so Configuration_ParamlistResult
            // writes it into x_LiveStreamingUrlTextBox.
            UIController.GetInstance().Configuration.GetConfigForComponent("cloud.livestreamingurl", m_RequestToken);
        }

        private void x_StopStreaming_Click(object sender, RoutedEventArgs e)
        {
            IonAPIController.GetInstance().Cloud.CloudStopLiveStreamingResult += new IonAPIDispatcher_ResultHandler(Cloud_CloudStopLiveStreamingResult);
            IonAPIController.GetInstance().Cloud.CloudStopLiveStreaming();
            UIController.GetInstance().NotifyBusyState(true);
        }
        
        void Cloud_CloudStopLiveStreamingResult(IonAPIResult result)
        {
            IonAPIController.GetInstance().Cloud.CloudStopLiveStreamingResult -= new IonAPIDispatcher_ResultHandler(Cloud_CloudStopLiveStreamingResult);
            UIController.GetInstance().NotifyBusyState(false);
            
            // The URL is cleared whatever status the stop result carries.
            x_LiveStreamingUrlTextBox.Text = string.Empty;
        }

        private void x_RefreshStreamingUrl_Click(object sender, RoutedEventArgs e)
        {
            // Same request as after starting streaming; the text box changes only when the
            // attribute exists.
            UIController.GetInstance().Configuration.GetConfigForComponent("cloud.livestreamingurl", m_RequestToken);
        }
    }

}
