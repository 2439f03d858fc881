/*
 * Edits which data source and which OSD one tile uses, and shows the tile's cell within a layout
 * diagram. The constructor registers two combo boxes with the configuration controller under the
 * tile's ".datasource" and ".osd" parameters. Each parameter retrieval rebuilds the value-to-label
 * maps for both registrations, with "-1" standing for none. Setting TileLayout shows only the
 * layout grid whose Tag matches and highlights the cell whose Tag matches a piece of the tile's
 * component name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace SilverIon
{
    public partial class ConfigDisplayOutputTile : UserControl
    {
        private string m_TileComponent;
        private IonAPIConfigUIElement m_SelectedDataSourceUIElem;
        private IonAPIConfigUIElement m_SelectedOsdUIElem;

        public ConfigDisplayOutputTile(string componentName)
        {
            InitializeComponent();
            m_TileComponent = componentName;
           
            if (UIController.InDesignMode(this)) return;

            m_lblDataSource.Text = SilverIon.Resources.Strings.CFG_SECTION_TILE_DATASOURCE;
            m_lblOsd.Text = SilverIon.Resources.Strings.CFG_SECTION_TILE_OSD;
            // The returned elements are kept so later retrievals can replace their value maps.
            m_SelectedDataSourceUIElem = UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboDataSource,
                                                                                       m_TileComponent + ".datasource",
                                                                                        IonAPIConstants.POSSIBLE_TILE_DATASOURCE);

            m_SelectedOsdUIElem = UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboOsd,
                                                                                        m_TileComponent + ".osd",
                                                                                        IonAPIConstants.POSSIBLE_TILE_OSD);
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
        }

        public string TileLayout
        {
            get { return m_TileLayout; }
            set 
            { 
                m_TileLayout = value;

                // arr[3], the fourth piece of the component name, is compared with each cell's
                // Tag. A name with fewer than four pieces throws here when a grid matches.
                string[] arr = m_TileComponent.Split(new Char[] { '.', '_' });

                // Every child of x_grdLayouts is cast to Grid and every child of a grid to Border,
                // so other element types throw InvalidCastException.
                foreach (Grid col in x_grdLayouts.Children)
                {
                    if (m_TileLayout == (string)col.Tag)
                    {
                        // Grids whose Tag differs from the layout are collapsed, so at most the
                        // matching layout stays visible.
                        col.Visibility = Visibility.Visible;
                        foreach (Border cell in col.Children)
                        {
                            if (arr[3] == (string)cell.Tag)
                                cell.Background = m_HighlightedBrush;
                            else
                                cell.Background = m_NormalBrush;
                        }
                    }
                    else
                        col.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// A field initializer does not run the setter, so grid visibility and highlighting only
        /// take effect once TileLayout is assigned.
        /// </summary>
        private string m_TileLayout = "1x1";
        private Brush m_NormalBrush = new SolidColorBrush(Colors.White);
        private Brush m_HighlightedBrush = new SolidColorBrush(Colors.LightGray);

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (paramlist != null)
            {
                //data source
                string[] dataSources = paramlist.ComponentNames("datasource_", true);
                if (dataSources != null)
                {
                    Dictionary<string, string> map = new Dictionary<string, string>();
                    // "-1" is added first so the none choice is always offered, even when no data
                    // sources exist.
                    map["-1"] = SilverIon.Resources.Strings.DATASOURCE_NONE;
                    for (int i = 0; i < dataSources.Length; i++)
                    {
                        // Keys are the instance strings from parts[1]. Two names with the same
                        // instance write to the same key, and the later one wins.
                        string[] parts = dataSources[i].Split(new Char[] { '_', ':' });
                        string name = paramlist.Attribute(dataSources[i] + ".name").Value;
                        if (String.IsNullOrWhiteSpace(name))
                            map[parts[1]] = string.Format(SilverIon.Resources.Strings.DATASOURCE_X, parts[1]);
                        else
                            map[parts[1]] = string.Format(SilverIon.Resources.Strings.DATASOURCE_NAME_X, parts[1], name);
                    }
                    // Each retrieval replaces the previous map as a whole.
                    m_SelectedDataSourceUIElem.SetPossibleValuesMap(map);
                }

                //OSD
                string[] osdDevices = paramlist.ComponentNames("osd_", true);
                if (osdDevices != null)
                {
                    Dictionary<string, string> map = new Dictionary<string, string>();
                    // As with data sources, "-1" maps to the none label for OSD.
                    map["-1"] = SilverIon.Resources.Strings.OSD_NONE;
                    for (int i = 0; i < osdDevices.Length; i++)
                    {
                        string[] parts = osdDevices[i].Split(new Char[] { '_', ':' });
                        string name = paramlist.Attribute(osdDevices[i] + ".name").Value;
                        if (String.IsNullOrWhiteSpace(name))
                            map[parts[1]] = string.Format(SilverIon.Resources.Strings.OSD_X, parts[1]);
                        else
                            map[parts[1]] = string.Format(SilverIon.Resources.Strings.OSD_NAME_X, parts[1], name);
                    }
                    // The OSD map is set independently, so one map can be updated while the
                    // other's list is null.
                    m_SelectedOsdUIElem.SetPossibleValuesMap(map);
                }
            }
        }
    }
}
