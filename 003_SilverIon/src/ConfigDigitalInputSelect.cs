/*
 * Fills a WPF dropdown with digital input pin components, each item showing a readable label and
 * carrying the raw component name in its Tag. The pin list comes from one of two sources. One is
 * an explicit component context set by the host, filtered against the component cache. The other,
 * used when no context is set, is the input pin names in a parameter-list result raised by the
 * shared configuration controller. Both paths end in ConfigureComboBox, which parses each name
 * into board and instance numbers, sorts them and may append an all-inputs entry. A request token
 * lets several instances share the one configuration event without taking each other's results.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SilverIon
{
    public partial class ConfigDigitalInputSelect : UserControl
    {
        /// <summary>
        /// Pin names set by the host; while this list is non-empty, retrieved parameter lists are
        /// ignored and the combo is built from these names instead.
        /// </summary>
        List<String> m_ComponentNames = new List<String>();
        /// <summary>
        /// Read only when ConfigureComboBox runs, so it must be set before the list is built for
        /// the all-inputs item to appear.
        /// </summary>
        bool m_ShowAllDigitalInputs = false;
        
        // Item request token allows us to ignore results that are not intended for us
        string m_RequestToken = null;
        
        //
        // Constructor
        //
        public ConfigDigitalInputSelect()
        {
            InitializeComponent();

            // In the designer no event handlers are attached, so the control stays an empty shell.
            if (!UIController.InDesignMode(this))
            {
                //
                // Setup Label values
                //
                m_lblDigitalInput.Text = SilverIon.Resources.Strings.CFG_SECTION_IO_IN_SELECT;
                
                //
                // Handle asynchronous get device results
                //
                UIController_Config config = UIController.GetInstance().Configuration;
                // The configuration controller is shared, so this handler sees results requested
                // by every instance; the token check in the handler sorts them out.
                config.ConfigParamsRetrieved += Configuration_ConfigParamsRetrieved;

                //
                // Setup the dropdown list
                //
                Loaded += ConfigDigitalInputSelect_Loaded;
                m_DigitalInputCombo.SelectionChanged += DigitalInputCombo_OnSelectionChanged;
            }
        }

        //
        // Request Token allows us to filter out results that were requested by another
        // instance of ConfigDigitalInputSelect. (This control is used in multiple locations)
        // 
        public void SetRequestToken(string requestToken)
        {
            m_RequestToken = requestToken;
        }
        
        /// <summary>
        /// Replaces rather than appends: previous names are removed first, then the combo is
        /// rebuilt at once with no parameter result, so board names from device attributes are not
        /// looked up on this path.
        /// </summary>
        public void SetComponentContext(string[] componentNames)
        {
            if (m_ComponentNames.Count > 0)
            {
                RemoveComponentContext(m_ComponentNames.ToArray());
            }
            m_ComponentNames.AddRange(componentNames);
            
            ConfigureComboBox(null);
        }

        public void RemoveComponentContext(string[] componentNames)
        {
            foreach (String componentName in componentNames)
            {
                m_ComponentNames.Remove(componentName);
            }

            // An empty context, or one holding only the all-inputs wildcard tag that
            // ConfigureComboBox adds, leaves nothing selectable, so the items are cleared; if real
            // names remain, the existing items stay until the next rebuild.
            if (m_ComponentNames.Count == 0 || m_ComponentNames.Count == 1 && m_ComponentNames[0] == "inputpin_*:*")
            {
                m_DigitalInputCombo.Items.Clear();
                DigitalInputCombo_OnSelectionChanged(null, null);
            }
        }

        
        public void SetSelection(String selection)
        {
            foreach (ComboBoxItem item in m_DigitalInputCombo.Items)
            {
                // Matches the item Tag, which is the raw component name, case-insensitively; if
                // nothing matches, the current selection is left as is.
                if (string.Compare((string)item.Tag, selection, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    m_DigitalInputCombo.SelectedItem = item;
                    break;
                }
            }
        }
        
        //
        // Accessors
        //
        //
        // Include {all} in the list
        //
        public bool ShowAllDigitalInputs
        {
            get
            {
                return m_ShowAllDigitalInputs;
            }
            set
            {
                m_ShowAllDigitalInputs = value;
                // Setting the flag does not rebuild the items; it takes effect on the next
                // ConfigureComboBox call.
                DigitalInputCombo_OnSelectionChanged(null, null);
            }
        }
        
        public ComboBox ComboControl
        {
            get
            {
                return m_DigitalInputCombo;
            }
        }
        
        //
        // Combo box selection management
        //
        private void ConfigDigitalInputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Defaults to the first item only if nothing was picked, so a selection made
                // through SetSelection before loading survives; any exception here is swallowed.
                if (m_DigitalInputCombo.SelectedIndex == -1)
                {
                    m_DigitalInputCombo.SelectedIndex = 0;
                }
            }
            catch {}
        }

        private void DigitalInputCombo_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        
        //
        // Component discovery
        //
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // An instance with no token accepts every result; one with a token accepts only
            // results whose PrivateToken equals it.
            if (!string.IsNullOrEmpty(m_RequestToken) && (string)result.PrivateToken != m_RequestToken)
            {
                return;
            }
            
            
            // With a host-supplied context the retrieved list is not used, and results that are
            // not parameter lists are skipped.
            if (m_ComponentNames.Count == 0)
            {
                IonAPIResult_Paramlist paramRes = result as IonAPIResult_Paramlist;
                
                if (paramRes != null)
                {
                    ConfigureComboBox(paramRes);
                }
            }
        }
        
        //
        // Combo box lists
        //
        private void ConfigureComboBox(IonAPIResult_Paramlist paramRes)
        {
            // Clearing first resets the selection, which lets the default-to-first step at the end
            // pick the top sorted item; if no pins are found the combo stays empty.
            m_DigitalInputCombo.Items.Clear();

            List<string> lInputPin = new List<string>();
            
            //
            // Get the list of available inputpins
            //      
            if (m_ComponentNames.Count > 0)
            {
                foreach (String cn in m_ComponentNames)
                {
                    // Context names are kept only if IsComponentExistFromCache reports them; the
                    // sort below reorders whatever survives.
                    if (IonAPIResult_Paramlist.IsComponentExistFromCache(cn))
                        lInputPin.Add(cn);
                }
            }
            else if (paramRes != null)
            {
                // Without a context, every component name starting with inputpin_ in the result is
                // taken.
                String[] lcnDigitalInput = paramRes.ComponentNames("inputpin_", true);
                if (lcnDigitalInput != null && lcnDigitalInput.Length > 0)
                    lInputPin.AddRange(lcnDigitalInput);
            }
            
            
            if (lInputPin != null && lInputPin.Count > 0)
            {
                // create sortable info list from the board/input component names
                // format: component, uiname, board number, instance
                List<ComponentInfo> componentList = new List<ComponentInfo>(lInputPin.Count);
                for (int i = 0; i < lInputPin.Count; i++)
                {
                    // Splitting on underscore, colon and dot turns inputpin_3:1 into inputpin, 3
                    // and 1: the second token is the instance and the third, if present, the
                    // board.
                    string[] tokens = lInputPin[i].Split('_', ':', '.');
                    ComponentInfo info = new ComponentInfo();
                    info.Component = lInputPin[i];
                    
                    // A token count above three matches no case, so the item keeps the fields a
                    // new ComponentInfo starts with.
                    switch (tokens.Length)
                    {
                        case 0:
                        case 1:
                            info.Board = 0;
                            info.Instance = 0;
                            info.UIName = SilverIon.Resources.Strings.VIDEO_INPUT_NONE;
                            break;
                        // For example inputpin_3 gives tokens inputpin and 3, so board 0 and
                        // instance 3.
                        case 2:
                            info.Board = 0;
                            info.Instance = Convert.ToInt32(tokens[1]);
                            info.UIName = string.Format(SilverIon.Resources.Strings.DIGITAL_BOARD0_INPUTX, tokens[1]);
                            break;
                        case 3:
                            info.Board = Convert.ToInt32(tokens[2]);
                            info.Instance = Convert.ToInt32(tokens[1]);
                            info.UIName = string.Format(SilverIon.Resources.Strings.DIGITAL_BOARDY_INPUTX, tokens[1], tokens[2]);
                            String cnBoardName = string.Format("device:" + tokens[2] + ".name");
                            // When a parameter result is at hand, the label gets the board's name
                            // attribute in front: for inputpin_3:1 the key is device:1.name and
                            // the label becomes that name followed by the board text in brackets.
                            if (paramRes != null)
                            {
                                IonAPIAttribute nameAttrib = paramRes.Attribute(cnBoardName);
                                if (nameAttrib != null)
                                {
                                    info.UIName = string.Format("{0} ({1})", nameAttrib.Value, info.UIName);
                                }
                            }
                            break;
                    }
                    
                    componentList.Add(info);
                }
                
                // sort
                componentList.Sort
                (
                    delegate(ComponentInfo a, ComponentInfo b)
                    {
                        // Board dominates while instances differ by less than 100: board 1
                        // instance 2 against board 0 instance 5 gives 100 * 1 + (2 - 5) = 97, so
                        // board 0 sorts first.
                        return (100 * (a.Board - b.Board)) + (a.Instance - b.Instance);
                    }
                );
                
                // populate
                foreach (ComponentInfo infoItem in componentList)
                {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = infoItem.UIName;
                    // Tag holds the raw component name, which SetSelection matches and callers
                    // read back.
                    item.Tag = infoItem.Component;

                    m_DigitalInputCombo.Items.Add(item);
                }
                
                // Include {all} at the end of the digital input dropdown
                if (m_ShowAllDigitalInputs && lInputPin.Count > 1)
                {
                    // Appended after sorting so it comes last; it needs the flag and more than one
                    // pin, and its wildcard tag is the one RemoveComponentContext checks for.
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = SilverIon.Resources.Strings.CFG_SECTION_IO_IN_SELECT_ALL;
                    item.Tag = "inputpin_*:*";
                    m_DigitalInputCombo.Items.Add(item);
                }

                try
                {
                    // Applies the same default-to-first rule as the Loaded handler after each
                    // rebuild.
                    if (m_DigitalInputCombo.SelectedIndex == -1)
                    {
                        m_DigitalInputCombo.SelectedIndex = 0;
                    }
                }
                catch {}
            }
        }
    }
}
