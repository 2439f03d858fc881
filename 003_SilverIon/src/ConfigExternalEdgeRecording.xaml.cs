/*
 * Edge-recording page that lets the user pick a video input and shows a per-input settings control
 * for it. A caller sets the component context, a list of input component names. A per-input
 * control is built for each name once the first name's parameters are cached, either at once or
 * when a later parameter-list result arrives. The input selector's combo box then switches which
 * control is shown. One lock guards the component list, the control dictionary and the initialized
 * flag across these entry points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigExternalEdgeRecording : UserControl
    {
        private List<String> m_Components = new List<String>();
        private object m_LockObject = new object();
        /// <summary>
        /// Set once the controls for the current context are built. RemoveComponentContext clears
        /// it so that the next InitializeInternal builds them again.
        /// </summary>
        private bool m_Initialized = false;
        private BoardType m_BoardType = BoardType.BOARDINFO_BOARDID_INVALID;
        protected Dictionary<string, ConfigEdgeRecordingPerInput> m_ConfigInputList;

        public ConfigExternalEdgeRecording()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_ConfigInputSel.SectionTitle = Strings.CFG_SECTION_VIDEOIN_SELECTION;
                m_ConfigPerInput.SectionTitle = Strings.CFG_SECTION_EDGEREC_INPUTCONFIG;

                m_SVRecording.Visibility = Visibility.Collapsed;
                m_ConfigInputSel.Visibility = Visibility.Visible;
                m_ConfigPerInput.Visibility = Visibility.Collapsed;
                m_ConfigInputList = new Dictionary<string, ConfigEdgeRecordingPerInput>();

                // A wildcard entry is placed in the dictionary before any context exists. It is
                // removed only if a context names it.
                String tmpCompName = "videoinput_*:*";
                m_ConfigInputList[tmpCompName] = new ConfigEdgeRecordingPerInput(tmpCompName, true);
                m_ConfigInputSelControl.ShowAllVideoInputs = false;
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                m_ConfigInputSelControl.ComboControl.SelectionChanged += new SelectionChangedEventHandler(ComboControl_SelectionChanged);

                MouseWheel += new MouseWheelEventHandler(Recording_MouseWheel);
            }
        }

        public void SetComponentContext(String[] componentNames)
        {
            lock (m_LockObject)
            {
                // Setting a new context first tears down the old one, which resets visibility and
                // the initialized flag, so InitializeInternal builds fresh controls. The nested
                // calls take the same lock again on the same thread, which C# lock allows.
                if (m_Components.Count > 0)
                    RemoveComponentContext(m_Components.ToArray());

                m_Components.AddRange(componentNames);

                InitializeInternal();
            }
        }

        public void RemoveComponentContext(String[] componentNames)
        {
            lock (m_LockObject)
            {
                foreach (String c in componentNames)
                {
                    // Each name loses its per-input control. List.Remove drops only the first
                    // occurrence of a repeated name.
                    if (m_ConfigInputList.ContainsKey(c))
                    {
                        m_ConfigInputList.Remove(c);
                    }
                    m_Components.Remove(c);
                }

                m_SVRecording.Visibility = Visibility.Collapsed;
                m_ConfigPerInput.Visibility = Visibility.Collapsed;
                m_ConfigPerInput.Content = null;
                m_ConfigInputSelControl.RemoveComponentContext(componentNames);
                m_ConfigInputSelControl.Visibility = Visibility.Visible;
                m_Initialized = false;
            }
        }

        private void InitializeInternal()
        {
            lock (m_LockObject)
            {
                //If there are items in components list.
                if (m_Components.Count > 0 && IonAPIResult_Paramlist.IsComponentExistFromCache(m_Components[0]) )
                {
                    if (!m_Initialized)
                    {
                        m_ConfigPerInput.Visibility = Visibility.Collapsed;

                        foreach (String component in m_Components)
                        {
                            m_ConfigInputList[component] = new ConfigEdgeRecordingPerInput(component, false);
                            m_ConfigInputList[component].Visibility = Visibility.Collapsed;
                        }

                        // The first component is shown by default. The others stay collapsed until
                        // they are picked in the combo box.
                        m_ConfigPerInput.Content = m_ConfigInputList[m_Components[0]];
                        m_ConfigPerInput.Visibility = Visibility.Visible;
                        
                        m_ConfigInputSelControl.SetComponentContext(m_Components.ToArray());
                        m_ConfigInputSelControl.Visibility = Visibility.Visible;

                        m_SVRecording.Visibility = Visibility.Visible;

                        m_Initialized = true;
                    }
                }
                else
                {
                    // With no context or no cached data the settings area is emptied.
                    // m_Initialized is left unchanged.
                    m_ConfigPerInput.Content = null;
                    m_ConfigPerInput.Visibility = Visibility.Collapsed;
                }
            }
        }

        protected void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (paramlist != null && paramlist.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                IonAPIAttribute boardAttribute = IonAPIConfiguration.Attribute("system.boardtype");
                if (boardAttribute != null)
                {
                    m_BoardType = (BoardType)Convert.ToInt32(boardAttribute.Value);
                }
                // Each successful parameter list retries initialization, because it may be the one
                // that brings the first component into the cache. Once controls are built, the
                // retry does nothing.
                InitializeInternal();
            }
        }

        private void ComboControl_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            // Only the first added item is used, and its Tag holds the component name. A cached
            // name without a built control hides the settings area.
            if( e.AddedItems.Count > 0 )
            {
                ListBoxItem item = e.AddedItems[0] as ListBoxItem;
                if( item != null )
                {
                    string component = item.Tag as string;
                    if (component != null && IonAPIResult_Paramlist.IsComponentExistFromCache(component) )
                    {
                        if (m_ConfigInputList.ContainsKey(component))
                        {
                            m_ConfigPerInput.Content = m_ConfigInputList[component];
                            m_ConfigPerInput.Visibility = Visibility.Visible;
                            // Set on the control itself because it was created collapsed.
                            m_ConfigInputList[component].Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigPerInput.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }
        
        protected void Recording_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A positive Delta lowers the offset. For example, offset 300 with Delta 120 scrolls
            // to 180.
            m_SVRecording.ScrollToVerticalOffset(m_SVRecording.VerticalOffset - e.Delta);
        }
    }
}
