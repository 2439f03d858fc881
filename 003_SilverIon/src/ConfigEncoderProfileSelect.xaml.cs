/*
 * Fills a combo box with the encoder profiles found in the cached parameter list. It can keep only
 * the profiles whose codec matches the one implied by the attribute name. It selects the profile
 * currently stored in that attribute, and registers the box with the configuration manager so the
 * choice is saved. The configuration's retrieved and cancel events rebuild or reselect the list. A
 * selection change shows the chosen profile's description.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace SilverIon
{
    public partial class ConfigEncoderProfileSelect : UserControl
    {
        /// <summary>
        /// With an empty attribute name there is no "none" entry, no codec filter and no
        /// registration, and the first listed profile is selected.
        /// </summary>
        public ConfigEncoderProfileSelect() : this(string.Empty)
        {
        }

        /// <summary>
        /// The event wiring happens only at run time, so a designer instance never touches the
        /// configuration singleton.
        /// </summary>
        public ConfigEncoderProfileSelect(string attributeName)
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_AttributeName = attributeName;

                // A non-empty attribute name is what turns on the "none" entry, so later code can
                // assume index 0 is "none" whenever the box is registered.
                if (!string.IsNullOrEmpty(m_AttributeName))
                {
                    m_IncludeNoneItem = true;
                }

                // The substring match is case-sensitive, and "h264" wins over "mjpeg". If neither
                // is found, m_Codec stays empty and no codec filter is applied.
                if (m_AttributeName.Contains("h264"))
                {
                    m_Codec = "H264";
                }
                else if (m_AttributeName.Contains("mjpeg"))
                {
                    m_Codec = "MJPEG";
                }

                // Pre-retrieve and retrieve both lead to ConfigureComboBox, so the box is filled
                // once data exists and is reselected on later fetches.
                UIController.GetInstance().Configuration.PreConfigParamsRetrieved += Configuration_PreConfigParamsRetrieved;
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += Configuration_ConfigParamsRetrieved;
                UIController.GetInstance().Configuration.ConfigCancel += Configuration_ConfigCancel;
                m_EncoderProfileCombo.SelectionChanged += m_EncoderProfileCombo_SelectionChanged;
                Loaded += ConfigEncoderProfileSelect_Loaded;
            }
        }

        public void HideDescription()
        {
            m_lblProfileDescription.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The ComboBox control which also acts as one of the configuration UI elements.
        /// </summary>
        public ComboBox ComboControl
        {
            get
            {
                return m_EncoderProfileCombo;
            }
        }

        /// <summary>
        /// Cancel runs without BeginInvoke. Once the box is filled, this only reselects the item
        /// whose Tag matches the cached value, which discards the user's pick.
        /// </summary>
        void Configuration_ConfigCancel()
        {
            ConfigureComboBox();
        }

        private void ConfigEncoderProfileSelect_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Falls back to the first item if nothing was selected. Any exception from this is
                // swallowed.
                if (m_EncoderProfileCombo.SelectedIndex == -1)
                {
                    m_EncoderProfileCombo.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Configuration_PreConfigParamsRetrieved(IonAPIResult result)
        {
            // BeginInvoke queues the rebuild onto the control's UI thread instead of running it
            // where the event was raised.
            Dispatcher.BeginInvoke(() => ConfigureComboBox());
        }

        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            Dispatcher.BeginInvoke(() => ConfigureComboBox());
        }

        private void ConfigureComboBox()
        {
            // Every path through this method ends in ResumeLayout for the same attribute, so the
            // suspend and resume calls stay paired.
            UIController.GetInstance().Configuration.SuspendLayout(m_AttributeName);

            IonAPIAttribute profileAttribute = IonAPIResult_Paramlist.AttributeFromCache(m_AttributeName);
            string configProfileName = string.Empty;

            if (profileAttribute != null)
            {
                configProfileName = profileAttribute.Value;
            }

            // The list is built only once. Later calls take the reselect branch below, so profiles
            // added to the cache afterwards do not appear.
            if (m_EncoderProfileCombo.Items.Count == 0)
            {
                string[] encoderProfiles = IonAPIResult_Paramlist.ComponentNamesFromCache("encoderprofile_", true);

                // With no cached profiles nothing is added, and the next call tries to build the
                // list again.
                if ((encoderProfiles != null) && (encoderProfiles.Length > 0))
                {
                    int comboBoxItemIndex = 0;

                    // Start off as 0, since no default value is stored for user and fixedprofile.
                    int selectedComboBoxIndex = comboBoxItemIndex;
                    ComboBoxItem newItem = null;
                    // The "none" entry takes index 0 with an empty Tag, so profile items start at
                    // index 1.
                    if (m_IncludeNoneItem)
                    {
                        comboBoxItemIndex = 1;

                        selectedComboBoxIndex = comboBoxItemIndex;
                        newItem = new ComboBoxItem();
                        newItem.Content = SilverIon.Resources.Strings.NONE;
                        newItem.Tag = string.Empty;
                        m_EncoderProfileCombo.Items.Add(newItem);
                    }

                    foreach (string encoderProfile in encoderProfiles)
                    {
                        IonAPIAttribute attributeName = IonAPIResult_Paramlist.AttributeFromCache(encoderProfile + ".name");
                        IonAPIAttribute attributeCodec = IonAPIResult_Paramlist.AttributeFromCache(encoderProfile + ".codec");

                        // A profile is dropped only when its name and codec are both known and a
                        // filter is set that does not match. A profile with no codec attribute is
                        // kept.
                        if ((attributeName != null) && (attributeCodec != null)
                            && !string.IsNullOrEmpty(m_Codec) && attributeCodec.Value != m_Codec)
                        {
                            continue;
                        }

                        // Only named profiles become items. The Tag holds the profile component
                        // name, which is the value written back to the attribute.
                        if (attributeName != null)
                        {
                            newItem = new ComboBoxItem();

                            newItem.Content = attributeName.Value;
                            newItem.Tag = encoderProfile;

                            m_EncoderProfileCombo.Items.Add(newItem);

                            // Example: with "none" present, filter "H264", and profiles
                            // encoderprofile_1 (H264) and encoderprofile_2 (MJPEG), a stored value
                            // of encoderprofile_1 gives index 1, and encoderprofile_2 is skipped.
                            if (encoderProfile == configProfileName)
                            {
                                selectedComboBoxIndex = comboBoxItemIndex;
                            }
                        }

                        comboBoxItemIndex++;
                    }

                    if (!string.IsNullOrEmpty(m_AttributeName))
                    {
                        App.Log(string.Format("Register Encoder Profile ComboBox - Current value: {0}, selected index: {1}, attribute name: {2}", configProfileName, selectedComboBoxIndex, m_AttributeName));

                        m_EncoderProfileCombo.IsEnabled = true;

                        // An empty stored value selects index 0, which is the "none" entry here.
                        if (string.IsNullOrEmpty(configProfileName))
                        {
                            m_EncoderProfileCombo.SelectedIndex = 0;
                        }
                        else
                        {
                            m_EncoderProfileCombo.SelectedIndex = selectedComboBoxIndex;
                        }
                        // Registration comes after the initial selection, so the manager sees the
                        // stored value already selected.
                        UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_EncoderProfileCombo, m_AttributeName, null);
                    }
                    else if (m_EncoderProfileCombo.Items.Count > 0)
                    {
                        // When unregistered, the first profile is preselected.
                        m_EncoderProfileCombo.SelectedIndex = 0;
                    }
                }
            }
            else if (m_IncludeNoneItem)
            {
                // Counts items until it finds the one whose Tag equals the stored value.
                int index = 0;

                // If no tag matches, the index ends at Items.Count and the current selection is
                // kept: the registered element reads the selected item's Tag when saving.
                foreach (var i in m_EncoderProfileCombo.Items)
                {
                    if (((i as ComboBoxItem).Tag as string) == configProfileName)
                    {
                        break;
                    }
                    index++;
                }

                if (index < m_EncoderProfileCombo.Items.Count)
                {
                    m_EncoderProfileCombo.SelectedIndex = index;
                }
            }

            UIController.GetInstance().Configuration.ResumeLayout(m_AttributeName);
        }

        /// <summary>
        /// Looks up "&lt;Tag&gt;.description" in the cache for the selected item and clears the
        /// label when none exists.
        /// </summary>
        void m_EncoderProfileCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = m_EncoderProfileCombo.SelectedItem as ComboBoxItem;

            if (item != null)
            {
                IonAPIAttribute attributeDescription = IonAPIResult_Paramlist.AttributeFromCache((item.Tag as string) + ".description");
                if (attributeDescription != null)
                {
                    m_lblProfileDescription.Text = attributeDescription.Value;
                }
                else
                {
                    m_lblProfileDescription.Text = string.Empty;
                }
            }
        }

        private object m_LockObject = new object();
        /// <summary>
        /// Empty by default, meaning unregistered and no "none" entry.
        /// </summary>
        private string m_AttributeName = string.Empty;
        /// <summary>
        /// The codec the profile list is limited to. Empty means no limit.
        /// </summary>
        private string m_Codec = string.Empty;
        private bool m_IncludeNoneItem = false;

    }
}
