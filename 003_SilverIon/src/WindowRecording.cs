/*
 * Shows a recorder's state in a Silverlight control: recorder and archive status, the days on
 * which a chosen video input has recorded clips, and a link that exports GPS data for a date
 * range. The constructor labels the controls, hides the selection grid and tabs, and subscribes to
 * configuration, system event, device and media events. On Loaded it requests configuration tagged
 * with a per-instance token. Results carrying that token rebuild the input combo, the per-board
 * status list and the archive drive panels. Choosing an input sends a clip query, with at most one
 * in flight, and its result fills one RecordingDay per calendar date, while pushed system events
 * update recorder texts and drive sizes in place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using SilverIon.Resources;
using System.Xml.Linq;
using System.Linq;
using SilverIon.Helpers;
using System.ComponentModel;
using System.Globalization;

namespace SilverIon
{
    public partial class WindowRecording : UserControl
    {
        /// <summary>
        /// Lowercased serial number, read from system.serialnum by the first configuration result
        /// that has it and kept afterwards; it is appended to the combo tag of standalone remote
        /// inputs.
        /// </summary>
        string m_SerialNumber = null;

        public WindowRecording()
        {
             
            InitializeComponent();

            // Everything inside uses the UIController singleton and configuration, so in the
            // designer only InitializeComponent runs and no handlers are attached.
            if (UIController.InDesignMode(this) == false)
            {
                Loaded += new RoutedEventHandler(WindowRecording_Loaded);

                m_lblWindowTitle.WindowTitle = SilverIon.Resources.Strings.CFG_SECTION_RECORDING;
                
                m_lblVideoInput.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_SELECT;

                m_lblTimeFormat.Text = SilverIon.Resources.Strings.RECORDING_TIMEFORMAT;
                // Item order matters: index 0 is the UTC choice and index 1 the local one;
                // Media_ClipInfo picks the time mode by comparing the selected string with
                // RECORDING_USELOCAL.
                m_comboTimeFormat.Items.Add(SilverIon.Resources.Strings.RECORDING_USEUTC);
                m_comboTimeFormat.Items.Add(SilverIon.Resources.Strings.RECORDING_USELOCAL);

                m_RecordingStatus.SectionTitle = SilverIon.Resources.Strings.RECORDING_STATUS;
                m_lblRecorderState.Text = SilverIon.Resources.Strings.RECORDING_CURRENT_STATUS;

                m_RecordedClips.SectionTitle = SilverIon.Resources.Strings.RECORDED_CLIPS;

                m_MetaRecordingStatus.SectionTitle = SilverIon.Resources.Strings.RECORDING_STATUS;
                m_lblMetaRecorderState.Text = SilverIon.Resources.Strings.RECORDING_CURRENT_STATUS;

                m_lblArchiveState.Text = SilverIon.Resources.Strings.ARCHIVE_CURRENT_STATUS;
                m_lblMetaArchiveState.Text = SilverIon.Resources.Strings.ARCHIVE_CURRENT_STATUS;

                m_Clips.SectionTitle = SilverIon.Resources.Strings.RECORDED_INPUT_CLIPS;

                x_RecordingStatusDetails.Content = SilverIon.Resources.Strings.SHOW_DETAILS;

                x_lblExportGpsDataReport.Text = SilverIon.Resources.Strings.EXPORT_GPS_DATA;
                x_lblGpsStartDate.Text = SilverIon.Resources.Strings.REPORTING_STARTDATE;
                x_lblGpsEndDate.Text = SilverIon.Resources.Strings.REPORTING_ENDDATE;
                x_hlDownloadExportGpsData.Content = SilverIon.Resources.Strings.EXPORT_DATA;

                x_GpsData.SectionTitle = SilverIon.Resources.Strings.GPS_DATA;

                m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;

                // set initial dates
                x_GpsDateStart.SelectedDate = DateTime.Now.Subtract(new TimeSpan(7, 0, 0, 0));
                x_GpsDateEnd.SelectedDate = DateTime.Now;
                // Called once directly so the export link already covers the last seven days
                // before the user changes either date.
                UpdateExportLink();
                
                // The selection grid stays hidden until a preliminary result for this control's
                // token arrives, and the tabs until a configuration result shows that a recorder
                // component exists.
                m_grdSelection.Visibility = Visibility.Collapsed;
                m_tabControl.Visibility = Visibility.Collapsed;

                m_MediaRecorderTabItem.Visibility = Visibility.Collapsed;
                m_MetadataRecorderTabItem.Visibility = Visibility.Collapsed;

                // Selecting UTC here, before its SelectionChanged handler is attached further
                // down, does not start a clip query while the input combo is still empty.
                m_comboTimeFormat.SelectedIndex = 0;

                // register UI for recording state
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_txtRecorderState, "recorder" + "." + "recorderstate", IonAPIConstants.POSSIBLE_EDGEREC_RECORDERSTATE);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_txtMetaRecorderState, "metarecorder" + "." + "recorderstate", IonAPIConstants.POSSIBLE_EDGEREC_RECORDERSTATE);

                // connect all events
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreParamlistResult);
                UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);

                UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
                // A static event, so state changes of any external device reach this control; the
                // handler filters by property name and board.
                ExternalDevice.TransactionalPropertyChanged += new PropertyChangedEventHandler(ExternalDevice_TransactionalPropertyChanged);

                m_comboVideoInputCombo.SelectionChanged += new SelectionChangedEventHandler(m_comboVideoInputCombo_SelectionChanged);
                m_comboTimeFormat.SelectionChanged += new SelectionChangedEventHandler(m_comboTimeFormat_SelectionChanged);

                x_RecordingStatusDetails.Click += new RoutedEventHandler(x_RecordingStatusDetails_Click);
                // Field initializers run before the constructor body, so the list already exists
                // here; its records are changed in place by the status handlers below.
                x_RecordingStatusDetailsListBox.ItemsSource = m_RecordingInputs;

                // Pushed recording state changes update the matching record in the details list
                // without a configuration round trip.
                UIController.GetInstance().Media.OnRecordingStateChanged += new UIController_RecordingStateChanged_Handler(Media_OnRecordingStateChanged);
            }
        }

        /// <summary>
        /// Takes the first status record whose VideoInput equals the source exactly and sets its
        /// status; a source with no record is ignored. Since one record is kept per board, only the
        /// input last stored on that board can be matched.
        /// </summary>
        private void Media_OnRecordingStateChanged(string source, string recordingState)
        {
            RecordingInputStatus inputStatus = null;
            foreach (RecordingInputStatus input in m_RecordingInputs)
            {
                if (input.VideoInput == source)
                {
                    inputStatus = input;
                    break;
                }
            }

            if (inputStatus != null)
            {
                inputStatus.Status = recordingState;
            }
        }


        /// <summary>
        /// Random per-instance token sent with every configuration request made here; the result
        /// handlers compare it with the result's private token so that results requested by other
        /// controls are not processed.
        /// </summary>
        private string m_RequestToken = Guid.NewGuid().ToString();

        /// <summary>
        /// One RecordingDay per calendar date of the current input, keyed by DateTime.Date so that
        /// several clips on the same day share a single entry.
        /// </summary>
        private Dictionary<DateTime, RecordingDay> m_RecTimeline = new Dictionary<DateTime, RecordingDay>();

        /// <summary>
        /// Drive status controls keyed by archive profile drive name, one dictionary per recorder
        /// type; archive change events find their control through the event's path attribute.
        /// Parsing the same drive name again replaces the entry.
        /// </summary>
        private Dictionary<string, RecordingDriveStatus> m_MediaDriveStatus = new Dictionary<string, RecordingDriveStatus>();
        private Dictionary<string, RecordingDriveStatus> m_MetadataDriveStatus = new Dictionary<string, RecordingDriveStatus>();

        /// <summary>
        /// One RecordingInputStatus per board (device id), filled by RefreshRecordingStatus and
        /// shown in the details list.
        /// </summary>
        private RecordingInputList m_RecordingInputs = new RecordingInputList();

        /// <summary>
        /// True while a clip query is in flight and Media_ClipInfo is attached; only one query is
        /// sent at a time.
        /// </summary>
        private bool m_ClipRequestPending = false;
        /// <summary>
        /// Set when the selection changes while a query is in flight; the arriving result is then
        /// dropped and a fresh query sent for the current selection.
        /// </summary>
        private bool m_ClipRequestSuperseded = false;

        void WindowRecording_Loaded(object sender, RoutedEventArgs e)
        {
            // The archive detail grid is shown only when the ip.camera product feature is enabled.
            x_DetailArchiveStateGrid.Visibility = Visibility.Collapsed;
            
            if (IonAPIConfiguration.IsProductFeatureEnabled("ip.camera"))
            {
                x_DetailArchiveStateGrid.Visibility = Visibility.Visible;
            }

            // fetch all the parameters 
            UIController.GetInstance().Configuration.GetConfigForComponent(
                "system.serialnum" + "," +
                "videoplayback_*:*.*" + "," +
                "device:*.*" + "," +
                "recorder.*" + "," +
                "videoinput_*:*.recording.*" + "," +
                "videoinput_*:*.name" + "," +
                "metarecorder.*"
                , m_RequestToken);

            // if archiving is enabled, fetch storage profiles
            if (IonAPIController.GetInstance().Configuration.IsSchemaComponentExist(
                "system",
                "storage") == true)
            {
                // Storage settings are requested separately, and only when the schema has a
                // storage component under system; both requests carry the same token, so each
                // result passes through Configuration_ConfigParamsRetrieved.
                UIController.GetInstance().Configuration.GetConfigForComponent(
                    "system.storage.*", m_RequestToken);
            }
        }

        /// <summary>
        /// Runs before a configuration result is processed; for this control's own requests it
        /// swaps the loading text for the selection grid, while results for other tokens leave the
        /// view unchanged.
        /// </summary>
        protected virtual void Configuration_PreParamlistResult(IonAPIResult result)
        {
            if ((string)result.PrivateToken == m_RequestToken)
            {
                m_Loading.Visibility = Visibility.Collapsed;
                m_grdSelection.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// After any configuration save, storage profiles are requested again so the drive panels
        /// show the saved archive settings; the result arrives through
        /// Configuration_ConfigParamsRetrieved with this token.
        /// </summary>
        void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            UIController.GetInstance().Configuration.GetConfigForComponent("system.storage.profiles", m_RequestToken);
        }

        /// <summary>
        /// Handles every configuration result. Tab visibility is updated for all results, then the
        /// token check limits the rest to this control's own requests: serial number, input combo
        /// rebuild, recording status list and archive drive panels, in that order.
        /// </summary>
        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            int mediaCount = 0;

            // A tab made visible here is not collapsed again by later results.
            if (IonAPIConfiguration.IsComponentExist("recorder") == true)
            {
                mediaCount++;
                m_MediaRecorderTabItem.Visibility = Visibility.Visible;
            }

            if (IonAPIConfiguration.IsComponentExist("metarecorder") == true)
            {
                mediaCount++;
                m_MetadataRecorderTabItem.Visibility = Visibility.Visible;
            }

            if (mediaCount > 0)
            {
                m_tabControl.Visibility = Visibility.Visible;
                
                // The media tab comes first; when only the metadata recorder exists, index 1
                // selects its tab.
                if (m_MediaRecorderTabItem.Visibility == Visibility.Visible)
                    m_tabControl.SelectedIndex = 0;
                else
                    m_tabControl.SelectedIndex = 1;
            }
            else
            {
                m_tabControl.Visibility = Visibility.Collapsed;
            }

            if ((string)result.PrivateToken != m_RequestToken)
                return;

            // The serial is needed for the standalone remote tags built below, so it is read
            // before the inputs are listed.
            if (string.IsNullOrEmpty(m_SerialNumber))
            {
                IonAPIAttribute serialNumber = IonAPIConfiguration.Attribute("system.serialnum");
                if (serialNumber != null)
                {
                    m_SerialNumber = serialNumber.Value.ToLower();
                }
            }

            // first retrieve set of video input names available
            if (IonAPIConfiguration.IsComponentRetreived(
                "videoplayback_*:*.*",
                true) == true)
            {
                // Playback component names such as videoplayback_3:1:0 are listed, and each is
                // renamed to the matching videoinput_ name before use. Nothing is rebuilt when the
                // list is empty.
                string[] videoinputList = IonAPIConfiguration.ComponentNames("videoplayback",true);
                if (videoinputList.Length > 0)
                {
                    List<ComboBoxItem> combolist = new List<ComboBoxItem>();

                    // The old selection is remembered so it can be moved to the matching new item
                    // after the items are recreated.
                    ComboBoxItem currentSelectedItem = m_comboVideoInputCombo.SelectedItem as ComboBoxItem;

                    // The day panel belongs to the previous items, so it is emptied along with the
                    // timeline before the combo is rebuilt.
                    m_RecordingPanel.Children.Clear();
                    m_RecTimeline.Clear();

                    foreach (string inputSource in videoinputList)
                    {
                        string name = inputSource.Replace("videoplayback_", "videoinput_");

                        ComboBoxItem item = new ComboBoxItem();

                        // Splitting on ':' and '_' gives the input number at index 1, the board at
                        // index 2 and the unit at index 3; for example videoinput_3:1:0 yields
                        // videoinput, 3, 1, 0, so input 3 on board 1 of unit 0. The part count
                        // picks the label and tag form.
                        string[] list = name.Split(new char[] { ':', '_' }, StringSplitOptions.RemoveEmptyEntries);
                        if (list.Length == 2)                           // videoinput_1 - local
                        {
                            item.Tag = name;
                            item.Content = SilverIon.Resources.Strings.RECORDING_VIDEOINPUT + " " + list[1];
                        }
                        else if (list.Length == 3)                      // videoinput_3:0 - standalone remote
                        {
                            string itemName = SilverIon.Resources.Strings.RECORDING_BOARD + " " + list[2] + " - " +
                                SilverIon.Resources.Strings.RECORDING_VIDEOINPUT + " " + list[1];

                            // When the board's device has a name, the label becomes that name
                            // followed by the generated text in parentheses.
                            IonAPIAttribute devicename = IonAPIConfiguration.Attribute("device:" + list[2] + ".name");
                            if (devicename != null)
                            {
                                itemName = devicename.Value + " (" + itemName + ")";
                            }

                            // Standalone remote inputs get the serial number appended to their
                            // tag, so videoinput_3:0 becomes videoinput_3:0:<serial>; the tag is
                            // the source passed to the clip query.
                            item.Tag = name + ":" + m_SerialNumber;

                            item.Content = itemName;
                        }
                        else                                            // videoinput_3:1:0 - managed remote
                        {
                            // Every other part count is treated as a managed remote input with a
                            // unit number at index 3; its tag is the plain videoinput name.
                            string itemName = SilverIon.Resources.Strings.RECORDING_UNIT + " " + list[3] + " - " +
                                SilverIon.Resources.Strings.RECORDING_BOARD + " " + list[2] + " - " +
                                SilverIon.Resources.Strings.RECORDING_VIDEOINPUT + " " + list[1];

                            IonAPIAttribute devicename = IonAPIConfiguration.Attribute("device:" + list[2] + ".name");
                            if (devicename != null)
                            {
                                itemName = devicename.Value + " (" + itemName + ")";
                            }

                            item.Tag = name;
                            item.Content = itemName;
                        }

                        combolist.Add(item);

                        // Tags are compared ignoring case; on a match the remembered selection is
                        // switched to the new item object, since the old item is not in the new
                        // list.
                        if ((currentSelectedItem != null) && (string.Compare(currentSelectedItem.Tag as string, item.Tag as string, StringComparison.InvariantCultureIgnoreCase) == 0))
                        {
                            currentSelectedItem = item;
                        }
                    }

                    // Items are sorted by label text as strings, so when the text before the
                    // number is equal, a label ending in 10 sorts before one ending in 2.
                    m_comboVideoInputCombo.ItemsSource = combolist.OrderBy(item => item.Content);
                    // When this changes the selection, the SelectionChanged handler requests clips
                    // for the chosen input.
                    m_comboVideoInputCombo.SelectedItem = currentSelectedItem;
                }
               
            }

            // The status list and drive panels are refreshed for every result with this token,
            // even when no playback components were returned.
            RefreshRecordingStatus();

            // render states

            ParseArchiveStorageInfo();
        }

        void m_comboVideoInputCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Called by the combo, the refresh buttons, the time format change and the
            // superseded-result path; sender and event args are not used, so nulls are passed
            // freely. The day panel is cleared on every call, even when the query itself is
            // deferred.
            m_RecordingPanel.Children.Clear();
            m_RecTimeline.Clear();

            ComboBoxItem item = m_comboVideoInputCombo.SelectedItem as ComboBoxItem;
            if (item != null)
            {
                // Only one request is outstanding at a time; a selection made meanwhile is
                // requested when that result returns, and the superseded result is skipped.
                if (m_ClipRequestPending)
                {
                    m_ClipRequestSuperseded = true;
                    return;
                }
                m_ClipRequestPending = true;
                // The result handler is attached per query and detached when the result arrives;
                // the pending flag keeps it from being attached twice, which would run it twice
                // for one result.
                UIController.GetInstance().Media.ClipInfo += new IonAPIDispatcher_ResultHandler(Media_ClipInfo);
                UIController.GetInstance().Media.GetClipInfo(item.Tag as string, DateTime.MinValue, DateTime.MinValue, false);
            }
        }

        /// <summary>
        /// Re-requests only the serial number, playback and device settings; the result passes
        /// through Configuration_ConfigParamsRetrieved and rebuilds the input combo while keeping
        /// the selection.
        /// </summary>
        private void m_hlRefreshInputs_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Configuration.GetConfigForComponent(
                "system.serialnum" + "," +
                "videoplayback_*:*.*" + "," +
                "device:*.*"
                , m_RequestToken);
        }

        void x_RecordingStatusDetails_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the details list and switches the button text between the show and hide
            // strings.
            if (x_RecordingStatusDetailsListBox.Visibility == Visibility.Collapsed)
            {
                x_RecordingStatusDetailsListBox.Visibility = Visibility.Visible;
                x_RecordingStatusDetails.Content = SilverIon.Resources.Strings.HIDE_DETAILS;
            }
            else
            {
                x_RecordingStatusDetailsListBox.Visibility = Visibility.Collapsed;
                x_RecordingStatusDetails.Content = SilverIon.Resources.Strings.SHOW_DETAILS;
            }
        }

        void m_hlRefreshVideo_Click(object sender, RoutedEventArgs e)
        {
            // Re-runs the selection handler, which clears the day panel and queries clips for the
            // current input again.
            m_comboVideoInputCombo_SelectionChanged(sender, null);
        }

        void m_comboTimeFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Days depend on the time mode: a clip starting at 23:30 UTC falls on the next day in
            // a zone two hours ahead, so the day list is requested again.
            m_comboVideoInputCombo_SelectionChanged(sender, e);
        }

        void Media_ClipInfo(IonAPIResult result)
        {
            // Detaching here pairs with the attach in the selection handler. Without it, every
            // later ClipInfo result from any caller would be added to this panel. It is done
            // first so a result that fails below does not leave the request pending.
            UIController.GetInstance().Media.ClipInfo -= Media_ClipInfo;
            m_ClipRequestPending = false;
            // A result that arrives after the selection changed belongs to the old input; it is
            // dropped and the query is sent again for the current selection.
            if (m_ClipRequestSuperseded)
            {
                m_ClipRequestSuperseded = false;
                m_comboVideoInputCombo_SelectionChanged(null, null);
                return;
            }

            bool useLocalTime = false;
            // The combo holds plain strings, so the mode is found by comparing the selected text
            // with the local-time resource string.
            if (m_comboTimeFormat.SelectedItem as string == SilverIon.Resources.Strings.RECORDING_USELOCAL)
            {
                useLocalTime = true;
            }

            // Results of any other type add nothing, leaving the panel empty.
            IonAPIResult_ClipInfo clipInfoResult = result as IonAPIResult_ClipInfo;
            if (clipInfoResult != null)
            {
                // Each clip contributes its start date and its end date, each once; dates between
                // them are not added, so a clip running over three days shows only its first and
                // last day. Days appear in the panel in the order first seen, not sorted.
                foreach (IonAPIClip clip in clipInfoResult.ClipList())
                {
                    DateTime clipStart = clip.Start;
                    DateTime clipEnd = clip.End;

                    if (useLocalTime == true)
                    {
                        clipStart = clipStart.ToLocalTime();
                        clipEnd = clipEnd.ToLocalTime();
                    }
                    else
                    {
                        clipStart = clipStart.ToUniversalTime();
                        clipEnd = clipEnd.ToUniversalTime();
                    }

                    // The tag of the selected input is passed to each new RecordingDay together
                    // with the date and the time mode.
                    ComboBoxItem item = m_comboVideoInputCombo.SelectedItem as ComboBoxItem;

                    if (m_RecTimeline.ContainsKey(clipStart.Date) == false)
                    {
                        RecordingDay recDay = new RecordingDay(item.Tag as string, clipStart.Date, useLocalTime);
                        m_RecTimeline[clipStart.Date] = recDay;
                        m_RecordingPanel.Children.Add(recDay);
                    }

                    if (m_RecTimeline.ContainsKey(clipEnd.Date) == false)
                    {
                        RecordingDay recDay = new RecordingDay(item.Tag as string, clipEnd.Date, useLocalTime);
                        m_RecTimeline[clipEnd.Date] = recDay;
                        m_RecordingPanel.Children.Add(recDay);
                    }
                }
            }
        }

        private void RecordingList_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {

        }

        private void ParseArchiveStorageInfo()
        {
            // Nothing changes when no storage profiles are configured, so the existing drive
            // panels stay as they are.
            IonAPIAttribute profilesAttribute = IonAPIConfiguration.Attribute("system.storage.profiles");
            if (profilesAttribute != null)
            {
                // clear storage list
                m_MediaRecordingDriveStatusStackPanel.Children.Clear();
                m_MetadataRecordingDriveStatusStackPanel.Children.Clear();

                // parse list
                List<ArchiveProfile> list = StorageProfileHelper.ParseStorageProfile(profilesAttribute.Value);
                // When the helper returns null, the panels are left empty.
                if (list != null)
                {
                    foreach (ArchiveProfile profile in list)
                    {
                        // check if this profile is enabled
                        if (profile.IsEnabled == true)
                        {
                            // Only enabled profiles are shown; recorder type media or metadata,
                            // compared ignoring case, chooses the panel and dictionary, and any
                            // other type is skipped.
                            RecordingDriveStatus statusUpdate = null;

                            if (string.Compare(profile.RecorderType, "media", StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                statusUpdate = new RecordingDriveStatus(profile);
                                m_MediaRecordingDriveStatusStackPanel.Children.Add(statusUpdate);

                                // Registered by drive name so that later recorderarchivechange
                                // events, whose path attribute carries this name, can update the
                                // control.
                                m_MediaDriveStatus[profile.DriveName] = statusUpdate;
                            }
                            else if (string.Compare(profile.RecorderType, "metadata", StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                statusUpdate = new RecordingDriveStatus(profile);
                                m_MetadataRecordingDriveStatusStackPanel.Children.Add(statusUpdate);

                                m_MetadataDriveStatus[profile.DriveName] = statusUpdate;
                            }

                            if (statusUpdate != null)
                            {
                                // Each new control is rendered once right away with Update(false);
                                // archive events call the same method after changing the size.
                                statusUpdate.Update(false);
                            }
                        }
                    }
                }
            }
        }

        private void RefreshRecordingStatus()
        {
            // Builds one status record per board from the videoinput components; an input
            // contributes only when it has recording subcomponents.
            string[] videoinputList = IonAPIConfiguration.ComponentNames("videoinput_", true);
            if (videoinputList != null)
            {
                foreach (string inputSource in videoinputList)
                {
                    string[] stateList = IonAPIConfiguration.SubComponentNames(inputSource, "recording", false);
                    if (stateList != null)
                    {
                        foreach (string stateName in stateList)
                        {
                            // Splitting on ':' gives the board at index 1: videoinput_3:1:0 is
                            // board 1, while videoinput_1 has no colon and counts as board 0, as
                            // does videoinput_3:0.
                            string[] list = inputSource.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                            string boardId = null;
                            if (list.Length == 1)
                            {
                                boardId = "0";
                            }
                            else
                            {
                                boardId = list[1];
                            }

                            RecordingInputStatus inputStatus = null;
                            string deviceId = string.Format("{0}:{1}", "device", boardId);
                            // Records are matched by device id, so inputs on the same board share
                            // one record and the input processed last sets its VideoInput and
                            // status.
                            foreach (RecordingInputStatus statusRecord in m_RecordingInputs)
                            {
                                if (statusRecord.DeviceId == deviceId)
                                {
                                    inputStatus = statusRecord;
                                    break;
                                }
                            }

                            if (inputStatus == null)
                            {
                                inputStatus = new RecordingInputStatus();
                                inputStatus.DeviceId = deviceId;
                                m_RecordingInputs.Add(inputStatus);
                            }

                            inputStatus.VideoInput = inputSource;

                            // The status is read from <input>.recording.recordingmode and left
                            // unchanged when that attribute is absent.
                            IonAPIAttribute state = IonAPIConfiguration.Attribute(inputStatus.VideoInput + "." + "recording" + "." + "recordingmode");
                            if (state != null)
                            {
                                inputStatus.Status = state.Value;
                            }

                            // Boards other than 0 take their name from device:<board>.name when
                            // present; board 0 gets a fixed local label.
                            if (boardId != "0")
                            {
                                IonAPIAttribute inputName = IonAPIConfiguration.Attribute(inputStatus.DeviceId + "." + "name");
                                if (inputName != null)
                                {
                                    inputStatus.Name = inputName.Value;
                                }
                            }
                            else
                            {
                                inputStatus.Name = "Local Input";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each event is handled inside its own try block, so an event with a missing element or
        /// attribute, or any other failure, is skipped without stopping the rest of the batch.
        /// </summary>
        void System_EventsReceived(EventPart_Info[] eventList)
        {
            if (eventList != null)
            {
                foreach (EventPart_Info anEvent in eventList)
                {
                    try
                    {
                        // global state change
                        if (anEvent.Type == "globalsystemstatechange")
                        {
                            // A drive change in the global system state re-requests storage
                            // settings when storage exists in the schema, which rebuilds the drive
                            // panels through the configuration result.
                            if (anEvent.Value.Element("globalstate").Attribute("type").Value == "drive")
                            {
                                if (IonAPIController.GetInstance().Configuration.IsSchemaComponentExist(
                                    "system",
                                    "storage") == true)
                                {
                                    UIController.GetInstance().Configuration.GetConfigForComponent(
                                        "system.storage.*", m_RequestToken);
                                }
                            }
                        }

                        // recording status change
                        if (anEvent.Type == "recorderstatuschange")
                        {
                            XElement eventElement = anEvent.Value.Element("status");

                            // Events without a recorder attribute are ignored; once it is present,
                            // the status and archive attributes are read as well.
                            if (eventElement.Attribute("recorder") != null)
                            {
                                string recorderType = eventElement.Attribute("recorder").Value;
                                string status = eventElement.Attribute("status").Value;
                                string archive = eventElement.Attribute("archive").Value;

                                // An archive change reported through the recorder status reloads
                                // the storage settings instead of touching the state text.
                                if (string.Compare(status, "recordingarchivechanged", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    if (IonAPIController.GetInstance().Configuration.IsSchemaComponentExist(
                                        "system",
                                        "storage") == true)
                                    {
                                        UIController.GetInstance().Configuration.GetConfigForComponent(
                                            "system.storage.*", m_RequestToken);
                                    }
                                }
                                else if (string.Compare(recorderType, "media", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    // Other statuses are turned into display text through the same
                                    // lookup table used when registering the state text blocks.
                                    m_txtRecorderState.Text = IonAPIConstants.POSSIBLE_EDGEREC_RECORDERSTATE[status];
                                }
                                else if (string.Compare(recorderType, "metadata", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    m_txtMetaRecorderState.Text = IonAPIConstants.POSSIBLE_EDGEREC_RECORDERSTATE[status];
                                }
                            }
                        }

                        // archive change
                        if (anEvent.Type == "recorderarchivechange")
                        {
                            XElement eventElement = anEvent.Value.Element("archive");

                            // Path names the drive as registered from the storage profiles, and
                            // size is the new archive size.
                            if ((eventElement != null) && (eventElement.Attribute("recorder") != null))
                            {
                                string recorder = eventElement.Attribute("recorder").Value;
                                string archivename = eventElement.Attribute("path").Value;
                                string archivesize = eventElement.Attribute("size").Value;

                                if (string.Compare(recorder, "media", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    // Events for drives that were not parsed from an enabled media
                                    // profile are ignored.
                                    if (m_MediaDriveStatus.ContainsKey(archivename) == true)
                                    {
                                        // The size is parsed with the invariant culture, matching
                                        // the device's dotted decimal format.
                                        m_MediaDriveStatus[archivename].Profile.ArchiveSize = Convert.ToDouble(archivesize, CultureInfo.InvariantCulture);
                                        m_MediaDriveStatus[archivename].Update(false);
                                    }
                                }
                                else if (string.Compare(recorder, "metadata", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    if (m_MetadataDriveStatus.ContainsKey(archivename) == true)
                                    {
                                        m_MetadataDriveStatus[archivename].Profile.ArchiveSize = Convert.ToDouble(archivesize, CultureInfo.InvariantCulture);
                                        m_MetadataDriveStatus[archivename].Update(false);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        void m_btnRefreshClips_Click(object sender, RoutedEventArgs e)
        {
            m_comboVideoInputCombo_SelectionChanged(sender, null);
        }

        void m_btnRefreshPlaybackInputs_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Configuration.GetConfigForComponent(
                "system.serialnum" + "," +
                "videoplayback_*:*.*" + "," +
                "device:*.*"
                , m_RequestToken);
        }

        void ExternalDevice_TransactionalPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only DeviceState changes matter; other transactional properties are ignored.
            if (e.PropertyName == "DeviceState")
            {
                ExternalDevice device = sender as ExternalDevice;

                // Any state other than Connected marks every status record of the device's board,
                // device:<board>, as NotRecorded.
                if (device.DeviceState != "Connected")
                {
                    foreach (RecordingInputStatus input in m_RecordingInputs)
                    {
                        string dev = "device" + ":" + device.Board;
                        if (input.DeviceId == dev)
                        {
                            input.Status = "NotRecorded";
                        }
                    }
                }
                else
                {
                    // On reconnect only the recording modes of that board's inputs are requested;
                    // board 2 gives videoinput_*:2.recording.recordingmode, and the result goes
                    // through Configuration_ConfigParamsRetrieved, where RefreshRecordingStatus
                    // reads it.
                    UIController.GetInstance().Configuration.GetConfigForComponent(
                        string.Format("{0}*:{1}" + ".{2}", 
                        "videoinput" + "_" ,
                        device.Board, 
                        "recording" + "." + "recordingmode"), 
                        m_RequestToken);
                }
            }
        }

        private void GpsDateStart_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateExportLink();
        }

        private void GpsDateEnd_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateExportLink();
        }

        private void UpdateExportLink()
        {
            // With either date cleared, the previous link is kept unchanged.
            if (x_GpsDateStart.SelectedDate == null || x_GpsDateEnd.SelectedDate == null)
                return;

            // The path starts with a slash, so it replaces the page's path on the same host. Start
            // is the selected day's midnight and end its 23:59:59, both converted to UTC before
            // only the date is kept; in a zone two hours ahead, start day D becomes D minus one,
            // and in a zone five hours behind, end day D becomes D plus one.
            x_hlDownloadExportGpsData.NavigateUri = new Uri(System.Windows.Browser.HtmlPage.Document.DocumentUri,
                "/services/system.ion" + "?" +
                "sel=querymetadata&provider=" + "gps" + "&" +
                "startdate=" + ((DateTime)x_GpsDateStart.SelectedDate).Date.ToUniversalTime().ToString("yyyy-MM-dd") + "&" +
                "enddate=" + ((DateTime)x_GpsDateEnd.SelectedDate).Date.Add(new TimeSpan(23, 59, 59)).ToUniversalTime().ToString("yyyy-MM-dd") + "&" +
                "output=gpx&details=true&tofile=true");
        }
    }
}
