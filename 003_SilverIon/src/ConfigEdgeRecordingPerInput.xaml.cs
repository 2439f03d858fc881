/*
 * A WPF user control that edits the edge-recording settings of one video input component and shows
 * whether that input is recording now. The constructor binds text boxes, combo boxes and check
 * boxes to configuration keys built from the component name. It subscribes to configuration
 * lifecycle, recording-state and device-state events, then calls InternalInitialize to fill the
 * record-mode combo and sync the controls from cached parameters. The combo choice and the event
 * check boxes are turned into comma-separated mode strings and written to two hidden text boxes
 * registered under the component's recording keys. The m_RecordModePopulated flag makes the change
 * handlers ignore changes made by code while the controls are filled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SilverIon.Resources;
using System.ComponentModel;




namespace SilverIon
{
    public partial class ConfigEdgeRecordingPerInput : UserControl
    {
        /// <summary>
        /// Full component name, for example "videoinput_1:2". Every per-input configuration key
        /// starts with it, the text after ':' gives the board id, and it is matched against
        /// recording-state sources and device boards.
        /// </summary>
        string m_RecordingInputComponent;
        /// <summary>
        /// Stays false while the controls are being filled from cached configuration, and is set
        /// true at the end of UpdateControlState only when the recordmode attribute is cached. The
        /// combo and check box handlers do nothing while it is false, so changes made by code are
        /// neither styled as user edits nor written back into the mode strings.
        /// </summary>
        bool   m_RecordModePopulated;

        bool m_IsAllInputs = false;
        /// <summary>
        /// Board number taken from the component name. It stays 0 when the name has no board part
        /// or uses "*". UpdateRecordingStatus compares it with each external device's Board.
        /// </summary>
        int m_BoardId = 0;
        /// <summary>
        /// GUID string that is unique to this control instance. It is sent as the private token
        /// with configuration requests, so Configuration_ConfigParamsRetrieved can tell its own
        /// results from those of other requesters.
        /// </summary>
        string m_RequestToken;

       
        
        
        public ConfigEdgeRecordingPerInput(string componentName, bool isAllInputs)
        {
            m_RequestToken = Guid.NewGuid().ToString();

            InitializeComponent();

            
            m_RecordingInputComponent = componentName;
            String[] cName = new string[2];
            // RemoveEmptyEntries drops empty pieces, so "videoinput_1:2" gives ["videoinput_1",
            // "2"] and board 2. "videoinput_1:*" and plain "videoinput_1" both leave the board at
            // 0. A board part that is not numeric makes Convert.ToInt32 throw FormatException.
            cName = m_RecordingInputComponent.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (cName.Length > 1 && cName[1] != "*")
            {
                m_BoardId = Convert.ToInt32(cName[1]);
            }

            m_IsAllInputs = isAllInputs;

            
            // In the designer, resource lookups, configuration registration and event
            // subscriptions are skipped; only InternalInitialize runs.
            if (UIController.InDesignMode(this) == false)
            {
                m_lblRecordStatus.Text = Strings.CFG_SECTION_EDGEREC_RECORDSTATUS;
                m_lblRecordMode.Text   = Strings.CFG_SECTION_EDGEREC_RECORDMODE;
                this.m_chkOnConnectionLost.Content = Strings.CFG_SECTION_EDGEREC_RECMODE_ONCONNLOST;
                this.m_chkOnDemand.Content         = Strings.CFG_SECTION_EDGEREC_RECMODE_ONDEMAND;
                this.m_chkOnIOEvent.Content        = Strings.CFG_SECTION_EDGEREC_RECMODE_ONIOEVENT;
                this.m_chkOnMotionEvent.Content    = Strings.CFG_SECTION_EDGEREC_RECMODE_ONMOTIONEVENT;
                this.m_chkOnCustomAlarmEvent.Content = Strings.CFG_SECTION_EDGEREC_RECMODE_ONCUSTOMALARM;
                m_lblMotionPost.Text = Strings.CFG_SECTION_EDGEREC_MOTIONPOST;
                m_lblEncoderRecorded.Text = Strings.CFG_SECTION_EDGEREC_ENCODERRECORDED;
                m_lblRetentionTime.Text = Strings.CFG_SECTION_EDGEREC_RETENTIONTIME;
                this.m_chkStrictRetentionTime.Content = Strings.CFG_SECTION_EDGEREC_STRICTRETENTIONTIME;
                this.m_chkMuteAudio.Content = Strings.CFG_SECTION_EDGEREC_MUTE_AUDIO;
                m_lblAlarmUniqueId.Text = Strings.CFG_SECTION_EDGEREC_ALARMUNIQUEID;
                this.m_chkUseGlobalRententionTime.Content = Strings.CFG_SECTION_EDGEREC_USEGLOBALRETENTIONTIMESETTINGS;
                this.m_chkRecordAlarms.Content = Strings.CFG_SECTION_EDGEREC_RECORDALARMS;
                this.m_sectionAlarms.SectionTitle = Strings.CFG_SECTION_EDGEREC_CONFIGUREALARMS;

                // Register Configuration Fields 
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtRecordMode,      m_RecordingInputComponent + ".recording.recordmode", IonAPIConfigUIElement.ParameterType.TEXT);
                // This text box holds the event list used while recording is continuous. It is
                // collapsed below and is written only by UpdateRecordAlarmMode.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtRecordAlarmMode, m_RecordingInputComponent + ".recording.recordalarmmodeoncontinuousrecording", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboEncoderRecorded, m_RecordingInputComponent + ".recording.encoderrecorded", IonAPIConstants.POSSIBLE_VID_ENCODERS_H264);

                // Only when a board is known are entries added to the shared
                // POSSIBLE_ONEVENT_IOINPUT dictionary, before the IO input combo is registered
                // against it. For board 2 and i = 1 the keys are "inputpin_1:2", "inputpin_1:0"
                // and "inputpin_1". The indexer overwrites keys that already exist, so a repeated
                // construction does not add duplicates. Because the dictionary is static, the
                // entries are also seen by any other code that reads it.
                if (m_BoardId > 0)
                {
                    // Provide board number in name. 
                    for (int i = 1; i <= IonAPIConstants.MAX_IO_INPUT_COUNT; i++)
                    {
                        IonAPIConstants.POSSIBLE_ONEVENT_IOINPUT[String.Format("inputpin_{0}:{1}", i, m_BoardId)] = String.Format(Strings.IO_BOARDX_INPUTX, m_BoardId, i); ;
                        IonAPIConstants.POSSIBLE_ONEVENT_IOINPUT[String.Format("inputpin_{0}:0", i)]              = String.Format(Strings.IO_BOARDX_INPUTX, 0,        i); ;
                        IonAPIConstants.POSSIBLE_ONEVENT_IOINPUT[String.Format("inputpin_{0}", i)]               = String.Format(Strings.IO_BOARDX_INPUTX, 0,        i); ;
                    }

                }
                    

                // Registered after the dictionary update above, so the combo's choices include
                // this board's inputs.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboIOEventInput,      m_RecordingInputComponent + ".recording.ioinputsource",          IonAPIConstants.POSSIBLE_ONEVENT_IOINPUT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtMotionPost,         m_RecordingInputComponent + ".recording.eventrecordingpostduration", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboIOEventInputState,  m_RecordingInputComponent + ".recording.ioinputstate",                 IonAPIConstants.POSSIBLE_ONEVENT_IOSTATE);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtRetentionTime,       m_RecordingInputComponent + ".recording.retentiontime",              IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkStrictRetentionTime, m_RecordingInputComponent + ".recording.strictretentiontime", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkMuteAudio, m_RecordingInputComponent + ".recording.muteaudio", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkUseGlobalRententionTime, m_RecordingInputComponent + ".recording.useglobalretentiontime", "True", "False");
                // This key is not built from the component name, so every instance binds the same
                // alarm_5 parameter.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtAlarmUniqueId, "alarm_5.alarmuniqueid", IonAPIConfigUIElement.ParameterType.TEXT);
                
                
                // Results are filtered by request token. A save first gets an empty mode filled
                // in, a successful save clears the edited styling, and a cancel resyncs the
                // controls from the cache.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved); 
                UIController.GetInstance().Configuration.BeforeConfigSave += new UIController_BeforeConfigSave_EventHandler(Configuration_BeforeConfigSave);
                UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);
                UIController.GetInstance().Configuration.ConfigCancel     += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);


                // Configure event handlers  
                m_cboRecordMode.SelectionChanged += new SelectionChangedEventHandler(m_cboRecordMode_SelectionChanged);
                this.m_chkOnConnectionLost.Checked += new RoutedEventHandler(m_chkOnEvent_CheckedUnchecked);
                this.m_chkOnConnectionLost.Unchecked += new RoutedEventHandler(m_chkOnEvent_CheckedUnchecked);
                this.m_chkOnDemand.Checked += new RoutedEventHandler(m_chkOnEvent_CheckedUnchecked);
                this.m_chkOnDemand.Unchecked += new RoutedEventHandler(m_chkOnEvent_CheckedUnchecked);
                this.m_chkOnIOEvent.Checked += new RoutedEventHandler(m_chkOnEvent_CheckedUnchecked);
                this.m_chkOnIOEvent.Unchecked += new RoutedEventHandler(m_chkOnEvent_CheckedUnchecked);
                this.m_chkOnMotionEvent.Checked += new RoutedEventHandler(m_chkOnEvent_CheckedUnchecked);
                this.m_chkOnMotionEvent.Unchecked += new RoutedEventHandler(m_chkOnEvent_CheckedUnchecked);
                this.m_chkOnCustomAlarmEvent.Checked += new RoutedEventHandler(m_chkOnEvent_CheckedUnchecked);
                this.m_chkOnCustomAlarmEvent.Unchecked += new RoutedEventHandler(m_chkOnEvent_CheckedUnchecked);
                this.m_chkUseGlobalRententionTime.Checked += new RoutedEventHandler(m_chkUseGlobalRententionTime_CheckedUnchecked);
                this.m_chkUseGlobalRententionTime.Unchecked += new RoutedEventHandler(m_chkUseGlobalRententionTime_CheckedUnchecked);

                this.m_chkRecordAlarms.Checked += new RoutedEventHandler(m_chkRecordAlarms_CheckedUnchecked);
                this.m_chkRecordAlarms.Unchecked += new RoutedEventHandler(m_chkRecordAlarms_CheckedUnchecked);

                // This is a static event that fires for every external device. The handler keeps
                // only DeviceState changes for this component's board.
                ExternalDevice.TransactionalPropertyChanged += new PropertyChangedEventHandler(ExternalDevice_TransactionalPropertyChanged);

                // Explicitly enable the checkboxes 
                m_chkOnConnectionLost.IsEnabled = true;
                m_chkOnDemand.IsEnabled = true;
                m_chkOnMotionEvent.IsEnabled = true;
                m_txtMotionPost.IsEnabled = true;
                m_chkOnCustomAlarmEvent.IsEnabled = true;
                // The unique id is shown but cannot be edited from this control.
                m_txtAlarmUniqueId.IsEnabled = false;
                m_chkOnIOEvent.IsEnabled = true;
                m_chkUseGlobalRententionTime.IsEnabled = true;


                // Hide some components 
                this.m_txtRecordAlarmMode.Visibility = System.Windows.Visibility.Collapsed;

                // The status starts as idle until a recording-state event or a cached
                // recordingmode value arrives.
                UpdateRecordingStatus("NotRecorded");

                UIController.GetInstance().Media.OnRecordingStateChanged += new UIController_RecordingStateChanged_Handler(Media_OnRecordingStateChanged);
            }

            // Runs in design mode too, so the combo is filled even without the registrations
            // above.
            InternalInitialize();
        }

        void Media_OnRecordingStateChanged(string source, string recordingState)
        {
            // Only events whose source equals the full component name, including the board suffix,
            // update this control.
            if(source == m_RecordingInputComponent)
            {
                this.UpdateRecordingStatus(recordingState);
            }
        }



        
        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // Results carrying another token are ignored. A match comes from the request sent in
            // ExternalDevice_TransactionalPropertyChanged and rebuilds the whole control from the
            // refreshed cache.
            if((string) result.PrivateToken == m_RequestToken)
            {
                InternalInitialize();
            }
        }

        void InternalInitialize()
        {
            // The flag is cleared before the combo is emptied and refilled, so the selection
            // changes this causes are not treated as user edits.
            m_RecordModePopulated = false;

            this.m_cboRecordMode.Items.Clear();
            foreach (String recordMode in IonAPIConstants.POSSIBLE_EDGEREC_RECORDMODE.Keys)
            {
                ComboBoxItem comboBoxItem = new ComboBoxItem();
                // Each item shows the localized text and keeps the mode key in Tag, for example
                // Tag "RecordContinuous". Every later comparison uses the Tag.
                comboBoxItem.Content = IonAPIConstants.POSSIBLE_EDGEREC_RECORDMODE[recordMode];
                comboBoxItem.Tag = recordMode;

                this.m_cboRecordMode.Items.Add(comboBoxItem);
            }

            // Forces a layout pass before UpdateControlState selects an item.
            m_cboRecordMode.UpdateLayout();

            UpdateControlState();

            // Called directly with null arguments; the handler uses neither of them. It shows or
            // hides the alarm section for continuous recording.
            this.m_chkRecordAlarms_CheckedUnchecked(null, null); 
        }



        void Configuration_BeforeConfigSave()
        {
            // If OnEvent text not set
            ComboBoxItem selectedItem = m_cboRecordMode.SelectedItem as ComboBoxItem;
            // Nothing happens when no mode is selected.
            if (selectedItem != null)
            {
                // For any mode except RecordOnEvent, an empty mode text is replaced with
                // "NotRecorded" so that a value is saved. RecordOnEvent with no events checked
                // keeps its empty text.
                if ((selectedItem.Tag as string) != "RecordOnEvent" && string.IsNullOrEmpty(this.m_txtRecordMode.Text))
                {
                    this.m_txtRecordMode.Text = "NotRecorded";
                }
            }
        }

        void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            // The bold italic styling is removed only after a successful save, so a failed save
            // still shows which controls were edited.
            if(success == true)
            {
                m_cboRecordMode.FontWeight = System.Windows.FontWeights.Normal;
                m_cboRecordMode.FontStyle  = System.Windows.FontStyles.Normal;

                m_chkOnConnectionLost.FontWeight = System.Windows.FontWeights.Normal;
                m_chkOnConnectionLost.FontStyle  = System.Windows.FontStyles.Normal;
                m_chkOnDemand.FontWeight = System.Windows.FontWeights.Normal;
                m_chkOnDemand.FontStyle = System.Windows.FontStyles.Normal;
                m_chkOnIOEvent.FontWeight = System.Windows.FontWeights.Normal;
                m_chkOnIOEvent.FontStyle = System.Windows.FontStyles.Normal;
                m_chkOnMotionEvent.FontWeight = System.Windows.FontWeights.Normal;
                m_chkOnMotionEvent.FontStyle = System.Windows.FontStyles.Normal;
                m_chkOnCustomAlarmEvent.FontWeight = System.Windows.FontWeights.Normal;
                m_chkOnCustomAlarmEvent.FontStyle = System.Windows.FontStyles.Normal;
            }
        }

        void Configuration_ConfigCancel()
        {
            // Unlike InternalInitialize, the combo is not rebuilt. The controls are resynced from
            // the cache and the flag is set again only if the recordmode attribute is cached.
            m_RecordModePopulated = false;

            UpdateControlState();

            this.m_chkRecordAlarms_CheckedUnchecked(null, null); 



            // The styling is reset after the resync, so the controls end in normal style whatever
            // the resync changed.
            m_cboRecordMode.FontWeight = System.Windows.FontWeights.Normal;
            m_cboRecordMode.FontStyle = System.Windows.FontStyles.Normal;

            m_chkOnConnectionLost.FontWeight = System.Windows.FontWeights.Normal;
            m_chkOnConnectionLost.FontStyle = System.Windows.FontStyles.Normal;
            m_chkOnDemand.FontWeight = System.Windows.FontWeights.Normal;
            m_chkOnDemand.FontStyle = System.Windows.FontStyles.Normal;
            m_chkOnIOEvent.FontWeight = System.Windows.FontWeights.Normal;
            m_chkOnIOEvent.FontStyle = System.Windows.FontStyles.Normal;
            m_chkOnMotionEvent.FontWeight = System.Windows.FontWeights.Normal;
            m_chkOnMotionEvent.FontStyle = System.Windows.FontStyles.Normal;
            m_chkOnCustomAlarmEvent.FontWeight = System.Windows.FontWeights.Normal;
            m_chkOnCustomAlarmEvent.FontStyle = System.Windows.FontStyles.Normal;
        }


        //--------------------------------------------------------------------------
        // Status 
        //--------------------------------------------------------------------------
        void UpdateRecordingStatus(string recordingMode)
        {
            // The recording mode is checked against the live connection. The input counts as
            // connected when the device list is missing or no device has this board. If several
            // devices match, the last one decides.
            ExternalDeviceList externalDevices = SilverIon.Helpers.ObjectCache.GetInstance()["external_devices"] as ExternalDeviceList;
            bool isConnected = true;
            if(externalDevices != null)
            {
                foreach(ExternalDevice device in externalDevices)
                {
                    if(Convert.ToInt32(device.Board) == m_BoardId)
                    {
                        isConnected = device.DeviceState == "Connected";
                    }
                }
            }


            // The status shows Recording only when the mode is non-empty, is not "NotRecorded",
            // and the device is connected. For example, "RecordContinuous" with the board-2 device
            // in state "Disconnected" shows Idle.
            if (string.IsNullOrEmpty(recordingMode) == false && recordingMode != "NotRecorded" && isConnected)
            {
                m_lbltxtRecordStatus.Text = Strings.CFG_SECTION_EDGEREC_RECORDSTATUS_RECORDING;
                m_lbltxtRecordStatus.Foreground = new SolidColorBrush(Colors.Green);
                m_lbltxtRecordStatus.FontWeight =  FontWeights.Bold;
            }
            else
            {
                m_lbltxtRecordStatus.Text = Strings.CFG_SECTION_EDGEREC_RECORDSTATUS_IDLE;
                m_lbltxtRecordStatus.Foreground = new SolidColorBrush(Colors.DarkGray);
                m_lbltxtRecordStatus.FontWeight = FontWeights.Normal;
            }
        }




        //--------------------------------------------------------------------------
        // Control Updates 
        //--------------------------------------------------------------------------
        void m_cboRecordMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // A user change bolds and italicizes the combo and closes its drop-down. It then
            // rewrites the main mode text, updates which rows are visible, and refreshes the alarm
            // section for continuous recording.
            if (m_RecordModePopulated == true)
            {
                m_cboRecordMode.FontWeight = System.Windows.FontWeights.Bold;
                m_cboRecordMode.FontStyle  = System.Windows.FontStyles.Italic;
                m_cboRecordMode.IsDropDownOpen = false;
                m_cboRecordMode.UpdateLayout();

                this.UpdateRecordMode();

                this.UpdateControlsVisibility();

                m_chkRecordAlarms_CheckedUnchecked(null, null); 
            }
        }

        /// <summary>
        /// Shared by all five event check boxes.
        /// </summary>
        void m_chkOnEvent_CheckedUnchecked(object sender, RoutedEventArgs e)
        {
            if (m_RecordModePopulated == true)
            {
                CheckBox cb = sender as CheckBox;
                if(cb != null)
                {
                    // Marks the clicked box as edited until the next successful save or cancel.
                    cb.FontWeight = System.Windows.FontWeights.Bold;
                    cb.FontStyle  = System.Windows.FontStyles.Italic;
                }

                ComboBoxItem selectedItem = this.m_cboRecordMode.SelectedItem as ComboBoxItem;

                // This call is made for its side effect: it shows or hides the IO input and custom
                // alarm panels before the mode string is written below.
                this.GetRecordModeForAlarms();

                // With continuous recording the checked events go into the alarm-mode key; with
                // any other mode they go into the main record-mode key.
                if ((selectedItem.Tag as string) != "RecordContinuous")
                {
                    this.UpdateRecordMode();
                }
                else
                {
                    this.UpdateRecordAlarmMode();
                }
            }
        }

        void m_chkRecordAlarms_CheckedUnchecked(object sender, RoutedEventArgs e)
        {
            ComboBoxItem selectedItem = this.m_cboRecordMode.SelectedItem as ComboBoxItem;
            // This only acts when continuous recording is selected; in every other mode the alarm
            // section's visibility is left to UpdateControlsVisibility.
            if (selectedItem != null && ((selectedItem.Tag as string) == "RecordContinuous") )
            {

                if (m_chkRecordAlarms.IsChecked == true)
                {
                    // When checked, the event boxes are loaded from the stored alarm-mode list and
                    // the section is shown.
                    UpdateAlarmControlsVisibility(this.m_txtRecordAlarmMode.Text);
                    this.m_sectionAlarms.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Clearing the boxes fires their Unchecked handlers, which may style them and
                    // rewrite the alarm mode while populated. The explicit UpdateRecordAlarmMode
                    // then writes "NotRecorded", because Record alarms is unchecked.
                    ClearAlarmControls();
                    UpdateAlarmControlsVisibility("NotRecorded");

                    UpdateRecordAlarmMode();

                    this.m_sectionAlarms.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        void m_chkUseGlobalRententionTime_CheckedUnchecked(object sender, RoutedEventArgs e)
        {
            // Only the retention-time row depends on this box, but the whole visibility pass is
            // rerun.
            UpdateControlsVisibility();
        }

        void UpdateControlsVisibility()
        {
            // Any exception is shown in a message box instead of being passed on to the caller.
            try
            {
                ComboBoxItem selectedItem = this.m_cboRecordMode.SelectedItem as ComboBoxItem;

                // Top-Level Record Mode 
                if (selectedItem == null)
                {
                    m_grdPostEventRecording.Visibility = System.Windows.Visibility.Collapsed;
                    m_grdUseGlobalRetentionTime.Visibility = System.Windows.Visibility.Collapsed;
                    m_grdStrictRT.Visibility = System.Windows.Visibility.Collapsed;
                    m_grdMuteAudio.Visibility = System.Windows.Visibility.Collapsed;

                    this.m_sectionAlarms.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_grdRecordAlarms.Visibility = System.Windows.Visibility.Collapsed;
                }
                else if ((selectedItem.Tag as string) == "RecordContinuous")
                {
                    m_grdEncoderRecorded.Visibility = System.Windows.Visibility.Visible;
                    m_grdPostEventRecording.Visibility = System.Windows.Visibility.Collapsed;
                    m_grdUseGlobalRetentionTime.Visibility = System.Windows.Visibility.Visible;
                    m_grdStrictRT.Visibility = System.Windows.Visibility.Visible;
                    m_grdMuteAudio.Visibility = System.Windows.Visibility.Visible;
                    
                    this.m_grdRecordAlarms.Visibility = System.Windows.Visibility.Visible;

                }
                else if ((selectedItem.Tag as string) == "NotRecorded")
                {
                    m_grdEncoderRecorded.Visibility = System.Windows.Visibility.Collapsed;

                    m_grdPostEventRecording.Visibility = System.Windows.Visibility.Collapsed;
                    m_grdUseGlobalRetentionTime.Visibility = System.Windows.Visibility.Collapsed;
                    m_grdStrictRT.Visibility = System.Windows.Visibility.Collapsed;
                    m_grdMuteAudio.Visibility = System.Windows.Visibility.Collapsed;


                    this.m_sectionAlarms.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_grdRecordAlarms.Visibility = System.Windows.Visibility.Collapsed;
                }
                else 
                {
                    // RecordOnEvent 
                    if(m_cboIOEventInput.Items.Count > 0)
                    {
                        m_grdRecordOnIO.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        m_grdRecordOnIO.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    m_grdEncoderRecorded.Visibility = System.Windows.Visibility.Visible;
                    m_grdPostEventRecording.Visibility = System.Windows.Visibility.Visible;
                    m_grdUseGlobalRetentionTime.Visibility = System.Windows.Visibility.Visible;
                    m_grdStrictRT.Visibility = System.Windows.Visibility.Visible;
                    m_grdMuteAudio.Visibility = System.Windows.Visibility.Visible;

                    this.m_sectionAlarms.Visibility = System.Windows.Visibility.Visible; 
                    this.m_grdRecordAlarms.Visibility = System.Windows.Visibility.Collapsed;
                }

                // The retention-time row depends only on the global-retention box, whatever the
                // mode.
                if (this.m_chkUseGlobalRententionTime.IsChecked == true)
                {
                    m_grdRetentionTime.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    m_grdRetentionTime.Visibility = System.Windows.Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sets each event box by substring test on a comma-separated list. For example,
        /// "RecordOnDemand,RecordOnMotion" checks Demand and Motion and unchecks the rest, and
        /// "NotRecorded" unchecks all five. Each change fires that box's Checked or Unchecked
        /// handler. The argument must not be null.
        /// </summary>
        void UpdateAlarmControlsVisibility(string recordMode )
        {
            this.m_chkOnConnectionLost.IsChecked = recordMode.Contains("RecordOnConnLost");
            this.m_chkOnDemand.IsChecked         = recordMode.Contains("RecordOnDemand");
            this.m_chkOnIOEvent.IsChecked        = recordMode.Contains("RecordOnIOEvent");
            this.m_chkOnMotionEvent.IsChecked    = recordMode.Contains("RecordOnMotion");
            this.m_chkOnCustomAlarmEvent.IsChecked = recordMode.Contains("RecordOnCustomAlarm");


            m_grdEncoderRecorded.Visibility = System.Windows.Visibility.Visible;
            // The post-event row is shown unless the main mode text contains RecordContinuous. It
            // is never collapsed here.
            if (!this.m_txtRecordMode.Text.Contains("RecordContinuous"))
            {
                m_grdPostEventRecording.Visibility = System.Windows.Visibility.Visible;
            }


            // The IO input and custom alarm selectors follow the box states just set.
            if (this.m_chkOnIOEvent.IsChecked == true)
            {
                m_grdIOInputSelect.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                m_grdIOInputSelect.Visibility = System.Windows.Visibility.Collapsed;
            }

            if (this.m_chkOnCustomAlarmEvent.IsChecked == true)
            {
                m_stackCustomAlarmSelect.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                m_stackCustomAlarmSelect.Visibility = System.Windows.Visibility.Collapsed;
            }

            if (m_cboIOEventInput.Items.Count > 0)
            {
                m_grdRecordOnIO.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                m_grdRecordOnIO.Visibility = System.Windows.Visibility.Collapsed;
            }
        }



        void UpdateRecordMode()
        {
            // Continuous maps to "RecordContinuous", NotRecorded stays "NotRecorded", and event
            // recording uses the checked-event list, which is empty when no box is checked. For
            // example, Demand and IO checked gives "RecordOnDemand,RecordOnIOEvent". With no
            // selection the Tag access throws, the message box shows the error and the text is
            // left unchanged.
            string recordMode = "NotRecorded";
            try
            {
                ComboBoxItem selectedItem = m_cboRecordMode.SelectedItem as ComboBoxItem;
                if ((selectedItem.Tag as string) == "RecordContinuous")
                {
                    recordMode = "RecordContinuous";
                }
                else if ((selectedItem.Tag as string) != "NotRecorded")
                {
                    recordMode = this.GetRecordModeForAlarms();
                }

                this.m_txtRecordMode.Text = recordMode;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }
        }

        void UpdateRecordAlarmMode()
        {
            // The value stays "NotRecorded" unless continuous recording with Record alarms checked
            // has at least one event checked. For example, continuous with only Motion checked
            // writes "RecordOnMotion".
            string recordMode = "NotRecorded";
            try
            {
                ComboBoxItem selectedItem = this.m_cboRecordMode.SelectedItem as ComboBoxItem;
                if ((selectedItem.Tag as string) == "RecordContinuous")
                {
                    if (this.m_chkRecordAlarms.IsChecked == true)
                    {
                        recordMode = this.GetRecordModeForAlarms();
                        if (string.IsNullOrEmpty(recordMode))
                        {
                            recordMode = "NotRecorded";
                        }
                    }
                    else
                    {
                        recordMode = "NotRecorded";
                    }
                }

                // Only set if different - dupe-sets cause inical data loss 
                if(String.Compare(this.m_txtRecordAlarmMode.Text, recordMode, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    this.m_txtRecordAlarmMode.Text = recordMode;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Each assignment that changes a box fires its Unchecked handler.
        /// </summary>
        void ClearAlarmControls()
        {
            m_chkOnConnectionLost.IsChecked   = false;
            m_chkOnDemand.IsChecked           = false;
            m_chkOnIOEvent.IsChecked          = false;
            m_chkOnCustomAlarmEvent.IsChecked = false;
            m_chkOnMotionEvent.IsChecked = false;
            
        }


        //----------------------------------------------------------------------------
        // Mode Utils 
        //----------------------------------------------------------------------------
        string GetRecordModeForAlarms()
        {
            string recordMode = string.Empty;
            if (this.m_chkOnConnectionLost.IsChecked.Value)
            {
                // An empty string means this is the first entry, so no leading comma is added.
                if (recordMode.Length == 0)
                {
                    recordMode = "RecordOnConnLost";
                }
                else
                {
                    recordMode += ",RecordOnConnLost";
                }
            }

            if (this.m_chkOnDemand.IsChecked.Value)
            {
                if (recordMode.Length == 0)
                {
                    recordMode = "RecordOnDemand";
                }
                else
                {
                    recordMode += ",RecordOnDemand";
                }
            }

            if (this.m_chkOnIOEvent.IsChecked.Value)
            {
                this.m_grdIOInputSelect.Visibility = System.Windows.Visibility.Visible;

                if (recordMode.Length == 0)
                {
                    recordMode = "RecordOnIOEvent";
                }
                else
                {
                    recordMode += ",RecordOnIOEvent";
                }
            }
            else
            {
                this.m_grdIOInputSelect.Visibility = System.Windows.Visibility.Collapsed;
            }


            if (this.m_chkOnCustomAlarmEvent.IsChecked.Value)
            {
                this.m_stackCustomAlarmSelect.Visibility = System.Windows.Visibility.Visible;
                if (recordMode.Length == 0)
                {
                    recordMode = "RecordOnCustomAlarm";
                }
                else
                {
                    recordMode += ",RecordOnCustomAlarm";
                }
            }
            else
            {
                this.m_stackCustomAlarmSelect.Visibility = System.Windows.Visibility.Collapsed;
            }

            if (this.m_chkOnMotionEvent.IsChecked.Value)
            {
                if (recordMode.Length == 0)
                {
                    recordMode = "RecordOnMotion";
                }
                else
                {
                    recordMode += ",RecordOnMotion";
                }
            }

            return recordMode;

        }



        //----------------------------------------------------------------------------
        // Get Information from the device 
        //----------------------------------------------------------------------------
        void UpdateControlState()
        {
            // The combo and check boxes are synced only when the recordmode attribute is cached.
            // The mode is read from the bound text box, not from attr.
            IonAPIAttribute attr = IonAPIResult_Paramlist.AttributeFromCache(m_RecordingInputComponent + ".recording.recordmode");
            if (attr != null)
            {
                string selectedItemTag = null;
                // The exact text "RecordContinuous" selects continuous, empty or "NotRecorded"
                // selects not recorded, and anything else, such as "RecordOnMotion", selects event
                // recording.
                if (this.m_txtRecordMode.Text == "RecordContinuous")
                {
                    selectedItemTag = "RecordContinuous";
                }
                else if(string.IsNullOrEmpty(this.m_txtRecordMode.Text) || m_txtRecordMode.Text == "NotRecorded")
                {
                    selectedItemTag = "NotRecorded";
                }
                else
                {
                    selectedItemTag = "RecordOnEvent";
                }

                // If no item has a matching Tag, the selection is left unchanged. Selecting an
                // item fires SelectionChanged, but both callers clear the flag first, so it is
                // ignored.
                foreach(ComboBoxItem item in m_cboRecordMode.Items)
                {
                    if (selectedItemTag == (item.Tag as string))
                    {
                        this.m_cboRecordMode.SelectedItem = item;
                        break;
                    }
                }

                UpdateControlsVisibility();



                // In event mode the check boxes come from the main mode list. In continuous or
                // not-recorded mode they come from the alarm-mode list, if that attribute is
                // cached.
                if(m_txtRecordMode.Text != "RecordContinuous" && m_txtRecordMode.Text != "NotRecorded")
                {
                    UpdateAlarmControlsVisibility(m_txtRecordMode.Text);
                }
                else
                {
                    attr = IonAPIResult_Paramlist.AttributeFromCache(m_RecordingInputComponent + ".recording.recordalarmmodeoncontinuousrecording");
                    if (attr != null)
                    {
                        UpdateAlarmControlsVisibility(m_txtRecordAlarmMode.Text);

                        // Record alarms is only ever checked here, never unchecked, so an earlier
                        // checked state remains when the alarm mode is "NotRecorded".
                        if (!String.IsNullOrEmpty(m_txtRecordAlarmMode.Text) && m_txtRecordAlarmMode.Text != "NotRecorded")
                        {
                            m_chkRecordAlarms.IsChecked = true;
                        }
                    }
                }



                // Set only after all the programmatic changes above, so from here on combo and
                // check box changes count as user edits.
                m_RecordModePopulated = true;
            }


            // "recordingmode" is the current recording state, which is a different key from the
            // configured "recordmode". When it is not cached, the status label is blanked.
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_RecordingInputComponent + ".recording.recordingmode");
            if(attr != null)
            {
                UpdateRecordingStatus(attr.Value);
            }
            else
            {
                this.m_lbltxtRecordStatus.Text = string.Empty;
            }
           
        }

        void ExternalDevice_TransactionalPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Only DeviceState changes are handled.
            if (e.PropertyName == "DeviceState")
            {
                ExternalDevice device = sender as ExternalDevice; 
                // The device matches when "videoinput_1:" plus its board equals the component
                // name. For example, board 2 matches "videoinput_1:2"; a component with any other
                // prefix never matches.
                if( ("videoinput_1:" + device.Board)  == m_RecordingInputComponent)
                {
                    // A disconnect shows idle at once. A connect asks for the current recording
                    // state with this instance's token, and the answer arrives through
                    // Configuration_ConfigParamsRetrieved.
                    if(device.DeviceState != "Connected")
                    {
                        UpdateRecordingStatus("NotRecorded");
                    }
                    else
                    {
                        // Get and udpate the record mode
                        UIController.GetInstance().Configuration.GetConfigForComponent(m_RecordingInputComponent + ".recording.recordingmode", m_RequestToken);
                    }
                }
            }
        }

    }
}
