/*
 * Shows a combo box of component instances and swaps the matching settings control into a grid
 * when one is picked, or replaces it with an encoder-profile view. InstanceInformation pairs each
 * instance's subcomponent and display names with its settings control and, when given an encoder
 * profile attribute, a hidden text box registered with the configuration under that attribute.
 * ConfigMultipleInstance refills the combo box from the cached parameter list whenever parameters
 * are retrieved. SetGridInstance and UpdateGridInstance then decide which control to show from
 * cached attribute values, and Dispose unregisters the text boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Automation.Peers;
using SilverIon.Resources;

namespace SilverIon
{
    /// <summary>
    /// Holds one selectable instance; ConfigMultipleInstance keys it by m_DisplayName, not by the
    /// subcomponent name.
    /// </summary>
    public class InstanceInformation : IDisposable
    {
        public string m_SubComponentName;
        public string m_DisplayName;
        public string m_EncoderProfileAttribute = string.Empty;
        public UserControl m_Control;
        public TextBox m_TextBox;
        public bool m_EncoderProfileSupported;

        /// <summary>
        /// Instance without an encoder profile: m_TextBox stays null and m_EncoderProfileSupported
        /// stays false, so ConfigMultipleInstance adds no text box for it.
        /// </summary>
        public InstanceInformation(string subComponent, string displayName, UserControl userCtrl)
        {
            m_SubComponentName = subComponent;
            m_DisplayName = displayName;
            m_Control = userCtrl;
        }

        /// <summary>
        /// The text box is created and registered under the attribute before InitializeValue fills
        /// it from the configuration.
        /// </summary>
        public InstanceInformation(string subComponent, string displayName, UserControl userCtrl, string encoderProfileAttribute)
        {
            m_SubComponentName = subComponent;
            m_DisplayName = displayName;
            m_Control = userCtrl;
            m_EncoderProfileAttribute = encoderProfileAttribute;
            m_TextBox = new TextBox();
            m_TextBox.Visibility = Visibility.Collapsed; // We will not display anything until we are requested to do so
            m_EncoderProfileSupported = true;

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_TextBox, m_EncoderProfileAttribute, IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.InitializeValue(m_TextBox, m_EncoderProfileAttribute);
        }

        /// <summary>
        /// Unregisters with the same attribute the text box was registered under.
        /// </summary>
        public void Dispose()
        {
            UIController.GetInstance().Configuration.UnRegisterUIElement(m_TextBox, m_EncoderProfileAttribute);
        }
    }

    public partial class ConfigMultipleInstance : UserControl, IDisposable
    {
        protected delegate void ConfigMultipleInstance_SelectionChanged(UserControl NewSelection);
        protected event ConfigMultipleInstance_SelectionChanged SelectionChangedEvent;
        /// <summary>
        /// Keyed by display name, which is also the text of each combo box item; adding two
        /// instances with the same display name makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<string, InstanceInformation> m_Instance = new Dictionary<string, InstanceInformation>();
        /// <summary>
        /// Display name of the current combo selection; empty until the first item is selected.
        /// </summary>
        private string m_SelectedInstance = string.Empty;
        protected string m_BaseComponent;

        private ConfigMultipleInstance()
        {
            // Hide this on purpose
        }

        /// <summary>
        /// In design mode only InitializeComponent runs. Otherwise m_Instance must be filled before
        /// InternalInitialize, since that method walks m_Instance to populate the combo box.
        /// </summary>
        public ConfigMultipleInstance(string baseComponent, string selectionHelperString, List<InstanceInformation> instances)
        {
            InitializeComponent();
            m_BaseComponent = baseComponent;

            if (UIController.InDesignMode(this) == false)
            {
                bool supportEncoderProfile = false;
                for (int i = 0; i < instances.Count; i++)
                {
                    m_Instance.Add(instances[i].m_DisplayName, instances[i]);
                    if (instances[i].m_EncoderProfileSupported == true)
                    {
                        // Hidden text boxes are placed in m_grdTemp so they belong to the control
                        // tree while staying collapsed.
                        m_grdTemp.Children.Add(instances[i].m_TextBox);
                        instances[i].m_TextBox.Visibility = Visibility.Collapsed;
                        supportEncoderProfile = true;
                    }
                }

                m_lblSelectHelper.Text = selectionHelperString;
                // The checkbox handlers are wired only when at least one instance supports an
                // encoder profile; Checked and Unchecked both route to the same handler.
                if (supportEncoderProfile == true)
                {
                    m_chkUseEncodingProfile.Content = Strings.CFG_SECTION_USE_ENCODER_PROFILE; ;
                    m_chkUseEncodingProfile.Checked += new RoutedEventHandler(UseEncodingProfile_Checked);
                    m_chkUseEncodingProfile.Unchecked += new RoutedEventHandler(UseEncodingProfile_Checked);
                    m_chkUseEncodingProfile.IsEnabled = true;
                }

                m_grdEncoderProfile.Visibility = Visibility.Collapsed;
                m_cboInstance.SelectionChanged += new SelectionChangedEventHandler(m_cboInstance_SelectionChanged);
                // Each later parameter retrieval reruns InternalInitialize, which adds instances
                // that have since appeared in the cache.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);
                InternalInitialize();
            }
        }

        /// <summary>
        /// We need to handle this special event since the cancel will not provide any input LIVE data
        /// </summary>
        private void Configuration_ConfigCancel()
        {
            SetGridInstance();
        }

        /// <summary>
        /// Applies the current selection. Instances without an encoder profile attribute get their
        /// own control shown at once. Profile instances show the profile grid and let the checkbox
        /// handler decide what fills m_grdInstance.
        /// </summary>
        private void SetGridInstance()
        {
            App.Log(string.Format("Config video input - Encoder selection changed: instance: {0}", m_SelectedInstance));
            if (true == m_Instance.ContainsKey(m_SelectedInstance))
            {
                InstanceInformation selectedObj = m_Instance[m_SelectedInstance];
                // Check if there is encoder profile support? If Not we display then GUI normally
                if (string.IsNullOrEmpty(selectedObj.m_EncoderProfileAttribute))
                {
                    m_grdEncoderProfile.Visibility = Visibility.Collapsed;
                    // Setting the indeterminate state raises neither Checked nor Unchecked, so the
                    // checkbox handler does not run for this instance.
                    m_chkUseEncodingProfile.IsChecked = null;
                    m_GroupOfControls.IsEnabled = true;
                    m_grdInstance.Children.Clear();
                    m_grdInstance.Children.Add(selectedObj.m_Control);
                    if (null != SelectionChangedEvent)
                    {
                        SelectionChangedEvent(selectedObj.m_Control);
                    }

                }
                else
                {
                    // Encoder profile is supported
                    m_grdEncoderProfile.Visibility = Visibility.Visible;
                    IonAPIAttribute attrib = IonAPIResult_Paramlist.AttributeFromCache(selectedObj.m_EncoderProfileAttribute);
                    if (null != attrib)
                    {
                        // Resetting to null first makes the next assignment always a change, so
                        // Checked or Unchecked fires and UseEncodingProfile_Checked refreshes the
                        // grid even when the value equals the previous one.
                        m_chkUseEncodingProfile.IsChecked = null;                     
                        // We need to validate if this is checked or not
                        if (string.IsNullOrEmpty(attrib.Value))
                        {
                            m_chkUseEncodingProfile.IsChecked = false;
                        }
                        else
                        {
                            m_chkUseEncodingProfile.IsChecked = true;
                        }
                    }
                }

                // Check if the encoder profile is enable or not
                string source = null;
                // The subcomponent picks which device manager attribute governs whether profiles
                // may be used. For example, h264_2 looks up devicemanager.secondaryh264profile,
                // and any name other than h264_1 or h264_2 uses the MJPEG one.
                if (selectedObj.m_SubComponentName == "h264_1")
                {
                    source = @".primaryh264profile";
                }
                else if (selectedObj.m_SubComponentName == "h264_2")
                {
                    source = @".secondaryh264profile";
                }
                else
                {
                    source = @".primarymjpegprofile";
                }

                IonAPIAttribute SourceAttrib = IonAPIResult_Paramlist.AttributeFromCache(string.Format("devicemanager{0}", source));
                if (null != SourceAttrib)
                {
                    // An empty value disables the checkbox; if the attribute is not cached, the
                    // enabled state is left as it was.
                    if (string.IsNullOrEmpty(SourceAttrib.Value))
                    {
                        m_chkUseEncodingProfile.IsEnabled = false;
                    }
                    else
                    {
                        m_chkUseEncodingProfile.IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds m_grdInstance from the checkbox. When checked, a new ConfigEncoderProfileVideo
        /// built from the hidden text box's value replaces the instance control and
        /// m_GroupOfControls is disabled. Otherwise the instance control is restored and
        /// SelectionChangedEvent is raised with it. Nothing happens while no instance is selected.
        /// </summary>
        private void UpdateGridInstance()
        {
            if (false == string.IsNullOrEmpty(m_SelectedInstance))
            {
                InstanceInformation selectedObj = m_Instance[m_SelectedInstance];
                if (true == m_chkUseEncodingProfile.IsChecked)
                {
                    if (true == selectedObj.m_EncoderProfileSupported)
                    {
                        m_grdInstance.Children.Clear();
                        ConfigEncoderProfileVideo control = new ConfigEncoderProfileVideo(selectedObj.m_TextBox.Text);
                        control.RefreshContent();
                        m_grdInstance.Children.Add(control);
                    }

                    m_GroupOfControls.IsEnabled = false;
                }
                else
                {
                    m_GroupOfControls.IsEnabled = true;
                    m_grdInstance.Children.Clear();
                    m_grdInstance.Children.Add(selectedObj.m_Control);
                    if (null != SelectionChangedEvent)
                    {
                        SelectionChangedEvent(selectedObj.m_Control);
                    }
                }
            }
        }

        private void m_cboInstance_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (null != cb)
            {
                // SelectedItem is a display name string, which doubles as the key into m_Instance.
                m_SelectedInstance = Convert.ToString(cb.SelectedItem);
                SetGridInstance();
            }
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            InternalInitialize();
        }

        /// <summary>
        /// Adds to the combo box each instance whose subcomponent exists under m_BaseComponent in
        /// the cached parameter list, skipping names already present by a case-insensitive match.
        /// The first name added while nothing is selected becomes the selection, which raises
        /// SelectionChanged and runs SetGridInstance before UpdateGridInstance below.
        /// </summary>
        private void InternalInitialize()
        {
            foreach (string name in m_Instance.Keys)
            {
                if (true == IonAPIResult_Paramlist.IsComponentExistFromCache(m_BaseComponent, m_Instance[name].m_SubComponentName))
                {
                    bool exist = false;
                    foreach (object item in m_cboInstance.Items)
                    {
                        if (0 == string.Compare((string)item, name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (false == exist)
                    {
                        m_cboInstance.Items.Add(m_Instance[name].m_DisplayName);
                        if (-1 == m_cboInstance.SelectedIndex)
                        {
                            m_cboInstance.SelectedItem = m_Instance[name].m_DisplayName;
                        }
                    }
                }
            }

            UpdateGridInstance();
        }

        /// <summary>
        /// Runs for both Checked and Unchecked; the null guard skips the indeterminate state.
        /// </summary>
        private void UseEncodingProfile_Checked(object sender, RoutedEventArgs e)
        {
            if (m_chkUseEncodingProfile.IsChecked == null)
            {
                return;
            }

            InstanceInformation selectedObj = m_Instance[m_SelectedInstance];
            if (m_chkUseEncodingProfile.IsChecked == true)
            {
                // We will lock the down stuff
                string[] split = selectedObj.m_EncoderProfileAttribute.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                IonAPIAttribute viaAttrib = IonAPIResult_Paramlist.AttributeFromCache(string.Format("devicemanager.{0}", split[split.Length - 1]));
                if (null != viaAttrib)
                {
                    selectedObj.m_TextBox.Text = viaAttrib.Value;
                }
            }
            else
            {
                // We will unlock the gui
                selectedObj.m_TextBox.Text = string.Empty;
            }

            // We need to refresh the GUI
            UpdateGridInstance();
        }

        /// <summary>
        /// Disposes every InstanceInformation so each one unregisters its text box from the
        /// configuration.
        /// </summary>
        public void Dispose()
        {
            foreach (InstanceInformation info in m_Instance.Values)
            {
                info.Dispose();
            }
        }
    }
}
