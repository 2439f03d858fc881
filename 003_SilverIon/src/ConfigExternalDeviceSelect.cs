/*
 * Fills a WPF dropdown with external device components, each item labelled with the device name
 * attribute when one exists and carrying the raw component name in its Tag. Devices come from a
 * host-supplied component context filtered against the component cache. With no context, they come
 * from a parameter-list result raised by the shared configuration controller, and then only for
 * board types other than MPCX28 and TVM_ONBOARD. ConfigureComboBox parses the names, sorts them by
 * board number and may append an all-devices entry. A request token keeps several instances from
 * acting on each other's results.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SilverIon
{
    public partial class ConfigExternalDeviceSelect : UserControl
    {
        /// <summary>
        /// Host-supplied device names; while this list is non-empty, it replaces the retrieved
        /// parameter list as the item source.
        /// </summary>
        List<String> m_ComponentNames = new List<String>();
        /// <summary>
        /// Only read when ConfigureComboBox runs, so set it before the list is built.
        /// </summary>
        bool m_ShowAllDevices = false;
        
        // Item request token allows us to ignore results that are not intended for us
        string m_RequestToken = null;
        
        //
        // Constructor
        //
        public ConfigExternalDeviceSelect()
        {
            InitializeComponent();

            // In the designer no handlers are attached.
            if (!UIController.InDesignMode(this))
            {
                //
                // Setup Label values
                //
                m_lblExternalDevice.Text = SilverIon.Resources.Strings.CFG_SECTION_EXTERNALDEVICES;
                
                //
                // Handle asynchronous get device results
                //
                UIController_Config config = UIController.GetInstance().Configuration;
                // Every instance subscribes to the same shared event, which is why results are
                // filtered by the request token.
                config.ConfigParamsRetrieved += Configuration_ConfigParamsRetrieved;

                //
                // Setup the dropdown list
                //
                Loaded += ConfigExternalDeviceSelect_Loaded;
                m_ExternalDeviceCombo.SelectionChanged += m_ExternalDeviceCombo_OnSelectionChanged;
            }
        }

        //
        // Request Token allows us to filter out results that were requested by another
        // instance of ConfigExternalDeviceSelect. (This control is used in multiple locations)
        // 
        public void SetRequestToken(string requestToken)
        {
            m_RequestToken = requestToken;
        }
        
        /// <summary>
        /// Replaces any previous names, then rebuilds straight away; names on this path still get
        /// labels because these are read from IonAPIConfiguration, not from a parameter result.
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

            // Nothing selectable is left when the context is empty or holds only the device:*
            // wildcard, so the items are cleared; otherwise they stay until the next rebuild.
            if (m_ComponentNames.Count == 0 || m_ComponentNames.Count == 1 && m_ComponentNames[0] == "device:*")
            {
                m_ExternalDeviceCombo.Items.Clear();
                m_ExternalDeviceCombo_OnSelectionChanged(null, null);
            }
        }
        
        public void SetSelection(String selection)
        {
            foreach (ComboBoxItem item in m_ExternalDeviceCombo.Items)
            {
                // Makes a case-insensitive match on the raw component name in Tag; no match leaves
                // the selection unchanged.
                if (string.Compare((string)item.Tag, selection, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    m_ExternalDeviceCombo.SelectedItem = item;
                    break;
                }
            }
        }

        //
        // Include {all} in the list
        //
        public bool ShowAllDevices
        {
            get
            {
                return m_ShowAllDevices;
            }
            set
            {
                m_ShowAllDevices = value;
            
            
                // Changing the flag does not rebuild the items; it applies on the next
                // ConfigureComboBox call.
                m_ExternalDeviceCombo_OnSelectionChanged(null, null);
            }
        }
        
        public ComboBox ComboControl
        {
            get
            {
                return m_ExternalDeviceCombo;
            }
        }
        
        //
        // Combo box selection management
        //
        private void ConfigExternalDeviceSelect_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Picks the first item only if nothing has been selected yet; exceptions are
                // swallowed.
                if (m_ExternalDeviceCombo.SelectedIndex == -1)
                {
                    m_ExternalDeviceCombo.SelectedIndex = 0;
                }
            }
            catch {}
        }

        private void m_ExternalDeviceCombo_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        
        //
        // Device discovery
        //
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // No token means every result is accepted; with a token, only results carrying the
            // same PrivateToken are.
            if (!string.IsNullOrEmpty(m_RequestToken) && (string)result.PrivateToken != m_RequestToken)
            {
                return;
            }
        
            // Ignored while a context is set, and only parameter-list results are used.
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
            // Clearing resets the selection so the first sorted item becomes the default at the
            // end; with no devices the combo stays empty.
            m_ExternalDeviceCombo.Items.Clear();

            List<string> lDevice = new List<string>();
            
            //
            // Get the list of available devices 
            //      
            if (m_ComponentNames.Count > 0)
            {
                foreach (String cn in m_ComponentNames)
                {
                    if (IonAPIResult_Paramlist.IsComponentExistFromCache(cn))
                        lDevice.Add(cn);
                }
            }
            else
            {
                // On MPCX28 and TVM_ONBOARD boards with no context, the list stays empty, so the
                // combo has no items.
                if (IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_MPCX28 && IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_TVM_ONBOARD)
                {
                    if (paramRes != null)
                    {
                        // Takes every component name starting with device in the result.
                        String[] lcnDevice = paramRes.ComponentNames("device", true);
                        if (lcnDevice != null && lcnDevice.Length > 0)
                            lDevice.AddRange(lcnDevice);
                    }
                }
            }
            
            if (lDevice != null && lDevice.Count > 0)
            {
                // create sortable info list from the device component names
                // format: component, uiname, board number, instance
                List<ComponentInfo> componentList = new List<ComponentInfo>(lDevice.Count);
                for (int i = 0; i < lDevice.Count; i++)
                {
                    // A name such as device:2 splits into device and 2, giving board 2; names
                    // whose first token is devicemanager produce no item.
                    string[] tokens = lDevice[i].Split('_', ':', '.');
                    if ( tokens[0] == "devicemanager")
                        continue;

                    ComponentInfo info = new ComponentInfo();
                    info.Component = lDevice[i];
                    info.Board = Convert.ToInt32(tokens[1]);
                    
                    // The label comes from the configuration attribute named after the component,
                    // such as device:2.name; with it the label reads that name plus (board 2),
                    // without it Board 2.
                    IonAPIAttribute nameAttrib = IonAPIConfiguration.Attribute(String.Format("{0}.name", lDevice[i]));
                    if (nameAttrib != null)
                    {
                        info.UIName = String.Format("{0} (board {1})", nameAttrib.Value, info.Board);
                    }
                    else
                    {
                        info.UIName = String.Format("Board {0}", info.Board);
                    }
                    
                    componentList.Add(info);
                }
                
                // sort
                componentList.Sort
                (
                    delegate(ComponentInfo a, ComponentInfo b)
                    {
                        // Instance is not set above, so with equal defaults the order follows
                        // board number: board 3 against board 1 gives 100 * 2 = 200, placing board
                        // 1 first.
                        return (100 * (a.Board - b.Board)) + (a.Instance - b.Instance);
                    }
                );
                
                // populate
                foreach (ComponentInfo infoItem in componentList)
                {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = infoItem.UIName;
                    // Tag keeps the raw component name for SetSelection and callers.
                    item.Tag = infoItem.Component;
                    
                    m_ExternalDeviceCombo.Items.Add(item);
                }
                
                // Include {all} at the end of the device dropdown
                if (m_ShowAllDevices && lDevice.Count > 1)
                {
                    // The count test uses lDevice, which still includes names skipped as
                    // devicemanager above; the device:* tag is the one RemoveComponentContext
                    // checks for.
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = SilverIon.Resources.Strings.ALL_DEVICES;
                    item.Tag = "device:*";
                    m_ExternalDeviceCombo.Items.Add(item);
                }
                
                
                try
                {
                    // Defaults to the first item after each rebuild, as the Loaded handler does.
                    if (m_ExternalDeviceCombo.SelectedIndex == -1)
                    {
                        m_ExternalDeviceCombo.SelectedIndex = 0;
                    }
                }
                catch {}
            }
        }
    }
}
