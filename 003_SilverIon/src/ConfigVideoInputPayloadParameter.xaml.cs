/*
 * Builds a combo box of the payload component's "parameter" subcomponents and shows one detail
 * editor at a time, swapping the selected one into the details panel. Initialize fills a
 * dictionary keyed by each full subcomponent name, and that name is also stored in each combo
 * item's Tag so the selection handler can find its editor. Events from the shared Configuration
 * object drive the Save/Cancel buttons: a modification enables them, a cancel or the start of a
 * save disables them, and a successful save after a parameter change rebuilds everything by
 * calling Initialize again. m_Initializing keeps the selection handler quiet while the combo box
 * is being refilled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigVideoInputPayloadParameter : UserControl
    {
        /// <summary>
        /// Prefix that Configuration_ConfigModified tests incoming attribute names against; also
        /// kept so Initialize can be repeated after a save.
        /// </summary>
        string m_PayloadComponentName;
        /// <summary>
        /// Set only when a modified attribute belongs to this payload's parameters; a successful
        /// save then triggers a rebuild and clears it.
        /// </summary>
        bool m_ParameterChanged;
        /// <summary>
        /// True while Initialize refills the combo box, so SelectionChanged does nothing during
        /// that time.
        /// </summary>
        bool m_Initializing;
        /// <summary>
        /// Maps each full subcomponent name, the same string stored in the combo item's Tag, to its
        /// editor; cleared and refilled on every Initialize.
        /// </summary>
        Dictionary<string, ConfigVideoInputPayloadParameterDetail> m_PayloadParameterDetails = new Dictionary<string, ConfigVideoInputPayloadParameterDetail>();
        // Initially Standard View
        bool m_StandardView = true;
        /// <summary>
        /// Event subscriptions happen here once per instance rather than in Initialize, so
        /// re-initializing does not stack extra handlers; in design mode both strings and
        /// subscriptions are skipped.
        /// </summary>
        public ConfigVideoInputPayloadParameter()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                x_PayloadParametersTextBlock.Text = Strings.CFG_SECTION_PTZ_PAYLOAD_PARAMETERS;
                m_btnSave.Content = Strings.CFG_SECTION_NOTIFICATION_SAVE;
                m_btnCancel.Content = Strings.CFG_SECTION_NOTIFICATION_CANCEL;
                // Buttons start disabled and only turn on when a ConfigModified event arrives.
                SetSaveCancelState(false);
                m_btnSave.Click += new RoutedEventHandler(btnSave_Click);
                m_btnCancel.Click += new RoutedEventHandler(btnCancel_Click);

                UIController.GetInstance().Configuration.ConfigModified += new UIController_ConfigModified_EventHandler(Configuration_ConfigModified);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancelled);
                UIController.GetInstance().Configuration.AfterConfigSave +=new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);
                UIController.GetInstance().Configuration.BeforeConfigSave += new UIController_BeforeConfigSave_EventHandler(Configuration_BeforeConfigSave);
            }
        }

        public void Initialize(string payloadComponentName, bool standardView)
        {
            m_Initializing = true;
            m_PayloadComponentName = payloadComponentName;
            m_StandardView = standardView;
            // Both collections must be cleared first, because Dictionary.Add throws on a key that
            // is already present when Initialize runs again.
            m_PayloadParameterDetails.Clear();
            x_PayloadParametersComboBox.Items.Clear();

            IonAPIConfiguration.SubComponentNames(m_PayloadComponentName, "parameter", true).ToList().ForEach(x =>
            {
                // Each name needs at least two dot-separated parts or splits[1] throws; for a name
                // such as "x.parameter_3" the segment is "parameter_3" and the label becomes
                // "Parameter 3", while a segment with no '_' is used whole because IndexOf returns
                // -1.
                string[] splits = x.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                string comboboxEntry = string.Format("Parameter {0}", splits[1].Substring(splits[1].IndexOf('_') + 1));
                if (!standardView)
                {
                    // Add name for ADVANCED/EXPERT View
                    comboboxEntry = string.Format("{0} ({1})", comboboxEntry, IonAPIConfiguration.Attribute(string.Format("{0}.name", x)).Value);
                }
                // Tag carries the full subcomponent name, which the selection handler uses as the
                // dictionary key.
                x_PayloadParametersComboBox.Items.Add(new ComboBoxItem()
                {
                    Content = comboboxEntry,
                    Tag = x
                });

                // An editor is created up front for every parameter, so each one registers its
                // text boxes now even though only one is shown.
                ConfigVideoInputPayloadParameterDetail detailControl = new ConfigVideoInputPayloadParameterDetail();
                detailControl.Initialize(x, standardView);
                m_PayloadParameterDetails.Add(x, detailControl);
            });

            // Standard view collapses the Save/Cancel panel; the other views show it and tighten
            // the layout, hiding the heading text.
            if (standardView)
            {
                // Hide the save/cancel buttons for STANDARD VIEW
                x_SaveCancelPayloadParameterStackPamnel.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Adjust the control for ADVANCED/EXPERT view
                x_SaveCancelPayloadParameterStackPamnel.Visibility = Visibility.Visible;
                x_SaveCancelPayloadParameterStackPamnel.Margin = new Thickness(25, 0, 0, 0);
                x_PayloadParametersTextBlock.Visibility = Visibility.Collapsed;
                x_PayloadParametersComboBox.Margin = new Thickness(30, 3, 3, 3);
                x_PayloadParametersComboBox.Width = 180;
            }
            // The flag is cleared before SelectedIndex is set, so that assignment runs the handler
            // and shows the first editor.
            m_Initializing = false;

            // With no parameters the previous editor is removed so nothing stale stays on screen.
            if (x_PayloadParametersComboBox.Items.Count > 0)
                x_PayloadParametersComboBox.SelectedIndex = 0;
            else
                x_PayloadParameterDetailsStackPanel.Children.Clear();
        }

        /// <summary>
        /// Items.Clear in Initialize can raise this event with nothing selected, which the
        /// m_Initializing guard covers; otherwise the panel's content is replaced by the editor
        /// looked up through the item's Tag.
        /// </summary>
        private void x_PayloadParametersComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_Initializing)
                return;

            string name = ((ComboBoxItem)x_PayloadParametersComboBox.SelectedItem).Tag as string;
            x_PayloadParameterDetailsStackPanel.Children.Clear();
            x_PayloadParameterDetailsStackPanel.Children.Add(m_PayloadParameterDetails[name]);
        }

        /// <summary>
        /// The result is reported through BeforeConfigSave and AfterConfigSave rather than returned
        /// here.
        /// </summary>
        void btnSave_Click(object sender, RoutedEventArgs e)
        {
            m_txtStatusMsg.Text = string.Empty;
            UIController.GetInstance().Configuration.SaveConfig(true);
        }

        /// <summary>
        /// The cancel handler is also called directly, so the local reset happens right after
        /// CancelConfig; it only sets fixed values, so running it again on a ConfigCancel event
        /// gives the same state.
        /// </summary>
        void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            m_txtStatusMsg.Text = string.Empty;
            UIController.GetInstance().Configuration.CancelConfig();
            Configuration_ConfigCancelled();
        }

        void SetSaveCancelState(bool activate)
        {
            if (activate)
            {
                m_btnCancel.IsEnabled = true;
                m_btnSave.IsEnabled = true;
            }
            else
            {
                m_btnCancel.IsEnabled = false;
                m_btnSave.IsEnabled = false;
            }
        }
        /// <summary>
        /// Any modification enables the buttons, even one from another component; only the rebuild
        /// flag is limited to names that start with this payload's name and contain "parameter".
        /// </summary>
        void Configuration_ConfigModified(string attributeName)
        {
            if (attributeName.StartsWith(m_PayloadComponentName) && attributeName.Contains("parameter"))
            {
                m_ParameterChanged = true;
            }
            SetSaveCancelState(true);
            m_txtStatusMsg.Text = string.Empty;
        }

        void Configuration_ConfigCancelled()
        {
            SetSaveCancelState(false);
            m_txtStatusMsg.Text = string.Empty;
            m_ParameterChanged = false;
        }

        /// <summary>
        /// Disables the buttons so they cannot be pressed again while a save is in progress.
        /// </summary>
        void Configuration_BeforeConfigSave()
        {
            SetSaveCancelState(false);
        }
        
        /// <summary>
        /// On success the message is shown in green and the buttons stay off; on failure it is
        /// shown in red and the buttons are re-enabled so the user can retry or cancel.
        /// </summary>
        void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            if (success)
            {
                m_txtStatusMsg.Foreground = new SolidColorBrush(Colors.Green);
                m_txtStatusMsg.Text = message;
                SetSaveCancelState(false);
                if (m_ParameterChanged)
                {
                    // Rebuilding refreshes the labels, which in the non-standard views include
                    // each parameter's name attribute as read during Initialize.
                    Initialize(m_PayloadComponentName, m_StandardView);
                }
                m_ParameterChanged = false;
            }
            else
            {
                m_txtStatusMsg.Foreground = new SolidColorBrush(Colors.Red);
                m_txtStatusMsg.Text = message;
                SetSaveCancelState(true);
            }

        }
    }
}
