/*
 * Builds and switches per-output audio settings panels for the audio outputs reported by the
 * configuration service. Construction hides every section and subscribes to two configuration
 * events, and Loaded requests the audio output parameters if they are not cached yet. The
 * pre-retrieval event builds one general panel and one peer-to-peer panel per output, each keyed
 * by the component string that the selection combo stores in its item Tags. A combo selection then
 * places the matching panels in the two section hosts. The retrieval event shows the selector only
 * when there is more than one output, and the suspended flag makes selections a no-op while panels
 * are being built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigAudioOutput
    {
        /// <summary>
        /// Panels keyed by component names such as "audiooutput_1" or "audiooutput_1:1"; filled by
        /// Configuration_PreParamlistResult and read by the selection handler.
        /// </summary>
        private Dictionary<string, ConfigAudioOutputGeneral> m_ConfigGeneralList;
        private Dictionary<string, ConfigMediaOutputP2P> m_ConfigP2PList;

        /// <summary>
        /// Set for the duration of the panel-building pass so that combo selection events arriving
        /// meanwhile are ignored.
        /// </summary>
        private bool m_IsSuspended;
        /// <summary>
        /// Becomes true once any board yields at least one audio output; after that, pre-retrieval
        /// events only update the loading indicator and do not rebuild panels.
        /// </summary>
        private bool m_IsInitialized;

        public ConfigAudioOutput()
        {
            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                Loaded += new RoutedEventHandler(ConfigAudioOutput_Loaded);

                m_ConfigAudioSel.SectionTitle = Strings.CFG_SECTION_AUDIOOUT_SELECTION;
                m_ConfigAudioGeneral.SectionTitle = Strings.CFG_SECTION_AUDIOIN_GENERAL;
                m_ConfigP2P.SectionTitle = Strings.CFG_SECTION_MEDIA_P2P;
                m_Loading.Text = Strings.CFG_LOADING;

                // All three sections start hidden: the selector is revealed by
                // Configuration_ParamlistResult, and the other two by a combo selection.
                m_ConfigAudioSel.Visibility = Visibility.Collapsed;
                m_ConfigAudioGeneral.Visibility = Visibility.Collapsed;
                m_ConfigP2P.Visibility = Visibility.Collapsed;

                m_ConfigGeneralList = new Dictionary<string, ConfigAudioOutputGeneral>();
                m_ConfigP2PList = new Dictionary<string, ConfigMediaOutputP2P>();

                // Combo selections arrive here, with each item's Tag holding the component name
                // that the panel dictionaries are keyed by.
                m_ConfigAudioSelControl.ComboControl.SelectionChanged += new SelectionChangedEventHandler(ComboControl_SelectionChanged);

                // Neither handler filters by request token, so each reacts to any parameter-list
                // result these events deliver.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreParamlistResult);
            }
        }

        /// <summary>
        /// One-level and two-level audio output parameters are requested together as a comma-joined
        /// pattern list, and only while they are not yet retrieved, so reloading the control after
        /// they arrive sends no new request.
        /// </summary>
        void ConfigAudioOutput_Loaded(object sender, RoutedEventArgs e)
        {
            // Configuration belum di retreive
            if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("audiooutput_*:*.*", true))
            {
                // Reretreive setiap connect
                UIController.GetInstance().Configuration.GetConfigForComponent(string.Format("{0},{1}",
                       "audiooutput_*:*.*",
                       "audiooutput_*:*.*.*"));
            }
        }

        void ComboControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // kalo suspended jangan dizinkan untuk sekedar combo
            if (m_IsSuspended) return;

            // Only the first newly selected item is used; an event that only removes a selection
            // leaves the panels as they are.
            if (e.AddedItems.Count > 0)
            {
                ListBoxItem item = e.AddedItems[0] as ListBoxItem;
                if (item != null)
                {
                    string comp = item.Tag as string;
                    if (comp != null)
                    {
                        // A selected component that had no panel built hides the panels.
                        if (m_ConfigGeneralList.ContainsKey(comp) && m_ConfigGeneralList[comp] != null)
                        {
                            m_ConfigAudioGeneral.Content = m_ConfigGeneralList[comp];
                            m_ConfigAudioGeneral.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigAudioGeneral.Visibility = Visibility.Collapsed;
                        }
                        if (m_ConfigP2PList.ContainsKey(comp) && m_ConfigP2PList[comp] != null)
                        {
                            m_ConfigP2P.Content = m_ConfigP2PList[comp];
                            m_ConfigP2P.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigP2P.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        void Configuration_PreParamlistResult(IonAPIResult result)
        {
            // The loading text is hidden as soon as audio outputs are retrieved, even on calls
            // that return early below because the panels already exist.
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("audiooutput_*:*.*", true))
            {
                m_Loading.Visibility = Visibility.Collapsed;
            }

            if (m_IsInitialized) return;

            m_IsSuspended = true;
            try
            {
                IonAPIResult_Paramlist paramlistResult = result as IonAPIResult_Paramlist;

                if (paramlistResult != null)
                {
                    IonAPIAttribute boardCountAttr = paramlistResult.Attribute("board.count");
                    // Without a board count nothing is built and m_IsInitialized stays false, so
                    // the next pre-retrieval result tries again; the finally block still clears
                    // the suspended flag.
                    if (boardCountAttr == null) return;
                    int maxBoards = Convert.ToInt32(boardCountAttr.Value);
                    App.Log("Number of boards: " + maxBoards.ToString());

                    for (int board = 0; board < maxBoards; board++)
                    {
                        // The cache is read again on every board iteration, and each pass counts
                        // only the names belonging to the current board.
                        string[] audioOutputNames = IonAPIResult_Paramlist.ComponentNamesFromCache("audiooutput_", true);
                        int count = 0;
                        foreach (var audioOutput in audioOutputNames)
                        {
                            // Splitting on '_', ':' and '.' and dropping empty pieces turns
                            // "audiooutput_2:1" into three parts, which count toward board 1, and
                            // "audiooutput_2" into two parts, which count toward board 0.
                            string[] parts = audioOutput.Split(new char[] { '_', ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
                            if (parts.Length > 2)
                            {
                                if (Convert.ToInt32(parts[2]) == board) count++;
                            }
                            else
                            {
                                if (board == 0) count++;
                            }
                        }
                        App.Log("Number of audio outputs: " + count.ToString());
                        // Names are rebuilt from 1 up to the count rather than taken from the
                        // cache, with a ":board" suffix only after board 0; two outputs on board 0
                        // and one on board 1 give "audiooutput_1", "audiooutput_2" and
                        // "audiooutput_1:1".
                        for (int i = 1; i <= count; i++)
                        {
                            string comp = "audiooutput_" + i.ToString() + (board == 0 ? "" : ":" + board.ToString());
                            App.Log("Build audio output for name: " + comp);
                            m_ConfigGeneralList[comp] = new ConfigAudioOutputGeneral(comp);
                            // Each peer-to-peer panel targets the ".p2pconnection_1" subcomponent
                            // of its output.
                            m_ConfigP2PList[comp] = new ConfigMediaOutputP2P(comp + ".p2pconnection_1");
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
                // Any exception in the pass, such as a non-numeric board part in Convert.ToInt32,
                // is swallowed; panels built before it remain, and the flag is still cleared here.
                m_IsSuspended = false;
            }
        }

        void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlistResult = result as IonAPIResult_Paramlist;

            if (paramlistResult != null)
            {
                string[] audioOutputNames = paramlistResult.ComponentNames("audiooutput_", true);
                // The selector appears only with more than one output name; with one output or
                // none it stays collapsed.
                if (audioOutputNames != null && audioOutputNames.Count() > 1)
                {
                    m_ConfigAudioSel.Visibility = Visibility.Visible;
                }
            }
        }

        private void AudioOutput_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel-up gives a positive Delta and lowers the offset, so the view moves toward the
            // top; an offset of 300 with a Delta of 120 becomes 180.
            m_SVAudioOutput.ScrollToVerticalOffset(m_SVAudioOutput.VerticalOffset - e.Delta);
        }
    }
}
