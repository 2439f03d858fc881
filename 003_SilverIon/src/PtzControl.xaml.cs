/*
 * Gives a user pan, tilt, zoom, focus, iris, preset, tour, auxiliary, keypad and custom command
 * control over one selected video input, and sends every action to UIController.GetInstance().IO
 * with m_CurrentVideoInput as the target. Configuration results fill dictionaries keyed by video
 * input component name, and RefreshUi reads them for the current input to choose which sections
 * show, how wide the layout is and which preset buttons can be used. The button handlers and
 * JoystickPTZ share m_Moving, m_Zoom and m_IsButtonPressed under m_LockObject. A press sends a
 * start and runs a keep-alive timer, and a release, leave or lost capture sends the matching stop.
 * Preset lists are rebuilt from the controller's shared preset cache when it reports an update or
 * when the preset type changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Linq;
using SilverIon.Resources;
using System.Windows.Browser;

namespace SilverIon
{
    public partial class PtzControl : UserControl
    {
        /// <summary>
        /// PTZ enabled flag per video input component name, written in
        /// Configuration_ConfigParamsRetrieved. RefreshUi shows and enables the control only when
        /// the current input maps to true, and hides it when the key is absent.
        /// </summary>
        private Dictionary<string, bool> m_VideoInputsPtz = new Dictionary<string, bool>();
        /// <summary>
        /// True for inputs whose control protocol text matches the keypad protocol value exactly;
        /// RefreshUi uses this flag alone to show or collapse m_ptzKalatelKeypad.
        /// </summary>
        private Dictionary<string, bool> m_VideoInputsKalatelPtz = new Dictionary<string, bool>();
        /// <summary>
        /// Preset count per input, taken from the protocol's maxnumberofpresets attribute, or set
        /// to 8 for reduced-mode inputs once a listed sensor type has been seen.
        /// </summary>
        private Dictionary<string, int> m_VideoInputsPtzPresentCount = new Dictionary<string, int>();
        /// <summary>
        /// Highest preset id that may be programmed, per input. It starts from the protocol preset
        /// count, and RefreshUi compares the selected preset row index against it.
        /// </summary>
        private Dictionary<string, int> m_HighestProgPresetId = new Dictionary<string, int>();
        /// <summary>
        /// True when an input has a ptz section but no control protocol, or the protocol "none".
        /// RefreshUi then hides the move pad, speed and other-command sections and narrows the
        /// layout.
        /// </summary>
        private Dictionary<string, bool> m_VideoInputsPtzReducedMode = new Dictionary<string, bool>();
        /// <summary>
        /// Key for every per-input dictionary and the first argument of most IO calls. It stays
        /// empty until VideoInputChanged runs, so every lookup misses and RefreshUi keeps the
        /// control collapsed.
        /// </summary>
        private string m_CurrentVideoInput = string.Empty;
        /// <summary>
        /// Active move command flags; none means no move is running. Direction buttons and
        /// JoystickPTZ write it, and the stop handlers and the timer tick read it. The button and
        /// joystick paths change it only while holding m_LockObject.
        /// </summary>
        private PtzMoveCommand m_Moving;
        /// <summary>
        /// Last zoom command JoystickPTZ sent. Each new command is compared with it so that an
        /// unchanged command is not sent again.
        /// </summary>
        private PtzZoomCommand m_Zooming;
        /// <summary>
        /// Pan, tilt and zoom speeds, in signed percent, that JoystickPTZ last sent. A change of
        /// more than 1 percent triggers a resend even when the direction flags are unchanged.
        /// </summary>
        private int m_LastPanSpeed;
        private int m_LastTiltSpeed;
        private int m_LastZoomSpeed;
        /// <summary>
        /// Set while a move or zoom button is held and cleared by the button-up handlers;
        /// JoystickPTZ returns at once while it is set.
        /// </summary>
        private bool m_IsButtonPressed;
        /// <summary>
        /// Focus direction held: -1 far, 1 near, 0 none. The release and leave handlers send a stop
        /// only when it is non-zero, so one press produces one stop.
        /// </summary>
        private int m_Focus;
        /// <summary>
        /// Zoom direction held: 1 in, -1 out, 0 none. The zoom buttons and JoystickPTZ set it, and
        /// the timer tick keeps resending a zoom start while it is non-zero.
        /// </summary>
        private int m_Zoom;
        /// <summary>
        /// Iris direction held: 1 open, -1 close, 0 none. It is used the same way as m_Focus, but
        /// no timer reads it.
        /// </summary>
        private int m_Iris;
        /// <summary>
        /// Serialises the button handlers and JoystickPTZ, which page script can call, around
        /// m_Moving, m_Zoom and m_IsButtonPressed.
        /// </summary>
        private object m_LockObject = new object();
        /// <summary>
        /// Keep-alive timer. Its Tick handler is attached in the constructor, and StartMove sets
        /// the interval from configuration before starting it.
        /// </summary>
        private DispatcherTimer m_MoveTimer = new DispatcherTimer();
        /// <summary>
        /// Time of the last JoystickPTZ call that passed its throttle check; the 250 ms gap is
        /// measured from here.
        /// </summary>
        private DateTime m_LastSendCommandTime = DateTime.Now;
        /// <summary>
        /// Custom commands and queries for the current input, keyed by tab name and replaced by the
        /// query result events. The _Tab dictionaries below hold the panels built from them, so
        /// RefreshUi can remove the old panels from m_PtzMovePannel before it adds new ones.
        /// </summary>
        private Dictionary<string, IList<PtzCustomCommand>> m_Commands = new Dictionary<string, IList<PtzCustomCommand>>();
        private Dictionary<string, IList<PtzCustomQuery>> m_Queries = new Dictionary<string, IList<PtzCustomQuery>>();
        private Dictionary<string, PtzControlCustom> m_Commands_Tab = new Dictionary<string, PtzControlCustom>();
        private Dictionary<string, PtzControlCustom> m_Queries_Tab = new Dictionary<string, PtzControlCustom>();
        /// <summary>
        /// Set to true once any protocol reports a non-empty analogtypes list. No code here sets it
        /// back to false, and RefreshUi reads it without regard to the current input.
        /// </summary>
        private bool m_AnalogSupported;
        /// <summary>
        /// True from an analog button press until its release or leave, so leaving a button that
        /// was never pressed sends no stop.
        /// </summary>
        private bool m_AnalogButtonPressed;
        /// <summary>
        /// True while InitializePresetControls rebuilds the type list; while it is set,
        /// x_cboPresetType_SelectionChanged does nothing.
        /// </summary>
        private bool m_InitializingPresets;
        /// <summary>
        /// One payload parameter editor per payload component name. Each is created once in
        /// UserControl_Loaded and swapped into x_PayloadParametersStackPanel when the payload combo
        /// box selection changes.
        /// </summary>
        private Dictionary<string, ConfigVideoInputPayloadParameter> m_PayloadParameters = new Dictionary<string, ConfigVideoInputPayloadParameter>();
        /// <summary>
        /// Stops UserControl_Loaded from building the payload editors twice. A second build would
        /// call Dictionary.Add with keys already present, which throws.
        /// </summary>
        private bool m_PayloadParametersInitialized = false;

        /// <summary>
        /// Sets localized text, builds the tour list, chooses between the joystick readout and a
        /// link to the joystick page, subscribes to controller events and leaves the control
        /// hidden. Everything after InitializeComponent is skipped in design mode, so no controller
        /// events are subscribed in the designer.
        /// </summary>
        public PtzControl()
        {

            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                m_btnClosePtzMenu.Content = SilverIon.Resources.Strings.PTZ_CLOSE_MENU;
                m_btnOpenPtzMenu.Content = SilverIon.Resources.Strings.PTZ_OPEN_MENU;
                m_btnKeypadSeq.Content = SilverIon.Resources.Strings.PTZ_KEYPAD_SEQ;
                m_btnKeypadSet.Content = SilverIon.Resources.Strings.PTZ_KEYPAD_SET;
                m_btnKeypadClear.Content = SilverIon.Resources.Strings.PTZ_KEYPAD_CLEAR;
                m_btnAlarm.Content = SilverIon.Resources.Strings.PTZ_ALARM;

                m_lblFocus.Text = SilverIon.Resources.Strings.PTZ_FOCUS;
                m_lblIris.Text = SilverIon.Resources.Strings.PTZ_IRIS;
                m_lblZoom.Text = SilverIon.Resources.Strings.PTZ_ZOOM;

                m_ptzSpeedSection.SectionTitle = SilverIon.Resources.Strings.PTZ_PANTILTSPEED;
                m_ptzSpeedSection.SectionTitleHint = "";
                m_lblMaxPanSpeed.Text = SilverIon.Resources.Strings.PTZ_PANMAXSPEED;
                m_lblMaxTiltSpeed.Text = SilverIon.Resources.Strings.PTZ_TILTMAXSPEED;

                m_ptzZoomSpeedSection.SectionTitle = SilverIon.Resources.Strings.PTZ_ZOOMSPEEDSECTION;
                m_ptzZoomSpeedSection.SectionTitleHint = "";
                m_lblMaxZoomSpeed.Text = SilverIon.Resources.Strings.PTZ_ZOOMMAXSPEED;
                m_lblMaxFocusSpeed.Text = SilverIon.Resources.Strings.PTZ_FOCUSMAXSPEED;

                m_ptzPresetsSection.SectionTitle = SilverIon.Resources.Strings.PTZ_PRESETSSECTION;
                m_ptzPresetsSection.SectionTitleHint = "";
                m_btnGoPreset.Content = SilverIon.Resources.Strings.PTZ_GOTOPRESET;
                m_btnSetPreset.Content = SilverIon.Resources.Strings.PTZ_SETPRESET;
                m_btnClearPreset.Content = SilverIon.Resources.Strings.PTZ_CLEARPRESET;
                m_btnSetHomePosition.Content = SilverIon.Resources.Strings.PTZ_SETHOMEPOSITION;
                m_btnGotoHomePosition.Content = SilverIon.Resources.Strings.PTZ_GOTOHOMEPOSITION;

                m_ptzLenSection.SectionTitle = SilverIon.Resources.Strings.PTZ_LENSECTION;
                m_ptzLenSection.SectionTitleHint = "";

                m_ptzAnalogSection.SectionTitle = SilverIon.Resources.Strings.PTZ_ANALOGSECTION;
                m_ptzAnalogSection.SectionTitleHint = "";

                m_ptzAnalogSpeedSection.SectionTitle = SilverIon.Resources.Strings.PTZ_ANALOGSPEEDSECTION;
                m_ptzAnalogSpeedSection.SectionTitleHint = "";

                m_lblAnalog1.Text = SilverIon.Resources.Strings.PTZ_ANALOG1;
                m_lblAnalog2.Text = SilverIon.Resources.Strings.PTZ_ANALOG2;

                x_PayloadParametersSection.SectionTitle = SilverIon.Resources.Strings.PTZ_TAB_PAYLOAD_PARAMETERS;
                // Both the section's own Visible flag and its element Visibility are cleared;
                // UserControl_Loaded shows the section again only after the payload editors exist.
                x_PayloadParametersSection.Visible = false;
                x_PayloadParametersSection.Visibility = Visibility.Collapsed;
                

                // These sections start collapsed. RefreshUi shows the analog ones when
                // m_AnalogSupported is set, and the keypad when the current input uses the keypad
                // protocol.
                m_ptzAnalogSection.Visibility = Visibility.Collapsed;
                m_ptzAnalogSpeedSection.Visibility = Visibility.Collapsed;
                m_ptzKalatelKeypad.Visibility = Visibility.Collapsed;

                m_ptzPresetTour.SectionTitle = SilverIon.Resources.Strings.PTZ_PRESETTOUR;
                m_ptzPresetTour.SectionTitleHint = "";
                m_btnStartTour.Content = SilverIon.Resources.Strings.PTZ_STARTTOUR;
                m_btnStopTour.Content = SilverIon.Resources.Strings.PTZ_STOPTOUR;

                m_ptzOhterCommandsSection.SectionTitle = SilverIon.Resources.Strings.PTZ_OTHER_COMMANDS;
                // Only the section's Visible property is set here. RefreshUi later sets its
                // Visibility from the layout mode, and its loop over video inputs can collapse it
                // again.
                m_ptzOhterCommandsSection.Visible = false;
                m_btnSetTrueNorth.Content = SilverIon.Resources.Strings.PTZ_SETTRUENORTH;
                m_btnClearTrueNorth.Content = SilverIon.Resources.Strings.PTZ_CLEARTRUENORTH;
                m_btnGoto00.Content = SilverIon.Resources.Strings.PTZ_GOTO_0_0;

                // Aux stays collapsed until InitializeAuxControls finds an auxiliary count above 0
                // for the current input's protocol.
                m_ptzAux.Visibility = Visibility.Collapsed;
                m_ptzAux.SectionTitle = SilverIon.Resources.Strings.PTZ_AUX;
                m_ptzAux.SectionTitleHint = "";
                m_btnAuxSet.Content = SilverIon.Resources.Strings.PTZ_AUXSET;
                m_btnAuxClear.Content = SilverIon.Resources.Strings.PTZ_AUXCLEAR;
                x_PersistAuxCheckBox.Content = SilverIon.Resources.Strings.PTZ_AUXPERSIST;

                m_btnFocusAuto.Content = SilverIon.Resources.Strings.ON;
                m_btnFocusAutoOff.Content = SilverIon.Resources.Strings.OFF;
                m_btnIrisAuto.Content = SilverIon.Resources.Strings.ON;
                m_btnIrisAutoOff.Content = SilverIon.Resources.Strings.OFF;

                x_PtzNotConnectedTextBlock.Text = SilverIon.Resources.Strings.PTZ_NOT_CONNECTED;
                m_cboTourSelect.Items.Clear();
                // Eight tours with ids 1 to 8; the Display text feeds DisplayMemberPath in the
                // XAML.
                for (int i = 0; i < 8; i++)
                {
                    PtzTourInfo ptzTourInfo = new PtzTourInfo();
                    ptzTourInfo.Id = i + 1;
                    ptzTourInfo.Display = string.Format("{0} - {1}",SilverIon.Resources.Strings.PTZ_TOURITEM,i+1);
                    m_cboTourSelect.Items.Add(ptzTourInfo);
                }
                // Index 0 selects tour 1 by default, so m_btnStartTour_Click finds a PtzTourInfo
                // unless the selection is cleared.
                m_cboTourSelect.SelectedIndex = 0;

                // App.IsJoystickSupported picks between the joystick readout grid and the
                // navigation link grid here; RefreshUi later sets both grids again according to
                // its layout mode.
                if (App.IsJoystickSupported)
                {
                    m_JoystickInfoGrid.Visibility = Visibility.Visible;
                    m_NavigateJoystickGrid.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Without built-in joystick support, a link to the joystick page is shown,
                    // resolved against the current page address.
                    System.Uri uri = HtmlPage.Document.DocumentUri;
                    // The path starting with '/' replaces the current page's path but keeps its
                    // scheme, host and port, so the link follows the address the page was loaded
                    // from.
                    uri = new Uri(uri, "/BranoLioJoystick.html");
                    m_hlNavigateJoystick.NavigateUri = uri;
                    m_NavigateJoystickGrid.Visibility = Visibility.Visible;
                }

                // These results can arrive in any order relative to VideoInputChanged. Config
                // fills the per-input dictionaries, the command and query results replace
                // m_Commands and m_Queries and rebuild the panels, preset updates rebuild the
                // preset lists, and system info drives the not-connected banner.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                UIController.GetInstance().IO.QueryPtzCustomCommandsResult += new IonAPIDispatcher_ResultHandler(IO_QueryPtzCustomCommandsResult);
                UIController.GetInstance().IO.QueryPtzCustomQueriesResult += new IonAPIDispatcher_ResultHandler(IO_QueryPtzCustomQueriesResult);
                UIController.GetInstance().IO.OnPresetUpdated += new PresetUpdatedHandler(IO_OnPresetUpdated);
                UIController.GetInstance().System.SysInfoReceived += new UIController_SysInfo_EventHandler(System_SysInfoReceived);

                // Starts hidden and disabled; RefreshUi shows it once config marks PTZ enabled for
                // the current input.
                this.IsEnabled = false;
                this.Visibility = Visibility.Collapsed;

                // The tick handler is attached only here. StartMove and StopMove only start and
                // stop the timer, so repeated presses do not add more handlers.
                m_MoveTimer.Tick += new EventHandler(M_MoveTimer_Tick);
            }
        }
        /// <summary>
        /// Runs on each Loaded event. It adjusts the layout for one product, asks for or shows
        /// presets, builds the payload editors once and then applies RefreshUi.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // On this product the focus Auto button becomes one-shot autofocus, so the Off button
            // and Auto label are hidden and the column widened.
            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI && 
                IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12)
            {
                m_lblAuto.Visibility = Visibility.Collapsed;
                m_btnFocusAutoOff.Visibility = Visibility.Collapsed;
                m_btnFocusAuto.Content = SilverIon.Resources.Strings.PTZ_AF_ONE_SHOT;
                // The Auto button width is set to 75 and its column to 80, using the space the
                // hidden Off button and label no longer take.
                m_btnFocusAuto.Width = 75;
                m_growFocusOn.Width = new GridLength(80);
            }
            
            GetPresets();
            
            //
            // Initialize payload parameters
            //
            if (!m_PayloadParametersInitialized && 
                IonAPIConfiguration.IsComponentRetreived("payload_*:*.*", true))
            {
                // Runs only when the payload components have already been retrieved from
                // configuration. The flag is set only after a build, so a later Loaded event can
                // still build the editors if the payloads arrive later.
                x_PayloadsComboBox.Items.Clear();
                // For each payload component name, such as "payload_2", the label is "Payload 2",
                // the text after the first '_'. The Tag keeps the full name, and
                // x_PayloadsComboBox_SelectionChanged uses it to find the editor made here.
                IonAPIConfiguration.ComponentNames("payload", true).ToList().ForEach(
                    x =>
                    {
                        x_PayloadsComboBox.Items.Add(new ComboBoxItem()
                        {
                            Content = "Payload " + x.Substring(x.IndexOf('_')+1),
                            Tag = x
                        });

                        ConfigVideoInputPayloadParameter uc = new ConfigVideoInputPayloadParameter();
                        uc.Initialize(x, false);
                        m_PayloadParameters.Add(x, uc);
                    });
                m_PayloadParametersInitialized = true;
                // Selecting the first payload raises x_PayloadsComboBox_SelectionChanged, which
                // puts that payload's editor into the stack panel before the section becomes
                // visible.
                x_PayloadsComboBox.SelectedIndex = 0;
                x_PayloadParametersSection.Visibility = Visibility.Visible;
            }

            // RefreshUi runs last so the sections reflect the product changes above and the
            // current per-input dictionaries.
            RefreshUi();
        }

        /// <summary>
        /// Either asks the device for presets or rebuilds the lists from the cache. An empty cache
        /// sends a request for all presets and leaves the lists untouched until IO_OnPresetUpdated
        /// fires.
        /// </summary>
        private void GetPresets()
        {
            // An empty cache asks the device for all presets; IO_OnPresetUpdated then fills the
            // controls when the reply arrives.
            if (UIController.GetInstance().IO.PresetCache.Presets.Count == 0)
                UIController.GetInstance().IO.PtzGetPresets("*");
            else
            {
                // An empty type list means InitializePresetControls has never run, so the lists
                // are built now and the first preset is selected. Otherwise only the preset rows
                // are refreshed.
                if (x_cboPresetType.Items.Count == 0)
                {
                    InitializePresetControls();
                    m_cboPresets.SelectedIndex = 0;
                }
                else
                {
                    // The index is read before RefreshPresetsSelectionControl clears and refills
                    // the rows.
                    int index = m_cboPresets.SelectedIndex;
                    RefreshPresetsSelectionControl();
                    // Keeps the user's preset row across reloads and falls back to the first row
                    // when nothing was selected.
                    m_cboPresets.SelectedIndex = index == -1 ? 0 : index;
                }
            }
        }

        /// <summary>
        /// The event argument is not used. The handler rebuilds from
        /// UIController.GetInstance().IO.PresetCache, so the lists follow the shared cache.
        /// </summary>
        private void IO_OnPresetUpdated(PresetCollection presetCollection)
        {
            InitializePresetControls();
        }

        /// <summary>
        /// Rebuilds the preset type list from the cache keys for payloads and the current input,
        /// then fills the preset rows for the first type. The current input decides which
        /// non-payload key is listed, so this must run again after m_CurrentVideoInput changes, as
        /// VideoInputChanged does.
        /// </summary>
        private void InitializePresetControls()
        {
            // Suppresses x_cboPresetType_SelectionChanged while the list is rebuilt and the first
            // item is selected, so RefreshUi does not run mid-rebuild.
            m_InitializingPresets = true;
            bool payloadsFlag = false;
            Dictionary<string, List<Preset>> presets = UIController.GetInstance().IO.PresetCache.Presets;

            x_cboPresetType.Items.Clear();

            foreach (string key in presets.Keys)
            {
                // Cache keys look like "component:..."; only the part before the first ':' picks
                // the entry. Payload keys always show; other keys only when they match the current
                // input, case-insensitively.
                string[] keyValue = key.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                // Example: a key whose first part is "payload_3" gives the label "Payload 3" with
                // Tag "payload_3", and that Tag later becomes the target of PtzGotoPreset.
                if (keyValue[0].StartsWith("payload_"))
                {
                    x_cboPresetType.Items.Add(new ComboBoxItem()
                    {
                        Content = "Payload " + keyValue[0].Substring(keyValue[0].IndexOf('_') + 1),
                        Tag = keyValue[0]
                    });
                    payloadsFlag = true;
                }
                else if (string.Compare(keyValue[0], m_CurrentVideoInput, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The current input's own presets get the fixed label "PTZ", with the input
                    // name as the Tag.
                    x_cboPresetType.Items.Add(new ComboBoxItem() 
                    { 
                        Content = "PTZ",
                        Tag = keyValue[0]
                    });
                }
            }

            // With no payload entries there is only one preset source, so the type selector is
            // hidden.
            if (!payloadsFlag)
            {
                this.x_cboPresetType.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.x_cboPresetType.Visibility = Visibility.Visible;
            }

            // The SelectionChanged event this raises is skipped because m_InitializingPresets is
            // still true; the explicit call after the flag clears fills the rows. If no key
            // matched, the list is empty and RefreshPresetsSelectionControl returns at once.
            x_cboPresetType.SelectedIndex = 0;
            m_InitializingPresets = false;
            RefreshPresetsSelectionControl();
        }

        /// <summary>
        /// Reads the current input's control protocol, then that protocol's auxiliary count, and
        /// fills the aux selector. If either attribute is missing, the section's visibility and the
        /// list are left as they were.
        /// </summary>
        private void InitializeAuxControls()
        {
            // let's see if the selected video input has AUX commands
            IonAPIAttribute attr = IonAPIConfiguration.Attribute(string.Format("{0}.{1}{2}",
                m_CurrentVideoInput,
                "ptz",
                ".controlprotocol"));
            // With input "videoinput_1" the first lookup is "videoinput_1.ptz.controlprotocol". A
            // protocol value p then leads to "ptz.p.auxiliarycount", an attribute shared by every
            // input that uses p.
            string protocol = null;
            if (attr != null)
            {
                protocol = attr.Value;
            }

            if (protocol != null)
            {
                attr = IonAPIConfiguration.Attribute("ptz." + protocol + ".auxiliarycount");
                if (attr != null)
                {
                    // Convert.ToInt32 throws on a non-numeric count; a count of 0 hides the
                    // section but still clears the list.
                    int auxCount = Convert.ToInt32(attr.Value);
                    if (auxCount > 0)
                    {
                        m_ptzAux.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        m_ptzAux.Visibility = Visibility.Collapsed;
                    }

                    m_cboAuxSelect.Items.Clear();

                    if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A130 &&
                        IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102)
                    {
                        // Map the A130/D102 Auxiliaries to the proper displayed number
                        for (int idx = 0; idx < auxCount; idx++)
                        {
                            // On this board and product the list shows mapped labels in place of
                            // plain numbers; the index must stay within the mapping table.
                            m_cboAuxSelect.Items.Add(IonAPIConstants.POSSIBLE_AUXILIARIES_MAPPING[idx]);
                        }
                    }
                    else
                    {
                        // Display auxiliaries with just the index
                        for (int idx = 0; idx < auxCount; idx++)
                        {
                            // Items are 1-based numbers, and set and clear send SelectedIndex + 1,
                            // so item 3 at index 2 sends 3.
                            m_cboAuxSelect.Items.Add(idx+1);
                        }
                    }

                    // Selecting the first item lets the aux set and clear handlers pass their null
                    // check. With a count of 0 the list is empty and nothing is selected.
                    m_cboAuxSelect.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reads a parameter list result and records, per video input, the PTZ enabled state, the
        /// keypad protocol flag, the preset limits, the analog setup and reduced mode. It does not
        /// call RefreshUi, so new values appear on the next RefreshUi call from VideoInputChanged,
        /// Loaded, a preset selection or a custom command or query result.
        /// </summary>
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramList = result as IonAPIResult_Paramlist;
            bool kalatelCheck = false;

            // Results of another type skip all work and leave earlier dictionary entries in place.
            if (paramList != null)
            {
                // Each pass over a videoinput overwrites the analog labels and tags, so the last
                // input with analogtypes wins.
                foreach (string componentName in paramList.ComponentNames("videoinput_", true))
                {
                    IonAPIAttribute attr;
                    attr = paramList.Attribute(componentName + ".sensor.sensortype");
                    if(attr != null)
                    {
                        string sensorType = attr.Value;
                        // The sensor type is compared case-insensitively against a fixed list. A
                        // match sets kalatelCheck, which affects only inputs later found in
                        // reduced mode.
                        if(string.Compare(sensorType, "sony_fcb_h11", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "sony_fcb_eh6300", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "sony_fcb_eh6500", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "sony_fcb_eh3150", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "sony_fcb_ev7100", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "sony_fcb_ev5500", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "sony_fcb_ev7500", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "sony_fcb_ev7520", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "sony_fcb_ev5300", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "hitachi_disc120r", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "hitachi_disc210", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "hitachi_disc231", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "hitachi_disc231t", StringComparison.OrdinalIgnoreCase) == 0 ||
                           string.Compare(sensorType, "hitachi_disc233", StringComparison.OrdinalIgnoreCase) == 0 ) 
                        {
                            kalatelCheck = true;
                        }
                    }
                    // Inputs without a ptz subcomponent get no entries in any dictionary, and
                    // RefreshUi treats a missing key the same as disabled.
                    if(paramList.HasComponent(componentName + ".ptz"))
                    {
                        attr = paramList.Attribute(componentName + ".ptz.enabled");
                        if (attr != null)
                        {
                            // Convert.ToBoolean accepts "true" or "false" in any case and throws
                            // on other text such as "1", which ends the handler for all remaining
                            // inputs.
                            bool enabled = Convert.ToBoolean(attr.Value);
                            m_VideoInputsPtz[componentName] = enabled;
                        }
                        else
                        {
                            m_VideoInputsPtz[componentName] = false;
                        }

                        attr = paramList.Attribute(componentName + ".ptz.controlprotocol");
                        string protocol = null;

                        if (attr != null)
                        {
                            protocol = attr.Value;
                            // This match is exact and case-sensitive, unlike the "none" check
                            // further down.
                            if (attr.Value == "kalatelascii")
                            {
                                this.m_VideoInputsKalatelPtz[componentName] = true;
                            }
                            else
                            {
                                this.m_VideoInputsKalatelPtz[componentName] = false;
                            }
                        }
                        else
                        {
                            this.m_VideoInputsKalatelPtz[componentName] = false;
                        }

                        if (protocol != null)
                        {
                            // Protocol attributes are named "ptz.<protocol>.<name>", so every
                            // input that shares a protocol shares these limits; only
                            // highestprogrammablepresetid is read per input.
                            attr = paramList.Attribute("ptz." + protocol + ".maxnumberofpresets");
                            if (attr != null)
                            {
                                m_VideoInputsPtzPresentCount[componentName] = Convert.ToInt32(attr.Value);
                                // Highest programmable preset id defaults to the protocol preset
                                // count and is overridden below when the input sets its own value.
                                m_HighestProgPresetId[componentName] = Convert.ToInt32(attr.Value);
                            }

                            attr = paramList.Attribute(componentName + ".ptz.highestprogrammablepresetid");
                            if (attr != null)
                            {
                                m_HighestProgPresetId[componentName] = Convert.ToInt32(attr.Value);
                            }

                            // analog stuff
                            attr = paramList.Attribute("ptz." + protocol + ".analogtypes");
                            if (attr != null && !string.IsNullOrEmpty(attr.Value))
                            {
                                string[] analogTypeItems = attr.Value.Split(new[] { ':', ',' }, StringSplitOptions.RemoveEmptyEntries);
                                if (analogTypeItems != null && analogTypeItems.Length > 0)
                                {
                                    // analogtypes is a flat list of name and type pairs split on
                                    // ':' and ','; odd indexes hold the type. Example:
                                    // "a:zoom,b:focus" gives 4 items, 2 analogs, types at [1] and
                                    // [3].
                                    int totalAnalogs = analogTypeItems.Length / 2;
                                    // Support is marked as soon as the list has items, even if the
                                    // count is odd or below 2. Example: three items give
                                    // totalAnalogs 1, and a single item gives 0 and sets no Tag.
                                    m_AnalogSupported = true;

                                    // analog 1
                                    if (totalAnalogs >= 1)
                                    {
                                        // Enum.Parse throws when the type text is not an
                                        // AnalogType name; the handler does not catch it.
                                        AnalogType analogType1 = (AnalogType)Enum.Parse(typeof(AnalogType),
                                            analogTypeItems[1],
                                            true);

                                        m_lblAnalog1.Text = SilverIon.Resources.Strings.PTZ_ZOOM;
                                        m_lblMaxAnalog1Speed.Text = SilverIon.Resources.Strings.PTZ_ZOOM;

                                        AnalogInfo analogInfo = new AnalogInfo()
                                        {
                                            AnalogType = analogType1,
                                            Index = 1
                                        };
                                        // Both direction buttons get the same AnalogInfo, so the
                                        // high and low handlers read index 1 from whichever button
                                        // is pressed and use m_SliderCurrentAnalog1Speed.
                                        m_btnAnalog1HighDirection.Tag = analogInfo;
                                        m_btnAnalog1LowDirection.Tag = analogInfo;
                                    }

                                    // analog 2
                                    if (totalAnalogs >= 2)
                                    {
                                        AnalogType analogType2 = (AnalogType)Enum.Parse(typeof(AnalogType),
                                            analogTypeItems[3],
                                            true);

                                        m_lblAnalog2.Text = SilverIon.Resources.Strings.PTZ_FOCUS;
                                        m_lblMaxAnalog2Speed.Text = SilverIon.Resources.Strings.PTZ_FOCUS;

                                        AnalogInfo analogInfo = new AnalogInfo()
                                        {
                                            AnalogType = analogType2,
                                            Index = 2
                                        };
                                        // Index 2 sends the analog handlers to
                                        // m_SliderCurrentAnalog2Speed.
                                        m_btnAnalog2HighDirection.Tag = analogInfo;
                                        m_btnAnalog2LowDirection.Tag = analogInfo;
                                    }
                                }
                            }

                        }

                        // check to see if PTZ config has been retrieved
                        if (protocol == null || String.Compare("none", protocol, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // Reduced mode marks inputs whose ptz section exists but whose
                            // protocol is missing or "none" in any letter case.
                            this.m_VideoInputsPtzReducedMode[componentName] = true;

                            // Set by any earlier videoinput with one of the listed sensor types;
                            // it is not reset per input, so later inputs inherit it.
                            if (kalatelCheck)
                            {
                                m_VideoInputsPtzPresentCount[componentName] = 8;
                            }
                        }
                        else
                        {
                            this.m_VideoInputsPtzReducedMode[componentName] = false;
                        }
                    }

                    // get aux info
                    if (paramList.HasComponent("ptz"))
                    {
                        // InitializeAuxControls reads the global configuration for
                        // m_CurrentVideoInput, not this result. It runs once per video input in
                        // the loop whenever a ptz component is present.
                        InitializeAuxControls();
                    }
                }
            }
        }

        /// <summary>
        /// Stores the custom command list only for an OK result of the expected type; otherwise the
        /// previous list stays. RefreshUi still runs either way and rebuilds the panels from
        /// whatever list is held.
        /// </summary>
        private void IO_QueryPtzCustomCommandsResult(IonAPIResult result)
        {
            IonAPIResult_QueryCommands commands = result as IonAPIResult_QueryCommands;
            if (commands != null && commands.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                m_Commands = commands.Commands;
            }

            // RefreshUi can throw while custom panels are built; errors are shown in a message box
            // so the event source is not broken.
            try
            {
                RefreshUi();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Same flow for custom queries. The two results can arrive in either order, and each one
        /// rebuilds both the command and the query panels.
        /// </summary>
        private void IO_QueryPtzCustomQueriesResult(IonAPIResult result)
        {
            IonAPIResult_QueryQueries queries = result as IonAPIResult_QueryQueries;
            if (queries != null && queries.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                m_Queries = queries.Queries;
            }

            try
            {
                RefreshUi();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Scans the health items in order and shows the banner for the first PTZ error found,
        /// choosing its text by error id. A null sysInfo or an empty list leaves the banner as it
        /// is.
        /// </summary>
        private void System_SysInfoReceived(SysInfoPart_Info sysInfo)
        {
            if (sysInfo != null)
            {
                foreach (SysInfoPart_HealthCheck_Info item in sysInfo.HealthCheckList)
                {
                    // Attribute("id") is dereferenced without a null check, so an error element
                    // without an id throws here.
                    if (item.Error != null && String.Compare(item.Error.Attribute("id").Value, "ptz_no_response", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Both error ids set the text each time because the two errors share one
                        // banner.
                        x_PtzNotConnectedTextBlock.Text = SilverIon.Resources.Strings.PTZ_NOT_CONNECTED;
                        m_PtzNotConnectedGrid.Visibility = Visibility.Visible;
                        return;
                    }
                    else if (item.Error != null && String.Compare(item.Error.Attribute("id").Value, "ptz_faulty", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        x_PtzNotConnectedTextBlock.Text = SilverIon.Resources.Strings.HEALTHCHECK_ERROR_PTZ_FAULTY;
                        m_PtzNotConnectedGrid.Visibility = Visibility.Visible;
                        return;
                    }
                    else
                    {
                        // A health item with no PTZ error hides the banner, but a later PTZ error
                        // in the list shows it again and stops the scan.
                        m_PtzNotConnectedGrid.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the input first, since preset, aux and refresh logic all read m_CurrentVideoInput;
        /// custom command and query lists arrive later via result events.
        /// </summary>
        public void VideoInputChanged(string videoInput)
        {
            m_CurrentVideoInput = videoInput;

            try
            {
                // Preset and aux lists depend on the current input, so they are rebuilt before
                // RefreshUi applies visibility. An exception stops the remaining steps, including
                // the custom requests, and is shown in a message box.
                InitializePresetControls();
                InitializeAuxControls();

                RefreshUi();
                // Commands and queries are requested after the refresh, so panels built by that
                // refresh still use the previous input's lists until the results arrive and
                // trigger another RefreshUi.
                UIController.GetInstance().IO.QueryPtzCustomCommands(m_CurrentVideoInput);
                UIController.GetInstance().IO.QueryPtzCustomQueries(m_CurrentVideoInput);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// ScriptableMember exposes this to page script so the joystick page can drive the camera.
        /// </summary>
        [ScriptableMember]
        public void JoystickPTZ(string x, string y, string z)
        {
            // While a move or zoom button is held, joystick input is ignored so the two sources do
            // not send conflicting commands.
            if (m_IsButtonPressed)
            {
                return;
            }

            // Convert.ToDecimal parses with the current culture and throws on empty or non-numeric
            // text; nothing in this method catches it.
            decimal dx = Convert.ToDecimal(x);
            decimal dy = Convert.ToDecimal(y);
            decimal dz = Convert.ToDecimal(z);

            // Joystick axes arrive as 0..65535 strings with 32768 as centre; this maps each axis
            // to -100..100 percent. Example: x = 49152 gives (49152-32768)/32768*100 = 50; x = 0
            // gives -100; x = 65535 gives 100 after rounding.
            int newPanSpeed = (int)Math.Round((dx - 32768M) / (32768M) * 100);
            int newTiltSpeed = (int)Math.Round((dy - 32768M) / (32768M) * 100);
            int newZoomSpeed = (int)Math.Round((dz - 32768M) / (32768M) * 100);

            // Each axis has a dead zone: values from -3 to 3 percent count as centred. Example: x
            // = 33800 gives 1032/32768*100 = 3.15, rounded to 3, so the axis is centred. x = 34000
            // gives 3.76, rounded to 4, so rightstart is set.
            PtzMoveCommand newMovingCommand = PtzMoveCommand.none;
            PtzZoomCommand newZoomingCommand = PtzZoomCommand.none;

            // determine pan command
            if (newPanSpeed > 3)
            {
                newMovingCommand |= PtzMoveCommand.rightstart;
                // Clearing the none bit after OR-ing a direction keeps none only when no direction
                // was chosen; here the else branches also set stop bits, so none is always
                // cleared.
                newMovingCommand &= ~PtzMoveCommand.none;
            }
            else if (newPanSpeed < -3)
            {
                newMovingCommand |= PtzMoveCommand.leftstart;
                newMovingCommand &= ~PtzMoveCommand.none;
            }
            else
            {
                newMovingCommand |= PtzMoveCommand.leftstop | PtzMoveCommand.rightstop;
                newMovingCommand &= ~PtzMoveCommand.none;
            }

            // determine tilt command
            if (newTiltSpeed > 3)
            {
                // A y value above centre maps to downstart and one below centre to upstart.
                newMovingCommand |= PtzMoveCommand.downstart;
                newMovingCommand &= ~PtzMoveCommand.none;
            }
            else if (newTiltSpeed < -3)
            {
                newMovingCommand |= PtzMoveCommand.upstart;
                newMovingCommand &= ~PtzMoveCommand.none;
            }
            else
            {
                newMovingCommand |= PtzMoveCommand.upstop | PtzMoveCommand.downstop;
                newMovingCommand &= ~PtzMoveCommand.none;
            }

            // determine zoom command
            if (newZoomSpeed > 3)
            {
                // Positive z zooms in and negative z zooms out. m_Zoom is updated so the timer
                // tick and the zoom button-up checks see the joystick's direction.
                newZoomingCommand |= PtzZoomCommand.instart;
                m_Zoom = 1;
                newZoomingCommand &= ~PtzZoomCommand.none;
            }
            else if (newZoomSpeed < -3)
            {
                newZoomingCommand |= PtzZoomCommand.outstart;
                newZoomingCommand &= ~PtzZoomCommand.none;
                m_Zoom = -1;
            }
            else
            {
                newZoomingCommand |= PtzZoomCommand.instop | PtzZoomCommand.outstop;
                newZoomingCommand &= ~PtzZoomCommand.none;
                m_Zoom = 0;
            }

            // Temporary fix: a command that carries the down, left, right and up stop flags
            // together is not sent.
            if (((int)newMovingCommand & (int)PtzMoveCommand.downstop) > 0 &&
                ((int)newMovingCommand & (int)PtzMoveCommand.leftstop) > 0 &&
                ((int)newMovingCommand & (int)PtzMoveCommand.rightstop) > 0 &&
                ((int)newMovingCommand & (int)PtzMoveCommand.upstop) > 0)
            {
                // With both axes centred the flags become none, which the locked section below
                // treats as a stop request.
                newMovingCommand = PtzMoveCommand.none;
            }

            lock (m_LockObject)
            {
                bool sendNewMoveCommand = false;

                // Send the stop command every time to clear the move command in the e100
                // work around for a bug in the e100's PTZ
                if (((int)newMovingCommand & (int)PtzMoveCommand.none) > 0)
                {
                    // determine the direction is changed between the previous command
                    // and the current command
                    if (m_Moving != newMovingCommand)
                    {
                        // Example: after rightstart, centring the stick gives none, which differs
                        // from m_Moving, so PtzMoveControl is sent with none and speeds of at most
                        // 3. Later centred calls match none and send nothing.
                        sendNewMoveCommand = true;
                    }
                }
                else
                {
                    // Moving commands are throttled to one every 250 ms; an early return here also
                    // skips the zoom update and the text refresh below.
                    TimeSpan elapsedTime = DateTime.Now.Subtract(m_LastSendCommandTime);
                    if (elapsedTime.TotalMilliseconds < 250)
                    {
                        return;
                    }

                    // determine the direction is changed between the previous command
                    // and the current command
                    // or speed difference is more than 1%
                    if (m_Moving != newMovingCommand)
                    {
                        // Example: pan 50 followed by 51 sends nothing, while pan 50 followed by
                        // 53 resends the same flags with the new speed.
                        sendNewMoveCommand = true;
                    }
                    else if (Math.Abs(m_LastPanSpeed - newPanSpeed) > 1 || Math.Abs(m_LastTiltSpeed - newTiltSpeed) > 1)
                    {
                        sendNewMoveCommand = true;
                    }
                }

                if (sendNewMoveCommand)
                {
                    // stop the previous move
                    m_Moving = newMovingCommand;
                    m_LastTiltSpeed = newTiltSpeed;
                    m_LastPanSpeed = newPanSpeed;
                    // Direction is carried by the flags, so speeds are sent as magnitudes: pan -50
                    // becomes leftstart with speed 50.
                    UIController.GetInstance().IO.PtzMoveControl(
                            m_CurrentVideoInput,
                            m_Moving,
                            Math.Abs(newPanSpeed),
                            Math.Abs(newTiltSpeed));
                }

                bool sendNewZoomCommand = false;
                // The zoom value always has stop or start bits set, so it never equals none; a
                // repeated identical command is suppressed by the equality check instead.
                if (newZoomingCommand != PtzZoomCommand.none)
                {
                    // Example: zoom 20 followed by 21 sends nothing, and 20 followed by 23
                    // resends. A change from in to stop is sent at once.
                    if (m_Zooming != newZoomingCommand)
                    {
                        sendNewZoomCommand = true;
                    }
                    else if (Math.Abs(m_LastZoomSpeed - newZoomSpeed) > 1)
                    {
                        sendNewZoomCommand = true;
                    }
                }

                if (sendNewZoomCommand)
                {
                    m_Zooming = newZoomingCommand;
                    m_LastZoomSpeed = newZoomSpeed;

                    // Zoom has no throttle of its own; it is skipped only when the move path
                    // returned early.
                    UIController.GetInstance().IO.PtzZoomControl(m_CurrentVideoInput,
                            newZoomingCommand,
                            Math.Abs(newZoomSpeed));
                }
            }

            // Values within plus or minus 2 percent display as 0, hiding stick jitter in the
            // readout.
            m_JoystickDetected.Text = string.Format("Pan:{0}% Tilt:{1}% Zoom:{2}%",
                Math.Abs(newPanSpeed) > 2 ? newPanSpeed : 0,
                Math.Abs(newTiltSpeed) > 2 ? newTiltSpeed : 0,
                Math.Abs(newZoomSpeed) > 2 ? newZoomSpeed : 0);

            // The throttle timestamp updates only when the 250 ms check did not return early.
            m_LastSendCommandTime = DateTime.Now;
        }

        /// <summary>
        /// Recomputes visibility, layout, preset button state and custom panels from the stored
        /// state for m_CurrentVideoInput. The blocks run in order and later ones override earlier
        /// ones: reduced mode can hide sections the board block showed, the protocol loop can hide
        /// other commands, and bypasspresetcreation can hide preset buttons.
        /// </summary>
        private void RefreshUi()
        {
            bool hideMoveControls = false;

            if (m_VideoInputsPtz.ContainsKey(m_CurrentVideoInput))
            {
                // When PTZ is enabled for a User role, neither branch changes IsEnabled or
                // Visibility, so the control keeps its previous state.
                if (m_VideoInputsPtz[m_CurrentVideoInput])
                {
                    // User role never enables or shows the control, even when PTZ is enabled for
                    // the input.
                    if (UIController_Security.AccessLevel != IonAPIConstants.SECURITY_ROLE.User)
                    {
                        this.IsEnabled = true;
                        this.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    this.IsEnabled = false;
                    this.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                this.Visibility = Visibility.Collapsed;
                this.IsEnabled = false;
            }

            // Board and product decide which lens controls exist. The listed compact products drop
            // the iris controls, and one of them also drops focus, presets and tours.
            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)
            {
                if (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML ||
                        IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE ||
                        IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12)
                {
                    m_IrisControlGrid.Visibility = Visibility.Collapsed;
                    m_ptzZoomSpeedSection.Visibility = Visibility.Visible;

                    if (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML ||
                        IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12)
                    {
                        m_FocusControlGrid.Visibility = Visibility.Visible;
                        m_AutoGrd.Visibility = Visibility.Visible;
                        m_ptzPresetTour.Visibility = Visibility.Visible;
                        m_ptzPresetsSection.Visibility = Visibility.Visible;
                        // The second zoom-speed row holds focus speed; height 0 hides it on
                        // products without focus control.
                        m_ZoomSpeedControlGrid.RowDefinitions[1].Height = new GridLength(25);
                    }
                    else if (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE)
                    {
                        m_FocusControlGrid.Visibility = Visibility.Collapsed;
                        m_AutoGrd.Visibility = Visibility.Collapsed;
                        m_ptzPresetTour.Visibility = Visibility.Collapsed;
                        m_ptzPresetsSection.Visibility = Visibility.Collapsed;
                        m_ZoomSpeedControlGrid.RowDefinitions[1].Height = new GridLength(0);
                    }
                }
                else
                {
                    m_IrisControlGrid.Visibility = Visibility.Visible;
                    m_FocusControlGrid.Visibility = Visibility.Visible;
                    m_ptzZoomSpeedSection.Visibility = Visibility.Visible;
                    m_AutoGrd.Visibility = Visibility.Visible;
                    m_ptzPresetTour.Visibility = Visibility.Visible;
                    m_ptzPresetsSection.Visibility = Visibility.Visible;
                    
                    // When analog channels are configured, the analog section and its speed
                    // section replace the lens section and the zoom speed section.
                    if (m_AnalogSupported)
                    {
                        m_ptzAnalogSection.Visibility = Visibility.Visible;

                        m_ptzLenSection.Visibility = Visibility.Collapsed;
                        m_ptzZoomSpeedSection.Visibility = Visibility.Collapsed;
                        m_ptzAnalogSpeedSection.Visibility = Visibility.Visible;
                    }
                }
            }
            else
            {
                m_IrisControlGrid.Visibility = Visibility.Visible;
                m_FocusControlGrid.Visibility = Visibility.Visible;
                m_ptzZoomSpeedSection.Visibility = Visibility.Visible;
                m_AutoGrd.Visibility = Visibility.Visible;
                m_ptzPresetTour.Visibility = Visibility.Visible;
                m_ptzPresetsSection.Visibility = Visibility.Visible;

                if (m_AnalogSupported)
                {
                    m_ptzAnalogSection.Visibility = Visibility.Visible;

                    m_ptzLenSection.Visibility = Visibility.Collapsed;
                    m_ptzZoomSpeedSection.Visibility = Visibility.Collapsed;
                    m_ptzAnalogSpeedSection.Visibility = Visibility.Visible;
                }
            }

            // This product hides the direction pad, joystick and speed controls but keeps the left
            // column for other content.
            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI
                    && IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE)
            {
                hideMoveControls = true;
            }

            if (m_VideoInputsKalatelPtz.ContainsKey(m_CurrentVideoInput))
            {
                if (m_VideoInputsKalatelPtz[m_CurrentVideoInput])
                {
                    m_ptzKalatelKeypad.Visibility = Visibility.Visible;
                }
                else
                {
                    m_ptzKalatelKeypad.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                m_ptzKalatelKeypad.Visibility = Visibility.Collapsed;
            }

            bool reducedMode = false;

            if (m_VideoInputsPtzReducedMode.ContainsKey(m_CurrentVideoInput) &&
                m_VideoInputsPtzReducedMode[m_CurrentVideoInput])
            {
                reducedMode = true;
            }

            // Reduced mode collapses the left column to width 0 and halves the total width to 250.
            if (reducedMode)
            {
                m_PtzMovePannel.Visibility = Visibility.Collapsed;
                m_ptzSpeedSection.Visibility = Visibility.Collapsed;
                m_ptzOhterCommandsSection.Visibility = Visibility.Collapsed;

                LayoutRoot.ColumnDefinitions[0].Width = new GridLength(0);
                LayoutRoot.Width = 250;

                // On the listed board types, reduced mode also removes the zoom speed, lens,
                // preset and other-command sections.
                if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100 ||
                    IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100HD ||
                    IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E400 ||
                        IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_R100)
                {
                    m_ptzZoomSpeedSection.Visibility = Visibility.Collapsed;
                    m_ptzLenSection.Visibility = Visibility.Collapsed;
                    m_ptzPresetsSection.Visibility = Visibility.Collapsed;
                    m_ptzOhterCommandsSection.Visibility = Visibility.Collapsed;
                }
            }
            else if (hideMoveControls)
            {
                // The move panel stays visible so custom command panels added to it still show,
                // while the direction grid and both joystick grids are hidden.
                m_PtzMovePannel.Visibility = Visibility.Visible;
                m_PtzControlGrid.Visibility = Visibility.Collapsed;
                m_JoystickInfoGrid.Visibility = Visibility.Collapsed;
                m_NavigateJoystickGrid.Visibility = Visibility.Collapsed;
                m_ptzSpeedSection.Visibility = Visibility.Collapsed;
                m_ptzOhterCommandsSection.Visibility = Visibility.Collapsed;

                LayoutRoot.ColumnDefinitions[0].Width = new GridLength(250);
                LayoutRoot.Width = 500;
            }
            else
            {
                // The full layout shows both joystick grids, whatever App.IsJoystickSupported
                // chose in the constructor.
                m_PtzMovePannel.Visibility = Visibility.Visible;
                m_PtzControlGrid.Visibility = Visibility.Visible;
                m_JoystickInfoGrid.Visibility = Visibility.Visible;
                m_NavigateJoystickGrid.Visibility = Visibility.Visible;
                m_ptzSpeedSection.Visibility = Visibility.Visible;
                m_ptzOhterCommandsSection.Visibility = Visibility.Visible;

                LayoutRoot.ColumnDefinitions[0].Width = new GridLength(250);
                LayoutRoot.Width = 500;
            }

            // Set Disabled if preset number is invalid
            bool enabled = true;
            if (m_HighestProgPresetId.ContainsKey(m_CurrentVideoInput))
            {
                // Preset editing buttons are disabled when the selected row index exceeds the
                // highest programmable id for this input.
                if (m_cboPresets.SelectedIndex > m_HighestProgPresetId[m_CurrentVideoInput])
                {
                    enabled = false;
                }
            }

            if (enabled)
            {
                m_btnSetPreset.IsEnabled = true;
                m_btnClearPreset.IsEnabled = true;
                m_btnSetHomePosition.IsEnabled = true;
            }
            else
            {
                m_btnSetPreset.IsEnabled = false;
                m_btnClearPreset.IsEnabled = false;
                m_btnSetHomePosition.IsEnabled = false;
            }

            // Commands Stuff
            List<PtzControlCustom> oldCommandsTabs = new List<PtzControlCustom>(m_Commands_Tab.Values);
            // Old panels are removed through the references kept in m_Commands_Tab, and every call
            // rebuilds them from scratch. Any state held inside a custom panel is lost each time
            // RefreshUi runs, including on every preset selection change.
            for (int idx = 0; idx < oldCommandsTabs.Count; idx++)
            {
                m_PtzMovePannel.Children.Remove(oldCommandsTabs[idx]);
            }

            m_Commands_Tab.Clear();

            if (m_Commands.Count > 0)
            {
                List<string> commandsTabsNames = new List<string>(m_Commands.Keys);
                for (int idx = 0; idx < commandsTabsNames.Count; idx++)
                {
                    // One panel per tab name, built for the current input. It is added to
                    // m_PtzMovePannel and recorded under the same key so the next call can remove
                    // it.
                    PtzControlCustom customCommands = new PtzControlCustomCommands(m_CurrentVideoInput, m_Commands[commandsTabsNames[idx]]);
                    customCommands.Visibility = Visibility.Visible;
                    m_PtzMovePannel.Children.Add(customCommands);
                    m_Commands_Tab.Add(commandsTabsNames[idx], customCommands);
                }
            }

            // Queries Stuff
            List<PtzControlCustom> oldQueriesTabs = new List<PtzControlCustom>(m_Queries_Tab.Values);
            for (int idx = 0; idx < oldQueriesTabs.Count; idx++)
            {
                m_PtzMovePannel.Children.Remove(oldQueriesTabs[idx]);
            }

            m_Queries_Tab.Clear();

            if (m_Queries.Count > 0)
            {
                List<string> queriesTabsNames = new List<string>(m_Queries.Keys);
                for (int idx = 0; idx < queriesTabsNames.Count; idx++)
                {
                    // Query panels are appended after the command panels, so they come later in
                    // m_PtzMovePannel's child order. Unlike the command panels, their Visibility
                    // is not set here.
                    PtzControlCustom customQueries = new PtzControlCustomQueries(m_CurrentVideoInput,
                        m_Queries[queriesTabsNames[idx]]);

                    m_PtzMovePannel.Children.Add(customQueries);
                    m_Queries_Tab.Add(queriesTabsNames[idx], customQueries);
                }
            }

            // other commands
            // check to see if the controlprotocol is set to rvision
            IonAPIAttribute attr1;
            // Any videoinput using rvision hides the other-commands section, even when the current
            // input uses another protocol.
            foreach (string nm in IonAPIConfiguration.ComponentNames("videoinput_", true))
            {
                // Attribute names take the form "<input>.ptz.controlprotocol"; an input without
                // that attribute is skipped.
                attr1 = IonAPIConfiguration.Attribute(nm + ".ptz.controlprotocol");
                if (attr1 != null)
                {
                    if (attr1.Value == "rvision")
                    {
                        m_ptzOhterCommandsSection.Visibility = Visibility.Collapsed;
                    }
                }
            }

            // set/clear preset commands
            attr1 = IonAPIConfiguration.Attribute(m_CurrentVideoInput + ".ptz.bypasspresetcreation");
            // bypasspresetcreation hides set, clear and home-set buttons;
            // RefreshPresetsSelectionControl applies the same rule.
            if (attr1 != null && Convert.ToBoolean(attr1.Value))
            {
                // Only visibility changes here; IsEnabled was already set above from the preset id
                // check.
                m_btnSetPreset.Visibility = Visibility.Collapsed;
                m_btnClearPreset.Visibility = Visibility.Collapsed;
                m_btnSetHomePosition.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The press starts far focus at the slider speed. Convert.ToInt32 on the double slider
        /// value rounds to the nearest integer with ties to even, so 2.5 sends 2.
        /// </summary>
        private void m_btnFocusFar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_Focus = -1;
            UIController.GetInstance().IO.PtzFocusControl(m_CurrentVideoInput,
                PtzFocusCommand.farstart,
                Convert.ToInt32(m_SliderCurrentFocusSpeed.Value));
        }

        /// <summary>
        /// The stop is sent only when far focus is the active press. m_Focus returns to 0 so the
        /// leave handler sends nothing more.
        /// </summary>
        private void m_btnFocusFar_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (m_Focus == -1)
            {
                UIController.GetInstance().IO.PtzFocusControl(m_CurrentVideoInput,
                        PtzFocusCommand.farstop,
                        Convert.ToInt32(m_SliderCurrentFocusSpeed.Value));
                m_Focus = 0;
            }
        }

        private void m_btnFocusNear_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_Focus = 1;
            UIController.GetInstance().IO.PtzFocusControl(m_CurrentVideoInput,
                PtzFocusCommand.nearstart,
                Convert.ToInt32(m_SliderCurrentFocusSpeed.Value));
        }

        private void m_btnFocusNear_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (m_Focus == 1)
            {
                UIController.GetInstance().IO.PtzFocusControl(m_CurrentVideoInput,
                        PtzFocusCommand.nearstop,
                        Convert.ToInt32(m_SliderCurrentFocusSpeed.Value));
                m_Focus = 0;
            }
        }

        /// <summary>
        /// Leave sends the stop when the pointer exits while focus is still running; the later
        /// button-up then finds 0 and sends nothing.
        /// </summary>
        private void m_btnFocus_MouseLeave(object sender, MouseEventArgs e)
        {
            if (m_Focus != 0)
            {
                // Focus far sets -1 and near sets 1, so a positive value needs nearstop and a
                // negative one farstop.
                PtzFocusCommand ptzCmd = (m_Focus > 0) ? PtzFocusCommand.nearstop : PtzFocusCommand.farstop;
                UIController.GetInstance().IO.PtzFocusControl(m_CurrentVideoInput,
                        ptzCmd,
                        Convert.ToInt32(m_SliderCurrentFocusSpeed.Value));
                m_Focus = 0;
            }
        }

        /// <summary>
        /// Auto focus on and off are single commands; no state is kept for them here.
        /// </summary>
        private void m_btnFocusAutoOn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIController.GetInstance().IO.PtzFocusAutoOn(m_CurrentVideoInput);
        }

        private void m_btnFocusAutoOff_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIController.GetInstance().IO.PtzFocusAutoOff(m_CurrentVideoInput);
        }

        private void m_btnIrisAutoOn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            UIController.GetInstance().IO.PtzIrisAutoOn(m_CurrentVideoInput);
        }

        private void m_btnIrisAutoOff_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIController.GetInstance().IO.PtzIrisAutoOff(m_CurrentVideoInput);
        }

        /// <summary>
        /// Sets m_IsButtonPressed under the same lock JoystickPTZ takes, so the joystick cannot
        /// send a competing zoom while the button is held. StartMove then runs the keep-alive
        /// timer.
        /// </summary>
        private void m_btnZoomIn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                m_IsButtonPressed = true;
                m_Zoom = 1;
                UIController.GetInstance().IO.PtzZoomControl(m_CurrentVideoInput,
                    PtzZoomCommand.instart,
                    Convert.ToInt32(m_SliderCurrentZoomSpeed.Value));

                StartMove();
            }
        }

        /// <summary>
        /// m_IsButtonPressed is cleared even when no stop is needed, for example after the leave
        /// handler has already stopped zoom.
        /// </summary>
        private void m_btnZoomIn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                if (m_Zoom == 1)
                {
                    UIController.GetInstance().IO.PtzZoomControl(m_CurrentVideoInput,
                            PtzZoomCommand.instop,
                            Convert.ToInt32(m_SliderCurrentZoomSpeed.Value));
                    m_Zoom = 0;

                    StopMove();
                }

                m_IsButtonPressed = false;
            }
        }

        private void m_btnZoomOut_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                m_IsButtonPressed = true;
                m_Zoom = -1;
                UIController.GetInstance().IO.PtzZoomControl(m_CurrentVideoInput,
                        PtzZoomCommand.outstart,
                        Convert.ToInt32(m_SliderCurrentZoomSpeed.Value));

                StartMove();
            }
        }

        private void m_btnZoomOut_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                if (m_Zoom == -1)
                {
                    UIController.GetInstance().IO.PtzZoomControl(m_CurrentVideoInput,
                            PtzZoomCommand.outstop,
                            Convert.ToInt32(m_SliderCurrentZoomSpeed.Value));
                    m_Zoom = 0;

                    StopMove();
                }

                m_IsButtonPressed = false;
            }
        }

        /// <summary>
        /// Runs without m_LockObject and leaves m_IsButtonPressed untouched, so joystick input
        /// stays ignored until the button-up handler clears the flag.
        /// </summary>
        private void m_btnZoom_MouseLeave(object sender, MouseEventArgs e)
        {
            if (m_Zoom != 0)
            {
                // The leave stop is sent with speed 0, unlike the button-up path, which sends the
                // slider speed.
                PtzZoomCommand ptzCmd = m_Zoom > 0 ? PtzZoomCommand.instop : PtzZoomCommand.outstop;
                UIController.GetInstance().IO.PtzZoomControl(m_CurrentVideoInput,
                        ptzCmd,
                        0);
                m_Zoom = 0;

                StopMove();
            }
        }

        /// <summary>
        /// Iris commands carry no speed and do not start the keep-alive timer.
        /// </summary>
        private void m_btnIrisOpen_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_Iris = 1;
            UIController.GetInstance().IO.PtzIrisControl(m_CurrentVideoInput,
                PtzIrisCommand.openstart);
        }

        private void m_btnIrisOpen_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (m_Iris == 1)
            {
                UIController.GetInstance().IO.PtzIrisControl(m_CurrentVideoInput,
                        PtzIrisCommand.openstop);
                m_Iris = 0;
            }
        }

        private void m_btnIrisClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_Iris = -1;
            UIController.GetInstance().IO.PtzIrisControl(m_CurrentVideoInput,
                PtzIrisCommand.closestart);
        }

        private void m_btnIrisClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (m_Iris == -1)
            {
                UIController.GetInstance().IO.PtzIrisControl(m_CurrentVideoInput,
                        PtzIrisCommand.closestop);
                m_Iris = 0;
            }
        }

        private void m_btnIris_MouseLeave(object sender, MouseEventArgs e)
        {
            if (m_Iris != 0)
            {
                // Iris open sets 1 and close sets -1, so a positive value needs openstop and a
                // negative one closestop.
                PtzIrisCommand ptzCmd = (m_Iris > 0) ? PtzIrisCommand.openstop : PtzIrisCommand.closestop;
                UIController.GetInstance().IO.PtzIrisControl(m_CurrentVideoInput,
                        ptzCmd);
                m_Iris = 0;
            }
        }

        /// <summary>
        /// Menu open and close are single commands with no state kept here.
        /// </summary>
        private void m_btnOpenPtzMenu_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzMenuControl(m_CurrentVideoInput, PtzMenuCommand.open);
        }

        private void m_btnClosePtzMenu_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzMenuControl(m_CurrentVideoInput, PtzMenuCommand.close);
        }

        /// <summary>
        /// Pan and tilt speeds both come from their sliders. Mouse capture is taken after the lock
        /// is released, so this button keeps receiving mouse input and its button-up arrives even
        /// if the pointer moves off it.
        /// </summary>
        private void m_btnPanLeftTiltUp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                m_IsButtonPressed = true;
                m_Moving = PtzMoveCommand.leftstart | PtzMoveCommand.upstart;
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    m_Moving,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));

                StartMove();
            }
            (sender as UIElement).CaptureMouse();
        }

        private void m_btnPanLeftTiltUp_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).ReleaseMouseCapture();
            lock (m_LockObject)
            {
                // The stop is sent only if the current command is still the one this button
                // started; a joystick or other button may have replaced it.
                if (m_Moving == (PtzMoveCommand.leftstart | PtzMoveCommand.upstart))
                {
                    // Each stop flag sits one bit above its start flag, so shifting left by one
                    // turns any start combination, including diagonals, into the matching stop
                    // combination.
                    PtzMoveCommand ptzCmd = (PtzMoveCommand)((int)m_Moving << 1);
                    UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                             ptzCmd,
                             Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                             Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
                    // Resetting to none stops the timer tick from resending the start, and
                    // StopMove then halts the timer itself.
                    m_Moving = PtzMoveCommand.none;
                    StopMove();
                }
                m_IsButtonPressed = false;
            }
        }

        /// <summary>
        /// Same press pattern as the diagonal buttons but with leftstart alone; the matching
        /// release turns it into leftstop with the one-bit shift.
        /// </summary>
        private void m_btnPanLeft_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                m_IsButtonPressed = true;
                m_Moving = PtzMoveCommand.leftstart;
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    m_Moving,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));

                StartMove();
            }
            (sender as UIElement).CaptureMouse();
        }

        private void m_btnPanLeft_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).ReleaseMouseCapture();
            lock (m_LockObject)
            {
                if (m_Moving == PtzMoveCommand.leftstart)
                {
                    PtzMoveCommand ptzCmd = (PtzMoveCommand)((int)m_Moving << 1);
                    UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                        ptzCmd,
                        Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                        Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
                    m_Moving = PtzMoveCommand.none;
                    StopMove();
                }
                m_IsButtonPressed = false;
            }
        }

        private void m_btnPanLeftTiltDown_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                m_IsButtonPressed = true;
                m_Moving = PtzMoveCommand.leftstart | PtzMoveCommand.downstart;
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    m_Moving,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));

                StartMove();
            }
            (sender as UIElement).CaptureMouse();
        }

        private void m_btnPanLeftTiltDown_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).ReleaseMouseCapture();
            lock (m_LockObject)
            {
                if (m_Moving == (PtzMoveCommand.leftstart | PtzMoveCommand.downstart))
                {
                    PtzMoveCommand ptzCmd = (PtzMoveCommand)((int)m_Moving << 1);
                    UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                         ptzCmd,
                         Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                         Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
                    m_Moving = PtzMoveCommand.none;
                    StopMove();
                }
                m_IsButtonPressed = false;
            }
        }

        /// <summary>
        /// Same pattern with downstart alone; pressing a second direction button replaces m_Moving,
        /// so the first button's release then sends no stop.
        /// </summary>
        private void m_btnTiltDown_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                m_IsButtonPressed = true;
                m_Moving = PtzMoveCommand.downstart;
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    m_Moving,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));

                StartMove();
            }
            (sender as UIElement).CaptureMouse();
        }

        private void m_btnTiltDown_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).ReleaseMouseCapture();
            lock (m_LockObject)
            {
                if (m_Moving == PtzMoveCommand.downstart)
                {
                    PtzMoveCommand ptzCmd = (PtzMoveCommand)((int)m_Moving << 1);
                    UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                        ptzCmd,
                        Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                        Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
                    m_Moving = PtzMoveCommand.none;
                    StopMove();
                }
                m_IsButtonPressed = false;
            }
        }

        private void m_btnPanRightTiltDown_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                m_IsButtonPressed = true;
                m_Moving = PtzMoveCommand.rightstart | PtzMoveCommand.downstart;
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    m_Moving,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));

                StartMove();
            }
            (sender as UIElement).CaptureMouse();
        }

        private void m_btnPanRightTiltDown_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).ReleaseMouseCapture();
            lock (m_LockObject)
            {
                if (m_Moving == (PtzMoveCommand.rightstart | PtzMoveCommand.downstart))
                {
                    PtzMoveCommand ptzCmd = (PtzMoveCommand)((int)m_Moving << 1);
                    UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                         ptzCmd,
                         Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                         Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
                    m_Moving = PtzMoveCommand.none;
                    StopMove();
                }
                m_IsButtonPressed = false;
            }
        }

        /// <summary>
        /// Same pattern with rightstart alone.
        /// </summary>
        private void m_btnPanRight_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                m_IsButtonPressed = true;
                m_Moving = PtzMoveCommand.rightstart;
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    m_Moving,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));

                StartMove();
            }
            (sender as UIElement).CaptureMouse();
        }

        private void m_btnPanRight_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).ReleaseMouseCapture();
            lock (m_LockObject)
            {
                if (m_Moving == PtzMoveCommand.rightstart)
                {
                    PtzMoveCommand ptzCmd = (PtzMoveCommand)((int)m_Moving << 1);
                    UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                        ptzCmd,
                        Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                        Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
                    m_Moving = PtzMoveCommand.none;
                    StopMove();
                }
                m_IsButtonPressed = false;
            }
        }

        private void m_btnPanRightTiltUp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                m_IsButtonPressed = true;
                m_Moving = PtzMoveCommand.rightstart | PtzMoveCommand.upstart;
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    m_Moving,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));

                StartMove();
            }
            (sender as UIElement).CaptureMouse();
        }

        private void m_btnPanRightTiltUp_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).ReleaseMouseCapture();
            lock (m_LockObject)
            {
                if (m_Moving == (PtzMoveCommand.rightstart | PtzMoveCommand.upstart))
                {
                    PtzMoveCommand ptzCmd = (PtzMoveCommand)((int)m_Moving << 1);
                    UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                         ptzCmd,
                         Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                         Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
                    m_Moving = PtzMoveCommand.none;
                    StopMove();
                }
                m_IsButtonPressed = false;
            }
        }

        /// <summary>
        /// Same pattern with upstart alone, which completes the eight direction buttons sharing one
        /// m_Moving value.
        /// </summary>
        private void m_btnTiltUp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lock (m_LockObject)
            {
                m_IsButtonPressed = true;
                m_Moving = PtzMoveCommand.upstart;
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    m_Moving,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));

                StartMove();
            }
            (sender as UIElement).CaptureMouse();
        }

        private void m_btnTiltUp_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).ReleaseMouseCapture();
            lock (m_LockObject)
            {
                if (m_Moving == PtzMoveCommand.upstart)
                {
                    PtzMoveCommand ptzCmd = (PtzMoveCommand)((int)m_Moving << 1);
                    UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                        ptzCmd,
                        Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                        Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
                    m_Moving = PtzMoveCommand.none;
                    StopMove();
                }
                m_IsButtonPressed = false;
            }
        }

        /// <summary>
        /// Leave does not clear m_IsButtonPressed. The button-up handler still runs later, finds
        /// m_Moving set to none and only clears the flag.
        /// </summary>
        private void m_btnAll_MouseLeave(object sender, MouseEventArgs e)
        {
            if (m_Moving != PtzMoveCommand.none)
            {
                // Shared by all direction buttons: leaving while a move is active sends the
                // shifted stop for whatever move is current.
                PtzMoveCommand ptzCmd = (PtzMoveCommand)((int)m_Moving << 1);
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    ptzCmd,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
                m_Moving = PtzMoveCommand.none;

                StopMove();
            }
        }

        /// <summary>
        /// Each keypad button sends one fixed keypad command for the current input and keeps no
        /// state; the keypad shows only for inputs using the keypad protocol.
        /// </summary>
        private void m_btnKeypadSeq_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.sequence);
        }

        private void m_btnKeypadSet_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.set);
        }

        private void m_btnKeypadClear_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.clear);
        }

        private void m_btnKeypad1_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.one);
        }

        private void m_btnKeypad2_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.two);
        }

        private void m_btnKeypad3_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.three);
        }

        private void m_btnKeypad4_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.four);
        }

        private void m_btnKeypad5_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.five);
        }

        private void m_btnKeypad6_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.six);
        }

        private void m_btnKeypad7_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.seven);
        }

        private void m_btnKeypad8_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.eight);
        }

        private void m_btnKeypad9_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.nine);
        }

        private void m_btnKeypad0_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.zero);
        }

        private void m_btnAlarm_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.alarm);
        }

        private void m_btnKeypadUp_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.up);
        }

        private void m_btnKeypadDown_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.down);
        }

        private void m_btnKeypadRight_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.right);
        }

        private void m_btnKeypadLeft_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzKeypadControl(m_CurrentVideoInput, PtzKeyPadCommand.left);
        }

        private void m_btnSetPreset_Click(object sender, RoutedEventArgs e)
        {
            // Set, clear and home commands pass the row index, while Go passes the Id stored in
            // the item's Tag; both agree only when rows follow id order from 0.
            UIController.GetInstance().IO.PtzSetPreset(m_CurrentVideoInput, m_cboPresets.SelectedIndex);
        }

        private void m_btnGoPreset_Click(object sender, RoutedEventArgs e)
        {
            // Go targets the Tag of the selected preset type, which is a payload component or the
            // current input, so it can call payload presets, while set, clear and home always
            // target m_CurrentVideoInput. With no type or preset selected, the casts give a null
            // item and reading Tag throws.
            string key = Convert.ToString(((ComboBoxItem)x_cboPresetType.SelectedItem).Tag);
            int presetId = ((Preset)((ComboBoxItem)m_cboPresets.SelectedItem).Tag).Id;
            UIController.GetInstance().IO.PtzGotoPreset(key, presetId);
        }

        private void m_btnClearPreset_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzClearPreset(m_CurrentVideoInput, m_cboPresets.SelectedIndex);
        }

        private void m_btnSetHomePosition_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzSetHomePosition(m_CurrentVideoInput, m_cboPresets.SelectedIndex);
        }

        /// <summary>
        /// Going home also passes the selected preset row index.
        /// </summary>
        private void m_btnHomePosition_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzGotoHomePosition(m_CurrentVideoInput, m_cboPresets.SelectedIndex);
        }

        private void m_btnSetTrueNorth_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzSetTrueNorth(m_CurrentVideoInput);
        }

        private void m_btnClearTrueNorth_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzClearTrueNorth(m_CurrentVideoInput);
        }

        private void m_btnGoto00_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzGotoCenter(m_CurrentVideoInput);
        }

        /// <summary>
        /// Tour ids 1 to 8 come from the items built in the constructor; with no selection nothing
        /// is sent.
        /// </summary>
        private void m_btnStartTour_Click(object sender, RoutedEventArgs e)
        {
            PtzTourInfo tourInfo = m_cboTourSelect.SelectedItem as PtzTourInfo;
            if (tourInfo != null)
            {
                UIController.GetInstance().IO.PtzStartTour(m_CurrentVideoInput, tourInfo.Id);
            }
        }

        private void m_btnStopTour_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().IO.PtzStopTour(m_CurrentVideoInput);
        }

        /// <summary>
        /// The selected index plus one is sent as the aux number, matching the 1-based items.
        /// IsChecked.Value throws if the check box is indeterminate (null).
        /// </summary>
        private void m_btnAuxSet_Click(object sender, RoutedEventArgs e)
        {
            if (m_cboAuxSelect.SelectedItem != null)
            {
                UIController.GetInstance().IO.SetAux(m_CurrentVideoInput,
                    m_cboAuxSelect.SelectedIndex + 1,
                    x_PersistAuxCheckBox.IsChecked.Value);
            }
        }

        private void m_btnAuxClear_Click(object sender, RoutedEventArgs e)
        {
            if (m_cboAuxSelect.SelectedItem != null)
            {
                UIController.GetInstance().IO.ClearAux(m_CurrentVideoInput,
                    m_cboAuxSelect.SelectedIndex + 1,
                    x_PersistAuxCheckBox.IsChecked.Value);
            }
        }

        private void m_btnPanRight_LostMouseCapture(object sender, MouseEventArgs e)
        {
        }

        private void m_btnAll_LostMouseCapture(object sender, MouseEventArgs e)
        {
            // Losing capture, for example on focus change, must stop the camera, or a move would
            // continue with no button held.
            if (m_Moving != PtzMoveCommand.none)
            {
                // The stop uses the pan and tilt slider speeds, the same as the button-up
                // handlers.
                PtzMoveCommand ptzCmd = (PtzMoveCommand)((int)m_Moving << 1);
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    ptzCmd,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
                m_Moving = PtzMoveCommand.none;

                StopMove();
            }
            (sender as UIElement).ReleaseMouseCapture();
        }

        /// <summary>
        /// Changing the preset type rebuilds the rows for the new key, selects the first row and
        /// reruns RefreshUi so the preset button enabling matches the new row.
        /// </summary>
        private void x_cboPresetType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!m_InitializingPresets)
            {
                RefreshPresetsSelectionControl();
                m_cboPresets.SelectedIndex = 0;
                RefreshUi();
            }
        }

        /// <summary>
        /// Fills m_cboPresets from the cached presets for the selected type's key and sets which
        /// preset buttons show. If the key is absent from the cache, the old rows stay and only the
        /// selection and button visibility are updated.
        /// </summary>
        private void RefreshPresetsSelectionControl()
        {
            Dictionary<string, List<Preset>> presets = UIController.GetInstance().IO.PresetCache.Presets;

            if (x_cboPresetType.SelectedItem == null)
                return;

            string key = Convert.ToString(((ComboBoxItem)x_cboPresetType.SelectedItem).Tag);

            // Saved before Items.Clear so the same row position can be restored after the list is
            // refilled.
            int index = m_cboPresets.SelectedIndex;

            if (presets.ContainsKey(key))
            {
                m_cboPresets.Items.Clear();
                presets[key].ForEach(x =>
                    {
                        // Names are shown with the id modulo 1000, absolute value. Example: id
                        // 1005 shows "Preset 5", and -7 shows "Preset 7".
                        string num = string.Format("Preset {0}", Math.Abs(x.Id % 1000));

                        if (!string.IsNullOrEmpty(x.Name))
                        {
                            num = string.Format("{0} ({1})", num, x.Name);
                        }

                        // Each item's Tag keeps the Preset object, and m_btnGoPreset_Click reads
                        // the id from it.
                        m_cboPresets.Items.Add(new ComboBoxItem()
                            {
                                Content = num,
                                Tag = x
                            });
                    });
            }

            // The old index is reused even when the new list is shorter; the ComboBox then decides
            // what an out-of-range index does.
            m_cboPresets.SelectedIndex = index == -1 ? 0 : index;

            //
            // Do not show any ptz preset creation commands for payloads
            //
            if (key.StartsWith("payload_"))
            {
                // Payload presets can only be called: set, clear, set home and go home are hidden,
                // and the go button shows the call label.
                this.m_btnSetPreset.Visibility = Visibility.Collapsed;
                this.m_btnClearPreset.Visibility = Visibility.Collapsed;
                this.m_btnSetHomePosition.Visibility = Visibility.Collapsed;
                this.m_btnGotoHomePosition.Visibility = Visibility.Collapsed;
                
                this.m_btnGoPreset.Content = SilverIon.Resources.Strings.PTZ_CALLPRESET;
            }
            else
            {
                IonAPIAttribute attr = IonAPIConfiguration.Attribute(
                            m_CurrentVideoInput + ".ptz.bypasspresetcreation");

                // If the bypass attribute is absent, the three buttons keep their previous
                // visibility, including collapsed from an earlier payload selection.
                if (attr != null)
                {
                    if (Convert.ToBoolean(attr.Value))
                    {
                        this.m_btnSetPreset.Visibility = Visibility.Collapsed;
                        this.m_btnClearPreset.Visibility = Visibility.Collapsed;
                        this.m_btnSetHomePosition.Visibility = Visibility.Collapsed;                        
                    }
                    else
                    {
                        this.m_btnSetPreset.Visibility = Visibility.Visible;
                        this.m_btnClearPreset.Visibility = Visibility.Visible;
                        this.m_btnSetHomePosition.Visibility = Visibility.Visible;
                    }
                }

                // Go home is shown for any non-payload type, whatever the bypass attribute says.
                this.m_btnGotoHomePosition.Visibility = Visibility.Visible;
                this.m_btnGoPreset.Content = SilverIon.Resources.Strings.PTZ_GOTOPRESET;
            }
        }

        /// <summary>
        /// Each preset row change reruns RefreshUi, which checks the programmable id limit again
        /// and rebuilds the custom panels.
        /// </summary>
        private void m_cboPresets_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshUi();
        }

        /// <summary>
        /// The press starts analog movement toward High, using the speed slider that matches the
        /// channel index; an index other than 1 or 2 sends nothing. The handler depends on the Tag
        /// set in Configuration_ConfigParamsRetrieved.
        /// </summary>
        private void m_btnAnalogHigh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_AnalogButtonPressed = true;
            AnalogInfo analogInfo = (AnalogInfo)(sender as Button).Tag;

            if (analogInfo.Index == 1)
            {
                UIController.GetInstance().IO.PtzAnalogControl(m_CurrentVideoInput,
                    analogInfo.Index,
                    AnalogDirection.High,
                    Convert.ToInt32(m_SliderCurrentAnalog1Speed.Value));
            }
            else if (analogInfo.Index == 2)
            {
                UIController.GetInstance().IO.PtzAnalogControl(m_CurrentVideoInput,
                    analogInfo.Index,
                    AnalogDirection.High,
                    Convert.ToInt32(m_SliderCurrentAnalog2Speed.Value));
            }
        }

        /// <summary>
        /// Release stops the channel by sending the same direction with speed 0, whether or not a
        /// press was recorded.
        /// </summary>
        private void m_btnAnalogHigh_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_AnalogButtonPressed = false;
            AnalogInfo analogInfo = (AnalogInfo)(sender as Button).Tag;

            UIController.GetInstance().IO.PtzAnalogControl(m_CurrentVideoInput,
                analogInfo.Index,
                AnalogDirection.High,
                0);
        }

        private void m_btnAnalogHigh_MouseLeave(object sender, MouseEventArgs e)
        {
            // Only a button that was actually pressed sends a stop on leave, so hovering does not
            // emit analog commands.
            if (m_AnalogButtonPressed)
            {
                AnalogInfo analogInfo = (AnalogInfo)(sender as Button).Tag;

                UIController.GetInstance().IO.PtzAnalogControl(m_CurrentVideoInput,
                    analogInfo.Index,
                    AnalogDirection.High,
                    0);
            }
            m_AnalogButtonPressed = false;
        }

        /// <summary>
        /// Mirror of the High handlers, using AnalogDirection.Low.
        /// </summary>
        private void m_btnAnalogLow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_AnalogButtonPressed = true;
            AnalogInfo analogInfo = (AnalogInfo)(sender as Button).Tag;

            if (analogInfo.Index == 1)
            {
                UIController.GetInstance().IO.PtzAnalogControl(m_CurrentVideoInput,
                    analogInfo.Index,
                    AnalogDirection.Low,
                    Convert.ToInt32(m_SliderCurrentAnalog1Speed.Value));
            }
            else if (analogInfo.Index == 2)
            {
                UIController.GetInstance().IO.PtzAnalogControl(m_CurrentVideoInput,
                    analogInfo.Index,
                    AnalogDirection.Low,
                    Convert.ToInt32(m_SliderCurrentAnalog2Speed.Value));
            }
        }

        private void m_btnAnalogLow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_AnalogButtonPressed = false;
            AnalogInfo analogInfo = (AnalogInfo)(sender as Button).Tag;

            UIController.GetInstance().IO.PtzAnalogControl(m_CurrentVideoInput,
                analogInfo.Index,
                AnalogDirection.Low,
                0);
        }

        private void m_btnAnalogLow_MouseLeave(object sender, MouseEventArgs e)
        {
            if (m_AnalogButtonPressed)
            {
                AnalogInfo analogInfo = (AnalogInfo)(sender as Button).Tag;

                UIController.GetInstance().IO.PtzAnalogControl(m_CurrentVideoInput,
                    analogInfo.Index,
                    AnalogDirection.Low,
                    0);
            }
            m_AnalogButtonPressed = false;
        }

        /// <summary>
        /// Starts the keep-alive timer only when both "ptz.enablemovecommandtimeout" and
        /// "ptz.movecommandtimeout" are in the attribute cache and the first is true; otherwise no
        /// resends happen. bool.Parse and int.Parse throw on malformed values.
        /// </summary>
        private void StartMove()
        {
            // The timer is started only once per press; later presses reuse the running interval.
            if (!m_MoveTimer.IsEnabled)
            {
                IonAPIAttribute enableMoveCmdTimeoutAttributeAttr = IonAPIResult_Paramlist.AttributeFromCache(
                    string.Format("{0}{1}", "ptz",
                        ".enablemovecommandtimeout"));

                IonAPIAttribute moveCmdTimeoutAttr = IonAPIResult_Paramlist.AttributeFromCache(
                    string.Format("{0}{1}", "ptz",
                        ".movecommandtimeout"));

                if (enableMoveCmdTimeoutAttributeAttr != null && moveCmdTimeoutAttr != null)
                {
                    if (bool.Parse(enableMoveCmdTimeoutAttributeAttr.Value))
                    {
                        // The keep-alive fires at half the configured timeout so a held move is
                        // refreshed before the device stops it. Example: timeout 10 gives a resend
                        // every 5 seconds; a timeout of 0 or 1 gives a zero interval.
                        int count = int.Parse(moveCmdTimeoutAttr.Value) / 2;
                        // Integer division truncates, so a timeout of 7 gives a 3 second interval.
                        m_MoveTimer.Interval = new TimeSpan(
                            TimeSpan.TicksPerSecond * count);

                        m_MoveTimer.Start();
                    }
                }
            }
        }

        private void StopMove()
        {
            if (m_MoveTimer.IsEnabled)
            {
                m_MoveTimer.Stop();
            }
        }

        /// <summary>
        /// Runs only while a button press has started the timer through StartMove; release, leave
        /// or lost capture stop it through StopMove.
        /// </summary>
        private void M_MoveTimer_Tick(object sender, EventArgs e)
        {
            // Resends the current start command so a held button keeps moving past the device's
            // move timeout.
            if (m_Moving != PtzMoveCommand.none)
            {
                // Speeds are read from the sliders at each tick, so moving a slider while a button
                // is held changes the resent speed.
                UIController.GetInstance().IO.PtzMoveControl(m_CurrentVideoInput,
                    m_Moving,
                    Convert.ToInt32(m_SliderCurrentPanSpeed.Value),
                    Convert.ToInt32(m_SliderCurrentTiltSpeed.Value));
            }

            // Zoom is refreshed the same way as long as a zoom button or the joystick holds zoom
            // non-zero.
            if (m_Zoom != 0)
            {
                PtzZoomCommand zoomCommand = m_Zoom > 0 ? PtzZoomCommand.instart : PtzZoomCommand.outstart;
                UIController.GetInstance().IO.PtzZoomControl(m_CurrentVideoInput,
                    zoomCommand,
                    Convert.ToInt32(m_SliderCurrentZoomSpeed.Value));
            }
        }

        /// <summary>
        /// With no selected item the cast gives null and reading Tag throws; a Tag with no editor
        /// in m_PayloadParameters makes the dictionary lookup throw.
        /// </summary>
        private void x_PayloadsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selected payload editor replaces the previous one; each editor was made once at
            // load, so state survives switching.
            string componentName = ((ComboBoxItem)x_PayloadsComboBox.SelectedItem).Tag as string;
            // Clearing first keeps a single editor in the panel at a time.
            x_PayloadParametersStackPanel.Children.Clear();

            x_PayloadParametersStackPanel.Children.Add(m_PayloadParameters[componentName]);
        }
    }
}
