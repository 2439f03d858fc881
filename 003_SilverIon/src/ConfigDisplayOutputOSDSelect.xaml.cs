/*
 * Keeps a combo box of OSD components in line with the retrieved configuration parameters. On
 * every retrieval, each name returned for the "osd_" prefix becomes an item labelled with its
 * instance number and optional user name, with the component name kept in Tag. Items are sorted by
 * instance and the old selected index is reapplied. Loading selects the first item when nothing is
 * selected, and logout empties the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace SilverIon
{
    public partial class ConfigDisplayOutputOsdSelect : UserControl
    {
        public ConfigDisplayOutputOsdSelect()
        {
           
            InitializeComponent();
            // Design mode stops here, so no controller events are subscribed.
            if (UIController.InDesignMode(this)) return;
            m_lblDisplayOsd.Text = SilverIon.Resources.Strings.CFG_SECTION_VIEW_SELECT;
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
            this.Loaded += new RoutedEventHandler(ConfigDisplayOutputSelect_Loaded);
            UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
        }

        void ConfigDisplayOutputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The try/catch absorbs a failure to select index 0 when no items have been loaded
                // yet.
                if (m_DisplayOsdCombo.SelectedIndex == -1)
                    m_DisplayOsdCombo.SelectedIndex = 0;
            }
            catch
            { }
        }

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (paramlist != null)
            {
                string[] OsdDevices = paramlist.ComponentNames("osd_", true);

                //collect all OSD info
                if (OsdDevices != null)
                {
                    List<ComponentInfo> infos = new List<ComponentInfo>(OsdDevices.Length);
                    for (int i = 0; i < OsdDevices.Length; i++)
                    {
                        // For "osd_2" the pieces are "osd" and "2". parts[1] must exist and be
                        // numeric, or the loop throws and the list is left unchanged.
                        string[] parts = OsdDevices[i].Split(new Char[] { '_', ':' });
                        // The label uses OSD_NAME_X when a name is set, otherwise OSD_X with the
                        // number only.
                        string name = paramlist.Attribute(OsdDevices[i] + ".name").Value;
                        ComponentInfo info = new ComponentInfo();
                        info.Component = OsdDevices[i];
                        // Board is fixed at 0, so the sort comparer reduces to the instance
                        // difference.
                        info.Board = 0; // always 0
                        info.Instance = Convert.ToInt32(parts[1]);
                        if (String.IsNullOrWhiteSpace(name))
                            info.UIName = String.Format(SilverIon.Resources.Strings.OSD_X, parts[1]);
                        else
                            info.UIName = String.Format(SilverIon.Resources.Strings.OSD_NAME_X, parts[1], name);
                        infos.Add(info);
                    }
                    //sort by board and instance number
                    infos.Sort((a, b) => (100 * (a.Board - b.Board) + (a.Instance - b.Instance)));

                    //keep current selection
                    int prevSelIndex = m_DisplayOsdCombo.SelectedIndex;
                    //refresh items
                    m_DisplayOsdCombo.Items.Clear();
                    foreach (ComponentInfo info in infos)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = info.UIName;
                        item.Tag = info.Component;
                        m_DisplayOsdCombo.Items.Add(item);
                    }
                    // The restored index is clamped to the new count. For example, index 4 with
                    // three items becomes 2, and with no items it becomes -1, meaning no
                    // selection.
                    if (prevSelIndex >= m_DisplayOsdCombo.Items.Count)
                        prevSelIndex = m_DisplayOsdCombo.Items.Count - 1;
                    m_DisplayOsdCombo.SelectedIndex = prevSelIndex;
                }
            }
        }

        void Security_UserLoggedOut()
        {
            // Items are repopulated only by the next parameter retrieval.
            m_DisplayOsdCombo.Items.Clear();
        }

        public ComboBox ComboControl
        {
            get { return m_DisplayOsdCombo; }
        }
    }
}
