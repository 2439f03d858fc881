/*
 * Shows a live MJPEG view of a chosen video input, with start and stop controls for on-demand
 * recording, a recording status LED, a per-input details panel and a PTZ section. Loaded
 * subscribes to the shared UIController events once and asks for the configuration groups it
 * needs. The configuration callbacks then run in stages: PreConfigParamsRetrieved reveals the
 * player, ConfigParamsRetrieved builds the input combo and the recording state, and
 * PostConfigParamsRetrieved refreshes the UI. m_SelectedInput, m_IsStreaming and m_IsSuspended are
 * shared by all handlers and decide what UpdateUI shows. Unloaded stops the stream but keeps
 * m_IsStreaming set, so the next Loaded can start the same input again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Windows.Media.Imaging;
using System.IO;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class WindowLive : UserControl
    {
        /// <summary>
        /// One details view per video input component name, created on the first
        /// ConfigParamsRetrieved that finds an mjpeg_ pipeline for that input and reused after
        /// that.
        /// </summary>
        private Dictionary<string, WindowLiveVideoDetail> m_VideoDetailIndex = new Dictionary<string,WindowLiveVideoDetail>();
        /// <summary>
        /// Tag of the selected combo item. An empty string means no input is selected, and UpdateUI
        /// then disables the Play button.
        /// </summary>
        private string m_SelectedInput = string.Empty;
        /// <summary>
        /// Video inputs whose recordmode contains "RecordOnDemand". Only these get the start and
        /// stop recording buttons.
        /// </summary>
        private List<string> m_OnDemandRecInputs = new List<string>();
        private bool m_IsStreaming = false;
        /// <summary>
        /// While true, UpdateUI and combo selection changes return early, so controls are not
        /// changed while the view is off screen.
        /// </summary>
        private bool m_IsSuspended = false;  // if unloaded
        /// <summary>
        /// Makes sure the one-time setup and event subscriptions in WindowLive_Loaded run only
        /// once, even if Loaded fires many times.
        /// </summary>
        private bool m_IsComponentInitialized = false; // though multiple loaded

        /// <summary>
        /// Smoothed byte count per window of about one second, passed to the details view.
        /// m_TmpBitrate holds the bytes counted in the current window.
        /// </summary>
        private Int64 m_AvgBitrate = 0L;
        private Int64 m_TmpBitrate = 0L;
        private DateTime m_CurrentBitrateTime = DateTime.MinValue;

        public WindowLive()
        {
            // Required to initialize variables
            InitializeComponent();

            // Loaded and Unloaded handlers are only attached at run time, so the designer never
            // starts streams or configuration requests.
            if (!UIController.InDesignMode(this))
            {
                Loaded += new RoutedEventHandler(WindowLive_Loaded);
                Unloaded += new RoutedEventHandler(WindowLive_Unloaded);
            }
            // Makes the PTZ control callable from page script under the name "m_ptzControl", then
            // calls the page function ptzControlLoaded. Any exception from that script call is
            // swallowed, so construction still finishes when the host page lacks the function.
            HtmlPage.RegisterScriptableObject("m_ptzControl", m_ptzControl);
            try
            {
                HtmlDocument doc = HtmlPage.Document;
                HtmlPage.Window.Invoke("ptzControlLoaded", "test");
            }
            catch (Exception e)
            {
            }
            // This subscription is made in the constructor, not in Loaded, so recording state
            // events still reach this view while it is suspended.
            UIController.GetInstance().Media.OnRecordingStateChanged += new UIController_RecordingStateChanged_Handler(Media_OnRecordingStateChanged);
        }

        /// <summary>
        /// Ignores state changes for inputs other than the selected one, so the LED and details
        /// view always describe the current input.
        /// </summary>
        private void Media_OnRecordingStateChanged(string source, string recordingState)
        {
            if (source == m_SelectedInput)
            {
                UpdateRecordingStatus(recordingState);
            }
        }

        /// <summary>
        /// Hides the player, the PTZ section and both details areas. Nothing here brings them back;
        /// later configuration and UI updates decide that.
        /// </summary>
        private void Security_UserLoggedOut()
        {
            m_spVideoPlayer.Visibility = Visibility.Collapsed;
            m_ptzControlSection.Visibility = Visibility.Collapsed;
            m_spVideoDetails.Visibility = Visibility.Collapsed;
            m_VideoDetails.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Reveals the player only when every configuration group that applies to this device is
        /// present. A group counts as missing only when the schema has the component, the feature
        /// option (where one is checked) is enabled, and its data has not been fetched. For
        /// example, a device without a "ptz" component never blocks on ptz.count. While anything is
        /// missing, the loading text stays and the player stays hidden.
        /// </summary>
        private void Configuration_PreConfigParamsRetrieved(IonAPIResult result)
        {
            bool allRetreived = true;
            if (IonAPISchemaConfiguration.HasComponent("recorder") &&
                UIController.GetInstance().System.IsFeatureOptionEnabled("video.recorder") &&
                !IonAPIConfiguration.IsComponentRetreived("recorder.*", true))
            {
                allRetreived = false;
            }
            if (IonAPISchemaConfiguration.HasComponent("ptz") &&
                UIController.GetInstance().System.IsFeatureOptionEnabled("ptz") &&
                !IonAPIConfiguration.IsComponentAttributeRetreived("ptz.count", true))
            {
                allRetreived = false;
            }
            if (IonAPISchemaConfiguration.HasComponent("videoinput_[index]", "recording") &&
                UIController.GetInstance().System.IsFeatureOptionEnabled("video.recorder") &&
                !IonAPIConfiguration.IsComponentRetreived("videoinput_*:*.recording.*", true))
            {
                allRetreived = false;
            }
            if (IonAPISchemaConfiguration.HasComponent("videoinput_[index]") &&
                !IonAPIConfiguration.IsComponentAttributeRetreived("videoinput_*:*.name", true))
            {
                allRetreived = false;
            }
            if (allRetreived == true)
            {
                m_Loading.Visibility = Visibility.Collapsed;
                m_spVideoPlayer.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Runs on each full configuration result. It rebuilds the combo first so that later steps
        /// see the current inputs, then sets up the recording controls, creates any missing details
        /// views and refreshes the LED.
        /// </summary>
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            ConfigureComboBox();
            bool hasRecording = false;
            IonAPIAttribute att = IonAPIConfiguration.Attribute("recorder.enabled");
            // Recording controls appear only when recorder.enabled is exactly "True". Any other
            // value, or a missing attribute, collapses them.
            if (att != null && att.Value == "True")
            {
                hasRecording = true;
            }
            if (hasRecording)
            {
                // The on-demand list is built again from scratch, so an input whose recordmode no
                // longer contains "RecordOnDemand" loses its recording buttons.
                m_OnDemandRecInputs.Clear();
                m_btnStartRecording.Visibility = Visibility.Visible;
                m_btnStopRecording.Visibility = Visibility.Visible;
                m_imgRecStatus.Visibility = Visibility.Visible;
                m_lbRec.Visibility = Visibility.Visible;
                string[] videoInputs = IonAPIConfiguration.ComponentNames("videoinput_", true);
                for (int i = 0; i < videoInputs.Length; i++)
                {
                    IonAPIAttribute rec = IonAPIConfiguration.Attribute(videoInputs[i] + ".recording.recordmode");
                    if (rec != null 
                    && !string.IsNullOrEmpty(rec.Value) 
                    && rec.Value.Contains("RecordOnDemand"))
                    {
                        m_OnDemandRecInputs.Add(videoInputs[i]);
                    }
                }
                // UpdateUI then shows or hides the start and stop buttons for the selected input,
                // using the list just built.
                UpdateUI();
            }
            else
            {
                m_btnStartRecording.Visibility = Visibility.Collapsed;
                m_btnStopRecording.Visibility = Visibility.Collapsed;
                m_imgRecStatus.Visibility = Visibility.Collapsed;
                m_lbRec.Visibility = Visibility.Collapsed;
            }

            string[] inputs = IonAPIConfiguration.ComponentNames("videoinput_", true);
            if (inputs.Length > 0)
            {
                foreach (string videoInput in inputs)
                {
                    // Inputs already in the index keep their existing view. Each new view is bound
                    // to the first mjpeg_ subcomponent, and inputs without one get no details view
                    // at all.
                    if (!m_VideoDetailIndex.ContainsKey(videoInput))
                    {
                        string[] mjpegPipelines = IonAPIConfiguration.SubComponentNames(videoInput, "mjpeg_", true);
                        if (mjpegPipelines.Length > 0)
                        {
                            WindowLiveVideoDetail video = new WindowLiveVideoDetail();
                            video.Initialize(mjpegPipelines[0]);
                            m_VideoDetailIndex[videoInput] = video;
                        }
                    }
                }
            }
            if (m_VideoInputCombo.SelectedItem != null)
            {
                UpdateRecordingStatus();
            }
        }

        /// <summary>
        /// Counts bytes for the bitrate, then decodes the frame into the live image. When more than
        /// 1000 ms have passed since the last window, the average becomes (old + 2 × window bytes)
        /// / 3 with integer division. For example, old 3000 and window 6000 give (3000 + 12000) / 3
        /// = 5000. The window counter is then reset, and the frame that closed the window is not
        /// added to it.
        /// </summary>
        void Media_MjpegReceived(MjpegPart_Info mjpegImg)
        {
            try
            {
                if ((DateTime.Now - m_CurrentBitrateTime).TotalMilliseconds > 1000)
                {
                    m_CurrentBitrateTime = DateTime.Now;
                    m_AvgBitrate = (m_AvgBitrate + 2 * m_TmpBitrate) / 3;
                    m_TmpBitrate = 0;
                }
                else
                {
                    m_TmpBitrate += mjpegImg.ImageData.Length;
                }
                UpdateCurrentBitrate();
                // The frame bytes are wrapped in a MemoryStream for SetSource. The image is
                // replaced only when the decode gives non-zero dimensions, so a frame that yields
                // an empty bitmap leaves the previous picture on screen. Exceptions are swallowed,
                // which drops that frame without stopping later ones.
                BitmapImage bitmapImage = new BitmapImage();
                MemoryStream ms = new MemoryStream(mjpegImg.ImageData, true);
                bitmapImage.SetSource(ms);
                if (bitmapImage.PixelWidth != 0 && bitmapImage.PixelHeight != 0)
                {
                    m_imgLive.Source = bitmapImage;
                }
                ms.Close();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// The streaming flag follows the media layer's state, and UpdateUI switches the button
        /// label, the image opacity and the details link to match.
        /// </summary>
        void Media_MjpegStateChanged(bool isStreaming)
        {
            m_IsStreaming = isStreaming;
            UpdateUI();
        }

        /// <summary>
        /// Fills the combo with one item per video input, sorted and labelled. The items are
        /// rebuilt only when some current input is missing from them, and the previous selection is
        /// kept by its tag where possible.
        /// </summary>
        private void ConfigureComboBox()
        {
            string tmpComponent = string.Empty;
            if (m_VideoInputCombo.SelectedItem != null)
            {
                tmpComponent = ((ComboBoxItem)m_VideoInputCombo.SelectedItem).Tag as string;
            }
            string[] videoInputs = IonAPIConfiguration.ComponentNames("videoinput_", true);
            if ((videoInputs != null) && (videoInputs.Length > 0))
            {
                List<ComponentInfo> hl = new List<ComponentInfo>(videoInputs.Length);
                for (int i = 0; i < videoInputs.Length; i++)
                {
                    // The name is split on '_', ':' and '.'. For example, "videoinput_1:0" gives
                    // three parts: instance 1 on board 0, with the board's device name prefixed
                    // when "device:0.name" exists. "videoinput_2" gives two parts: instance 2 on
                    // board 0. Names with more than three parts match no case, but they are still
                    // added with only Component set.
                    string[] tmpComp = videoInputs[i].Split(new char[] { '_', ':', '.' });
                    ComponentInfo ci = new ComponentInfo();
                    ci.Component = videoInputs[i];
                    switch (tmpComp.Length)
                    {
                        case 0:
                        case 1:
                            ci.Board = 0;
                            ci.Instance = 0;
                            ci.UIName = SilverIon.Resources.Strings.VIDEO_INPUT_NONE;
                            break;
                        case 2:
                            ci.Board = 0;
                            ci.Instance = Convert.ToInt32(tmpComp[1]);
                            ci.UIName = String.Format(Strings.VIDEO_BOARD0_INPUTX, tmpComp[1]);
                            break;
                        case 3:
                            ci.Board = Convert.ToInt32(tmpComp[2]);
                            ci.Instance = Convert.ToInt32(tmpComp[1]);
                            ci.UIName = String.Format(Strings.VIDEO_BOARDY_INPUTX, tmpComp[1], tmpComp[2]);
                            IonAPIAttribute boardname = IonAPIConfiguration.Attribute(String.Format("device:" + tmpComp[2] + ".name"));
                            if (boardname != null)
                            {
                                ci.UIName = String.Format("{0} ({1})", boardname.Value, ci.UIName);
                            }
                            break;
                    }
                    hl.Add(ci);
                }
                // Sorts by board, then by instance, since board differences are weighted by 100.
                // For example, board 1 instance 0 against board 0 instance 3 gives 100 - 3 = 97,
                // so board 1 sorts later. This ordering holds while instance numbers differ by
                // less than 100.
                hl.Sort(delegate(ComponentInfo a, ComponentInfo b) { return (a.Board - b.Board) * 100 + (a.Instance - b.Instance); });
                foreach (ComponentInfo ci in hl)
                {
                    // If any sorted input has no matching item (tags compared without case), all
                    // items are cleared so the list is rebuilt below. If every input is already
                    // present, the existing items and the selection are left as they are.
                    bool found = false;
                    foreach (object item in m_VideoInputCombo.Items)
                    {
                        if (String.Compare(((ComboBoxItem)item).Tag as string, ci.Component, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        m_VideoInputCombo.Items.Clear();
                        break;
                    }
                }
                if (m_VideoInputCombo.Items.Count == 0)
                {
                    foreach (ComponentInfo ci in hl)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = ci.UIName;
                        item.Tag = ci.Component;
                        m_VideoInputCombo.Items.Add(item);
                    }

                    try
                    {
                        // The old selection is restored by tag. If it no longer exists, or none
                        // was saved, the first item is selected, which raises SelectionChanged and
                        // sets m_SelectedInput.
                        if (!string.IsNullOrEmpty(tmpComponent))
                        {
                            foreach (ComboBoxItem item in m_VideoInputCombo.Items)
                            {
                                if (String.Compare(item.Tag as string, tmpComponent, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    m_VideoInputCombo.SelectedItem = item;
                                }
                            }
                        }
                        if (m_VideoInputCombo.SelectedIndex == -1)
                        {
                            m_VideoInputCombo.SelectedIndex = 0;
                        }
                        // With a single input there is nothing to choose, so the label and the
                        // combo are hidden.
                        if (m_VideoInputCombo.Items.Count == 1)
                        {
                            m_lblVideoInput.Visibility = Visibility.Collapsed;
                            m_VideoInputCombo.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            m_lblVideoInput.Visibility = Visibility.Visible;
                            m_VideoInputCombo.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                    }        
                }
            }
        }

        /// <summary>
        /// Brings every control in line with the streaming flag, the selected input, the on-demand
        /// list and the PTZ control's state. It does nothing while suspended.
        /// </summary>
        private void UpdateUI()
        {
            if (m_IsSuspended) // user click other link
            {
                return;
            }
            UpdateRecordingStatus();
            if (m_IsStreaming == false)
            {
                m_btnGetMjpeg.Content = Strings.BTN_PLAY;
                if (m_SelectedInput != string.Empty)
                {
                    m_btnGetMjpeg.IsEnabled = true;
                }
                else
                {
                    m_btnGetMjpeg.IsEnabled = false;
                }
                // A stopped view stays visible but dimmed to one third opacity, and the details
                // link and panel are hidden.
                m_imgLive.Opacity = 0.33;
                m_spVideoDetails.Visibility = Visibility.Collapsed;
                m_VideoDetails.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_btnGetMjpeg.Content = Strings.BTN_STOP;
                m_btnGetMjpeg.IsEnabled = true;
                m_imgLive.Opacity = 1.0;
                m_spVideoDetails.Visibility = Visibility.Visible;
            }
            if (m_OnDemandRecInputs.Contains(m_SelectedInput))
            {
                m_btnStartRecording.Visibility = Visibility.Visible;
                m_btnStopRecording.Visibility = Visibility.Visible;
                m_btnStartRecording.IsEnabled = true;
                m_btnStopRecording.IsEnabled = true;
            }
            else
            {
                m_btnStartRecording.Visibility = Visibility.Collapsed;
                m_btnStopRecording.Visibility = Visibility.Collapsed;
                m_btnStartRecording.IsEnabled = false;
                m_btnStopRecording.IsEnabled = false;
            }
            // The PTZ control is told the current input first, and only then is its IsEnabled read
            // to decide whether the section is shown.
            m_ptzControl.VideoInputChanged(m_SelectedInput);
            if (m_ptzControl.IsEnabled == true)
            {
                m_ptzControlSection.Visibility = Visibility.Visible;
            }
            else
            {
                m_ptzControlSection.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Reads recordingmode for the selected combo item. A missing attribute counts as
        /// "NotRecorded", so the LED turns grey instead of keeping its last colour.
        /// </summary>
        private void UpdateRecordingStatus()
        {
            if ((m_VideoInputCombo.Items.Count > 0) && (m_VideoInputCombo.SelectedItem != null))
            {
                string inputComponent = (m_VideoInputCombo.SelectedItem as ComboBoxItem).Tag as string;
                IonAPIAttribute record = IonAPIConfiguration.Attribute(inputComponent + ".recording.recordingmode");
                if (record != null)
                {
                    UpdateRecordingStatus(record.Value);
                }
                else
                {
                    UpdateRecordingStatus("NotRecorded");
                }
            }
        }

        /// <summary>
        /// Any value that is not empty and not "NotRecorded" lights the red LED. The same value is
        /// passed to the selected input's details view, if it has one.
        /// </summary>
        private void UpdateRecordingStatus(string recordingMode)
        {
            if (!string.IsNullOrEmpty(recordingMode) && (recordingMode != "NotRecorded"))
            {
                m_imgRecStatus.Source = new BitmapImage(new Uri("Images/led.red.png", UriKind.Relative));
            }
            else
            {
                m_imgRecStatus.Source = new BitmapImage(new Uri("Images/led.grey.png", UriKind.Relative));
            }
            WindowLiveVideoDetail video = null;
            if (m_VideoDetailIndex.TryGetValue(m_SelectedInput, out video))
            {
                video.UpdateRecordingStatus(recordingMode);
            }
        }

        /// <summary>
        /// Pushes the smoothed byte count to the selected input's details view. Inputs without a
        /// view are skipped.
        /// </summary>
        private void UpdateCurrentBitrate()
        {
            WindowLiveVideoDetail wlvd = null;
            if (m_VideoDetailIndex.TryGetValue(m_SelectedInput, out wlvd))
            {
                m_VideoDetailIndex[m_SelectedInput].UpdateCurrentBitrate(m_AvgBitrate);
            }
        }

        /// <summary>
        /// Stops the stream but leaves m_IsStreaming true on purpose, so WindowLive_Loaded can
        /// start the same input again when the view returns.
        /// </summary>
        void WindowLive_Unloaded(object sender, RoutedEventArgs e)
        {
            if (m_IsStreaming)
            {
                UIController.GetInstance().Media.MjpegStreamStop();
            }
            m_IsSuspended = true;
        }

        /// <summary>
        /// The first load does the one-time setup and requests every configuration group. Later
        /// loads restart a suspended stream and request only the groups that are still missing.
        /// m_IsSuspended is cleared last, after all of this.
        /// </summary>
        void WindowLive_Loaded(object sender, RoutedEventArgs e)
        {
            bool nothingRequested = true;
            if (!m_IsComponentInitialized)
            {
                m_lblWindowTitle.WindowTitle = SilverIon.Resources.Strings.CFG_SECTION_VIEWER;
                m_lblVideoInput.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_SELECT;
                m_btnGetMjpeg.Content = SilverIon.Resources.Strings.BTN_PLAY;
                m_btnStartRecording.Content = SilverIon.Resources.Strings.BTN_START_RECORDING;
                m_btnStopRecording.Content = SilverIon.Resources.Strings.BTN_STOP_RECORDING;
                m_cbSmallerView.Content = SilverIon.Resources.Strings.LIVE_VIEW_SMALLER;
                m_lnkVideoDetails.Content = SilverIon.Resources.Strings.LIVE_VIDEO_DETAILS;
                m_ptzControlSection.SectionTitle = SilverIon.Resources.Strings.PTZ_CONTROL;
                m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;

                // Everything starts hidden. The configuration callbacks reveal the player, the
                // combo and the recording controls as their data arrives.
                m_VideoInputCombo.Visibility = Visibility.Collapsed;
                m_btnStartRecording.Visibility = Visibility.Collapsed;
                m_btnStopRecording.Visibility = Visibility.Collapsed;
                m_imgRecStatus.Visibility = Visibility.Collapsed;
                m_lbRec.Visibility = Visibility.Collapsed;
                m_spVideoDetails.Visibility = Visibility.Collapsed;
                m_spVideoPlayer.Visibility = Visibility.Collapsed;
                m_VideoDetails.Visibility = Visibility.Collapsed;
                m_ptzControlSection.Visibility = Visibility.Collapsed;

                m_ptzControlSection.Visible = true;

                // These subscriptions sit inside the initialization guard, so each handler is
                // attached only once however often Loaded fires.
                UIController.GetInstance().Media.MjpegStateChanged += new UIController_MjpegState_EventHandler(Media_MjpegStateChanged);
                UIController.GetInstance().Media.MjpegReceived += new UIController_MjpegReceived_EventHandler(Media_MjpegReceived);
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreConfigParamsRetrieved);
                UIController.GetInstance().Configuration.PostConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PostConfigParamsRetrieved);
                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);

                m_IsComponentInitialized = true;
                // The first load always sends requests, so the player is revealed only by
                // Configuration_PreConfigParamsRetrieved.
                nothingRequested = false;
                UIController.GetInstance().Configuration.GetConfigForComponent("recorder.*");
                UIController.GetInstance().Configuration.GetConfigForComponent(
                    String.Format("{0},{1},{2},{3},{4},{5}", 
                    "ptz.*", 
                    "ptz.*.*", 
                    "videoinput_*:*.ptz.*",
                    "payload_*:*.*",
                    "payload_*:*.*.*",
                    "videoinput_*:*.mjpeg_*.*"));
                UIController.GetInstance().Configuration.GetConfigForComponent("videoinput_*:*.recording.*");
                UIController.GetInstance().Configuration.GetConfigForComponent("videoinput_*:*.name," +
                    "videoinput_*:*.sourceframerate," +
                    "videoinput_*:*.mjpeg_1.resolution," +
                    "videoinput_*:*.mjpeg_1.bitrate," +
                    "videoinput_*:*.mjpeg_1.framerate," +
                    "videoinput_*:*.recording.recordingmode," +
                    "videoinput_*:*.sensor.sensortype");
            }
            else
            {
                if (m_IsStreaming)
                {
                    UIController.GetInstance().Media.MjpegStream(m_SelectedInput);
                }
                // These conditions match the checks in Configuration_PreConfigParamsRetrieved, so
                // a group is fetched again only when that handler would still be waiting for it.
                if (IonAPISchemaConfiguration.HasComponent("recorder") &&
                    UIController.GetInstance().System.IsFeatureOptionEnabled("video.recorder") &&
                    !IonAPIConfiguration.IsComponentRetreived("recorder.*", true))
                {
                    UIController.GetInstance().Configuration.GetConfigForComponent("recorder.*");
                    nothingRequested = false;
                }
                if (IonAPISchemaConfiguration.HasComponent("ptz") &&
                    UIController.GetInstance().System.IsFeatureOptionEnabled("ptz") &&
                    !IonAPIConfiguration.IsComponentAttributeRetreived("ptz.count", true))
                {
                    UIController.GetInstance().Configuration.GetConfigForComponent(String.Format("{0},{1},{2}", "ptz.*", "ptz.*.*", "videoinput_*:*.ptz.*"));
                    nothingRequested = false;
                }
                if (IonAPISchemaConfiguration.HasComponent("videoinput_[index]", "recording") &&
                    UIController.GetInstance().System.IsFeatureOptionEnabled("video.recorder") &&
                    ! IonAPIConfiguration.IsComponentRetreived("videoinput_*:*.recording.*", true))
                {
                    UIController.GetInstance().Configuration.GetConfigForComponent("videoinput_*:*.recording.*");
                    nothingRequested = false;
                }
                if (IonAPISchemaConfiguration.HasComponent("videoinput_[index]") &&
                    !IonAPIConfiguration.IsComponentRetreived("videoinput_*:*.*", true))
                {
                    UIController.GetInstance().Configuration.GetConfigForComponent("videoinput_*:*.name," +
                        "videoinput_*:*.sourceframerate," +
                        "videoinput_*:*.mjpeg_1.resolution," +
                        "videoinput_*:*.mjpeg_1.bitrate," +
                        "videoinput_*:*.mjpeg_1.framerate," +
                        "videoinput_*:*.recording.recordingmode," +
                        "videoinput_*:*.sensor.sensortype");
                    nothingRequested = false;
                }
            }
            // With no request outstanding, the player is shown here instead of waiting for
            // PreConfigParamsRetrieved.
            if (nothingRequested == true) // make loaded rather than prepare loaded
            {
                m_Loading.Visibility = Visibility.Collapsed;
                m_spVideoPlayer.Visibility = Visibility.Visible;
            }
            m_IsSuspended = false;
        }

        /// <summary>
        /// Runs after the configuration stages, so the UI reflects the final combo selection and
        /// recording data.
        /// </summary>
        private void Configuration_PostConfigParamsRetrieved(IonAPIResult result)
        {
            UpdateUI();
        }

        /// <summary>
        /// Records the newly selected input's tag; a selection without one leaves m_SelectedInput
        /// empty. A running stream is stopped through the Play/Stop toggle, and the bitrate
        /// counters are reset. Playback is not restarted for the new input; the user has to press
        /// Play.
        /// </summary>
        private void m_VideoInputCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_IsSuspended)
            {
                return;
            }
            m_SelectedInput = string.Empty;
            if (e.AddedItems.Count > 0)
            {
                // ComboBoxItem derives from ListBoxItem, so this cast accepts the combo's own
                // items.
                ListBoxItem item = e.AddedItems[0] as ListBoxItem;
                if (item != null)
                {
                    string tag = item.Tag as string;
                    if (tag != null)
                    {
                        m_SelectedInput = tag;
                        if (m_IsStreaming) // stop the stream of the previously selected input
                        {
                            btnGetMjpeg_Click(null, null);
                            m_AvgBitrate = 0L;
                            m_TmpBitrate = 0L;
                        }
                        if (m_VideoDetails.Visibility == Visibility.Visible)
                        {
                            // Calling the toggle while the panel is visible closes it, so a
                            // details view never stays open for an input that is no longer
                            // selected.
                            OnVideoDetailsClick(null, null);
                        }
                    }
                }
            }
            UpdateUI();
        }

        /// <summary>
        /// Reads IsChecked instead of trusting the event, so it gives 320×240 when checked and
        /// 640×480 otherwise.
        /// </summary>
        private void cbSmallerView_Checked(object sender, RoutedEventArgs e)
        {
            if (m_cbSmallerView.IsChecked == true)
            {
                m_imgLive.Width = 320;
                m_imgLive.Height = 240;
            }
            else
            {
                m_imgLive.Width = 640;
                m_imgLive.Height = 480;
            }
        }

        /// <summary>
        /// Disables the button at once to block repeated clicks. The stop branch clears the flag
        /// itself and calls UpdateUI. The start branch leaves the button disabled until a later
        /// UpdateUI call, such as the one in Media_MjpegStateChanged, enables it again.
        /// </summary>
        private void btnGetMjpeg_Click(object sender, RoutedEventArgs e)
        {
            m_btnGetMjpeg.IsEnabled = false;
            if (m_IsStreaming == true)
            {
                m_IsStreaming = false;
                UIController.GetInstance().Media.MjpegStreamStop();
                UpdateUI();
            }
            else
            {
                if (m_SelectedInput != string.Empty)
                {
                    UIController.GetInstance().Media.MjpegStream(m_SelectedInput);
                }
                else
                {
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// Both recording buttons act on the current m_SelectedInput. The LED changes only when
        /// Media_OnRecordingStateChanged reports the new state.
        /// </summary>
        private void btnStartRecord_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Media.StartOnDemandRecording(m_SelectedInput);
        }

        private void btnStopRecord_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Media.StopOnDemandRecording(m_SelectedInput);
        }

        /// <summary>
        /// Toggles the details panel for the selected input. The grid holds at most one view, so
        /// the old one is removed before the current input's view is added. The view is then
        /// refreshed and given the current bitrate and recording status.
        /// </summary>
        private void OnVideoDetailsClick(object sender, RoutedEventArgs e)
        {
            string inputComponent = (m_VideoInputCombo.SelectedItem as ComboBoxItem).Tag as string;
            WindowLiveVideoDetail video = null;
            if (m_VideoDetailIndex.TryGetValue(inputComponent, out video))
            {

                if (m_VideoDetails.Visibility == Visibility.Collapsed)
                {
                    if (x_VideoDetailsGrid.Children.Count > 0)
                    {
                        //remove last one
                        x_VideoDetailsGrid.Children.RemoveAt(0);
                    }
                    x_VideoDetailsGrid.Children.Add(video);
                    m_VideoDetails.Visibility = Visibility.Visible;

                    video.Refresh();
                    UpdateCurrentBitrate();
                    UpdateRecordingStatus();
                }
                else
                {
                    m_VideoDetails.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Subtracting Delta scrolls up when the wheel turns away from the user. For example, an
        /// offset of 300 with Delta 120 becomes 180.
        /// </summary>
        private void Live_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            m_SVLive.ScrollToVerticalOffset(m_SVLive.VerticalOffset - e.Delta);
        }

        private void m_hlChangePlayer_Click(object sender, RoutedEventArgs e)
        {
            return;
        }
    }
}
