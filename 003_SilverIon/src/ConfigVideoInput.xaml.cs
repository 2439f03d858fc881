/*
 * Builds and drives the video input configuration page. On load it asks the configuration
 * controller for a wide set of video input, payload, PTZ, JPEG upload and network parameters,
 * tagged with a per-instance request token. When the early result arrives, it counts boards and
 * inputs from the cached component names and creates a set of section panels for each input name,
 * held in dictionaries keyed by that name. The later result reads the board type and decides which
 * global and selection sections appear. Choosing an input in the selector swaps each section's
 * content to that input's panel, or collapses the section; child panels call back through
 * visibility delegates, and logout clears every dictionary and flag so the next load rebuilds
 * everything.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Resources;
using System.Linq;
using ToggleSwitch;

namespace SilverIon
{
    public partial class ConfigVideoInput : UserControl
    {
        /// <summary>
        /// Set while the page is unloaded or while panels are being built.
        /// ComboControl_SelectionChanged returns at once while it is true, so selection events in
        /// those windows swap no section content. It starts true and is cleared at the end of every
        /// Loaded.
        /// </summary>
        bool m_IsSuspended = true;
        /// <summary>
        /// Private token attached to every request this page makes. Both result handlers compare
        /// each incoming result's token against it and ignore results meant for other components,
        /// because the configuration events are shared by every subscriber.
        /// </summary>
        string m_RequestToken = Guid.NewGuid().ToString();


        /// <summary>
        /// Per-input panel dictionaries, all keyed by input names such as videoinput_1 or
        /// videoinput_2:1. A key exists only if a panel was built for that input, and for several
        /// sections that depends on a feature option. A missing key makes the matching section
        /// collapse when that input is selected.
        /// </summary>
        Dictionary<string, ConfigVideoInputLighting> m_ConfigLightingList;
        Dictionary<string, ConfigVideoInputSensor> m_ConfigSensorList;
        Dictionary<string, ConfigVideoInputThumbnail> m_ConfigThumbnailList;
        Dictionary<string, ConfigVideoInputPtz> m_ConfigPtzList;
        Dictionary<string, ConfigVideoInputTextOverlay> m_ConfigTextList;
        Dictionary<string, ConfigVideoSensorTextCommon> m_SensorTextMultiInstance;
        Dictionary<string, ConfigVideoInputIveMarking> m_ConfigIveMarkingList;
        /// <summary>
        /// Encoder and P2P entries use the generic multiple-instance panel, which wraps a list of
        /// named sub-panels behind a selection.
        /// </summary>
        Dictionary<string, ConfigMultipleInstance> m_EncoderMultiInstance;
        Dictionary<string, ConfigMultipleInstance> m_P2PMultiInstance;
        Dictionary<string, ConfigVideoInputMotionCommon> m_MotionMultiInstance;
        Dictionary<string, ConfigVideoInputPrivacy> m_ConfigPrivacyList;
        Dictionary<string, ConfigVideoPtzPrivacyCommon> m_PtzPrivacyMultiInstance;
        Dictionary<string, ConfigVideoJpegUpload> m_JpegUploadMultiInstance;

        /// <summary>
        /// Holds the MJPEG panel of the input currently being built and is overwritten for each
        /// input. That input's encoder list keeps its own reference, so overwriting does not affect
        /// panels already built.
        /// </summary>
        ConfigVideoInputCompressionMJPEG m_ConfigVideoInputMJPEG;
        /// <summary>
        /// Two slots for the first two H26x encoder panels of the input being built, reused for
        /// every input. Each input's encoder list captures the references before the next input
        /// overwrites the slots.
        /// </summary>
        ConfigVideoInputCompressionH264[] m_ConfigVideoInputH264 = new ConfigVideoInputCompressionH264[2];
        /// <summary>
        /// Read from system.boardtype in Configuration_ParamlistResult. The single-input checkbox
        /// logic applies only when it equals BOARDINFO_BOARDID_E400.
        /// </summary>
        BoardType m_BoardType = BoardType.BOARDINFO_BOARDID_INVALID;
        /// <summary>
        /// True once videoinputmanager.useonlyoneinput was found in the configuration. It guards
        /// the reading of the loaded value so that it happens once per login.
        /// </summary>
        bool m_UseOnly1InputPresent = false;
        /// <summary>
        /// Value of useonlyoneinput as first loaded. The checkbox handler compares the checkbox
        /// against it to decide whether a reboot notice is needed.
        /// </summary>
        bool m_LoadUseOnly1Input = false;
        /// <summary>
        /// Set once panels were built for at least one input. It stops
        /// Configuration_PreParamlistResult from building again and stops Loaded from requesting
        /// again. Logout clears it.
        /// </summary>
        bool m_IsInitialized = false;
        /// <summary>
        /// Set after the first Loaded has wired titles, handlers and dictionaries, so later Loaded
        /// events never subscribe the same handlers a second time.
        /// </summary>
        bool m_IsComponentInitialized = false;
        /// <summary>
        /// Tag of the last input chosen in the selector, used to restore that selection after a
        /// configuration save. Empty until the first selection.
        /// </summary>
        String m_CurrentSelectVideoInput = string.Empty;
        /// <summary>
        /// Input count of the board processed last in the build loop; it is reset to zero at the
        /// start of each board.
        /// </summary>
        int m_numInputs;
        int m_numBoards;

        public ConfigVideoInput()
        {
            // Wires Loaded and Unloaded only at runtime; in the designer no token is passed and no
            // handlers are attached.
            InitializeComponent();

            if ( false == UIController.InDesignMode(this) )
            {
                // The selector control gets the same token, so its requests and results pair with
                // this page's results.
                m_ConfigVideoSelControl.SetRequestToken(m_RequestToken);
                this.Loaded += new RoutedEventHandler(ConfigVideoInput_Loaded);

                this.Unloaded += new RoutedEventHandler(ConfigVideoInput_Unloaded);
            }
        }

        void ConfigVideoInput_Unloaded(object sender, RoutedEventArgs e)
        {
            // Selection changes arriving while the page is off screen are ignored until the next
            // Loaded clears this flag.
            m_IsSuspended = true;
        }

        void ConfigVideoInput_Loaded(object sender, RoutedEventArgs e)
        {
            // Comma-separated wildcard parameter patterns covering every input on every board
            // (videoinput_*:*), plus payloads, JPEG upload, PTZ, ONVIF, the first IPv4 address and
            // the RTSP port. String.Format without arguments returns the text unchanged, since it
            // contains no braces.
            String queryString = String.Format(
                "videoinput_*:*.*,"
                + "videoinput_*:*.*.*,"
                + "jpegupload.*,"
                + "ptz.*.*,"
                + "ptz.*,"
                + "onvif.*,"
                + "videoinput_*:*.name,videoinput_*:*.sourceframerate,videoinput_*:*.mjpeg_1.resolution,videoinput_*:*.mjpeg_1.bitrate,videoinput_*:*.mjpeg_1.framerate,videoinput_*:*.recording.recordingmode,videoinput_*:*.sensor.sensortype,"
                + "payload_*:*.*,"
                + "payload_*:*.*.*,"
                + "system.networkinterface_1.ipaddressv4,"
                + "rtspserver.port"
                );
            // Only on the A300 board is the input selection parameter of videoinput_2:0 appended,
            // giving a query that ends in rtspserver.port,videoinput_2:0.inputselect.
            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A300)
            {
                queryString = String.Format("{0},videoinput_2:0.inputselect", queryString);
            }

            // One-time setup. The handlers below are subscribed only in this branch, so it must
            // run once per control instance; later loads take the else branch.
            if ( false == m_IsComponentInitialized )
            {
                // Section titles come from the string resources; the text and sensor text sections
                // share one title, as do the two privacy sections.
                m_ConfigVideoSelGlobal.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_GLOBALSETTINGS;
                m_ConfigVideoSel.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_SELECTION;
                m_ConfigVideoThumbnail.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PREVIEW;
                m_ConfigVideoPrepro.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PREPROC;
                m_ConfigEnc.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_ENCODER;
                m_ConfigP2P.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_MEDIA_P2P;
                m_ConfigPTZ.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ;
                m_ConfigText.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT;
                m_ConfigSensorText.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT;
                m_ConfigIveMarking.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_IVE_MARKING;
                m_ConfigMotion.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_ROI;
                m_ConfigPrivacy.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY;
                m_ConfigSensor.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_SENSOR;
                m_ConfigPtzPrivacy.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY;
                m_ConfigJpegUpload.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_JPEG_UPLOAD;

                m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;

                m_chkUseOnly1Input.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_ONLY_1_INPUT;
                // The checkbox is bound to videoinputmanager.useonlyoneinput, with True and False
                // as its checked and unchecked values. Both Checked and Unchecked route to the
                // same handler below.
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkUseOnly1Input, "videoinputmanager.useonlyoneinput", "True", "False");
                m_chkUseOnly1Input.Unchecked += new RoutedEventHandler(m_chkUseOnly1Input_CheckChanged);
                m_chkUseOnly1Input.Checked += new RoutedEventHandler(m_chkUseOnly1Input_CheckChanged);

                // AfterConfigSave is subscribed here and again further down with
                // Configuration_AfterConfigSave, so both methods run after each save.
                UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(AfterConfigSave);

                // Every section starts collapsed. Sections become visible only once results arrive
                // and an input is selected.
                m_grdUseOnly1Input.Visibility = System.Windows.Visibility.Collapsed;

                m_ConfigVideoThumbnail.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigEnc.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigVideoPrepro.Visibility = System.Windows.Visibility.Collapsed;

                m_ConfigVideoSel.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigVideoSelControl.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigP2P.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigPTZ.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigText.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigSensorText.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigIveMarking.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigMotion.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigPrivacy.Visibility = System.Windows.Visibility.Collapsed;
				m_ConfigSensor.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigPtzPrivacy.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigJpegUpload.Visibility = System.Windows.Visibility.Collapsed;

                // The scroll viewer holding all sections stays hidden until the video input
                // component is retrieved, while the loading text shows.
                m_SVVideoInput.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigVideoSelGlobal.Visibility = System.Windows.Visibility.Collapsed;
                // The Visible flags of the section containers are cleared as well, separately from
                // their Visibility property.
                m_ConfigEnc.Visible = false;
                m_ConfigVideoPrepro.Visible = false;
                m_ConfigP2P.Visible = false;
                m_ConfigPTZ.Visible = false;
                m_ConfigText.Visible = false;
                m_ConfigSensorText.Visible = false;
                m_ConfigIveMarking.Visible = false;
                m_ConfigMotion.Visible = false;
                m_ConfigPrivacy.Visible = false;
				m_ConfigSensor.Visible = false;
                m_ConfigPtzPrivacy.Visible = false;
                m_ConfigJpegUpload.Visible = false;

                // The dictionaries are created once here and afterwards only cleared on logout,
                // never replaced, so every handler sees the same instances.
                m_ConfigLightingList = new Dictionary<string, ConfigVideoInputLighting>();
                m_EncoderMultiInstance = new Dictionary<string, ConfigMultipleInstance>();
                m_ConfigThumbnailList = new Dictionary<string, ConfigVideoInputThumbnail>();
                m_ConfigPtzList = new Dictionary<string, ConfigVideoInputPtz>();
                m_ConfigTextList = new Dictionary<string, ConfigVideoInputTextOverlay>();
                m_SensorTextMultiInstance = new Dictionary<string, ConfigVideoSensorTextCommon>();
                m_ConfigIveMarkingList = new Dictionary<string, ConfigVideoInputIveMarking>();
                m_P2PMultiInstance = new Dictionary<string, ConfigMultipleInstance>();
                m_MotionMultiInstance = new Dictionary<string, ConfigVideoInputMotionCommon>();
                m_ConfigPrivacyList = new Dictionary<string, ConfigVideoInputPrivacy>();
				m_ConfigSensorList = new Dictionary<string, ConfigVideoInputSensor>();
                m_PtzPrivacyMultiInstance = new Dictionary<string, ConfigVideoPtzPrivacyCommon>();
                m_JpegUploadMultiInstance = new Dictionary<string, ConfigVideoJpegUpload>();

                // Selecting an input in the selector swaps all per-input sections through
                // ComboControl_SelectionChanged.
                m_ConfigVideoSelControl.ComboControl.SelectionChanged += new SelectionChangedEventHandler(ComboControl_SelectionChanged);

                var ctr = UIController.GetInstance();
                ctr.Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
                // Both result events are filtered by this page's token. PreConfigParamsRetrieved
                // builds the panels, and ConfigParamsRetrieved sets the board-dependent
                // visibility.
                ctr.Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                ctr.Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreParamlistResult);
                ctr.Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);

                // The request is sent only after every handler above is attached, so results for
                // this token find their handlers in place.
                UIController.GetInstance().Configuration.GetConfigForComponent(queryString, m_RequestToken);
                m_IsComponentInitialized = true;
            }
            else
            { 
                // The request is repeated only when no panels exist, such as after logout. After a
                // successful build, a reload just resumes selection handling.
                if (false == m_IsInitialized)
                {
                    UIController.GetInstance().Configuration.GetConfigForComponent(queryString, m_RequestToken);
                }
            }
            // Clearing the flag last lets selection events through only after setup and the
            // request are done.
            m_IsSuspended = false;
        }

        void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            // After a save, the combo item whose Tag matches the remembered input is selected
            // again, compared case-insensitively under the current culture; for example,
            // videoinput_2 matches an item tagged VideoInput_2. Nothing happens before any input
            // was chosen, and when no item matches, the selection is left as it is. Setting
            // SelectedItem raises SelectionChanged, which swaps the sections unless the page is
            // suspended.
            if (false == string.IsNullOrEmpty(m_CurrentSelectVideoInput))
            {
                foreach (ComboBoxItem item in m_ConfigVideoSelControl.ComboControl.Items)
                {
                    if (string.Compare((string)item.Tag, m_CurrentSelectVideoInput, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        m_ConfigVideoSelControl.ComboControl.SelectedItem = item;
                        break;
                    }
                }
            }
        }
        
        void Security_UserLoggedOut()
        {
            // Returns the page to its pre-load state at logout. With m_IsInitialized false, the
            // next Loaded requests the configuration again and the next early result rebuilds
            // every panel.
            m_UseOnly1InputPresent = false;
            m_LoadUseOnly1Input = false;

            m_IsInitialized = false;
            foreach (var item in m_ConfigLightingList.Values)
            {
                // The standard-change handler is removed from each lighting panel before the
                // panels are dropped. Removing a newly created delegate works because removal
                // matches on target and method, not on delegate instance.
                item.OnVideoInputStandardChanged -= new VideoInputStandardChangedHandler(ConfigVideoInput_OnVideoInputStandardChanged);
            }
            // Every per-input dictionary is emptied, so a later selection finds no keys and
            // collapses each section until the rebuild.
            m_ConfigLightingList.Clear();
            m_ConfigSensorList.Clear();
            m_ConfigThumbnailList.Clear();
            m_ConfigPtzList.Clear();
            m_ConfigTextList.Clear();
            m_SensorTextMultiInstance.Clear();
            m_ConfigIveMarkingList.Clear();
            m_EncoderMultiInstance.Clear();
            m_P2PMultiInstance.Clear();
            m_MotionMultiInstance.Clear();
            m_ConfigPrivacyList.Clear();
            m_PtzPrivacyMultiInstance.Clear();
            m_JpegUploadMultiInstance.Clear();

            m_grdUseOnly1Input.Visibility = System.Windows.Visibility.Collapsed;
            
            m_ConfigVideoThumbnail.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigEnc.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigVideoPrepro.Visibility = System.Windows.Visibility.Collapsed;

            m_ConfigVideoSel.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigVideoSelControl.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigP2P.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigPTZ.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigText.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigSensorText.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigIveMarking.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigMotion.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigPrivacy.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigSensor.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigPtzPrivacy.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigJpegUpload.Visibility = System.Windows.Visibility.Collapsed;

            m_SVVideoInput.Visibility = System.Windows.Visibility.Collapsed;
            m_ConfigVideoSelGlobal.Visibility = System.Windows.Visibility.Collapsed;

            // Unlike the initial setup, the loading text is made visible again here, because the
            // early result had hidden it.
            m_Loading.Visibility = System.Windows.Visibility.Visible;

            m_ConfigEnc.Visible = false;
            m_ConfigVideoPrepro.Visible = false;
            m_ConfigP2P.Visible = false;
            m_ConfigPTZ.Visible = false;
            m_ConfigText.Visible = false;
            m_ConfigSensorText.Visible = false;
            m_ConfigIveMarking.Visible = false;
            m_ConfigMotion.Visible = false;
            m_ConfigPrivacy.Visible = false;
            m_ConfigSensor.Visible = false;
            m_ConfigPtzPrivacy.Visible = false;
            m_ConfigJpegUpload.Visible = false;
        }

        /// <summary>
        /// For the chosen input, each section whose dictionary holds an entry is shown with that
        /// panel as content, and the others are collapsed. Sections whose panels can decline to
        /// display go through the Update...Visibility helpers, which also ask the panel's
        /// NeedToDisplay.
        /// </summary>
        void ComboControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while unloaded or while panels are being built.
            if (m_IsSuspended)
            {
                return;
            }

            // Only the first newly selected item counts. A selection cleared to nothing adds no
            // items and changes nothing.
            if (e.AddedItems.Count > 0)
            {
                // ComboBoxItem derives from ListBoxItem, so combo items pass this cast.
                ListBoxItem selItem = e.AddedItems[0] as ListBoxItem;
                if (selItem != null)
                {
                    string input = selItem.Tag as string;
                    if ( null != input )
                    {
                        // Remembered so that Configuration_AfterConfigSave can restore this input
                        // after a save.
                        m_CurrentSelectVideoInput = input;

                        // Plain sections follow a single pattern: if a panel exists for this input
                        // it becomes the content and the section shows; otherwise the section
                        // collapses and keeps its old content hidden.
                        if (m_ConfigLightingList.ContainsKey(input))
                        {
                            m_ConfigVideoPrepro.Content = m_ConfigLightingList[input];
                            m_ConfigVideoPrepro.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigVideoPrepro.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        if (m_EncoderMultiInstance.ContainsKey(input))
                        {
                            m_ConfigEnc.Content = m_EncoderMultiInstance[input];
                            m_ConfigEnc.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigEnc.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        if ( m_ConfigThumbnailList.ContainsKey( input ) )
                        {
                            m_ConfigVideoThumbnail.Content = m_ConfigThumbnailList[ input ];
                            m_ConfigVideoThumbnail.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigVideoThumbnail.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        if (m_P2PMultiInstance.ContainsKey(input))
                        {
                            m_ConfigP2P.Content = m_P2PMultiInstance[input];
                            m_ConfigP2P.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigP2P.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        if (m_ConfigPtzList.ContainsKey(input))
                        {
                            m_ConfigPTZ.Content = m_ConfigPtzList[input];
                            m_ConfigPTZ.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigPTZ.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        if (m_MotionMultiInstance.ContainsKey(input))
                        {
                            m_ConfigMotion.Content = m_MotionMultiInstance[input];
                            m_ConfigMotion.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigMotion.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        // Privacy, motorized privacy, sensor, text, sensor text and IVE marking
                        // also depend on each panel's NeedToDisplay, so they share helpers with
                        // their delegate callbacks.
                        UpdatePrivacyVisibility(input);

                        UpdatePtzPrivacyVisibility(input);

                        UpdateSensorVisibility(input);

                        UpdateTextVisibility(input);

                        UpdateSensorTextVisibility(input);

                        UpdateIveMarkingVisibility(input);

                        // For JPEG upload, only the content is swapped when a panel exists. Its
                        // visibility is left as Configuration_ParamlistResult set it from whether
                        // the jpegupload component exists, and it is collapsed only when this
                        // input has no panel.
                        if (m_JpegUploadMultiInstance.ContainsKey(input))
                        {
                            m_ConfigJpegUpload.Content = m_JpegUploadMultiInstance[input];
                        }
                        else
                        {
                            m_ConfigJpegUpload.Visibility = System.Windows.Visibility.Collapsed;
                        }

                    }

                    // Asks the media controller for a JPEG of the chosen input on each selection
                    // event that carries a ListBoxItem.
                    UIController.GetInstance().Media.GetJpeg(input);
                }
            }
        }

        void Configuration_PreParamlistResult(IonAPIResult result)
        {
            // Handles the early result. Once the videoinput_*:*.* component is cached, the page is
            // revealed; then, only if it is not yet built, every per-input panel is created.
            if ((string)result.PrivateToken != m_RequestToken)
                return;

            // This reveal runs on every matching result, even after the build has finished.
            if ( IonAPIController.GetInstance().Configuration.IsComponentRetreived( "videoinput_*:*.*", true ) )
            {
                m_Loading.Visibility = System.Windows.Visibility.Collapsed;
                m_SVVideoInput.Visibility = System.Windows.Visibility.Visible;
            }

            if (m_IsInitialized)
            {
                return;
            }
            // Selection handling is suspended during the build and resumed in finally on every
            // exit path, including the early return below and an exception swallowed by the empty
            // catch.
            m_IsSuspended = true;
            try
            {
                IonAPIResult_Paramlist configResult = result as IonAPIResult_Paramlist;
                if (configResult != null)
                {
                    // Without board.count nothing is built and m_IsInitialized stays false, so a
                    // later result or load can try again.
                    IonAPIAttribute AttrNumBoards = configResult.Attribute("board.count");
                    if (AttrNumBoards == null)
                        return;
                    m_numBoards = Convert.ToInt32(AttrNumBoards.Value);

                    App.Log("Number of boards: " + m_numBoards);
                    // Boards are numbered from 0, and board 0 uses unsuffixed input names.
                    for (int currentBoard = 0; currentBoard < m_numBoards; currentBoard++)
                    {
                        // Counts this board's inputs from the cached component names. Splitting
                        // videoinput_1:2 on underscore, colon and dot gives videoinput, 1, 2, so
                        // it counts for board 2. videoinput_3 gives only two parts and counts for
                        // board 0.
                        String[] comps = IonAPIResult_Paramlist.ComponentNamesFromCache("videoinput_", true);
                        m_numInputs = 0;
                        foreach (string c in comps)
                        {
                            string[] subs = c.Split(new char[] { '_', ':', '.' }, 
                                StringSplitOptions.RemoveEmptyEntries);
                            if (subs.Length > 2)
                            {
                                if (Convert.ToInt32(subs[2]) == currentBoard)
                                    m_numInputs++;
                            }
                            else if (currentBoard == 0)
                            {
                                m_numInputs++;
                            }
                        }

                        App.Log("Number of video inputs: " + m_numInputs);
                        // Inputs are numbered from 1. With 2 inputs on board 1 the names are
                        // videoinput_1:1 and videoinput_2:1, while board 0 gives videoinput_1 and
                        // videoinput_2. These names become the dictionary keys, and the selector's
                        // item tags must equal them for any section to show.
                        for (int i = 1; i <= m_numInputs; i++)
                        {
                            String input = "videoinput_" + i + (currentBoard == 0 ? "" : ":" + currentBoard);

                            App.Log("Build video input for name: " + input);


                            // One lighting panel per input. Its standard-change event is forwarded
                            // to every lighting panel.
                            m_ConfigLightingList[input] = new ConfigVideoInputLighting(input);
                            m_ConfigLightingList[input].OnVideoInputStandardChanged += new VideoInputStandardChangedHandler(ConfigVideoInput_OnVideoInputStandardChanged);

                            // The sensor panel is always built; its callback re-evaluates the
                            // sensor section for the current selection.
                            m_ConfigSensorList[input] = new ConfigVideoInputSensor(input);
                            m_ConfigSensorList[input].VisibilityUpdateDelegate += new ConfigVideoInputSensor.UpdateSensorVisibility(UpdateSensorVisibilityDelegate);

                            // H26x compression configuration
                            String[] H26x = IonAPIResult_Paramlist.SubComponentNames(input, "h26", true);
                            // Keeps the part after the first dot of each sub-component name, so a
                            // name like videoinput_1.h264_2 becomes h264_2.
                            for (int index = 0; index < H26x.Count(); index++)
                            {
                                H26x[index] = H26x[index].Split(new char[] { '.' })[1];
                            }
                            // Sorts numerically on the number after the first underscore, so
                            // h264_10 follows h264_2 rather than h264_1. A non-numeric part there
                            // makes int.Parse throw, which ends the build through the catch below.
                            H26x = H26x.OrderBy(s => int.Parse(s.Split(new char[] { '_' })[1])).ToArray();

                            // MJPEG compression configuration
                            String[] mjpegs = IonAPIResult_Paramlist.SubComponentNames(input, "mjpeg_", true);
                            // NOTE: The result must be ordered: '_1' 1st, '_2' 2d, ... So as to keep the various Apply button working as expected !!!
                            for (int index = 0; index < mjpegs.Count(); index++)
                            {
                                // The same reduction as for H26x: videoinput_1.mjpeg_1 becomes
                                // mjpeg_1.
                                mjpegs[index] = mjpegs[index].Split(new char[] { '.' })[1];
                            }
                            mjpegs = mjpegs.OrderBy(s => int.Parse(s.Split(new char[] { '_' })[1])).ToArray();

                            // H264 Video compression configuration, handle only the 2 first instances
                            // NOTE: The result must be ordered: '_1' 1st, '_2' 2d, ... So as to keep the various Apply button working as expected !!!
                            m_ConfigVideoInputH264[0] = H26x.Length > 0 ? new ConfigVideoInputCompressionH264(input, H26x[0]) : null;
                            // Slots beyond the available H26x count are set to null; with one H26x
                            // instance, only slot 0 holds a panel.
                            m_ConfigVideoInputH264[1] = H26x.Length > 1 ? new ConfigVideoInputCompressionH264(input, H26x[1]) : null;
                            // Only the first MJPEG instance gets a panel. mjpegs[0] is read
                            // unconditionally, so an input with no MJPEG sub-component throws here
                            // and the build stops in the catch.
                            m_ConfigVideoInputMJPEG = new ConfigVideoInputCompressionMJPEG(input, mjpegs[0]);

                            // Encoder list order is up to two H26x entries in numeric order, then
                            // the single MJPEG entry; with three H26x instances the list holds the
                            // first two plus mjpeg_1. The index limit of 2 also keeps the loop
                            // inside the two-slot array. Each entry is labelled with that
                            // instance's customname attribute from the cache.
                            List<InstanceInformation> encoderInstances = new List<InstanceInformation>();
                            for (int index = 0; index < H26x.Length && index < 2; index++)
                            {
                                encoderInstances.Add(new InstanceInformation(H26x[index], IonAPIResult_Paramlist.AttributeFromCache(input + "." + H26x[index] + ".customname").Value, m_ConfigVideoInputH264[index]));
                            }
                            encoderInstances.Add(new InstanceInformation(mjpegs[0], IonAPIResult_Paramlist.AttributeFromCache(input + "." + mjpegs[0] + ".customname").Value, m_ConfigVideoInputMJPEG));

                            // Create the multi-instance config split panel for compression (H264 + MJPEG) now
                            m_EncoderMultiInstance[input] = new ConfigMultipleInstance(input,
                                SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_ENCODER_SELECTION,
                                encoderInstances);

                            // The thumbnail panel is always built for every input.
                            m_ConfigThumbnailList[input] = new ConfigVideoInputThumbnail(input);

                            // PTZ
                            if (UIController.GetInstance().System.IsFeatureOptionEnabled("ptz"))
                            {
                                // The sections from here on that are gated by a feature option add
                                // no entry when the option is off, and that section then stays
                                // collapsed for the input.
                                m_ConfigPtzList[input] = new ConfigVideoInputPtz(input);
                                m_ConfigPtzList[input].VisibilityUpdateDelegate += new ConfigVideoInputPtz.UpdatePtzVisibility(UpdatePtzVisibilityDelegate);
                            }

                            // The IVE marking panel is always built; its callback re-evaluates the
                            // IVE marking section for the current selection.
                            m_ConfigIveMarkingList[input] = new ConfigVideoInputIveMarking(input);
                            m_ConfigIveMarkingList[input].VisibilityUpdateDelegate += new ConfigVideoInputIveMarking.UpdateInputIveMarkingVisibility(UpdateIveMarkingVisibilityDelegate);

                            // Text Overlays on the video
                            if (UIController.GetInstance().System.IsFeatureOptionEnabled("video.encoder.overlay"))
                            {
                                // The text overlay panel and the sensor text panel both exist only
                                // with the video.encoder.overlay option.
                                m_ConfigTextList[input] = new ConfigVideoInputTextOverlay(input);
                                m_ConfigTextList[input].VisibilityUpdateDelegate += new ConfigVideoInputTextOverlay.UpdateTextVisibility(UpdateTextVisibilityDelegate);

                                // Eleven fixed sensor text lines, sensortextline_1 to
                                // sensortextline_11. Each is bound to input.sensortextline_n and
                                // labelled with the resource text plus its number, for example
                                // "<label> 3" for the third line.
                                m_SensorTextMultiInstance[input] = new ConfigVideoSensorTextCommon(input,
                                    new List<InstanceInformation>()
                                    {
                                        new InstanceInformation("sensortextline_1", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 1", new ConfigVideoSensorText(input + ".sensortextline_1")),
                                        new InstanceInformation("sensortextline_2", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 2", new ConfigVideoSensorText(input + ".sensortextline_2")),
                                        new InstanceInformation("sensortextline_3", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 3", new ConfigVideoSensorText(input + ".sensortextline_3")),
                                        new InstanceInformation("sensortextline_4", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 4", new ConfigVideoSensorText(input + ".sensortextline_4")),
                                        new InstanceInformation("sensortextline_5", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 5", new ConfigVideoSensorText(input + ".sensortextline_5")),
                                        new InstanceInformation("sensortextline_6", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 6", new ConfigVideoSensorText(input + ".sensortextline_6")),
                                        new InstanceInformation("sensortextline_7", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 7", new ConfigVideoSensorText(input + ".sensortextline_7")),
                                        new InstanceInformation("sensortextline_8", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 8", new ConfigVideoSensorText(input + ".sensortextline_8")),
                                        new InstanceInformation("sensortextline_9", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 9", new ConfigVideoSensorText(input + ".sensortextline_9")),
                                        new InstanceInformation("sensortextline_10", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 10", new ConfigVideoSensorText(input + ".sensortextline_10")),
                                        new InstanceInformation("sensortextline_11", SilverIon.Resources.Strings.CFG_SECTION_SENSOR_TEXT_INSTANCE + " 11", new ConfigVideoSensorText(input + ".sensortextline_11"))
                                    });
                                // The sensor text callback re-evaluates the sensor text section
                                // for the current selection.
                                m_SensorTextMultiInstance[input].VisibilityUpdateDelegate += new ConfigVideoSensorTextCommon.UpdateSensorTextVisibility(UpdateSensorTextVisibilityDelegate);
                            }

                            // Add the P2P feature
                            if (UIController.GetInstance().System.IsFeatureOptionEnabled("video.encoder.p2p"))
                            {
                                // Three fixed P2P connections, p2pconnection_1 to p2pconnection_3,
                                // each bound to input.p2pconnection_n.
                                m_P2PMultiInstance[input] = new ConfigMultipleInstance(input, SilverIon.Resources.Strings.CFG_SECTION_P2P_SELECTION,
                                    new List<InstanceInformation>()
                                    {
                                        new InstanceInformation("p2pconnection_1", SilverIon.Resources.Strings.CFG_SECTION_MEDIA_P2P + " 1", new ConfigMediaInputP2P(input + ".p2pconnection_1")),
                                        new InstanceInformation("p2pconnection_2", SilverIon.Resources.Strings.CFG_SECTION_MEDIA_P2P + " 2", new ConfigMediaInputP2P(input + ".p2pconnection_2")),
                                        new InstanceInformation("p2pconnection_3", SilverIon.Resources.Strings.CFG_SECTION_MEDIA_P2P + " 3", new ConfigMediaInputP2P(input + ".p2pconnection_3"))
                                    });
                            }

                            // Region of interest
                            if (UIController.GetInstance().System.IsFeatureOptionEnabled("video.motion"))
                            {
                                // Four fixed regions of interest, roi_1 to roi_4, each bound to
                                // input.roi_n.
                                m_MotionMultiInstance[input] = new ConfigVideoInputMotionCommon(input,
                                    new List<InstanceInformation>()
                                    {
                                        new InstanceInformation("roi_1", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_ROI_INSTANCE + " 1", new ConfigVideoInputMotion(input + ".roi_1")),
                                        new InstanceInformation("roi_2", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_ROI_INSTANCE + " 2", new ConfigVideoInputMotion(input + ".roi_2")),
                                        new InstanceInformation("roi_3", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_ROI_INSTANCE + " 3", new ConfigVideoInputMotion(input + ".roi_3")),
                                        new InstanceInformation("roi_4", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_ROI_INSTANCE + " 4", new ConfigVideoInputMotion(input + ".roi_4"))
                                    });
                            }

                            // Privacy masks
                            m_ConfigPrivacyList[input] = new ConfigVideoInputPrivacy(input);
                            // Privacy masks are built for every input, without a feature check,
                            // and shown only when NeedToDisplay agrees.
                            m_ConfigPrivacyList[input].VisibilityUpdateDelegate += new ConfigVideoInputPrivacy.UpdatePrivacyVisibility(UpdatePrivacyVisibilityDelegate);

                            // Motorized privacy masks
                            if (UIController.GetInstance().System.IsFeatureOptionEnabled("video.privacy"))
                            {
                                // Twenty-four fixed motorized privacy instances, ptzprivacy_1 to
                                // ptzprivacy_24, each bound to input.ptzprivacy_n.
                                m_PtzPrivacyMultiInstance[input] = new ConfigVideoPtzPrivacyCommon(input,
                                    new List<InstanceInformation>()
                                    {
                                        new InstanceInformation("ptzprivacy_1", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 1", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_1")),
                                        new InstanceInformation("ptzprivacy_2", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 2", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_2")),
                                        new InstanceInformation("ptzprivacy_3", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 3", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_3")),
                                        new InstanceInformation("ptzprivacy_4", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 4", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_4")),
                                        new InstanceInformation("ptzprivacy_5", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 5", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_5")),
                                        new InstanceInformation("ptzprivacy_6", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 6", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_6")),
                                        new InstanceInformation("ptzprivacy_7", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 7", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_7")),
                                        new InstanceInformation("ptzprivacy_8", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 8", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_8")),
                                        new InstanceInformation("ptzprivacy_9", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 9", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_9")),
                                        new InstanceInformation("ptzprivacy_10", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 10", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_10")),
                                        new InstanceInformation("ptzprivacy_11", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 11", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_11")),
                                        new InstanceInformation("ptzprivacy_12", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 12", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_12")),
                                        new InstanceInformation("ptzprivacy_13", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 13", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_13")),
                                        new InstanceInformation("ptzprivacy_14", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 14", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_14")),
                                        new InstanceInformation("ptzprivacy_15", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 15", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_15")),
                                        new InstanceInformation("ptzprivacy_16", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 16", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_16")),
                                        new InstanceInformation("ptzprivacy_17", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 17", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_17")),
                                        new InstanceInformation("ptzprivacy_18", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 18", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_18")),
                                        new InstanceInformation("ptzprivacy_19", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 19", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_19")),
                                        new InstanceInformation("ptzprivacy_20", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 20", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_20")),
                                        new InstanceInformation("ptzprivacy_21", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 21", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_21")),
                                        new InstanceInformation("ptzprivacy_22", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 22", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_22")),
                                        new InstanceInformation("ptzprivacy_23", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 23", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_23")),
                                        new InstanceInformation("ptzprivacy_24", SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PRIVACY_INSTANCE + " 24", new ConfigVideoPtzPrivacy(input + ".ptzprivacy_24"))
                                    });
                                // The callback re-evaluates the motorized privacy section for the
                                // current selection.
                                m_PtzPrivacyMultiInstance[input].VisibilityUpdateDelegate += new ConfigVideoPtzPrivacyCommon.UpdatePtzPrivacyVisibility(UpdatePtzPrivacyVisibilityDelegate);
                            }

                            // JPEG upload
                            if (UIController.GetInstance().System.IsFeatureOptionEnabled("jpeg.upload"))
                            {
                                // The JPEG upload panel is built only with the jpeg.upload option.
                                m_JpegUploadMultiInstance[input] = new ConfigVideoJpegUpload(input);
                            }
                        }
                        // The flag is set once this board has at least one input. It is only ever
                        // set to true in this method, so any single board with inputs marks the
                        // page as built.
                        if (m_numInputs > 0)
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
                m_IsSuspended = false;
            }
        }

        void ConfigVideoInput_OnVideoInputStandardChanged(string component, string standard)
        {
            // Pushes a standard change from any one lighting panel to all of them, the sender
            // included. The component argument plays no part in choosing the targets.
            foreach (var item in m_ConfigLightingList.Values)
            {
                item.UpdateVideoStandard( standard );
            }
        }

        // init the tab and the board type, care the tab "sensor" and "general" depend only on the boardtype.
        void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Only results for this page's request are handled. For those, the board type and
            // single-input setting are read, section visibility is set from the input count, and
            // UpdateVisibility runs.
            if ((string)result.PrivateToken != m_RequestToken)
                return;

            if (result is IonAPIResult_Paramlist)
            {
                // board type
                IonAPIAttribute attr = IonAPIConfiguration.Attribute("system.boardtype");
                if (attr != null)
                {
                    // The attribute value is an integer cast to BoardType. Without the attribute,
                    // the previous board type stays.
                    m_BoardType = (BoardType)Convert.ToInt32(attr.Value);
                }

                // global settings tab
                String[] videoInputs = IonAPIConfiguration.ComponentNames("videoinput_", true);

                // useonlyoneinput is read only on E400 and only once per login, so
                // m_LoadUseOnly1Input keeps the loaded value through later results.
                if (m_BoardType == BoardType.BOARDINFO_BOARDID_E400 &&
                    false == m_UseOnly1InputPresent)
                {
                    IonAPIAttribute attr2 = IonAPIConfiguration.Attribute("videoinputmanager.useonlyoneinput");
                    if (attr2 != null)
                    {
                        m_LoadUseOnly1Input = Convert.ToBoolean(attr2.Value);
                        m_UseOnly1InputPresent = true;
                    }
                }

                if (IonAPIConfiguration.IsComponentRetreived( "videoinput_*:*.*", true ) )
                {
                    // With more than one input name, the selection section and its combo show.
                    // With one or none, the selection and global sections show on E400 when the
                    // setting exists. Otherwise the scroll viewer's margin is set to zero.
                    if (videoInputs != null && videoInputs.Count() > 1)
                    {
                        m_ConfigVideoSel.Visibility = System.Windows.Visibility.Visible;
                        m_ConfigVideoSelControl.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if (m_UseOnly1InputPresent)
                    {
                        if (m_BoardType == BoardType.BOARDINFO_BOARDID_E400)
                        {
                            m_ConfigVideoSelGlobal.Visibility = System.Windows.Visibility.Visible;
                            m_ConfigVideoSel.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    else
                    {
                        m_SVVideoInput.Margin = new Thickness( 0.0 );
                    }
                }
                // The JPEG upload section follows whether the jpegupload component exists;
                // selection only swaps its content.
                if (IonAPIConfiguration.HasComponent("jpegupload"))
                {
                    m_ConfigJpegUpload.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    m_ConfigJpegUpload.Visibility = System.Windows.Visibility.Collapsed;
                }
                
            }
            // Runs for every result carrying this token, including those that are not paramlists.
            UpdateVisibility();
        }

        void VideoInput_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Scrolls by the wheel delta in pixels: at offset 300, a delta of +120 gives 180,
            // moving toward the top.
            m_SVVideoInput.ScrollToVerticalOffset( m_SVVideoInput.VerticalOffset - e.Delta );
        }

        private void m_chkUseOnly1Input_CheckChanged(object sender, RoutedEventArgs e)
        {
            // This handler acts only on E400. When the loaded setting exists and the checkbox now
            // differs from it, the configuration is flagged as modified with a reboot required;
            // toggling back to the loaded value sends no notice. Visibility is refreshed in either
            // case.
            if ( m_BoardType == BoardType.BOARDINFO_BOARDID_E400 )
            {
                if (m_UseOnly1InputPresent)
                {
                    bool value = m_chkUseOnly1Input.IsChecked.Value;
                    if (m_LoadUseOnly1Input != value)
                    {
                        UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                    }
                }
                UpdateVisibility();
            }
        }

        void UpdateVisibility()
        {
            // Passes the checkbox state to every lighting panel. On E400 with the setting present
            // it also reveals the single-input row; it never hides that row, which only logout
            // collapses.
            bool value = m_chkUseOnly1Input.IsChecked.Value;
            foreach (var item in m_ConfigLightingList.Values)
            {
                item.ChangeInputVisibility(value);
            }

            if (m_BoardType == BoardType.BOARDINFO_BOARDID_E400 &&
                m_UseOnly1InputPresent)
            {
                m_grdUseOnly1Input.Visibility = System.Windows.Visibility.Visible;
            }
        }

        // Need Delegate to check if the radio button is selected when the page is dispalyed
        void UpdateSensorVisibilityDelegate()
        {
            // Callback from a sensor panel. It re-evaluates the sensor section for the input
            // currently selected, not necessarily the calling panel's own input, and does nothing
            // when nothing is selected or the tag is not a string.
            ComboBoxItem SelItem = m_ConfigVideoSelControl.ComboControl.SelectedItem as ComboBoxItem;
            if (SelItem != null)
            {
                string Input = SelItem.Tag as string;
                if (Input != null)
                {
                    UpdateSensorVisibility(Input);
                }
            }
        }
        void UpdateSensorVisibility(string Input)
        {
            // The sensor section shows this input's panel only when the panel exists and
            // NeedToDisplay returns true; otherwise the section collapses.
            if (m_ConfigSensorList.ContainsKey(Input))
            {
                if (m_ConfigSensorList[Input].NeedToDisplay())
                {
                    m_ConfigSensor.Content = m_ConfigSensorList[Input];
                    m_ConfigSensor.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    m_ConfigSensor.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                m_ConfigSensor.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        // Need Delegate to check if the radio button is selected when the page is dispalyed
        void UpdatePtzVisibilityDelegate()
        {
            // Callback from a PTZ panel; it re-checks the PTZ section for the selected input in
            // the same way as the sensor callback.
            ComboBoxItem SelItem = m_ConfigVideoSelControl.ComboControl.SelectedItem as ComboBoxItem;
            if (SelItem != null)
            {
                string Input = SelItem.Tag as string;
                if (Input != null)
                {
                    UpdatePtzVisibility(Input);
                }
            }
        }
        void UpdatePtzVisibility(string Input)
        {
            // The PTZ section shows only when this input has a panel, which requires the ptz
            // option, and that panel's NeedToDisplay returns true.
            if (m_ConfigPtzList.ContainsKey(Input))
            {
                if (m_ConfigPtzList[Input].NeedToDisplay())
                {
                    m_ConfigPTZ.Content = m_ConfigPtzList[Input];
                    m_ConfigPTZ.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    m_ConfigPTZ.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                m_ConfigPTZ.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        // Need Delegate to check if the radio button is selected when the page is dispalyed
        void UpdatePrivacyVisibilityDelegate()
        {
            // Callback from a privacy panel; it re-checks the privacy section for the selected
            // input.
            ComboBoxItem SelItem = m_ConfigVideoSelControl.ComboControl.SelectedItem as ComboBoxItem;
            if (SelItem != null)
            {
                string Input = SelItem.Tag as string;
                if (Input != null)
                {
                    UpdatePrivacyVisibility(Input);
                }
            }
        }
        void UpdatePrivacyVisibility(string Input)
        {
            // Starts from Collapsed, so a null input, a missing panel or a false NeedToDisplay all
            // end with the section hidden; only the passing case swaps the content.
            Visibility appVis = Visibility.Collapsed;
            if (Input != null &&
                m_ConfigPrivacyList.ContainsKey(Input) &&
                m_ConfigPrivacyList.ContainsKey(Input) &&
                m_ConfigPrivacyList[Input].NeedToDisplay())
            {
                m_ConfigPrivacy.Content = m_ConfigPrivacyList[Input];
                appVis = Visibility.Visible;
            }
            m_ConfigPrivacy.Visibility = appVis;
        }

        // Need Delegate to check if the radio button is selected when the page is dispalyed
        void UpdatePtzPrivacyVisibilityDelegate()
        {
            // Callback from the motorized privacy panel; it re-checks that section for the
            // selected input.
            ComboBoxItem SelItem = m_ConfigVideoSelControl.ComboControl.SelectedItem as ComboBoxItem;
            if (SelItem != null)
            {
                string Input = SelItem.Tag as string;
                if (Input != null)
                {
                    UpdatePtzPrivacyVisibility(Input);
                }
            }
        }
        void UpdatePtzPrivacyVisibility(string Input)
        {
            // Same rule as the privacy helper, applied to the motorized privacy panels that exist
            // only with the video.privacy option.
            Visibility appVis = Visibility.Collapsed;
            if (Input != null &&
                m_PtzPrivacyMultiInstance.ContainsKey(Input) &&
                m_PtzPrivacyMultiInstance.ContainsKey(Input) &&
                m_PtzPrivacyMultiInstance[Input].NeedToDisplay())
            {
                m_ConfigPtzPrivacy.Content = m_PtzPrivacyMultiInstance[Input];
                appVis = Visibility.Visible;
            }
            m_ConfigPtzPrivacy.Visibility = appVis;
        }

        // Need Delegate to check if the radio button is selected when the page is dispalyed
        void UpdateTextVisibilityDelegate()
        {
            // Callback from a text overlay panel; it re-checks the text section for the selected
            // input.
            ComboBoxItem SelItem = m_ConfigVideoSelControl.ComboControl.SelectedItem as ComboBoxItem;
            if (SelItem != null)
            {
                string Input = SelItem.Tag as string;
                if (Input != null)
                {
                    UpdateTextVisibility(Input);
                }
            }
        }
        void UpdateTextVisibility(string Input)
        {
            // Same collapsed-by-default rule, for the text overlay panels built only with the
            // video.encoder.overlay option.
            Visibility appVis = Visibility.Collapsed;
            if (Input != null &&
                m_ConfigTextList.ContainsKey(Input) &&
                m_ConfigTextList.ContainsKey(Input) &&
                m_ConfigTextList[Input].NeedToDisplay())
            {
                m_ConfigText.Content = m_ConfigTextList[Input];
                appVis = Visibility.Visible;
            }
            m_ConfigText.Visibility = appVis;
        }

        // Need Delegate to check if the sensor text section must be displayed when the page is displayed
        void UpdateSensorTextVisibilityDelegate()
        {
            // Callback from the sensor text panel; it re-checks that section for the selected
            // input.
            ComboBoxItem SelItem = m_ConfigVideoSelControl.ComboControl.SelectedItem as ComboBoxItem;
            if (SelItem != null)
            {
                string Input = SelItem.Tag as string;
                if (Input != null)
                {
                    UpdateSensorTextVisibility(Input);
                }
            }
        }
        void UpdateSensorTextVisibility(string Input)
        {
            // Same collapsed-by-default rule, for the sensor text panels, which share the overlay
            // option with the text section.
            Visibility appVis = Visibility.Collapsed;
            if (Input != null &&
                m_SensorTextMultiInstance.ContainsKey(Input) &&
                m_SensorTextMultiInstance.ContainsKey(Input) &&
                m_SensorTextMultiInstance[Input].NeedToDisplay())
            {
                m_ConfigSensorText.Content = m_SensorTextMultiInstance[Input];
                appVis = Visibility.Visible;
            }
            m_ConfigSensorText.Visibility = appVis;
        }

        // Need Delegate to check if the radio button is selected when the page is dispalyed
        void UpdateIveMarkingVisibilityDelegate()
        {
            // Callback from an IVE marking panel; it re-checks that section for the selected
            // input.
            ComboBoxItem SelItem = m_ConfigVideoSelControl.ComboControl.SelectedItem as ComboBoxItem;
            if (SelItem != null)
            {
                string Input = SelItem.Tag as string;
                if (Input != null)
                {
                    UpdateIveMarkingVisibility(Input);
                }
            }
        }
        void UpdateIveMarkingVisibility(string Input)
        {
            // Same collapsed-by-default rule, for the IVE marking panels built for every input.
            Visibility appVis = Visibility.Collapsed;
            if (Input != null &&
                m_ConfigIveMarkingList.ContainsKey(Input) &&
                m_ConfigIveMarkingList[Input].NeedToDisplay())
            {
                m_ConfigIveMarking.Content = m_ConfigIveMarkingList[Input];
                appVis = Visibility.Visible;
            }
            m_ConfigIveMarking.Visibility = appVis;
        }

        private void AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            // Walks the same names as the build, boards 0 to m_numBoards - 1 and inputs 1 to
            // m_numInputs, where m_numInputs holds the last board's count; for example, input 2 on
            // board 1 gives videoinput_2:1.
            for (int currentBoard = 0; currentBoard < m_numBoards; currentBoard++)
            {
                for (int i = 1; i <= m_numInputs; i++)
                {
                    String input = "videoinput_" + i + (currentBoard == 0 ? "" : ":" + currentBoard);

                }
            }
        }
    }
}
