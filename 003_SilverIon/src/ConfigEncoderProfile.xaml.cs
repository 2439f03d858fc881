/*
 * A configuration panel that lets the user pick an encoder profile, edit that profile's video
 * settings and description, and set three device-manager profile choices. On load it requests the
 * "encoderprofile_*.*" and "devicemanager.*" parameters, tagged with a per-instance token. The
 * pre-retrieval handler builds one video control and one hidden description TextBox per cached
 * profile name, keyed by that name in two dictionaries. Both retrieval handlers then force a combo
 * selection, and the selection handler swaps the chosen profile's video control and description
 * into view. A suspension flag blocks selection handling while the dictionaries are being filled.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigEncoderProfile : UserControl
    {
        /// <summary>
        /// Video controls keyed by profile name, filled once in the pre-retrieval handler; a
        /// non-zero count tells Loaded and that handler that profiles are already built.
        /// </summary>
        private Dictionary<string,ConfigEncoderProfileVideo> m_ConfigEncoderProfileVideoList;
        /// <summary>
        /// Description boxes keyed by the same profile names as m_ConfigEncoderProfileVideoList, so
        /// a name found in one is expected in the other.
        /// </summary>
        private Dictionary<string, TextBox> m_ConfigEncoderProfileDescription;
        /// <summary>
        /// Set while the dictionaries are being filled; the selection handler returns early while
        /// it is true.
        /// </summary>
        private bool m_IsSuspended;
        /// <summary>
        /// Per-instance GUID sent with each request and compared with result.PrivateToken, so
        /// results carrying any other token are ignored.
        /// </summary>
        private string m_RequestToken; 

        public ConfigEncoderProfile()
        {
            m_ConfigEncoderProfileVideoList = new Dictionary<string,ConfigEncoderProfileVideo>();
            m_ConfigEncoderProfileDescription = new Dictionary<string,TextBox>();

            // The HTTP Request Callback Tokenmodel
            m_RequestToken = Guid.NewGuid().ToString();

            // The named elements used below are created by the XAML, so they are touched only
            // after InitializeComponent.
            InitializeComponent();

            // Routed Events
            this.Loaded += new RoutedEventHandler(ConfigEncoderProfile_Loaded);

            // Strings for dictionary
            m_ProfileSelectionSection.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PROFILE_SELECTION;
            m_EncoderProfileSelectionSection.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE;
            m_ConfigEncoderProfileVideoSection.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE_VIDEO;
            m_lblDescription.Text = SilverIon.Resources.Strings.CFG_SECTION_ENCODERPROFILE_DESCRIPTION;
            m_txtDescription.Text = String.Empty;
            m_lblEncoderProfile.Text = SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE_SELECT;
            m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;
            m_lblInfo.Text = SilverIon.Resources.Strings.CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_INFO;
            m_lblPrimaryH264.Text = SilverIon.Resources.Strings.CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PRIMARY_H264;
            m_lblSecondaryH264.Text = SilverIon.Resources.Strings.CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_SECONDARY_H264;
            m_lblPrimaryMJPEG.Text = SilverIon.Resources.Strings.CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PRIMARY_MJPEG;

            // The selector's own description is hidden; this panel shows its own per-profile
            // description box in m_grdDescription instead.
            m_ConfigEncoderProfileSelControl.HideDescription();

            // State initially hidden objects
            this.m_spConfigurations.Visibility = Visibility.Collapsed;

            // Insert controls into grid
            ConfigEncoderProfileSelect configEncoderPriH264 = new ConfigEncoderProfileSelect("devicemanager.primaryh264profile");
            // Each of the three selectors is bound to the devicemanager parameter name passed to
            // its constructor and placed in column 1 of its row grid.
            configEncoderPriH264.Margin = new Thickness(0,5,0,0);
            configEncoderPriH264.HorizontalAlignment = HorizontalAlignment.Left;
            configEncoderPriH264.Width = 300;
            this.m_grdPrimaryH264.Children.Add(configEncoderPriH264);
            Grid.SetColumn(configEncoderPriH264,1);

            ConfigEncoderProfileSelect configEncoderSecH264 = new ConfigEncoderProfileSelect("devicemanager.secondaryh264profile");
            configEncoderSecH264.Margin = new Thickness(0,5,0,0);
            configEncoderSecH264.HorizontalAlignment = HorizontalAlignment.Left;
            configEncoderSecH264.Width = 300;
            this.m_grdSecondaryH264.Children.Add(configEncoderSecH264);
            Grid.SetColumn(configEncoderSecH264,1);

            ConfigEncoderProfileSelect configEncoderPriMJPEG = new ConfigEncoderProfileSelect("devicemanager.primarymjpegprofile");
            configEncoderPriMJPEG.Margin = new Thickness(0,5,0,0);
            configEncoderPriMJPEG.HorizontalAlignment = HorizontalAlignment.Left;
            configEncoderPriMJPEG.Width = 300;
            this.m_grdPrimaryMJPEG.Children.Add(configEncoderPriMJPEG);
            Grid.SetColumn(configEncoderPriMJPEG,1);

            // % Hide Global Options
            x_GlobalStackPanel.Visibility = Visibility.Collapsed; // Until global parameters have booted into memory

            // Event Wiring
            this.m_ConfigEncoderProfileSelControl.ComboControl.SelectionChanged += new SelectionChangedEventHandler(EncoderProfileComboControl_SelectionChanged);
            // These subscriptions are on the shared UIController instance, which is why each
            // handler compares the result's token before acting.
            UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreConfigParamsRetrieved);
            UIController.GetInstance().Configuration.PostConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PostConfigParamsRetrieved);
        }

        void ConfigEncoderProfile_Loaded(object sender, RoutedEventArgs e)
        {
            // No need to re-request global device manager params
            if (m_ConfigEncoderProfileVideoList.Count == 0)
            {
                // Both requests share one token, and they are sent only while no profiles have
                // been built, so later Loaded events send nothing.
                UIController.GetInstance().Configuration.GetConfigForComponent("encoderprofile_*.*", m_RequestToken);
                UIController.GetInstance().Configuration.GetConfigForComponent("devicemanager.*", m_RequestToken);
            }
        }

        void Configuration_PreConfigParamsRetrieved(IonAPIResult result)
        {
            // This visibility switch runs before the token check, so any pre-retrieval result can
            // reveal the panel once the profiles are retrieved.
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("encoderprofile_*.*", true))
            {
                m_Loading.Visibility = Visibility.Collapsed;
                m_spConfigurations.Visibility = Visibility.Visible;
            }

            if ((string)result.PrivateToken != m_RequestToken)
                return;

            // Load all encoder profiles
            m_IsSuspended = true;

            // Exceptions are swallowed. An early return below skips the default selection but
            // still runs finally, which clears m_IsSuspended.
            try
            {
                if (result is IonAPIResult_Paramlist)
                {
                    string[] names = IonAPIResult_Paramlist.ComponentNamesFromCache("encoderprofile_", true);

                    // Don't need to re-populate lists
                    if (names.Length == 0 || m_ConfigEncoderProfileVideoList.Count > 0)
                        return;

                    // Add Profile Controls Dynamically
                    foreach (string profileName in names)
                    {
                        // Dictionary.Add throws on a repeated name; the catch would then end the
                        // loop and leave both dictionaries partly filled.
                        ConfigEncoderProfileVideo configEncoderProfile = new ConfigEncoderProfileVideo(profileName);
                        m_ConfigEncoderProfileVideoList.Add(profileName,configEncoderProfile);

                        // Text Description
                        TextBox txtDescription = new TextBox();
                        txtDescription.Width = 300;
                        txtDescription.Text = String.Empty;
                        // Copying the XAML placeholder's style makes each created box look like
                        // m_txtDescription.
                        txtDescription.Style = m_txtDescription.Style;
                        txtDescription.Tag = profileName;
                        // Kept collapsed and outside any grid until its profile is selected.
                        txtDescription.Visibility = Visibility.Collapsed;

                        // The box is tied to the "<profile>.description" parameter as TEXT.
                        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(txtDescription, profileName + ".description", IonAPIConfigUIElement.ParameterType.TEXT);
                        Grid.SetColumn(txtDescription, 1);
                        m_ConfigEncoderProfileDescription.Add(profileName, txtDescription);
                    }

                    // The global selectors appear only after a non-empty profile list has been
                    // built.
                    x_GlobalStackPanel.Visibility = Visibility.Visible;
                }
            }
            catch
            {
            }
            finally
            {
                m_IsSuspended = false;
            }

            // Default selection (triggers loading of encoder content in objects and enables all controls)
            if (m_ConfigEncoderProfileSelControl.ComboControl.Items.Count > 0)
            {
                // Setting index -1 and then 0 makes SelectionChanged fire even when index 0 was
                // already selected, so the first profile's video settings and description always
                // get loaded. Index -1 (no selection) is valid for any number of items.
                m_ConfigEncoderProfileSelControl.ComboControl.SelectedIndex = -1;
                m_ConfigEncoderProfileSelControl.ComboControl.SelectedIndex = 0;
            }
        }

        void Configuration_PostConfigParamsRetrieved(IonAPIResult result)
        {
            // Convert.ToString turns a null token into an empty string, so a null token is
            // rejected here.
            if (Convert.ToString(result.PrivateToken) != m_RequestToken)
                return;

            // Default selection (triggers loading of encoder content in objects and enables all controls)
            if (m_ConfigEncoderProfileSelControl.ComboControl.Items.Count > 0)
            {
                // The same -1 then 0 sequence as in the pre-retrieval handler reruns selection
                // handling for the first profile once the post-retrieval result arrives.
                m_ConfigEncoderProfileSelControl.ComboControl.SelectedIndex = -1;
                m_ConfigEncoderProfileSelControl.ComboControl.SelectedIndex = 0;
            }
        }

        void EncoderProfileComboControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores the selection changes caused while the dictionaries are being filled.
            if (m_IsSuspended)
                return;

            // Visibility switch between profiles
            ComboBoxItem selectedProfile = m_ConfigEncoderProfileSelControl.ComboControl.SelectedItem as ComboBoxItem;
            if (selectedProfile != null)
            {
                // The profile name is read from the item's Tag, which must match the dictionary
                // keys.
                string profile = selectedProfile.Tag as string;
                if (m_ConfigEncoderProfileVideoList.ContainsKey(profile))
                {
                    // Only one profile's video control is shown at a time; assigning Content
                    // replaces the previous one.
                    m_ConfigEncoderProfileVideoSection.Content = m_ConfigEncoderProfileVideoList[profile];
                }

                if (m_ConfigEncoderProfileDescription.ContainsKey(profile))
                {
                    // m_grdDescription is expected to hold two children with the shown description
                    // box at index 1; removing it and appending the new box keeps that layout,
                    // e.g. [first, old] becomes [first, new].
                    m_grdDescription.Children.RemoveAt(1);
                    TextBox txtEncoderDescription = m_ConfigEncoderProfileDescription[profile];
                    m_grdDescription.Children.Add(txtEncoderDescription);
                    txtEncoderDescription.Visibility = Visibility.Visible;
                }
            }
        }
    }
}
