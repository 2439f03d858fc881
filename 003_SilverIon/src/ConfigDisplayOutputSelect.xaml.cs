/*
 * Lists the display outputs found in retrieved configuration parameters in a combo box and offers
 * a link that asks the system to identify the physical displays. Each retrieval parses every
 * "displayoutput_" component name into a board and an output number, builds a label from them, and
 * sorts by board and then output. The list is then rebuilt with the previous selected index
 * clamped to the new count. Loading selects the first item if none is selected, and logout clears
 * the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace SilverIon
{
    public partial class ConfigDisplayOutputSelect : UserControl
    {
        public ConfigDisplayOutputSelect()
        {
            InitializeComponent();
            // Design mode returns before any controller access or event wiring.
            if (UIController.InDesignMode(this)) return;
            m_lblDisplayOutput.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_SELECT;
            m_hlIdentifyDisplays.Content = SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_IDENTIFY;
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
            this.Loaded += new RoutedEventHandler(ConfigDisplayOutputSelect_Loaded);
            UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
        }

        public ComboBox ComboControl
        {
            get { return m_DisplayOutputCombo; }
        }

        private void IdentifyDisplays_Click(object sender, RoutedEventArgs e)
        {
            // This only forwards the request to the system controller, and no result is handled
            // here.
            UIController.GetInstance().System.IdentifyDisplays();
        }

        void ConfigDisplayOutputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from selecting index 0, for example on an empty list, is
                // swallowed.
                if (m_DisplayOutputCombo.SelectedIndex == -1)
                    m_DisplayOutputCombo.SelectedIndex = 0;
            }
            catch
            { }
        }

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (paramlist != null)
            {
                string[] dispOutputs = paramlist.ComponentNames("displayoutput_", true);
                
                //collect all display output info
                if (dispOutputs != null)
                {
                    List<ComponentInfo> infos = new List<ComponentInfo>(dispOutputs.Length);
                    for (int i = 0; i < dispOutputs.Length; i++)
                    {
                        // The number of pieces decides the case. "displayoutput" alone gives one
                        // piece and becomes the "none" entry. "displayoutput_2" gives output 2 on
                        // board 0. "displayoutput_2_1" gives output 2 on board 1.
                        string[] parts = dispOutputs[i].Split(new Char[] { '_', ':' });
                        ComponentInfo info = new ComponentInfo();
                        info.Component = dispOutputs[i];
                        switch (parts.Length)
                        {
                            case 0:
                            // Split always returns at least one piece, so this case is reached
                            // when the name contains no '_' or ':'.
                            case 1:
                                info.Board = 0;
                                info.Instance = 0;
                                info.UIName = SilverIon.Resources.Strings.VIDEO_OUTPUT_NONE;
                                break;
                            case 2:
                                info.Board = 0;
                                info.Instance = Convert.ToInt32(parts[1]);
                                info.UIName = String.Format(SilverIon.Resources.Strings.VIDEO_BOARD0_OUTPUTX, parts[1]);
                                break;
                            case 3:
                                // With three pieces the board is the last piece and the output is
                                // the middle one, so the format gets output first, then board.
                                info.Board = Convert.ToInt32(parts[2]);
                                info.Instance = Convert.ToInt32(parts[1]);
                                info.UIName = String.Format(SilverIon.Resources.Strings.VIDEO_BOARDY_OUTPUTX, parts[1], parts[2]);
                                break;
                        }
                        // Comparer example: board 1 output 0 against board 0 output 5 gives 100*1
                        // + (0-5) = 95, which puts board 1 after board 0. This ordering holds
                        // while output differences stay below 100.
                        infos.Add(info);
                    }
                    //sort by board and instance number
                    infos.Sort((a, b) => (100 * (a.Board - b.Board) + (a.Instance - b.Instance)));

                    //keep current selection
                    int prevSelIndex = m_DisplayOutputCombo.SelectedIndex;
                    //refresh items
                    m_DisplayOutputCombo.Items.Clear();
                    foreach (ComponentInfo info in infos)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = info.UIName;
                        item.Tag = info.Component;
                        m_DisplayOutputCombo.Items.Add(item);
                    }
                    // An index past the end is clamped to the last item, and an empty list yields
                    // -1.
                    m_DisplayOutputCombo.SelectedIndex = prevSelIndex < m_DisplayOutputCombo.Items.Count ? prevSelIndex : m_DisplayOutputCombo.Items.Count - 1;
                }
            }
        }

        void Security_UserLoggedOut()
        {
            m_DisplayOutputCombo.Items.Clear();
        }
    }
}
