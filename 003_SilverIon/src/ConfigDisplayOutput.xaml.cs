/*
 * A WPF user control that edits the display-output configuration of a connected device: outputs,
 * views with their tiles, OSDs and data sources. When it loads, it asks the configuration service
 * for those components if they are not cached yet. When parameter lists arrive, the pre-paramlist
 * handler builds one editor per cached component name and stores it in a dictionary keyed by that
 * name, and the paramlist handler reveals the sections. After that, each selector combo's
 * SelectionChanged handler uses the chosen item's Tag as the key to swap the matching editor into
 * its content panel. ShowTilesFromLayout reads the tile dictionary to lay out the tiles of the
 * selected view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SilverIon
{
    public partial class ConfigDisplayOutput : UserControl
    {
        /// <summary>
        /// Thumbnail editors keyed by display output component name. They are built only when the
        /// UI is not on the local host, which is why OnOutputSelectionChanged reads this dictionary
        /// only under the same condition.
        /// </summary>
        private Dictionary<string, ConfigDisplayOutputThumbnail> m_ConfigOutputThumbnailList;
        /// <summary>
        /// Per-output configuration editors keyed by display output component name; each
        /// pre-paramlist pass creates one per cached output name.
        /// </summary>
        private Dictionary<string, ConfigDisplayOutputCfg> m_ConfigOutputCfgList;
        /// <summary>
        /// View editors keyed by view component name. Each one's tile layout combo is subscribed to
        /// OnTileLayoutSelectionChanged when the editor is created.
        /// </summary>
        private Dictionary<string, ConfigDisplayOutputView> m_ConfigViewList;
        /// <summary>
        /// Tile editors keyed by the sub-component names found under each view. ShowTilesFromLayout
        /// looks them up with keys of the form "&lt;view&gt;.tile_&lt;n&gt;", where n counts from
        /// 1.
        /// </summary>
        private Dictionary<string, ConfigDisplayOutputTile> m_ConfigTileList;
        /// <summary>
        /// OSD editors keyed by OSD component name, shown by OnOsdSelectionChanged.
        /// </summary>
        private Dictionary<string, ConfigVideoOutputOsd> m_ConfigOsdList;
        /// <summary>
        /// Data source editors keyed by data source component name, shown by
        /// OnDataSourceSelectionChanged.
        /// </summary>
        private Dictionary<string, ConfigDisplayOutputDataSource> m_ConfigDataSourceList;
        /// <summary>
        /// Becomes true only after a pre-paramlist pass finds at least one output, view, OSD and
        /// data source. Until then, every pre-paramlist event rebuilds all the dictionaries.
        /// </summary>
        private bool m_IsInitialized;


        public ConfigDisplayOutput()
        {
            InitializeComponent();

            // In the designer, none of the setup below runs, so the dictionaries stay null and no
            // events are subscribed.
            if (UIController.InDesignMode(this) == false)
            {
                m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;
                m_tabDataSource.Header = SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_DATAROURCES;
                m_tabOSD.Header = SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_OSDS;
                m_tabView.Header = SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_VIEWS;
                m_tabOutput.Header = SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_OUTPUTS;
                m_tabIntegration.Header = SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_INTEGRATION;

                m_ConfigDataSourceSelector.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_SELECTION;
                m_ConfigDataSource.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE;
                m_ConfigOsdSelector.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_OSD_SELECTION;
                m_ConfigOsd.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_OSD;
                m_ConfigDisplayOutput.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT;
                m_ConfigViewSelector.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIEW_SELECTION;
                m_ConfigView.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIEW;
                m_ConfigTileSelector.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_TILE_SELECTION;
                m_ConfigDisplaySel.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_SELECTION;
                m_ConfigThumbnail.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PREVIEW;
                m_ConfigGenetecApi.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_INTEGRATION_GENETEC;

                m_lblDataSourceEntityCount.Text = SilverIon.Resources.Strings.CFG_SECTION_INTEGRATION_NBOUTPUTS;
                // Every section starts collapsed. The paramlist handler reveals them once outputs
                // exist, and the selection handlers show or hide the individual editor panels.
                m_TabControl.Visibility = Visibility.Collapsed;
                m_ConfigDataSourceSelector.Visibility = Visibility.Collapsed;
                m_ConfigDataSource.Visibility = Visibility.Collapsed;
                m_ConfigOsdSelector.Visibility = Visibility.Collapsed;
                m_ConfigOsd.Visibility = Visibility.Collapsed;
                m_ConfigViewSelector.Visibility = Visibility.Collapsed;
                m_ConfigView.Visibility = Visibility.Collapsed;
                m_ConfigTileSelector.Visibility = Visibility.Collapsed;
                m_ConfigTiles.Visibility = Visibility.Collapsed;
                m_ConfigDisplaySel.Visibility = Visibility.Collapsed;
                m_ConfigThumbnail.Visibility = Visibility.Collapsed;
                m_ConfigDisplayOutput.Visibility = Visibility.Collapsed;
                m_ConfigGenetecApi.Visibility = Visibility.Collapsed;

                // The dictionaries are created before the configuration events are subscribed, so
                // the handlers never index a null dictionary.
                m_ConfigDataSourceList = new Dictionary<string, ConfigDisplayOutputDataSource>();
                m_ConfigOsdList = new Dictionary<string, ConfigVideoOutputOsd>();
                m_ConfigViewList = new Dictionary<string, ConfigDisplayOutputView>();
                m_ConfigTileList = new Dictionary<string, ConfigDisplayOutputTile>();
                m_ConfigOutputThumbnailList = new Dictionary<string, ConfigDisplayOutputThumbnail>();
                m_ConfigOutputCfgList = new Dictionary<string, ConfigDisplayOutputCfg>();


                // displayoutput manager entitycount
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDataSourceEntityCount, "displayoutputmanager.datasourceentitycount", IonAPIConfigUIElement.ParameterType.TEXT);

                // Both events come from the shared UIController configuration. The pre-paramlist
                // event builds the editors from the cache, and the paramlist event makes the
                // sections visible.
                UIController.GetInstance().Configuration.PreConfigParamsRetrieved += Configuration_PreParamlistResult;
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += Configuration_ParamlistResult;
                // OnLoaded starts the asynchronous configuration request, whose results arrive
                // through the two events subscribed above.
                this.Loaded += new RoutedEventHandler(OnLoaded);

                // All four selectors carry ListBoxItems whose Tag is expected to be a component
                // name that is a key in the matching dictionary.
                m_ConfigDataSourceSelControl.ComboControl.SelectionChanged += OnDataSourceSelectionChanged;
                m_ConfigOsdSelControl.ComboControl.SelectionChanged += OnOsdSelectionChanged;
                m_ConfigViewSelControl.ComboControl.SelectionChanged += OnViewSelectionChanged;
                m_ConfigDisplaySelControl.ComboControl.SelectionChanged += OnOutputSelectionChanged;
            }
        }


        /** 
         * \fn        void Configuration_PreParamlistResult ( IonAPIResult result )
         * \brief     Event handler called when the cached device reported a list of parameters.
         * \details   When all Console components have been retrived, build the list of user interfaces
         * \param     result contains an instance of the IonAPIResult_Paramlist class
         * \date      2010.12.09
        */
        void Configuration_PreParamlistResult(IonAPIResult result)
        {
            // Check if preconfiguration has been retreived
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("displayoutput_*:*.*", true) == true)
            {
                // Once the display output components are cached, the loading text gives way to the
                // tab control. This check runs before the initialization guard, so it happens on
                // every event, even after the editors are built.
                m_Loading.Visibility = Visibility.Collapsed;
                m_TabControl.Visibility = Visibility.Visible;
            }

            // After one complete build, later events leave the existing editors and their
            // subscriptions untouched.
            if (m_IsInitialized == true)
            {
                return;
            }

            // If building an editor throws, the exception text is shown in a message box and
            // m_IsInitialized stays false, so the next pre-paramlist event tries the whole build
            // again.
            try
            {
                // The counts only decide whether initialization is complete. Tiles are not
                // counted, so a view without tiles still counts as a view.
                int nOutputs = 0;
                int nViews = 0;
                int nOsds = 0;
                int nDataSources = 0;
                // Make sure the IonAPIResult object is an IonAPIResult_Paramlist
                if (result is IonAPIResult_Paramlist)
                {
                    // build display output attributes
                    string[] sOutputNames = IonAPIResult_Paramlist.ComponentNamesFromCache("displayoutput_", true);
                    // A null array means no component with this prefix is cached; the loop is
                    // skipped and the count stays zero.
                    if (sOutputNames != null) // we found display output components
                    {
                        foreach (string sOutputComponentName in sOutputNames)
                        {
                            // On the local host no thumbnail editor is created, so the thumbnail
                            // dictionary stays empty there.
                            if (UIController.GetInstance().IsLocalHost == false)
                            {
                                m_ConfigOutputThumbnailList[sOutputComponentName] = new ConfigDisplayOutputThumbnail(sOutputComponentName);
                            }
                            // Assigning by key replaces any editor built for the same name in an
                            // earlier, incomplete pass, instead of adding a second entry.
                            m_ConfigOutputCfgList[sOutputComponentName] = new ConfigDisplayOutputCfg(sOutputComponentName);
                            nOutputs++;
                        }
                    }
                
                    // build View attributes
                    string[] sViewNames = IonAPIResult_Paramlist.ComponentNamesFromCache("view_", true);
                    if (sViewNames != null) // we found view components
                    {
                        foreach (string sViewComponentName in sViewNames)
                        {
                            m_ConfigViewList[sViewComponentName] = new ConfigDisplayOutputView(sViewComponentName);
                            // Each newly built view editor gets its own subscription, so a layout
                            // change in any view's combo reaches OnTileLayoutSelectionChanged.
                            m_ConfigViewList[sViewComponentName].TileLayoutComboBox.SelectionChanged += OnTileLayoutSelectionChanged;
                            nViews++;
                            // build tile atrributes
                            string[] sTileNames = IonAPIConfiguration.SubComponentNames(sViewComponentName, "tile_", true);
                            if (sTileNames != null) // we found tiles components
                            {
                                foreach (string sTileComponentName in sTileNames)
                                {
                                    m_ConfigTileList[sTileComponentName] = new ConfigDisplayOutputTile(sTileComponentName);
                                }
                            }

                        }
                    }
                    // build OSD attributes
                    string[] sOsdNames = IonAPIResult_Paramlist.ComponentNamesFromCache("osd_", true);
                    if (sOsdNames != null) // we found OSD components
                    {
                        foreach (string sOsdComponentName in sOsdNames)
                        {
                            m_ConfigOsdList[sOsdComponentName] = new ConfigVideoOutputOsd(sOsdComponentName);
                            nOsds++;
                        }
                    }
                    // build Data Source attributes
                    string[] sDataSourceNames = IonAPIResult_Paramlist.ComponentNamesFromCache("datasource_", true);
                    if (sDataSourceNames != null) // we found data source components
                    {
                        foreach (string sDataSourceComponentName in sDataSourceNames)
                        {
                            m_ConfigDataSourceList[sDataSourceComponentName] = new ConfigDisplayOutputDataSource(sDataSourceComponentName);
                            nDataSources++;
                        }
                    }
                }

                // All four kinds must be present. For example, with 2 outputs, 3 views, 0 OSDs and
                // 1 data source, the flag stays false and the next event rebuilds every
                // dictionary.
                if ((nOutputs > 0) &&
                    (nViews > 0) &&
                    (nOsds > 0) &&
                    (nDataSources > 0))
                {
                    m_IsInitialized = true;
                }
            }
            catch (Exception ex)
            {
                // Returns after showing the error; the flag was not set, so the next event retries
                // the build.
                System.Windows.MessageBox.Show(ex.ToString());
                return;
            }
        }


        /// <summary>
        /// Unlike the pre-paramlist handler, this one reads component names from the delivered
        /// result rather than from the cache. It only reveals sections and never builds editors.
        /// </summary>
        void Configuration_ParamlistResult(IonAPIResult result)
        {
            // We assume the result is a Paramlist
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;

            if (paramlist != null)
            {
                string[] sOutputNames = paramlist.ComponentNames("displayoutput_", true);
                // Sections are revealed only when the result contains at least one display output;
                // an empty or null name list leaves them collapsed.
                if ((sOutputNames != null) && (Enumerable.Count<string>(sOutputNames) > 0))
                {
                    m_ConfigDataSourceSelector.Visibility = Visibility.Visible;
                    m_ConfigDataSource.Visibility = Visibility.Visible;
                    m_ConfigOsdSelector.Visibility = Visibility.Visible;
                    m_ConfigOsd.Visibility = Visibility.Visible;
                    m_ConfigViewSelector.Visibility = Visibility.Visible;
                    m_ConfigView.Visibility = Visibility.Visible;
                    m_ConfigTiles.Visibility = Visibility.Visible;
                    m_ConfigDisplaySel.Visibility = Visibility.Visible;
                    // The thumbnail section is shown only off the local host, matching the hosts
                    // for which thumbnail editors are built.
                    if (UIController.GetInstance().IsLocalHost == false)
                    {
                        m_ConfigThumbnail.Visibility = Visibility.Visible;
                    }
                    // The output and integration sections are revealed together with the rest;
                    // which output editor they hold is decided later by OnOutputSelectionChanged.
                    m_ConfigDisplayOutput.Visibility = Visibility.Visible;
                    m_ConfigGenetecApi.Visibility = Visibility.Visible;

                    
                }
            }
        }



        /** 
         * \fn        void OnLoaded ( object sender, RoutedEventArgs e )
         * \brief     Event handler called when the user control is loaded.
         * \details   If the display output configuration has not been retreived yet, call the UIController to get it. The display output manager,
         * display outputs, views with their tiles, OSDs and data sources will be requested and cached from the connected device.
         * \param     sender Not used
         * \param     e Not used
         * \date      2010.12.13
        */
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // If the configuration of every device component has not been requested yet then trigger the request here.
            // The call is asynchronious. The IonAPIController will cache the results from the connected devices
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("displayoutput_*:*.*", true) == false)
            {
                // Sends one comma-joined list of six patterns. The result is
                // "displayoutputmanager.*,displayoutput_*:*.*,view_*:*.*,view_*:*.*.*,osd_*:*.*,datasource_*:*.*",
                // where the second view pattern reaches one level deeper than the first.
                UIController.GetInstance().Configuration.GetConfigForComponent(
                    string.Format("{0},{1},{2},{3},{4},{5}",
                    "displayoutputmanager.*",
                    "displayoutput_*:*.*",
                    "view_*:*.*",
                    "view_*:*.*.*",
                    "osd_*:*.*",
                    "datasource_*:*.*"
                    ));
            }
        }



        /** 
         * \fn        OnDataSourceSelectionChanged(object sender, SelectionChangedEventArgs e)
         * \brief     Event handler called when the user selects a Data Source entity
         * \param     sender
         * \param     e
         * \date      2010.12.15
        */
        private void OnDataSourceSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected item is used. A change that only removes a selection
            // adds nothing, so the panel keeps its current content.
            if (e.AddedItems.Count > 0)
            {
                ListBoxItem lbi = e.AddedItems[0] as ListBoxItem;
                if (lbi != null)
                {
                    // The tag must be a key that the pre-paramlist handler added to the data
                    // source dictionary.
                    string sTag = lbi.Tag as string;
                    if (sTag != null)
                    {
                        if (m_ConfigDataSourceList[sTag] != null)
                        {
                            // The shared panel shows one editor at a time; assigning Content swaps
                            // the previously shown data source editor out.
                            m_ConfigDataSource.Content = m_ConfigDataSourceList[sTag];
                            m_ConfigDataSource.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigDataSource.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }


        /** 
         * \fn        OnOsdSelectionChanged(object sender, SelectionChangedEventArgs e)
         * \brief     Event handler called when the user selects a Osd entity
         * \param     sender
         * \param     e
         * \date      2010.12.15
        */
        private void OnOsdSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Follows the same pattern as the data source handler: the first added item's tag
            // selects the OSD editor.
            if (e.AddedItems.Count > 0)
            {
                ListBoxItem lbi = e.AddedItems[0] as ListBoxItem;
                if (lbi != null)
                {
                    string sTag = lbi.Tag as string;
                    if (sTag != null)
                    {
                        if (m_ConfigOsdList[sTag] != null)
                        {
                            // Swaps the chosen OSD editor into the single OSD panel and makes the
                            // panel visible.
                            m_ConfigOsd.Content = m_ConfigOsdList[sTag];
                            m_ConfigOsd.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigOsd.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }


        /** 
         * \fn        OnViewSelectionChanged(object sender, SelectionChangedEventArgs e)
         * \brief     Event handler called when the user selects a View entity
         * \param     sender
         * \param     e
         * \date      2010.12.15
        */
        private void OnViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The view comes from the combo's SelectedItem rather than from AddedItems, and the
            // handler returns early when nothing is selected.
            ListBoxItem viewItem = m_ConfigViewSelControl.ComboControl.SelectedItem as ListBoxItem;
            if (viewItem == null)
            {
                return;
            }
            string sViewTag = viewItem.Tag as string;

            // The view editor and tiles change only when an item was added. The tile selector
            // visibility below is updated in either case.
            if ((e.AddedItems.Count > 0) && (sViewTag != null))
            {
                if (m_ConfigViewList[sViewTag] != null)
                {
                    m_ConfigView.Content = m_ConfigViewList[sViewTag];
                }

                // The layout comes from the cached "<view>.tilelayout" attribute. For example, a
                // cached "2x2" shows tiles 1 to 4 of this view.
                string sTileLayout = IonAPIResult_Paramlist.AttributeFromCache(sViewTag + ".tilelayout").Value;
                ShowTilesFromLayout(sViewTag, sTileLayout);
            }


            // Views whose cached type is "static" show the tile selector; any other type value
            // hides it.
            if (IonAPIResult_Paramlist.AttributeFromCache(sViewTag + ".type").Value == "static")
            {
                m_ConfigTileSelector.Visibility = Visibility.Visible;
            }
            else // abr
            {
                m_ConfigTileSelector.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// All view editors share this handler, so the sender's combo gives the layout while the
        /// view selector gives the view that owns it.
        /// </summary>
        private void OnTileLayoutSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Find out the active view
            if (e.AddedItems.Count > 0)
            {
                // Without a selected view there is no tile key prefix to build, so nothing
                // changes.
                ListBoxItem selectedView = m_ConfigViewSelControl.ComboControl.SelectedItem as ListBoxItem;
                if (selectedView == null)
                {
                    return;
                }
                string currentView = selectedView.Tag as string;
                if (currentView == null)
                {
                    return;
                }

                // The sender is the tile layout combo of whichever view editor raised the event.
                ListBoxItem selectedLayout = (sender as ComboBox).SelectedItem as ListBoxItem;
                if (selectedLayout == null)
                {
                    return;
                }
                else
                {
                    string layoutTag = selectedLayout.Tag as string;
                    // Rebuilds the tile panel for the current view with the newly chosen layout,
                    // without waiting for a cached value.
                    ShowTilesFromLayout(currentView, layoutTag);
                }
            }
        }

        /** 
         * \fn        OnOutputSelectionChanged(object sender, SelectionChangedEventArgs e)
         * \brief     Event handler called when the user selects a Output entity
         * \param     sender
         * \param     e
         * \date      2010.12.16
        */
        private void OnOutputSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Uses the first added item's tag as the display output key for both the thumbnail
            // dictionary and the configuration dictionary.
            if (e.AddedItems.Count > 0)
            {
                ListBoxItem lbi = e.AddedItems[0] as ListBoxItem;
                if (lbi != null)
                {
                    string sTag = lbi.Tag as string;
                    if (sTag != null)
                    {
                        // Thumbnail editors exist only off the local host, so the thumbnail lookup
                        // is skipped on the local host.
                        if (UIController.GetInstance().IsLocalHost == false)
                        {
                            if (m_ConfigOutputThumbnailList[sTag] != null)
                            {
                                m_ConfigThumbnail.Content = m_ConfigOutputThumbnailList[sTag];
                                m_ConfigThumbnail.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_ConfigThumbnail.Visibility = Visibility.Collapsed;
                            }
                        }
                        // The output configuration editor is looked up with the same tag, so one
                        // tag drives both panels.
                        if (m_ConfigOutputCfgList[sTag] != null)
                        {
                            m_ConfigDisplayOutput.Content = m_ConfigOutputCfgList[sTag];
                            m_ConfigDisplayOutput.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigDisplayOutput.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }


        /** 
         * \fn        OnMouseWheel(object sender, MouseWheelEventArgs e)
         * \brief     Event handler called when the user scrolls the panel with mouse wheel
         * \param     sender
         * \param     e
         * \date      2010.12.15
        */
        private void OnMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            (sender as System.Windows.Controls.ScrollViewer).ScrollToVerticalOffset((sender as System.Windows.Controls.ScrollViewer).VerticalOffset - e.Delta);
        }


        /** 
         * \fn        ShowTilesFromLayout(string view, string layout)
         * \brief     Shows tiles panels from the selected layout. Called each time the view layout is changed
         * \param     view
         * \param     layout
         * \date      2010.12.17
        */
        private void ShowTilesFromLayout(string view, string layout)
        {
            // An unrecognised or null layout falls through the switch and keeps the default of one
            // tile.
            int nbTiles = 1;
            // The tile count comes from the layout string. For example, "2v3" gives 5, "3+4" gives
            // 7 and "4x4" gives 16, while "1x2" and "2x1" both give 2.
            switch (layout)
            {
                case "1x1":
                    nbTiles = 1;
                    break;
                case "2x2":
                    nbTiles = 4;
                    break;
                case "3x3":
                    nbTiles = 9;
                    break;
                case "4x4":
                    nbTiles = 16;
                    break;
                case "1x2":
                    nbTiles = 2;
                    break;
                case "2x1":
                    nbTiles = 2;
                    break;
                case "1v2":
                    nbTiles = 3;
                    break;
                case "2v3":
                    nbTiles = 5;
                    break;
                case "2v1":
                    nbTiles = 3;
                    break;
                case "3v2":
                    nbTiles = 5;
                    break;
                case "1+2":
                    nbTiles = 3;
                    break;
                case "1+3":
                    nbTiles = 4;
                    break;
                case "2+3":
                    nbTiles = 5;
                    break;
                case "3+4":
                    nbTiles = 7;
                    break;
                case "1+5":
                    nbTiles = 6;
                    break;
                case "5+1":
                    nbTiles = 6;
                    break;
                case "2+5":
                    nbTiles = 7;
                    break;
                case "5+2":
                    nbTiles = 7;
                    break;
            }
            // The panel is cleared first, so switching from "3x3" to "1x1" removes tiles 2 to 9
            // instead of leaving them behind.
            this.m_ConfigTiles.Children.Clear();
            // Tile numbering starts at 1, matching the "tile_<n>" sub-component names.
            for (int i = 1; i <= nbTiles; i++)
            {
                // For example, view "view_1" with i = 2 gives the key "view_1.tile_2".
                string sTileTag = string.Format("{0}.tile_{1}", view, i);
                // Tiles with no built editor are skipped. A "4x4" layout on a view with only four
                // tile entries therefore shows four tiles.
                if (m_ConfigTileList.ContainsKey(sTileTag) && m_ConfigTileList[sTileTag] != null)
                {
                    // Set tile layout from tilelayout
                    m_ConfigTileList[sTileTag].TileLayout = layout;
                    // Each tile editor receives the layout before it is added, so it reflects the
                    // layout currently shown.
                    this.m_ConfigTiles.Children.Add(m_ConfigTileList[sTileTag]);
                }
            }
        }
    }
}
