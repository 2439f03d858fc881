/*
 * Fills a combo box with the data sources listed in the retrieved configuration parameters, and
 * keeps it in step with later retrievals and with logout. Each time parameters arrive, every
 * component name that ComponentNames returns for the "datasource_" prefix becomes an item. The
 * item shows a formatted label and carries the component name in its Tag. Items are sorted by
 * instance number and the previous selected index is applied again. On load an empty selection
 * moves to the first item, logout clears the list, and ComboControl lets a containing control read
 * the chosen component from the selected item's Tag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace SilverIon
{
    public partial class ConfigDisplayOutputDataSourceSelect : UserControl
    {
        public ConfigDisplayOutputDataSourceSelect()
        {
           
            InitializeComponent();
            // In the designer the constructor returns before touching UIController, so no handlers
            // are wired and the label keeps its markup text.
            if (UIController.InDesignMode(this)) return;
            m_lblDisplayDataSource.Text = SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_SELECT;
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
            this.Loaded += new RoutedEventHandler(ConfigDisplayOutputSelect_Loaded);
            UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
        }

        void ConfigDisplayOutputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Selecting index 0 when the list has no items yet can throw, and the empty catch
                // swallows that, leaving the selection at -1.
                if (m_DisplayDataSourceCombo.SelectedIndex == -1)
                    m_DisplayDataSourceCombo.SelectedIndex = 0;
            }
            catch
            { }
        }

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // Results that are not parameter lists are ignored.
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (paramlist != null)
            {
                string[] dataSources = paramlist.ComponentNames("datasource_", true);
                
                //collect all data source info
                if (dataSources != null)
                {
                    List<ComponentInfo> infos = new List<ComponentInfo>(dataSources.Length);
                    for (int i = 0; i < dataSources.Length; i++)
                    {
                        // A name such as "datasource_3" splits into "datasource" and "3", so
                        // parts[1] is the instance. A name without a second piece, or with a
                        // non-numeric one, throws at the indexing or at Convert.ToInt32.
                        string[] parts = dataSources[i].Split(new Char[] { '_', ':' });
                        // The ".name" attribute is an optional name set by the user. If it is
                        // empty or whitespace, the label shows only the number.
                        string name = paramlist.Attribute(dataSources[i] + ".name").Value;
                        ComponentInfo info = new ComponentInfo();
                        info.Component = dataSources[i];
                        // Because Board is fixed, the sort below orders by Instance alone. For
                        // example, instances 3 and 1 compare as 2, so 1 comes first.
                        info.Board = 0; // always 0
                        info.Instance = Convert.ToInt32(parts[1]);
                        if (String.IsNullOrWhiteSpace(name))
                            info.UIName = String.Format(SilverIon.Resources.Strings.DATASOURCE_X, parts[1]);
                        else
                            info.UIName = String.Format(SilverIon.Resources.Strings.DATASOURCE_NAME_X, parts[1], name);
                        infos.Add(info);
                    }
                    //sort by board and instance number
                    infos.Sort((a, b) => (100 * (a.Board - b.Board) + (a.Instance - b.Instance)));

                    //keep current selection
                    int prevSelIndex = m_DisplayDataSourceCombo.SelectedIndex;
                    //refresh items
                    m_DisplayDataSourceCombo.Items.Clear();
                    // Content holds the display label, and Tag holds the raw component name that
                    // consumers read back.
                    foreach (ComponentInfo info in infos)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = info.UIName;
                        item.Tag = info.Component;
                        m_DisplayDataSourceCombo.Items.Add(item);
                    }
                    // Restores the index rather than the item, so if the list grew or shrank the
                    // selection may point at a different source; an index past the end is clamped.
                    m_DisplayDataSourceCombo.SelectedIndex = Math.Min(prevSelIndex, m_DisplayDataSourceCombo.Items.Count - 1);
                }
            }
        }

        /// <summary>
        /// Clearing the items resets SelectedIndex to -1. The next retrieval then restores -1
        /// (Math.Min(-1, n-1)), so nothing is selected until Loaded runs again.
        /// </summary>
        void Security_UserLoggedOut()
        {
            m_DisplayDataSourceCombo.Items.Clear();
        }

        public ComboBox ComboControl
        {
            get { return m_DisplayDataSourceCombo; }
        }
    }
}
