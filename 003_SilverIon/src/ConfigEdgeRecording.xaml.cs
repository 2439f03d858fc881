/*
 * Assembles the edge recording settings view. On first load it creates the child panels, binds the
 * enable checkbox and requests recorder, metadata recorder, video input, input pin, alarm and
 * storage profile parameters under a per-instance token. The pre-retrieval handler reveals the
 * media and metadata tabs as their parameters arrive, and builds one hidden per-input recording
 * panel for each video input on each board. The retrieval handler shows the sections, with input
 * selection and retention time gated by product features. Choosing a video input places its panel
 * in the per-input section, but selections are ignored until the first build pass finishes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;


using SilverIon;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigEdgeRecording
    {
        /// <summary>
        /// Per-input recording panels keyed by video input name; Loaded adds the wildcard entry
        /// "videoinput_*:*", and Configuration_PreParamlistResult adds one entry per input.
        /// </summary>
        protected Dictionary<string, ConfigEdgeRecordingPerInput> m_ConfigInputList;

        /// <summary>
        /// Unique per instance; sent with every request this view makes, and both result handlers
        /// drop any result whose PrivateToken differs.
        /// </summary>
        private string m_RequestToken = Guid.NewGuid().ToString();

        /// <summary>
        /// Starts true, so combo selections are ignored until a pre-retrieval result with this
        /// instance's token reaches the build pass, whose finally block clears it.
        /// </summary>
        private bool m_IsSuspended = true;
        /// <summary>
        /// Set once any board yields at least one video input; after that, pre-retrieval results
        /// only update tab visibility and the tab choice.
        /// </summary>
        private bool m_IsInitialized = false;
        /// <summary>
        /// Guards the one-time setup in Loaded, since Loaded can run again each time the control is
        /// added back to the visual tree.
        /// </summary>
        private bool m_IsComponentInitialized = false;

        public ConfigEdgeRecording()
        {
            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                Loaded += new RoutedEventHandler(ConfigEdgeRecording_Loaded);
                Unloaded += new RoutedEventHandler(ConfigEdgeRecording_Unloaded);

                // The selection control receives the same token that this view's requests carry.
                m_ConfigInputSelControl.SetRequestToken(m_RequestToken);
                MouseWheel += new MouseWheelEventHandler(Recording_MouseWheel);
            }
        }

        void ConfigEdgeRecording_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void ConfigEdgeRecording_Loaded(object sender, RoutedEventArgs e)
        {
            if (!m_IsComponentInitialized)
            {
                m_ConfigRecordingStorage.SectionTitle = Strings.CFG_SECTION_EDGEREC_STORAGE;
                m_ConfigGeneral.SectionTitle = Strings.CFG_SECTION_EDGEREC_GENERAL;
                m_ConfigGrooming.SectionTitle = Strings.CFG_SECTION_EDGEREC_GROOMING;
                m_ConfigInputSel.SectionTitle = Strings.CFG_SECTION_VIDEOIN_SELECTION;
                m_ConfigPerInput.SectionTitle = Strings.CFG_SECTION_EDGEREC_INPUTCONFIG;
                m_ConfigRecordingAlarms.SectionTitle = Strings.CFG_SECTION_EDGEREC_GLOBALRETENTIONTIME;
                m_ConfigRecordingMedia.SectionTitle = Strings.CFG_SECTION_EDGEREC_MEDIA;

                this.m_chkState.Content = Strings.CFG_SECTION_EDGEREC_ENABLED;
                // The checkbox is bound to "recorder.enabled", with "True" and "False" as its
                // checked and unchecked values.
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkState, "recorder.enabled", "True", "False");
                m_chkState.Checked += new RoutedEventHandler(m_chkState_Checked);
                m_chkState.Unchecked += new RoutedEventHandler(m_chkState_Unchecked);

                m_Loading.Text = Strings.CFG_LOADING;

                // Tabs and most sections start hidden; the tabs appear in
                // Configuration_PreParamlistResult and the remaining sections in
                // Configuration_ParamlistResult, while storage is shown right away below.
                m_MetadataRecorderTabItem.Visibility = Visibility.Collapsed;
                m_MediaRecorderTabItem.Visibility = Visibility.Collapsed;
                m_ConfigRecordingStorage.Visibility = Visibility.Collapsed;
                m_ConfigGeneral.Visibility = Visibility.Collapsed;
                m_ConfigInputSel.Visibility = Visibility.Collapsed;
                m_ConfigPerInput.Visibility = Visibility.Collapsed;
                m_ConfigRecordingAlarms.Visibility = Visibility.Collapsed;
                m_spConfigurations.Visibility = Visibility.Collapsed;

                m_ConfigRecordingStorage.Content = new ConfigEdgeRecordingState();
                m_ConfigGeneral.Content = new ConfigEdgeRecordingGeneral();
                m_ConfigGrooming.Content = new ConfigEdgeRecordingGrooming();
                m_ConfigRecordingAlarms.Content = new ConfigEdgeRecordingRetentionTime();
                m_MetadataRecorderTabItem.Content = new ConfigMetaRecording();
                m_ConfigRecordingStorage.Visibility = Visibility.Visible;

                m_ConfigInputList = new Dictionary<string, ConfigEdgeRecordingPerInput>();

                m_ConfigInputSelControl.ShowAllVideoInputs = false;
                {
                    string comp = "videoinput_*:*";
                    // The wildcard entry is built with the second argument true, unlike the
                    // per-input panels built later with false, and it starts collapsed like them.
                    m_ConfigInputList[comp] = new ConfigEdgeRecordingPerInput(comp, true);
                    m_ConfigInputList[comp].Visibility = Visibility.Collapsed;
                }

                // The handlers are subscribed before the requests below are sent, so the results
                // of those requests reach them.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreParamlistResult);
                m_ConfigInputSelControl.ComboControl.SelectionChanged += new SelectionChangedEventHandler(ComboControl_SelectionChanged);

                // Six parameter patterns go out as one comma-joined request, followed by separate
                // requests for alarms and storage profiles, all under the same token.
                UIController.GetInstance().Configuration.GetConfigForComponent(
                     string.Format("{0},{1},{2},{3},{4},{5}",
                     "metarecorder.*",
                     "metarecorder.*.*",
                     "videoinput_*:*.recording.*",
                     "videoinput_*:*.name",
                     "inputpin_*:*.*",
                     "recorder.*"),
                     m_RequestToken);

                UIController.GetInstance().Configuration.GetConfigForComponent("alarm_*.*", m_RequestToken);
                UIController.GetInstance().Configuration.GetConfigForComponent("system.storage.profiles", m_RequestToken);

                m_IsComponentInitialized = true;
            }
        }

        protected virtual void Configuration_PreParamlistResult(IonAPIResult result)
        {
            if ((string)result.PrivateToken != m_RequestToken) return;

            // Either recorder's parameters arriving hides the loading text and shows the
            // configuration panel, but each tab is revealed only by its own component.
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("recorder.*", true))
            {
                m_Loading.Visibility = Visibility.Collapsed;
                m_spConfigurations.Visibility = Visibility.Visible;
                m_MediaRecorderTabItem.Visibility = Visibility.Visible;
            }
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("metarecorder.*", true))
            {
                m_Loading.Visibility = Visibility.Collapsed;
                m_spConfigurations.Visibility = Visibility.Visible;
                m_MetadataRecorderTabItem.Visibility = Visibility.Visible;
            }

            // kalo udah init gak perlu g apa x dulu
            if (m_IsInitialized) return;

            // default tab selection
            if (m_MediaRecorderTabItem.Visibility == Visibility.Visible)
            {
                // Index 0 is chosen when the media tab is visible, otherwise index 1 when the
                // metadata tab is; when neither is visible the selection is left unchanged, and
                // UpdateLayout applies the choice before building.
                m_tabControl.SelectedIndex = 0;
            }
            else if (m_MetadataRecorderTabItem.Visibility == Visibility.Visible)
            {
                m_tabControl.SelectedIndex = 1;
            }
            m_tabControl.UpdateLayout();

            m_IsSuspended = true;
            try
            {
                if (result is IonAPIResult_Paramlist)
                {
                    // The board count is read from the shared configuration rather than from this
                    // result; if it is missing, nothing is built and the next pre-retrieval result
                    // tries again.
                    IonAPIAttribute boardCountAttr = IonAPIConfiguration.Attribute("board.count");
                    if (boardCountAttr == null) return;
                    int maxBoards = Convert.ToInt32(boardCountAttr.Value);
                    App.Log("Number of boards: " + maxBoards.ToString());

                    for (int board = 0; board < maxBoards; board++)
                    {
                        string[] videoinList = IonAPIResult_Paramlist.ComponentNamesFromCache("videoinput_", true);
                        int count = 0;
                        foreach (var videoin in videoinList)
                        {
                            // Splitting on '_', ':' and '.' without empty pieces makes
                            // "videoinput_3:1" count for board 1 and "videoinput_3" count for
                            // board 0.
                            string[] parts = videoin.Split(new char[] { '_', ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
                            if (parts.Length > 2)
                            {
                                if (Convert.ToInt32(parts[2]) == board) count++;
                            }
                            else
                            {
                                if (board == 0) count++;
                            }
                        }
                        App.Log("Number of video inputs: " + count.ToString());
                        // Panels are named from 1 up to the count, with a ":board" suffix only
                        // after board 0, so three inputs on board 0 produce "videoinput_1" to
                        // "videoinput_3"; each one starts collapsed until a selection reveals it.
                        for (int i = 1; i <= count; i++)
                        {
                            string comp = "videoinput_" + i.ToString() + (board == 0 ? "" : ":" + board.ToString());
                            App.Log("Build recording input for name: " + comp);
                            m_ConfigInputList[comp] = new ConfigEdgeRecordingPerInput(comp, false);
                            m_ConfigInputList[comp].Visibility = Visibility.Collapsed;
                        }

                        if (count > 0)
                        {
                            m_IsInitialized = true;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Exceptions in the build pass are swallowed, keeping any panels already built,
                // and combo selection is re-enabled here in every case.
                m_IsSuspended = false;
            }
        }

        protected virtual void Configuration_ParamlistResult(IonAPIResult result)
        {
            if ((string)result.PrivateToken != m_RequestToken) return;

            if (result is IonAPIResult_Paramlist)
            {
                // edge recording menu
                m_ConfigRecordingStorage.Visibility = Visibility.Visible;
                // Storage and general are shown on every matching result, while input selection
                // and retention time depend on the "video.recorder" and "alarm.management" product
                // features and are collapsed again when a feature is off.
                m_ConfigGeneral.Visibility = Visibility.Visible;

                if (IonAPIConfiguration.IsProductFeatureEnabled("video.recorder"))
                {
                    m_ConfigInputSel.Visibility = Visibility.Visible;
                }
                else
                {
                    m_ConfigInputSel.Visibility = Visibility.Collapsed;
                }
                if (IonAPIConfiguration.IsProductFeatureEnabled("alarm.management"))
                {
                    m_ConfigRecordingAlarms.Visibility = Visibility.Visible;
                }
                else
                {
                    m_ConfigRecordingAlarms.Visibility = Visibility.Collapsed;
                }
            }
        }


        private void m_chkState_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void m_chkState_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void ComboControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // kalo suspended jangan dizinkan untuk sekedar combo
            if (m_IsSuspended) return;

            if (e.AddedItems.Count > 0)
            {
                ListBoxItem item = e.AddedItems[0] as ListBoxItem;
                if (item != null)
                {
                    string comp = item.Tag as string;
                    // A selection is acted on only when its name is present in the cached
                    // parameters; a cached name with no built panel collapses the per-input
                    // section.
                    if (comp != null && IonAPIResult_Paramlist.IsComponentExistFromCache(comp))
                    {
                        if (m_ConfigInputList.ContainsKey(comp))
                        {
                            m_ConfigPerInput.Content = m_ConfigInputList[comp];
                            m_ConfigPerInput.Visibility = Visibility.Visible;
                            // The panel itself was created collapsed, so it must be made visible
                            // as well as its host section.
                            m_ConfigInputList[comp].Visibility = Visibility.Visible;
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
            // Wheel-up gives a positive Delta and lowers the offset toward the top; an offset of
            // 500 with a Delta of 120 becomes 380.
            m_SVRecording.ScrollToVerticalOffset(m_SVRecording.VerticalOffset - e.Delta);
        }

        void MediaRecorder_MouseWheel(object sender, MouseWheelEventArgs e)
        {
        }
    }
}
