/*
 * Shows and edits one video source's resolution, frame rate and target bit rate through the shared
 * configuration controller. The form also shows the source's current bit rate and recording state.
 * Initialize must run first: it stores the source prefix used to build every configuration key and
 * binds the controls that match the user's role. Users in the User role get read-only text blocks;
 * anyone else gets editable boxes and a Save button. Refresh reloads values into whichever set
 * Initialize made visible. Any edit enables Save, which writes the configuration and disables Save
 * again.
 */
namespace SilverIon
{
    using System;
    using System.Security.Principal;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using SilverIon.Resources;

    public partial class WindowLiveVideoDetail : UserControl
    {
        /// <summary>
        /// Prefix for every configuration key, for example a source "x" gives "x.resolution",
        /// "x.framerate" and "x.bitrate". It is null until Initialize runs.
        /// </summary>
        string m_Source;

        public WindowLiveVideoDetail()
        {
            InitializeComponent();

            m_lblResolution.Text = Strings.CFG_SECTION_VIDEOIN_RESOLUTION;
            m_lblFrameRate.Text = Strings.CFG_SECTION_VIDEOIN_FRAMERATE;
            m_lblTargetBitRate.Text = String.Format(Strings.CFG_SECTION_VIDEOIN_BITRATE,"bps");
            m_lblCurrentBitRate.Text = String.Format(Strings.CFG_SECTION_VIDEOIN_CURRENTBITRATE, "bps");
            m_lblRecordingStatus.Text = Strings.CFG_SECTION_EDGEREC_RECORDSTATUS;
            m_btnSave.Content = Strings.BTN_SAVE;
        }

        public void Initialize(string source)
        {
            m_Source = source;

            IPrincipal principal = UIController_Security.CurrentUser;

            string key = m_Source + ".recording.recordingmode";
            // Asks the configuration controller for the source's recording-mode setting before any
            // controls are bound.
            UIController.GetInstance().Configuration.GetConfigForComponent(key);

            // A User-role account only sees values, so the editable controls and Save button are
            // hidden and text blocks are bound instead.
            if (principal.IsInRole(IonAPIConstants.SECURITY_ROLE.User.ToString()))
            {
                m_cbResolution.Visibility = Visibility.Collapsed;
                m_cbFramerate.Visibility = Visibility.Collapsed;
                m_txtTargetBitrate.Visibility = Visibility.Collapsed;
                m_btnSave.Visibility = Visibility.Collapsed;

                m_tbResolution.Visibility = Visibility.Visible;
                m_tbFramerate.Visibility = Visibility.Visible;
                m_tbTargetBitrate.Visibility = Visibility.Visible;

                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_tbResolution,    m_Source + ".resolution");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_tbFramerate,     m_Source + ".framerate");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_tbTargetBitrate, m_Source + ".bitrate", false);
            }
            else
            {
                m_tbResolution.Visibility = Visibility.Collapsed;
                m_tbFramerate.Visibility = Visibility.Collapsed;
                m_tbTargetBitrate.Visibility = Visibility.Collapsed;

                m_cbResolution.Visibility = Visibility.Visible;
                m_cbFramerate.Visibility = Visibility.Visible;
                m_txtTargetBitrate.Visibility = Visibility.Visible;
                m_btnSave.Visibility = Visibility.Visible;

                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cbResolution,    m_Source + ".resolution", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cbFramerate,     m_Source + ".framerate", null);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtTargetBitrate,  m_Source + ".bitrate", IonAPIConfigUIElement.ParameterType.TEXT);
            }
        }

        /// <summary>
        /// Uses the same role test as Initialize, so values go to the controls that are visible. It
        /// needs Initialize to have set m_Source first.
        /// </summary>
        public void Refresh()
        {
            IPrincipal principal = UIController_Security.CurrentUser;

            if (principal.IsInRole(IonAPIConstants.SECURITY_ROLE.User.ToString()))
            {
                UIController.GetInstance().Configuration.InitializeValue(m_tbResolution, m_Source + ".resolution");
                UIController.GetInstance().Configuration.InitializeValue(m_tbFramerate, m_Source + ".framerate");
                UIController.GetInstance().Configuration.InitializeValue(m_tbTargetBitrate, m_Source + ".bitrate");
            }
            else
            {
                UIController.GetInstance().Configuration.InitializeValue(m_cbResolution, m_Source + ".resolution");
                UIController.GetInstance().Configuration.InitializeValue(m_cbFramerate, m_Source + ".framerate");
                UIController.GetInstance().Configuration.InitializeValue(m_txtTargetBitrate, m_Source + ".bitrate");
            }
        }

        public void UpdateRecordingStatus(string recordingMode)
        {
            // A null, empty or "NotRecorded" mode shows idle in gray; any other value shows
            // recording in bold green.
            if(!String.IsNullOrEmpty(recordingMode) && recordingMode != "NotRecorded")
            {
                m_txtRecordingState.Text = Strings.CFG_SECTION_EDGEREC_RECORDSTATUS_RECORDING;
                m_txtRecordingState.Foreground = new SolidColorBrush(Colors.Green);
                m_txtRecordingState.FontWeight = FontWeights.Bold;
            }
            else
            {
                m_txtRecordingState.Text = Strings.CFG_SECTION_EDGEREC_RECORDSTATUS_IDLE;
                m_txtRecordingState.Foreground = new SolidColorBrush(Colors.DarkGray);
                m_txtRecordingState.FontWeight = FontWeights.Normal;
            }
        }

        public void UpdateCurrentBitrate(long avgBitrate)
        {
            // Video Server return bytes and we display in bits
            m_txtCurrentBitRate.Text = (avgBitrate * 8).ToString();
        }

        private void OnVideoDetailsComboChanged(object sender, SelectionChangedEventArgs e)
        {
            m_btnSave.IsEnabled = true;
        }

        private void OnVideoDetailsTextChanged(object sender, TextChangedEventArgs e)
        {
            m_btnSave.IsEnabled = true;
        }

        private void OnVideoDetailsSaveClick(object sender, RoutedEventArgs e)
        {
            // Save is disabled after saving and comes back only when a combo box selection or the
            // bit rate text changes.
            UIController.GetInstance().Configuration.SaveConfig();
            m_btnSave.IsEnabled = false;
        }
    }
}
