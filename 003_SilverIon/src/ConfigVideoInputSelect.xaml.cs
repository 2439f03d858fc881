/*
 * A labelled combo box for choosing a video input. Its entries come either from a component
 * context set by the owner, filtered to the components found in the cache, or, when no context is
 * set, from every video-input component of the model, rebuilt each time an accepted configuration
 * result arrives. ConfigureComboBox turns each component name into a board number, an instance
 * number and a shown name, sorts by board and then by instance, and can append one entry covering
 * all inputs. A usage label is visible only while that entry is chosen and ShowAllVideoInputs is
 * on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Resources;

namespace SilverIon
{
    public partial class ConfigVideoInputSelect : UserControl
    {
        // Component context list
        List<string> m_ComponentNames = new List<string>();
        /// <summary>
        /// Decides both whether the all-inputs entry is appended and whether choosing it shows the
        /// usage label.
        /// </summary>
        bool m_ShowAllVideoInputs = false;
        string m_RequestToken;

        public ConfigVideoInputSelect()
        {
            InitializeComponent();

            // Texts, event subscriptions and selection handling are wired up only outside design
            // mode, so a designer instance shows just the XAML layout.
            if (!UIController.InDesignMode(this))
            {
                m_lblVideoInput.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_SELECT;
                m_lblUsage.Text = SilverIon.Resources.Strings.CFG_ALLVIDEOINPUTS_USAGE;

                UIController.GetInstance().Configuration.ConfigParamsRetrieved +=
                    new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);

                this.Loaded += new RoutedEventHandler(ConfigVideoInputSelect_Loaded);

                m_VideoInputCombo.SelectionChanged += new SelectionChangedEventHandler(VideoInputCombo_OnSelectionChanged);
            }
        }

        // This control will ignore any ConfigParamsRetrieved result not matching this request token
        public void SetRequestToken(string requestToken)
        {
            m_RequestToken = requestToken;
        }

        // This must be set to control which components are listed on the list
        public void SetComponentContext(string[] componentNames)
        {
            // A new context replaces the old one rather than adding to it. The old names are
            // removed first, which may briefly empty the combo box through RemoveComponentContext;
            // then the new names are added and the list is rebuilt from the cache.
            if (m_ComponentNames.Count > 0)
                RemoveComponentContext(m_ComponentNames.ToArray());

            m_ComponentNames.AddRange(componentNames);

            ConfigureComboBox(null);
        }

        // Remove context from the list
        public void RemoveComponentContext(string[] componentNames)
        {
            foreach (string name in componentNames)
            {
                // List.Remove drops only the first occurrence, so a name added twice must be
                // removed twice.
                m_ComponentNames.Remove(name);
            }

            // When no name is left, or only the all-inputs tag, the list is emptied and the
            // selection handler runs directly to hide the usage label; otherwise the list is
            // rebuilt from the remaining names.
            if ((m_ComponentNames.Count == 0) ||
                (m_ComponentNames.Count == 1 && m_ComponentNames[0] == "videoinput_*:*"))
            {
                m_VideoInputCombo.Items.Clear();

                VideoInputCombo_OnSelectionChanged(null, null);
            }
            else
                ConfigureComboBox(null);
        }

        public void SetSelection(string selection)
        {
            foreach (ComboBoxItem item in m_VideoInputCombo.Items)
            {
                // Tags are compared ignoring case. If no item matches, the current selection is
                // left unchanged.
                if (string.Compare((string)item.Tag, selection, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_VideoInputCombo.SelectedItem = item;
                    return;
                }
            }
        }

        public bool ShowAllVideoInputs
        {
            get
            {
                return m_ShowAllVideoInputs;
            }

            set
            {
                // Only the usage label is updated here; the all-inputs entry is added or dropped
                // on the next ConfigureComboBox call.
                m_ShowAllVideoInputs = value;
                VideoInputCombo_OnSelectionChanged(null, null);
            }
        }

        public ComboBox ComboControl
        {
            get { return m_VideoInputCombo; }
        }

        void ConfigVideoInputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            // We need to normalize a default selection, for the first control created
            try
            {
                // Selects the first entry when nothing is selected, so a list filled before
                // loading starts with a choice.
                if (m_VideoInputCombo.SelectedIndex == -1)
                    m_VideoInputCombo.SelectedIndex = 0;
            }
            catch { }
        }

        void VideoInputCombo_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Get the selected ID
            if (m_ShowAllVideoInputs)
            {
                // The label appears only when the chosen entry is the all-inputs tag; no
                // selection, as after the list is emptied, hides it.
                ComboBoxItem selected = m_VideoInputCombo.SelectedItem as ComboBoxItem;
                if (selected != null)
                {
                    string type = (selected.Tag as string);

                    // Show a hint only if this control is actually set to show all... some other control is setting all videoinputs
                    // with the settings from another indepenent instance
                    if (type == "videoinput_*:*")
                        m_lblUsage.Visibility = Visibility.Visible;
                    else
                        m_lblUsage.Visibility = Visibility.Collapsed;
                }
                else
                {
                    m_lblUsage.Visibility = Visibility.Collapsed;
                }
            }
            else
                m_lblUsage.Visibility = Visibility.Collapsed;
        } // VideoInputCombo_OnSelectionChanged

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // Ignore other requests
            if (!string.IsNullOrEmpty(m_RequestToken) &&
                ((string)result.PrivateToken != m_RequestToken))
                return;

            // Results can rebuild the list only when no component context is set; a context is
            // built from the cache by SetComponentContext and RemoveComponentContext instead.
            // Results with another PrivateToken were dropped above while a token is set, and an
            // empty token accepts every result.
            if (m_ComponentNames.Count == 0)
            {
                IonAPIResult_Paramlist paramRes = result as IonAPIResult_Paramlist;
                if (paramRes != null)
                    ConfigureComboBox(paramRes);
            }             
        }

        private void ConfigureComboBox(IonAPIResult_Paramlist paramRes)
        {
            // The list is emptied first, so a call that finds no input names leaves the combo box
            // empty, e.g. with no context and a null paramRes.
            m_VideoInputCombo.Items.Clear();

            List<string> inputNames = new List<string>();

            if(m_ComponentNames.Count > 0)
            {
                foreach(string component in m_ComponentNames)
                {
                    if(IonAPIResult_Paramlist.IsComponentExistFromCache(component))
                        inputNames.Add(component);
                }
            }
            else
            {
                // paramRes is only checked for presence; the names come from IonAPIConfiguration.
                // With the BOARDINFO_BOARDID_TVM_ONBOARD board type or on mobile, no names are
                // added.
                if ((IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_TVM_ONBOARD) && !IonAPIConfiguration.IsMobile && (paramRes != null))
                {
                    // Parse list of all video inputs, we need to do it on our own because we need to discover extra information
                    string[] modelComponents = IonAPIConfiguration.ComponentNames("videoinput_", true);
                    if (modelComponents != null && modelComponents.Length > 0)
                        inputNames.AddRange(modelComponents);
                }
            }

            if (inputNames != null && inputNames.Count > 0)
            {
                List<ComponentInfo> compInfos = new List<ComponentInfo>(inputNames.Count);
                for (int i = 0; i < inputNames.Count; i++)
                {
                    // Splitting on '_', ':' and '.' gives the parts the switch reads:
                    // "videoinput_2" yields two parts (board 0, instance 2), and "videoinput_2:1"
                    // yields three (instance 2 on board 1). A name without separators becomes the
                    // none entry.
                    var component = inputNames[i].Split(new char[] { '_', ':', '.' });

                    ComponentInfo ci = new ComponentInfo();
                    ci.Component = inputNames[i];

                    // A name with four or more parts matches no case and is added with
                    // ComponentInfo's default Board, Instance and UIName.
                    switch (component.Length)
                    {
                        case 1:
                        case 0:
                            ci.Board = 0;
                            ci.Instance = 0;
                            ci.UIName = SilverIon.Resources.Strings.VIDEO_INPUT_NONE;
                            break;

                        case 2:
                            ci.Board = 0;
                            // Convert.ToInt32 throws a FormatException for a non-numeric part such
                            // as "*", so only numeric instance and board parts get through.
                            ci.Instance = Convert.ToInt32(component[1]);
                            ci.UIName = string.Format(SilverIon.Resources.Strings.VIDEO_BOARD0_INPUTX, component[1]);
                            break;

                        case 3:
                            ci.Board = Convert.ToInt32(component[2]);
                            ci.Instance = Convert.ToInt32(component[1]);
                            ci.UIName = string.Format(SilverIon.Resources.Strings.VIDEO_BOARDY_INPUTX, component[1], component[2]);

                            // Parse the appliance name
                            IonAPIAttribute deviceName = IonAPIConfiguration.Attribute(string.Format("device:" + component[2] + ".name"));
                            // When the board's "device:<board>.name" attribute exists, the shown
                            // text becomes the device name followed by the input text in
                            // parentheses.
                            if (deviceName != null)
                                ci.UIName = string.Format("{0} ({1})", deviceName.Value, ci.UIName);

                            break;
                    }
                    compInfos.Add(ci);
                }

                // Sort components by board, and then by instance
                compInfos.Sort((a, b) => { return 100 * (a.Board - b.Board) + (a.Instance - b.Instance); });

                // Items follow the sort above, which compares 100 times the board difference plus
                // the instance difference. Example: board 1 instance 2 against board 0 instance 5
                // gives 100 * 1 + (2 - 5) = 97, so board 1 sorts after; board stays first while
                // instance numbers differ by less than 100.
                foreach (var ci in compInfos)
                {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = ci.UIName;
                    item.Tag = ci.Component;
                    m_VideoInputCombo.Items.Add(item);
                }

                // If we support all VI, add this option as well
                if (m_ShowAllVideoInputs && inputNames.Count > 1)
                {
                    // The all-inputs entry is offered only when ShowAllVideoInputs is on and at
                    // least two inputs were found, and it is always last.
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_SELECT_ALL;
                    item.Tag = "videoinput_*:*";
                    m_VideoInputCombo.Items.Add(item);
                }

                // We need to normalize a default selection
                try
                {
                    // The clear at the start left nothing selected, so each rebuild that produced
                    // items ends with the first entry chosen.
                    if (m_VideoInputCombo.SelectedIndex == -1)
                        m_VideoInputCombo.SelectedIndex = 0;
                }
                catch { }
            }
        }
    } // ConfigVideoInputSelect
} // SilverIon
