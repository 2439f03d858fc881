using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
	public partial class ConfigDisplayOutputTileSelect : UserControl
	{
        /// <summary>
        /// Builds the tile picker; in the designer only the XAML is initialized, so no controller
        /// subscriptions are made there.
        /// </summary>
        public ConfigDisplayOutputTileSelect()
		{
			InitializeComponent();
			// don't populate UI elements if in designer window
			if (!UIController.InDesignMode(this))
			{
                // Configure UI Elements
                m_lblDisplayTile.Text = Strings.CFG_SECTION_TILE_SELECT;

                // Items come from each retrieved parameter list, so the combo stays empty until
                // the first retrieval arrives.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new SilverIon.IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                Loaded += new RoutedEventHandler(ConfigDisplayOutputSelect_Loaded);

                UIController.GetInstance().Security.UserLoggedOut += new SilverIon.UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
			}
		}

        /// <summary>
        /// Defaults to the first tile when nothing is selected; the catch swallows the exception
        /// thrown when the combo is still empty.
        /// </summary>
        void ConfigDisplayOutputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_DisplayTileCombo.SelectedIndex == -1)
                {
                    m_DisplayTileCombo.SelectedIndex = 0;
                }
            }
            catch { }
        }

        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // Only parameter list results carry component names; other result types leave the
            // combo unchanged.
            if (result is IonAPIResult_Paramlist)
            {
                // find all of the tile_* components in the Paramlist and add them to the combo box...
                // we use string parsing here instead of the ComponentNames() function, to make sure it's matching the whole 'tile_*' pattern...
                String[] component_names = IonAPIResult_Paramlist.SubComponentNames("view_1", "tile_", true);

                if (component_names != null)
                {
                    // ...parsing
                    List<ComponentInfo> tiles = new List<ComponentInfo>(component_names.Length);
                    for (int i = 0; i < component_names.Length; ++i)
                    {
                        // Splitting "view_1:tile_0" style names on '_', ':' and '.' puts the tile
                        // number at index 3; a name with fewer fields throws here.
                        String[] name_fields = component_names[i].Split(new char[] { '_', ':', '.' });  // "view", "1", "tile", "0"
  
                        ComponentInfo tile;
                        // The tag is stored without the view prefix, so callers get "tile_0"
                        // rather than the full path.
                        tile.Component = "tile_" + name_fields[3];
                        tile.Board = 0;
                        tile.Instance = Convert.ToInt32(name_fields[3]);
                        tile.UIName = String.Format(Strings.TILE_X, name_fields[3]);

                        // ...and storing
                        tiles.Add(tile);
                    }

                    // ...and sorting
                    tiles.Sort(
                        delegate(ComponentInfo a, ComponentInfo b)
                        {
                            // Board is always 0 here, so ordering falls to Instance; tiles 2, 10,
                            // 1 sort as 1, 2, 10 instead of string order.
                            return (100 * (a.Board - b.Board) + (a.Instance - b.Instance));
                        }
                        );

                    // Restores the index after rebuilding so a refresh keeps the user's choice; if
                    // the list shrank, the index is clamped to the last tile.
                    int previously_selected = m_DisplayTileCombo.SelectedIndex;
                    m_DisplayTileCombo.Items.Clear();

                    foreach (var v in tiles)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = v.UIName;
                        item.Tag = v.Component;

                        m_DisplayTileCombo.Items.Add(item);
                    }

                    m_DisplayTileCombo.SelectedIndex = Math.Min(previously_selected, m_DisplayTileCombo.Items.Count - 1);
                }
            }
        }


        /// <summary>
        /// Clears tiles on logout so the next user's list is rebuilt only from their own retrieval.
        /// </summary>
        private void Security_UserLoggedOut()
        {
            m_DisplayTileCombo.Items.Clear();
        }

        public ComboBox ComboControl
        {
            get { return m_DisplayTileCombo; }
        }

	}
}
