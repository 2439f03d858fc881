/*
 * Builds the video output selector from the configuration parameter list. On each retrieval, the
 * component names that ComponentNames returns for videooutput_ are parsed into board and instance
 * numbers, given localized display names and sorted by board, then instance. They are then loaded
 * as items whose Tag holds the component name. The previous selection index is kept while it still
 * fits; otherwise the first item is chosen. The Loaded handler also selects the first item when
 * none is selected, and logout empties the list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;

namespace SilverIon
{
    public partial class ConfigVideoOutputSelect : UserControl
    {
        public ConfigVideoOutputSelect()
        {
            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                m_lblVideoOutput.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_SELECT;
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                Loaded += new RoutedEventHandler(ConfigVideoOutputSelect_Loaded);
                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut); 
            }
        }

        /// <summary>
        /// Any exception raised while setting the index is swallowed by the empty catch.
        /// </summary>
        private void ConfigVideoOutputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_VideoOutputCombo.SelectedIndex == -1)
                {
                    m_VideoOutputCombo.SelectedIndex = 0;
                }
            }
            catch
            {
            }
        }

        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (null != paramlist)
            {
                string[] outputs = paramlist.ComponentNames("videooutput_", true);
                if (null != outputs)
                {
                    List<ComponentInfo> components = new List<ComponentInfo>(outputs.Length);
                    // build list of component info
                    for (int i = 0; i < outputs.Length; i++)
                    {
                        // Splits on underscore and colon. A name like videooutput_1 gives two
                        // tokens (instance 1, board 0), videooutput_1:2 gives three (instance 1,
                        // board 2), and a name with no separator gives one and is shown as none.
                        // Four or more tokens match no case and leave the fields as the new
                        // ComponentInfo has them.
                        string[] tokens = outputs[i].Split(new char[] { '_', ':' });
                        ComponentInfo component_info = new ComponentInfo();

                        component_info.Component = outputs[i];
                        switch (tokens.Length)
                        {
                            case 0:
                            case 1:
                                component_info.Board = 0;
                                component_info.Instance = 0;
                                component_info.UIName = SilverIon.Resources.Strings.VIDEO_OUTPUT_NONE;
                                break;
                            case 2:
                                component_info.Board = 0;
                                component_info.Instance = Convert.ToInt32(tokens[1]);
                                component_info.UIName = string.Format(SilverIon.Resources.Strings.VIDEO_BOARD0_OUTPUTX, tokens[1]);
                                break;
                            case 3:
                                component_info.Board = Convert.ToInt32(tokens[2]);
                                component_info.Instance = Convert.ToInt32(tokens[1]);
                                component_info.UIName = string.Format(SilverIon.Resources.Strings.VIDEO_BOARDY_OUTPUTX, tokens[1], tokens[2]);
                                break;
                        }

                        components.Add(component_info);
                    }

                    // sort the list
                    components.Sort((a, b) => 100 * (a.Board - b.Board) + (a.Instance - b.Instance));

                    // build the ui
                    int cur_selection = m_VideoOutputCombo.SelectedIndex;
                    m_VideoOutputCombo.Items.Clear();
                    foreach (ComponentInfo c in components)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = c.UIName;
                        item.Tag = c.Component;
                        m_VideoOutputCombo.Items.Add(item);
                    }
                    if (cur_selection < 0 || cur_selection >= m_VideoOutputCombo.Items.Count)
                    {
                        // An index out of range falls back to the first item, or to -1 when no
                        // outputs were found.
                        cur_selection = m_VideoOutputCombo.Items.Count > 0 ? 0 : -1;
                    }
                    m_VideoOutputCombo.SelectedIndex = cur_selection;
                }
            }
        }

        /// <summary>
        /// After this clear, the selected index is -1. The next parameter list therefore treats it
        /// as out of range and selects the first item.
        /// </summary>
        private void Security_UserLoggedOut()
        {
            m_VideoOutputCombo.Items.Clear();
        }

        /// <summary>
        /// Returns the selector itself; each item's Tag holds the component name it was built from.
        /// </summary>
        public ComboBox ComboControl
        {
            get { return m_VideoOutputCombo; }
        }

    }
}
