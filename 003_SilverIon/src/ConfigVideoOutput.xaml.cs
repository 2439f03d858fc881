/*
 * Builds the video output configuration page, which shows one set of panels for each video output
 * on each board. The constructor wires up the configuration events. Loading the page asks for the
 * video output parameters. The first parameter list with outputs creates every per-output and
 * per-decoder control and keeps them in dictionaries keyed by component name. Later selections in
 * the output combo and in each decoder combo look up those dictionaries and swap the matching
 * controls into the shared section panels, which all start collapsed. The m_IsSuspended flag makes
 * both selection handlers do nothing while the controls are being built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigVideoOutput : UserControl
    {
        /// <summary>
        /// Lighting controls keyed by output name, such as videooutput_2 on board 0 or
        /// videooutput_2:1 on board 1; filled once by Configuration_PreParamlistResult.
        /// </summary>
        private Dictionary<string, ConfigVideoOutputLighting> m_ConfigLightingList;
        /// <summary>
        /// Decoder selection controls keyed by the same output names as m_ConfigLightingList; their
        /// combo changes go to DecoderComboControl_SelectionChanged.
        /// </summary>
        private Dictionary<string, ConfigVideoOutputDecoderSelect> m_ConfigDecoderSelList;
        /// <summary>
        /// Decoder controls keyed by output name plus .h264_1 to .h264_4; each is built with its
        /// matching p2pconnection name.
        /// </summary>
        private Dictionary<string, ConfigVideoOutputDecoder> m_ConfigDecList;
        private Dictionary<string, ConfigVideoOutputOsd> m_ConfigOsdList;
        private Dictionary<string, ConfigMediaOutputP2P> m_ConfigP2PList;
        /// <summary>
        /// True only while Configuration_PreParamlistResult builds controls, so selection handlers
        /// ignore events raised in that window.
        /// </summary>
        private bool m_IsSuspended;
        /// <summary>
        /// Set once some board reports at least one output, after which later parameter callbacks
        /// no longer rebuild the dictionaries.
        /// </summary>
        private bool m_IsInitialized;

        public ConfigVideoOutput()
        {
            InitializeComponent();

            // The designer stops here, so no events are hooked and no configuration is requested
            // while the control is only being drawn.
            if (UIController.InDesignMode(this)) return;

            this.Loaded += new RoutedEventHandler(this.ConfigVideoOutput_Loaded);

            m_ConfigVideoSel.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_SELECTION;
            m_ConfigVideoPrepro.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PREPROC;
            m_ConfigDecoderSel.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_DECODER_SELECTION;
            m_ConfigDec.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PREPROC;
            m_ConfigOsd.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_OSD;
            m_ConfigP2P.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_MEDIA_P2P;

            m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;

            // All sections stay hidden until data arrives: the selection section is shown by
            // Configuration_ParamlistResult, and the rest by the combo handlers.
            m_ConfigVideoSel.Visibility = Visibility.Collapsed;
            m_ConfigVideoPrepro.Visibility = Visibility.Collapsed;
            m_ConfigDecoderSel.Visibility = Visibility.Collapsed;
            m_ConfigDec.Visibility = Visibility.Collapsed;
            m_ConfigOsd.Visibility = Visibility.Collapsed;
            m_ConfigP2P.Visibility = Visibility.Collapsed;

            m_ConfigLightingList = new Dictionary<string, ConfigVideoOutputLighting>();
            m_ConfigDecoderSelList = new Dictionary<string, ConfigVideoOutputDecoderSelect>();
            m_ConfigDecList = new Dictionary<string, ConfigVideoOutputDecoder>();
            m_ConfigOsdList = new Dictionary<string, ConfigVideoOutputOsd>();
            m_ConfigP2PList = new Dictionary<string, ConfigMediaOutputP2P>();

            // The pre-result builds the controls and the result shows the selection section; both
            // handlers receive every configuration callback, not just video output ones.
            UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreParamlistResult);
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);

            m_ConfigVideoSelControl.ComboControl.SelectionChanged += new SelectionChangedEventHandler(this.OutputComboControl_SelectionChanged);
        }

        private void ConfigVideoOutput_Loaded(object sender, RoutedEventArgs e)
        {
            // Requests the data only if it is not already cached, so reopening the page does not
            // fetch it again.
            if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("videooutput_*:*.*", true))
            {
                // Three patterns are joined with commas into one request: the manager parameters
                // and the output parameters at two nesting depths.
                UIController.GetInstance().Configuration.GetConfigForComponent(
                    string.Format(
                        "{0},{1},{2}",
                        "videooutputmanager.*",
                        "videooutput_*:*.*",
                        "videooutput_*:*.*.*")
                    );
            }
        }

        private void Configuration_PreParamlistResult(IonAPIResult result)
        {
            // The loading text is hidden once the output parameters are cached, even when the
            // controls were built by an earlier callback.
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("videooutput_*:*.*", true))
            {
                m_Loading.Visibility = Visibility.Collapsed;
            }

            if (m_IsInitialized)
                return;

            // Set before any control is created, and cleared in finally even on the early return
            // or an exception, so the handlers never stay blocked.
            m_IsSuspended = true;

            try
            {
                IonAPIResult_Paramlist resultAll = result as IonAPIResult_Paramlist;
                if (resultAll != null)
                {
                    // Get board count
                    IonAPIAttribute attrCount = resultAll.Attribute("board.count");
                    // Without a board count nothing is built and m_IsInitialized stays false, so
                    // the next callback tries again.
                    if (attrCount == null) return;
                    int numBoards = Convert.ToInt32(attrCount.Value);
                    App.Log("Number of boards: " + numBoards.ToString());

                    // Add video outputs for each board
                    for (int j = 0; j < numBoards; ++j)
                    {
                        // Get number of video outputs
                        string[] outPreComps = IonAPIResult_Paramlist.ComponentNamesFromCache("videooutput_", true);
                        // Counts the cached output components that belong to board j, working from
                        // the parts of each name split on underscore, colon and dot.
                        int num = 0;
                        foreach (string name in outPreComps)
                        {
                            // For example, videooutput_2:1 splits into videooutput, 2 and 1, so
                            // index 2 gives board 1; a name with two parts or fewer, such as
                            // videooutput_2, counts only toward board 0.
                            string[] outPreNums = name.Split(new char[3] { '_', ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
                            if (outPreNums.Length > 2)
                            {
                                if (Convert.ToInt32(outPreNums[2]) == j)
                                    num++;
                            }
                            else
                            {
                                if (j == 0)
                                    num++;
                            }
                        }
                        App.Log("Number of video outputs: " + num.ToString());

                        // Add video outputs
                        for (int i = 1; i <= num; ++i)
                        {
                            // Outputs are numbered from 1, and board 0 gets no suffix: output 3 on
                            // board 0 is videooutput_3, and output 3 on board 1 is
                            // videooutput_3:1.
                            string name = "videooutput_" + i.ToString() + ((j == 0) ? "" : ":" + j.ToString());
                            App.Log("Build video output for name: " + name);
                            
                            // Create controls
                            m_ConfigLightingList[name] = new ConfigVideoOutputLighting(name);
                            m_ConfigDecoderSelList[name] = new ConfigVideoOutputDecoderSelect(name);
                            m_ConfigDecoderSelList[name].ComboControl.SelectionChanged += new SelectionChangedEventHandler(this.DecoderComboControl_SelectionChanged);

                            // Every output gets exactly four decoder, OSD and P2P controls with
                            // the same index k, for example videooutput_1.h264_2,
                            // videooutput_1.osd_2 and videooutput_1.p2pconnection_2.
                            for (int k = 1; k <= 4; ++k)
                            {
                                string decName = name + ".h264_" + k.ToString();
                                string osdName = name + ".osd_" + k.ToString();
                                string p2pName = name + ".p2pconnection_" + k.ToString();
                                // The decoder control gets the P2P name with the same index, which
                                // ties the two together.
                                m_ConfigDecList[decName] = new ConfigVideoOutputDecoder(decName, p2pName);
                                m_ConfigOsdList[osdName] = new ConfigVideoOutputOsd(osdName);
                                m_ConfigP2PList[p2pName] = new ConfigMediaOutputP2P(p2pName);
                            }
                        }

                        // All done
                        if (num > 0)
                            m_IsInitialized = true;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                m_IsSuspended = false;
            }
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist resultAll = result as IonAPIResult_Paramlist;
            if (resultAll != null)
            {
                // The selection section appears as soon as any video output component is in this
                // result.
                string[] outComps = resultAll.ComponentNames("videooutput_", true);
                if (outComps != null && outComps.Count<string>() > 0)
                {
                    m_ConfigVideoSel.Visibility = Visibility.Visible;
                }
            }
        }

        private void OutputComboControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Ignores selections made while the controls are still being built.
            if (m_IsSuspended)
                return;

            if (e.AddedItems.Count > 0)
            {
                ListBoxItem item = e.AddedItems[0] as ListBoxItem;
                if (item != null)
                {
                    string name = item.Tag as string;
                    if (name != null)
                    {
                        // A name that was never built hides the panels.
                        if (m_ConfigLightingList.ContainsKey(name) && m_ConfigLightingList[name] != null)
                        {
                            // The same control instance is shown again each time its output is
                            // picked, so its state is kept between selections.
                            m_ConfigVideoPrepro.Content = m_ConfigLightingList[name];
                            m_ConfigVideoPrepro.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigVideoPrepro.Visibility = Visibility.Collapsed;
                        }

                        // Shows the decoder selection for the chosen output; choosing a decoder in
                        // it then fills the decoder, OSD and P2P panels.
                        if (m_ConfigDecoderSelList.ContainsKey(name) && m_ConfigDecoderSelList[name] != null)
                        {
                            m_ConfigDecoderSel.Content = m_ConfigDecoderSelList[name];
                            m_ConfigDecoderSel.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigDecoderSel.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        private void DecoderComboControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_IsSuspended)
                return;

            if (e.AddedItems.Count > 0)
            {
                ListBoxItem item = e.AddedItems[0] as ListBoxItem;
                if (item != null)
                {
                    string decName = item.Tag as string;
                    // Changing only the h264_ part gives the sibling names of the same output and
                    // index, for example videooutput_1.osd_2 and videooutput_1.p2pconnection_2.
                    string osdName = decName.Replace("h264_", "osd_");
                    string p2pName = decName.Replace("h264_", "p2pconnection_");

                    if (p2pName != null)
                    {
                        // Decoder
                        if (m_ConfigDecList[decName] != null)
                        {
                            m_ConfigDec.Content = m_ConfigDecList[decName];
                            m_ConfigDec.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigDec.Visibility = Visibility.Collapsed;
                        }

                        // OSD
                        if (m_ConfigOsdList[osdName] != null)
                        {
                            m_ConfigOsd.Content = m_ConfigOsdList[osdName];
                            m_ConfigOsd.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigOsd.Visibility = Visibility.Collapsed;
                        }

                        // P2P
                        if (m_ConfigP2PList[p2pName] != null)
                        {
                            m_ConfigP2P.Content = m_ConfigP2PList[p2pName];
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

        private void VideoOutput_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Delta is positive when the wheel turns away from the user, so subtracting it scrolls
            // up: at offset 300, a Delta of 120 moves the view to 180.
            m_SVVideoOutput.ScrollToVerticalOffset(m_SVVideoOutput.VerticalOffset - e.Delta);
        }
    }
}
