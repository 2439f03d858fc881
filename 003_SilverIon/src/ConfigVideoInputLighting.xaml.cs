/*
 * Builds the editor for one video-input component, binding each row to a configuration key of the
 * form component name plus parameter and showing rows according to which parameters are in the
 * parameter cache and which board and product are present. The constructor sets labels, registers
 * the controls, collapses every optional row, attaches handlers and calls InternalInitialize.
 * InternalInitialize runs again on each ConfigParamsRetrieved event, so presence flags and
 * first-loaded baseline values build up before UpdateVisibility recomputes the layout. Selection
 * and text handlers compare the user's choice with the stashed baseline and, when they differ, ask
 * the configuration for a reboot or a timed logout. After a save, a flagged digital-format change
 * triggers a re-read of frame rate and resolution, and the reset-calibration button asks for the
 * calibration flag again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using SilverIon.Helpers;
using SilverIon.Resources;

namespace SilverIon
{
    /// <summary>
    /// Provided the UI to edit and view Video Input.  This control is used in3 contexts.  The
    /// hardware model and resource authority control the visibility of fields.
    /// 1) Initiator video input config
    /// 2) Acceptor single input
    /// 3) Acceptor second input.
    /// </summary>
    public partial class ConfigVideoInputLighting : UserControl
    {
        // must be initialized in the constructor
        private string m_VideoComponent;

        // toggles to keep track of supported features
        // standard
        private bool m_StdPresent = false;
        // brightness
        private bool m_BrightnessPresent = false;
        // contrast
        private bool m_ContrastPresent = false;
        // saturation
        private bool m_SaturationPresent = false;
        // hue
        private bool m_HuePresent = false;
        // deinterlace
        private bool m_DeinterlacePresent = false;
        // widescreen conversion
        private bool m_WideConvPresent = false;
        // second encoder selection
        private bool m_SecEncPresent = false;
        // digital format
        private bool m_DigFormatPresent = false;
        // input select
        private bool m_InSelectPresent = false;
        // hd sensor selection
        private bool m_HdSensorPresent = false;
        // vertical offset
        private bool m_VertOffsetPresent = false;
        // horizontal offset
        private bool m_HorzOffsetPresent = false;
        // noise reduction
        private bool m_NoiseReductionPresent = false;
        // noise reduction strength
        private bool m_NoiseReductionStrengthPresent = false;
        // edge enhance
        private bool m_EdgeEnhancePresent = false;
        // edge enhance strength
        private bool m_EdgeEnhanceStrengthPresent = false;
        // loopback enable
        private bool m_LoopbackEnablePresent = false;
        // target luminance
        private bool m_TargetLuminancePresent = false;
        /// <summary>
        /// Parsed from the system-wide system.ismobile attribute, not a per-input key, so every
        /// instance of this control shares it. When true, UpdateVisibility collapses the standard,
        /// deinterlace and digital-format rows on boards that no earlier branch has matched. A
        /// missing or unparsable attribute leaves the previous value in place, which starts as
        /// false.
        /// </summary>
        private bool m_IsMobile = false;
        /// <summary>
        /// Consulted only when the board is BOARDINFO_BOARDID_A300; there a true value reveals the
        /// reset-calibration row. An unparsable attribute value keeps the earlier setting.
        /// </summary>
        private bool m_CalibrationSupported = false;
        /// <summary>
        /// Drives the reset button's IsEnabled state. It is refreshed on each InternalInitialize
        /// pass in which the calibration attribute is cached with a value that bool.TryParse
        /// accepts.
        /// </summary>
        private bool m_IsCalibrated = false;
        /// <summary>
        /// Set when the white-balance key registered in the constructor is found in the cache. The
        /// row is shown only when this is true and the board is BOARDINFO_BOARDID_A300, and only in
        /// the standard-device branch of UpdateVisibility.
        /// </summary>
        private bool m_WhiteBalancePresent = false;

        // Stash some configuration items to slim down number of commands sent to the resource
        private int m_DeviceId;
        /// <summary>
        /// Each m_Load string is the baseline that a change handler compares the current Tag or
        /// text against. An empty string means no baseline yet, and every handler that raises a
        /// reboot or logout notice skips it in that case, so selections made before the cache holds
        /// a value raise nothing.
        /// </summary>
        private string m_LoadDeinter = string.Empty;
        private string m_LoadSecondEnc = string.Empty;
        private string m_LoadInputType = string.Empty;
        private string m_LoadSensorType = string.Empty;
        /// <summary>
        /// Compared only on BOARDINFO_BOARDID_E100_MINI and BOARDINFO_BOARDID_CM100 boards. Every
        /// other board raises OnVideoInputStandardChanged without looking at this value.
        /// </summary>
        private string m_LoadStandard = string.Empty;
        private string m_LoadDigitalFormat = string.Empty;
        /// <summary>
        /// The two offset baselines are filled differently from the six above: they are overwritten
        /// on every InternalInitialize pass that finds the attribute, so a later parameter
        /// retrieval moves the baseline to the newly cached text.
        /// </summary>
        private string m_LoadVertOffset = string.Empty;
        private string m_LoadHorzOffset = string.Empty;
        /// <summary>
        /// Set to true only by the second board branch of the digital-format handler and cleared
        /// after every config save, successful or not. While it is true, the next save is followed
        /// by a request for this input's frame rate and resolution.
        /// </summary>
        private bool m_DigitalFormatChanged = false;

        /// <summary>
        /// Reveals the sensor-motion-detection row, but only in the standard-device branch of
        /// UpdateVisibility. The hardware-acceleration branch does not touch that row, so it stays
        /// collapsed there.
        /// </summary>
        private bool m_UseSensorMotionPresent = false;

        /// <summary>
        /// Parsed from the formatautodetect attribute. When true, UpdateVisibility disables the
        /// standard and digital-format combo boxes on non-accelerated devices but leaves their rows
        /// visible, so the detected value can still be read.
        /// </summary>
        private bool m_FormatAutoDetec = false;

        // wait for cm100 video input changes, config settings can take up to 42 seconds
        // when the press the APPLY button.
        private const int LOGOUT_WAIT = 15;
        /// <summary>
        /// Handed to NotifyConfigModifiedLogOutRequired in every BOARDINFO_BOARDID_CM100 case in
        /// this class: second encoder, input type, sensor, standard and digital format changes.
        /// LOGOUT_WAIT is used only for sensor changes on the other sensor-capable boards. A value
        /// of 45 is larger than the 42 seconds given in the note above.
        /// </summary>
        private const int CM100_LOGOUT_WAIT = 45;

        /// <summary>
        /// Handler to be notified on standard change (NTSC/PAL)
        /// </summary>
        public event VideoInputStandardChangedHandler OnVideoInputStandardChanged;

        /// <summary>
        /// Constructor to construct the control.
        /// componentName: String. VideoInput:x id string.
        /// </summary>
        public ConfigVideoInputLighting(string componentName)
        {
            // InitializeComponent creates the named elements declared in the markup. Every m_lbl,
            // m_cbo, m_txt and m_grd reference below would be null if it ran later.
            InitializeComponent();

            m_VideoComponent = componentName;

            // Splits on ':' and drops empty pieces. For example, 'VideoInput:2' gives two pieces
            // and m_DeviceId 2, and 'VideoInput::105' also gives two pieces and 105. A name with
            // no second piece leaves m_DeviceId at 0, which UpdateVisibility treats as a standard
            // device. A non-numeric second piece makes Convert.ToInt32 throw FormatException out
            // of the constructor.
            string[] splitString = m_VideoComponent.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (splitString.Length > 1)
            {
                // A device id of 100 or more later sends UpdateVisibility down its
                // hardware-acceleration branch, whatever the board type.
                m_DeviceId = Convert.ToInt32(splitString[1]);
            }

            // In the designer, all the setup below is skipped, including labels, registration,
            // handlers and cache reads. The control then renders with its markup defaults and
            // makes no UIController calls.
            if (!UIController.InDesignMode(this))
            {
                ///////////////////////////////////////////////////////
                // Strings
                ///////////////////////////////////////////////////////

                m_chkEnabled.Content = Strings.CFG_SECTION_VIDEOIN_ENABLEINPUT;
                m_lblStandard.Text = Strings.CFG_SECTION_VIDEOIN_STANDARD;
                m_lblBrightness.Text = Strings.CFG_SECTION_VIDEOIN_BRIGHTNESS;
                m_lblContrast.Text = Strings.CFG_SECTION_VIDEOIN_CONTRAST;
                m_lblHue.Text = Strings.CFG_SECTION_VIDEOIN_HUE;
                m_lblSaturation.Text = Strings.CFG_SECTION_VIDEOIN_SATURATION;
                m_lblDeinterlace.Text = Strings.CFG_SECTION_VIDEOIN_DEINT;
                m_lblAudioAssoc.Text = Strings.CFG_SECTION_VIDEOIN_AUDIOASSOC;
                m_lblWidescreenConversion.Text = Strings.CFG_SECTION_VIDEOIN_WIDESCREEN_CONV;
                m_lblSecondEncoderSelect.Text = Strings.CFG_SECTION_VIDEOIN_SECOND_ENCODER_SELECT;
                m_lblDigitalFormat.Text = Strings.CFG_SECTION_VIDEOIN_DIGITAL_FORMAT;
                m_lblInputTypeSelect.Text = Strings.CFG_SECTION_VIDEOIN_INPUT_TYPE_SELECT;
                m_lblSensorSelect.Text = Strings.CFG_SECTION_VIDEOIN_SENSOR_SELECT;
                m_lblHorzOffset.Text = Strings.CFG_SECTION_VIDEOIN_HORIZONTAL_OFFSET;
                m_lblVertOffset.Text = Strings.CFG_SECTION_VIDEOIN_VERTICAL_OFFSET;
                m_lblNoiseReductionMode.Text = Strings.CFG_SECTION_VIDEOIN_NOISE_REDUCTION_MODE;
                m_lblNoiseReductionStrength.Text = Strings.CFG_SECTION_VIDEOIN_NOISE_REDUCTION_STRENGTH;
                m_chkEdgeEnhance.Content = Strings.CFG_SECTION_VIDEOIN_EDGE_ENHANCE;
                m_lblEdgeEnhanceStrength.Text = Strings.CFG_SECTION_VIDEOIN_EDGE_ENHANCE_STRENGTH;
                m_chkUseSensorMotionDetection.Content = Strings.CFG_SECTION_VIDEOIN_SENSOR_MOTION_DETECTION;
                m_chkLoopbackEnable.Content = Strings.CFG_SECTION_VIDEOIN_LOOPBACK_ENABLE;
                m_lblAnalogConnector.Text = Strings.CFG_SECTION_VIDEOIN_ANALOG_CONNECTOR;
                m_lblWhiteBalance.Text = Strings.CFG_SECTION_VID_SENSOR_WHITE_BALANCE;

                // The button text is set here, but its row stays collapsed until UpdateVisibility
                // finds calibration support on a BOARDINFO_BOARDID_A300 board.
                m_btnResetCalibration.Content =Strings.CFG_SECTION_VIDEOIN_RESET_CALIBRATION;

                ///////////////////////////////////////////////////////
                // Register controls for config save
                ///////////////////////////////////////////////////////

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, m_VideoComponent + ".enabled", "True", "False");
                // Each registration ties a control to the component name joined with a parameter
                // suffix. For example, with 'VideoInput:1' this combo maps to
                // 'VideoInput:1.standard'. The same key strings are what InternalInitialize looks
                // up with AttributeFromCache.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboStandard, m_VideoComponent + ".standard", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboDigitalFormat, m_VideoComponent + ".digitalinputformat", IonAPIConstants.POSSIBLE_VID_VIN_HDFORMAT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBrightness, m_VideoComponent + ".brightness", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtContrast, m_VideoComponent + ".contrast", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtSaturation, m_VideoComponent + ".saturation", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtHue, m_VideoComponent + ".hue", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboWidescreenConversion, m_VideoComponent + ".widescreenconversion", IonAPIConstants.POSSIBLE_VID_VIN_WIDESCREEN);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboSecondEncoderSelect, m_VideoComponent + ".secondencoderselect", IonAPIConstants.POSSIBLE_VID_ENCODERS);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboDeinterlace, m_VideoComponent + ".deinterlacing", IonAPIConstants.POSSIBLE_DEINTERLACING_MODES);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboAudioAssoc, m_VideoComponent + ".mediaassociation", IonAPIConstants.POSSIBLE_AUDIO_INPUTS);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboInputTypeSelect, m_VideoComponent + ".inputselect", null);
                // The sensor combo's Tag is what m_cboSensorSelect_SelectionChanged compares
                // against the m_LoadSensorType baseline.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboSensorSelect, m_VideoComponent + ".hdsensor", IonAPIConstants.SENSOR_TRANSLATE);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtHorzOffset, m_VideoComponent + ".horizontaloffset", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtVertOffset, m_VideoComponent + ".verticaloffset", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboNoiseReductionMode, m_VideoComponent + ".noisereduction", IonAPIConstants.POSSIBLE_VID_VIN_NOISE_REDUCTION_FORMAT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtNoiseReductionStrength, m_VideoComponent + ".noisereductionstrength", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEdgeEnhance, m_VideoComponent + ".edgeenhance", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtEdgeEnhanceStrength, m_VideoComponent + ".edgeenhancestrength", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkUseSensorMotionDetection, m_VideoComponent + ".usesensormotiondetection", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkLoopbackEnable, m_VideoComponent + ".loopbackenable", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboAnalogConnector, m_VideoComponent + ".analogconnector", IonAPIConstants.POSSIBLE_VID_VIN_ANALOG_CONNECTOR);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtTargetLuminance, m_VideoComponent + ".targetluminance", IonAPIConfigUIElement.ParameterType.TEXT);
                // Registered on every board. Its row, however, can only become visible in the
                // standard-device branch and only on BOARDINFO_BOARDID_A300.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboWhiteBalance, m_VideoComponent + ".whitebalanceatomas4k", IonAPIConstants.POSSIBLE_SENSOR_WHITE_BALANCE);

                ///////////////////////////////////////////////////////
                // Hide all optional UI elements.. We'll later decide which to display
                ///////////////////////////////////////////////////////
                // Basic
                m_grdStandard.Visibility = Visibility.Collapsed;
                // Collapsing everything first matters because UpdateVisibility mostly only
                // switches rows to Visible when a presence flag is set. Rows for parameters that
                // never appear in the cache keep this collapsed state.
                m_grdDigitalFormat.Visibility = Visibility.Collapsed;
                // Advanced
                m_grdBrightness.Visibility = Visibility.Collapsed;
                m_grdContrast.Visibility = Visibility.Collapsed;
                m_grdHue.Visibility = Visibility.Collapsed;
                m_grdSaturation.Visibility = Visibility.Collapsed;
                m_grdSecondEncoderSelect.Visibility = Visibility.Collapsed;
                m_grdDeinterlace.Visibility = Visibility.Collapsed;
                m_grdWidescreenConversion.Visibility = Visibility.Collapsed;
                m_grdInputTypeSelect.Visibility = Visibility.Collapsed;
                m_grdSensorSelect.Visibility = Visibility.Collapsed;
                m_grdHorzOffset.Visibility = Visibility.Collapsed;
                m_grdVertOffset.Visibility = Visibility.Collapsed;
                m_grdNoiseReductionMode.Visibility = Visibility.Collapsed;
                m_grdNoiseReductionStrength.Visibility = Visibility.Collapsed;
                m_grdEdgeEnhance.Visibility = Visibility.Collapsed;
                m_grdEdgeEnhanceStrength.Visibility = Visibility.Collapsed;
                m_grdLoopbackEnable.Visibility = Visibility.Collapsed;
                // After this point the analog-connector row is revealed directly by
                // InternalInitialize, on any device type, and nothing in this class collapses it
                // again.
                m_grdAnalogConnector.Visibility = Visibility.Collapsed;

                m_grdTargetLuminance.Visibility = Visibility.Collapsed;

                m_grdWhiteBalance.Visibility = Visibility.Collapsed;
                m_grdResetCalibration.Visibility = Visibility.Collapsed;

                m_grdSensorMotionDetection.Visibility = Visibility.Collapsed;

                //////////////////////////////////////////////////////
                // Register event handler to detect changes of combo box selection index
                ///////////////////////////////////////////////////////
                m_cboDeinterlace.SelectionChanged += m_cboDeinterlace_SelectionChanged;
                // Handlers are attached before InternalInitialize runs, so any selection change
                // from this point on goes through the baseline comparison. While baselines are
                // still empty, those changes raise no notice.
                m_cboSecondEncoderSelect.SelectionChanged += m_cboSecondEncoderSelect_SelectionChanged;
                m_cboInputTypeSelect.SelectionChanged += m_cboInputTypeSelect_SelectionChanged;
                m_cboSensorSelect.SelectionChanged += m_cboSensorSelect_SelectionChanged;
                m_cboStandard.SelectionChanged += m_cboStandard_SelectionChanged;
                m_cboDigitalFormat.SelectionChanged += m_cboDigitalFormat_SelectionChanged;
                // TextChanged fires on each edit, not when focus is lost, so the offset handlers
                // can request a reboot several times while the user types.
                m_txtHorzOffset.TextChanged += m_txtHorizontalOffset_TextChanged;
                m_txtVertOffset.TextChanged += m_txtVerticalOffset_TextChanged;

                //////////////////////////////////////////////////////
                // Register event handler to know when parameters are retrieved
                ///////////////////////////////////////////////////////
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                // ConfigParamsRetrieved reruns InternalInitialize whenever it fires, because the
                // handler ignores the result it is given. AfterConfigSave drives the frame-rate
                // and resolution re-read after a digital-format change.
                UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);

                // Runs once against whatever the cache already holds, so a control built after
                // parameters were fetched shows the right rows straight away. Later retrievals
                // arrive through Configuration_ParamlistResult.
                InternalInitialize();
            }
        }

        /// <summary>
        /// The save outcome, message and redirect flag are all ignored. With component
        /// 'VideoInput:1', the requested string is
        /// 'VideoInput:1.sourceframerate,VideoInput:1.*.resolution'.
        /// </summary>
        private void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            if (m_DigitalFormatChanged)
            {
                // Poll for change in framerate for change in digital format
                UIController.GetInstance().Configuration.GetConfigForComponent(string.Format("{0}{1},{2}.*{3}", m_VideoComponent, ".sourceframerate", m_VideoComponent, ".resolution"));
            }

            // Cleared whatever the save result was, so a pending re-read applies to one save only.
            m_DigitalFormatChanged = false;
        }

        /// <summary>
        /// A parameterless constructor with an empty body. Because it is private, code outside the
        /// class must use the public constructor and supply a component name.
        /// </summary>
        private ConfigVideoInputLighting()
        {
        }

        public void ChangeInputVisibility(bool oneInputOnly)
        {
            // Acts only on BOARDINFO_BOARDID_E400 boards; on any other board the call changes
            // nothing. A later UpdateVisibility pass can overwrite the row set here, because on
            // these boards it also sets the second-encoder row from the deinterlace selection.
            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E400)
            {
                if (oneInputOnly)
                {
                    // Hide second encoder select if there's only one input
                    m_grdSecondEncoderSelect.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Always show second encoder select on multiple inputs
                    m_grdSecondEncoderSelect.Visibility = Visibility.Visible;
                }
            }
        }


        /// <summary>
        /// Handles response to param list request
        /// </summary>
        void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Each retrieval re-reads the whole cache for this component and recomputes
            // visibility, whatever the result carried.
            InternalInitialize();
        }

        /// <summary>
        /// Internal init from constructor
        /// </summary>
        private void InternalInitialize()
        {
            // check which devices are present
            if (m_LoadDeinter == string.Empty)
            {
                // The six baselines are filled only while still empty, so the first non-empty
                // cached value wins and later retrievals cannot move it. A cached empty value
                // leaves the field empty and still open to a later fill.
                IonAPIAttribute attribute = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".deinterlacing");
                if (attribute != null)
                {
                    m_LoadDeinter = attribute.Value;
                }
            }

            if (m_LoadSecondEnc == string.Empty)
            {
                IonAPIAttribute attribute = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".secondencoderselect");
                if (attribute != null)
                {
                    m_LoadSecondEnc = attribute.Value;
                }
            }

            if (m_LoadInputType == string.Empty)
            {
                IonAPIAttribute attribute = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".inputselect");
                if (attribute != null)
                {
                    m_LoadInputType = attribute.Value;
                }
            }

            if (m_LoadSensorType == string.Empty)
            {
                IonAPIAttribute attribute = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".hdsensor");
                if (attribute != null)
                {
                    m_LoadSensorType = attribute.Value;
                }
            }

            if (m_LoadStandard == string.Empty)
            {
                IonAPIAttribute attribute = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".standard");
                if (attribute != null)
                {
                    m_LoadStandard = attribute.Value;
                }
            }

            if (m_LoadDigitalFormat == string.Empty)
            {
                IonAPIAttribute attribute = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".digitalinputformat");
                if (attribute != null)
                {
                    m_LoadDigitalFormat = attribute.Value;
                }
            }

            // Presence flags are only ever set to true, never cleared. A parameter that leaves the
            // cache therefore keeps its row in the state an earlier pass gave it.
            IonAPIAttribute standardComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".standard");
            if (standardComponent != null)
            {
                m_StdPresent = true;
            }
            IonAPIAttribute brightnessComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".brightness");
            if (brightnessComponent != null)
            {
                m_BrightnessPresent = true;
            }
            IonAPIAttribute contrastComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".contrast");
            if (contrastComponent != null)
            {
                m_ContrastPresent = true;
            }
            IonAPIAttribute saturationComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".saturation");
            if (saturationComponent != null)
            {
                m_SaturationPresent = true;
            }
            IonAPIAttribute hueComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".hue");
            if (hueComponent != null)
            {
                m_HuePresent = true;
            }
            IonAPIAttribute deintComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".deinterlacing");
            if (deintComponent != null)
            {
                m_DeinterlacePresent = true;
            }
            IonAPIAttribute widescreenComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".widescreenconversion");
            if (widescreenComponent != null)
            {
                m_WideConvPresent = true;
            }
            IonAPIAttribute secencComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".secondencoderselect");
            if (secencComponent != null)
            {
                m_SecEncPresent = true;
            }
            IonAPIAttribute digformComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".digitalinputformat");
            if (digformComponent != null)
            {
                m_DigFormatPresent = true;
            }
            IonAPIAttribute inselectComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".inputselect");
            if (inselectComponent != null)
            {
                m_InSelectPresent = true;
            }
            IonAPIAttribute hdsensorComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".hdsensor");
            if (hdsensorComponent != null)
            {
                m_HdSensorPresent = true;
            }
            IonAPIAttribute horzoffsetComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".horizontaloffset");
            if (horzoffsetComponent != null)
            {
                // Refreshed on each pass in which the attribute exists, unlike the empty-guarded
                // baselines above.
                m_LoadHorzOffset = horzoffsetComponent.Value;
                m_HorzOffsetPresent = true;
            }
            IonAPIAttribute vertoffsetComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".verticaloffset");
            if (vertoffsetComponent != null)
            {
                m_LoadVertOffset = vertoffsetComponent.Value;
                m_VertOffsetPresent = true;
            }

            IonAPIAttribute noisereductionComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".noisereduction");
            if (noisereductionComponent != null)
            {
                m_NoiseReductionPresent = true;
            }
            IonAPIAttribute noisereductionstrengthComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".noisereductionstrength");
            if (noisereductionstrengthComponent != null)
            {
                m_NoiseReductionStrengthPresent = true;
            }
            IonAPIAttribute edgeenhanceComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".edgeenhance");
            if (edgeenhanceComponent != null)
            {
                m_EdgeEnhancePresent = true;
            }
            IonAPIAttribute edgeenhancestrengthComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".edgeenhancestrength");
            if (edgeenhancestrengthComponent != null)
            {
                m_EdgeEnhanceStrengthPresent = true;
            }
            IonAPIAttribute loopbackenableComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".loopbackenable");
            if (loopbackenableComponent != null)
            {
                m_LoopbackEnablePresent = true;
            }

            // bool.TryParse accepts 'True' or 'false' in any letter case, with surrounding white
            // space. Any other text leaves m_FormatAutoDetec at its previous value rather than
            // resetting it to false.
            IonAPIAttribute formatAutoDetect = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".formatautodetect");
            if (formatAutoDetect != null)
            {
                bool boolValue = false;
                if (bool.TryParse(formatAutoDetect.Value, out boolValue))
                {
                    m_FormatAutoDetec = boolValue;
                }
            }

            // Shown here directly rather than through a flag, so this row appears even on
            // hardware-acceleration devices.
            if (IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".analogconnector") != null)
            {
                m_grdAnalogConnector.Visibility = Visibility.Visible;
            }

            if (IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".targetluminance") != null)
            {
                m_TargetLuminancePresent = true;
            }

            if (IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".whitebalanceatomas4k") != null)
            {
                m_WhiteBalancePresent = true;
            }

            // Read from a system-wide key rather than one built from m_VideoComponent.
            IonAPIAttribute ismobileComponent = IonAPIResult_Paramlist.AttributeFromCache("system.ismobile");
            if (ismobileComponent != null)
            {
                bool boolValue = false;
                if (bool.TryParse(ismobileComponent.Value, out boolValue))
                {
                    m_IsMobile = boolValue;
                }
            }

            IonAPIAttribute calibrateComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".calibrationsupported");
            if (calibrateComponent != null)
            {
                bool boolValue = false;
                if (bool.TryParse(calibrateComponent.Value, out boolValue))
                {
                    m_CalibrationSupported = boolValue;
                }
            }

            // A present attribute that is not a valid boolean leaves m_IsCalibrated unchanged, so
            // the reset button keeps its earlier enabled state.
            IonAPIAttribute isCalibrateComponent = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".iscalibrated");
            if (isCalibrateComponent != null)
            {
                m_TargetLuminancePresent = true;

                bool boolValue = false;
                if (bool.TryParse(isCalibrateComponent.Value, out boolValue))
                {
                    m_IsCalibrated = boolValue;
                }
            }

            if (IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".usesensormotiondetection") != null)
            {
                m_UseSensorMotionPresent = true;
            }

            // Visibility is recomputed last, after every flag and baseline in this pass has been
            // refreshed, so it sees one consistent set of values.
            UpdateVisibility();
        }


        /// <summary>
        /// Update the UI reflecting the deinterlace change.  
        /// </summary>
        private void m_cboDeinterlace_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Hitting the atomas3 via a mass voice bridge, deinterlace change kills glaive so the
            // app needs to close and cleanup since Atomas will no longer hand video in.
            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E400)
            {
                // Only BOARDINFO_BOARDID_E400 reacts, because on that board the second-encoder row
                // depends on this selection. For example, with baseline 'deinterlaced' and the
                // attribute present, picking another tag raises a reboot notice and reveals the
                // second-encoder row. Picking 'deinterlaced' again raises no notice and hides the
                // row.
                if (m_cboDeinterlace.SelectedItem != null)
                {
                    // check if change occured
                    string cboTag = (m_cboDeinterlace.SelectedItem as ComboBoxItem).Tag as string;
                    if (string.Empty != m_LoadDeinter && m_LoadDeinter != cboTag)
                    {
                        UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                    }

                    //deinter change updates second encoder visibility
                    UpdateVisibility();
                }
            }
        }

        /// <summary>
        /// Update the UI reflecting the second encoder select change.  The change on some
        /// 2CH resources will kill the control the app has to atomas3.  Client app needs
        /// to close and cleanup so it can reconnect with the new settings.
        /// </summary>
        private void m_cboSecondEncoderSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs on every board, unlike the other combo handlers. The kind of notice depends
            // only on the board: BOARDINFO_BOARDID_CM100 gets a logout with CM100_LOGOUT_WAIT, and
            // every other board gets a reboot request. No visibility update follows.
            if (m_cboSecondEncoderSelect.SelectedItem != null)
            {
                // check if change occurred
                string cboTag = (m_cboSecondEncoderSelect.SelectedItem as ComboBoxItem).Tag as string;
                if (string.Empty != m_LoadSecondEnc && m_LoadSecondEnc != cboTag)
                {
                    if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CM100)
                    {
                        UIController.GetInstance().Configuration.NotifyConfigModifiedLogOutRequired(CM100_LOGOUT_WAIT);
                    }
                    else
                    {
                        UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                    }
                }
            }
        }

        /// <summary>
        /// Update the UI reflecting the input type select change.  The change on some 2CH
        /// resources will kill the control the app has to atomas3.  Client app needs to 
        /// close and cleanup so it can reconnect with the new settings.  Also modifies 
        /// the UI to adapt to the change in setting.
        /// </summary>
        private void m_cboInputTypeSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only these three board types react. On any other board, changing the input type
            // neither notifies nor recomputes visibility.
            if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)||(IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CM100)||(IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A300))
            {
                if (m_cboInputTypeSelect.SelectedItem != null)
                {
                    // check if change occurred
                    string cboTag = (m_cboInputTypeSelect.SelectedItem as ComboBoxItem).Tag as string;
                    // When the baseline is empty or equals the new tag, no notice is raised, but
                    // visibility is still recomputed below.
                    if (string.Empty != m_LoadInputType && m_LoadInputType != cboTag)
                    {
                        if ( (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI) || (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A300))
                        {
                            UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                        }
                        else
                        {
                            UIController.GetInstance().Configuration.NotifyConfigModifiedLogOutRequired(CM100_LOGOUT_WAIT);
                        }
                    }
                    // Runs even when nothing differs from the baseline. On
                    // BOARDINFO_BOARDID_E100_MINI products outside the fixed HD and SD lists, this
                    // combo's SD or HD tag decides which colour, standard, deinterlace and encoder
                    // rows appear.
                    UpdateVisibility();
                }
            }
        }

        /// <summary>
        /// Update the UI reflecting the motion jpeg sensor select change.  The change on 
        /// some resources will kill the control the app has to atomas3.  Client app needs
        /// to close and cleanup so it can reconnect with the new settings.
        /// </summary>
        private void m_cboSensorSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Sensor changes never request a reboot. Each of the six listed boards gets a logout
            // notice, with CM100_LOGOUT_WAIT for BOARDINFO_BOARDID_CM100 and LOGOUT_WAIT for the
            // others.
            if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI) || (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A130) ||
                (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A200) || (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A250) ||
                (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CM100) ||(IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A300))
            {
                if (m_cboSensorSelect.SelectedItem != null)
                {
                    // check if change occurred
                    string cboTag = (m_cboSensorSelect.SelectedItem as ComboBoxItem).Tag as string;
                    if (string.Empty != m_LoadSensorType && m_LoadSensorType != cboTag)
                    {
                        if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CM100)
                        {
                            UIController.GetInstance().Configuration.NotifyConfigModifiedLogOutRequired(CM100_LOGOUT_WAIT);
                        }
                        else
                        {
                            UIController.GetInstance().Configuration.NotifyConfigModifiedLogOutRequired(LOGOUT_WAIT);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update the UI reflecting video standard change.  The change on some resources
        /// will kill the control the app has to atomas3.  Client app needs
        /// to close and cleanup so it can reconnect with the new settings.
        /// </summary>
        public void UpdateVideoStandard(string standard)
        {
            // find the the index that matches the standard:  "NTSC" or "PAL"
            foreach (ComboBoxItem item in m_cboStandard.Items)
            {
                // string.Compare is case-sensitive, so 'ntsc' will not match a 'NTSC' tag, and
                // with no match the selection is left as it was. When a match changes the
                // selection, SelectionChanged fires, so m_cboStandard_SelectionChanged may notify
                // or raise OnVideoInputStandardChanged.
                if ((string.Compare(item.Tag as string , standard) == 0))
                {
                    m_cboStandard.SelectedItem = item;
                    // Stops at the first match, so if two items share a tag, the earlier one is
                    // selected.
                    break;
                }
            }
        }

        /// <summary>
        /// Update the UI reflecting Video Standard Change.  The change on some resources
        /// will kill the control the app has to atomas3.  Client app needs
        /// to close and cleanup so it can reconnect with the new settings.
        /// </summary>
        private void m_cboStandard_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_cboStandard.SelectedItem != null)
            {
                // A null Tag still flows through. On the notifying boards it counts as different
                // from a non-empty baseline, and elsewhere it is passed to subscribers as is.
                string strSelectedItem = (m_cboStandard.SelectedItem as ComboBoxItem).Tag as string;

                // Only BOARDINFO_BOARDID_E100_MINI and BOARDINFO_BOARDID_CM100 compare against the
                // baseline, and on those boards the event is never raised. Example: with baseline
                // 'NTSC' and 'PAL' picked, E100_MINI gets a reboot request and CM100 a logout
                // notice with a wait of 45.
                if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)||(IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CM100) )
                {
                    // reboot required
                    // check if change occurred
                    
                    if (string.Empty != m_LoadStandard && m_LoadStandard != strSelectedItem)
                    {
                        if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)
                        {
                            UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                        }
                        else
                        {
                            UIController.GetInstance().Configuration.NotifyConfigModifiedLogOutRequired(CM100_LOGOUT_WAIT);   
                        }                    
                    }
                }
                else
                {
                    // On every other board the event fires on each selection change with no
                    // baseline check. It passes the component name and the new tag, and it fires
                    // only if someone has subscribed.
                    if (OnVideoInputStandardChanged != null)
                    {
                        OnVideoInputStandardChanged(m_VideoComponent, strSelectedItem);
                    }
                }
            }
        }

        /// <summary>
        /// Update the UI reflecting First or Second resource HDMI/DVI input digital format.  
        /// The change on some first and second resources will kill the control the app has to 
        /// atomas3.  Client app needs to close and cleanup so it can reconnect with the new 
        /// settings.  Also some contols are hidden/shown depending on the digital format.
        /// </summary>
        private void m_cboDigitalFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The preview image defaults to collapsed, so it stays hidden for the first board list
            // and for any board in neither list.
            Visibility visible = Visibility.Collapsed;
            // For these boards, a change from the baseline gives BOARDINFO_BOARDID_CM100 a logout
            // notice and the others a reboot request. Visibility is then recomputed, because the
            // second-encoder and digital-format rows read this combo's tag.
            if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI) || (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100HD) || (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CM100))
            {
                if (m_cboDigitalFormat.SelectedItem != null)
                {
                    // check if change occurred
                    string cboTag = (m_cboDigitalFormat.SelectedItem as ComboBoxItem).Tag as string;
                    if (string.Empty != m_LoadDigitalFormat && m_LoadDigitalFormat != cboTag)
                    {
                        if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CM100)
                        {
                            UIController.GetInstance().Configuration.NotifyConfigModifiedLogOutRequired(CM100_LOGOUT_WAIT);
                        }
                        else
                        {
                            UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                        }
                    }
                    UpdateVisibility();
                }
            }
            else if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A130) ||(IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A200)
                || (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A250) || (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CM100))
            {
                // For BOARDINFO_BOARDID_A130, A200 and A250 no notice is raised; instead the
                // change is marked for a frame-rate and resolution re-read after the next save.
                // The tag test is an exact match: '1080p' and '1080p50' show the image, while
                // '1080p60' or '1080i' leave it hidden.
                if (m_cboDigitalFormat.SelectedItem != null)
                {
                    // Set on any selection in this branch, even one equal to the loaded value,
                    // because there is no baseline comparison here.
                    m_DigitalFormatChanged = true;
                    string cboTag = (m_cboDigitalFormat.SelectedItem as ComboBoxItem).Tag as string;
                    if (cboTag == "1080p" || cboTag == "1080p50")
                    {
                        visible = Visibility.Visible;
                    }
                }
            }
            // Assigned on every call, so moving from a '1080p' tag to any other tag hides the
            // image again.
            m_imgDigitalFormat.Visibility = visible; 
        }

        /// <summary>
        /// Update the UI reflecting video parameter changeand notify UIController
        /// about config modification.
        /// </summary>
        private void m_txtHorizontalOffset_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The comparison is on exact text. With baseline '0', typing '00' counts as a change,
            // and typing '12' requests a reboot twice, once for '1' and once for '12'. An empty
            // baseline turns the check off.
            string horizLocation = m_txtHorzOffset.Text;
            if (string.Empty != m_LoadHorzOffset && m_LoadHorzOffset != horizLocation)
            {
                UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
            }
        }

        /// <summary>
        /// Update the UI reflecting video paarameter changeand notify UIController
        /// about config modification.
        /// </summary>
        private void m_txtVerticalOffset_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Follows the same rule as the horizontal offset. No board type is checked, so every
            // board gets the reboot request.
            string vertLocation = m_txtVertOffset.Text;
            if (string.Empty != m_LoadVertOffset && m_LoadVertOffset != vertLocation)
            {
                UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
            }
        }

        /// <summary>
        /// update Visibility
        /// </summary>
        private void UpdateVisibility()
        {
            // Any exception in this pass is reported in a message box instead of escaping into the
            // constructor or event handler. One example is reading a Tag from a combo with no
            // selected item, where the as-cast yields null. Rows handled before the throw keep
            // their new state, and later rows are left as they were.
            try
            {
                // A device id of 100 or more, for example from 'VideoInput:100', takes this
                // branch. The standard, deinterlace, digital-format and second-encoder rows are
                // forced hidden, and the rest follow their presence flags with no board or product
                // check. Loopback, target luminance, white balance, calibration and sensor motion
                // rows are not revealed here.
                if (m_DeviceId >= 100) // Hardware Acceleration device
                {
                    // Hide these fields because mobile doesn't allow change of these properties
                    m_grdStandard.Visibility = Visibility.Collapsed;
                    m_grdDeinterlace.Visibility = Visibility.Collapsed;
                    m_grdDigitalFormat.Visibility = Visibility.Collapsed;
                    m_grdSecondEncoderSelect.Visibility = Visibility.Collapsed;
                    m_grdDigitalFormat.Visibility = Visibility.Collapsed;

                    if (m_BrightnessPresent)
                    {
                        m_grdBrightness.Visibility = Visibility.Visible;
                    }
                    if (m_ContrastPresent)
                    {
                        m_grdContrast.Visibility = Visibility.Visible;
                    }
                    if (m_SaturationPresent)
                    {
                        m_grdSaturation.Visibility = Visibility.Visible;
                    }
                    if (m_HuePresent)
                    {
                        m_grdHue.Visibility = Visibility.Visible;
                    }
                    if (m_WideConvPresent)
                    {
                        m_grdWidescreenConversion.Visibility = Visibility.Visible;
                    }
                    if (m_InSelectPresent)
                    {
                        m_grdInputTypeSelect.Visibility = Visibility.Visible;
                    }
                    if (m_HdSensorPresent)
                    {
                        m_grdSensorSelect.Visibility = Visibility.Visible;
                    }
                    if (m_HorzOffsetPresent)
                    {
                        m_grdHorzOffset.Visibility = Visibility.Visible;
                    }
                    if (m_VertOffsetPresent)
                    {
                        m_grdVertOffset.Visibility = Visibility.Visible;
                    }
                    if (m_NoiseReductionPresent)
                    {
                        m_grdNoiseReductionMode.Visibility = Visibility.Visible;
                    }
                    if (m_NoiseReductionStrengthPresent)
                    {
                        m_grdNoiseReductionStrength.Visibility = Visibility.Visible;
                    }
                    if (m_EdgeEnhancePresent)
                    {
                        m_grdEdgeEnhance.Visibility = Visibility.Visible;
                    }
                    if (m_EdgeEnhanceStrengthPresent)
                    {
                        m_grdEdgeEnhanceStrength.Visibility = Visibility.Visible;
                    }
                }
                else // Standard and High Performance Devices
                {
                    // Ntsc/Pal auto detect: disable the Std controls
                    m_cboStandard.IsEnabled = !m_FormatAutoDetec;
                    // Disabling the combos does not hide their rows, so an auto-detected standard
                    // or format stays readable but cannot be changed.
                    m_cboDigitalFormat.IsEnabled = !m_FormatAutoDetec;

                    // Hide the Standard(ntsc/pal) input configuration elements for E100 mini since they are not supported.
                    // also hide the items which will not work in LIVE mode.
                    if (m_StdPresent)
                    {
                        // On BOARDINFO_BOARDID_E100_MINI the input type comes from the product id
                        // when it is in one of two fixed lists, HD for the first list and SD for
                        // the second; otherwise it comes from the input-type combo's Tag. The same
                        // three-way derivation is repeated for the standard, brightness, contrast,
                        // saturation, hue, deinterlace and second-encoder rows.
                        if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)
                        {
                            // 'HD' is the starting value, and each of the three paths below
                            // assigns strInType again.
                            string strInType  = "HD";
                            if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_P102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_C102) ||
                                (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10M) ||(IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_SF10))
                            {                               
                                strInType = "HD";
                            }
                            else if((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE) ||(IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12))
                            {
                                strInType = "SD";
                            }
                            else
                            {
                                 // Reached only for products in neither list. If the input-type
                                 // combo has no selection, this line throws and the pass ends in
                                 // the catch at the bottom.
                                 strInType = (m_cboInputTypeSelect.SelectedItem as ComboBoxItem).Tag as string;
                            }                            
                            // Only the exact tag 'SD' shows the row. 'HD', any other text or null
                            // hides it.
                            if (string.Compare(strInType, "SD") == 0)
                            {
                                m_grdStandard.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_grdStandard.Visibility = Visibility.Collapsed;
                            }                           
                        }
                        else if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_TVM_ONBOARD) || m_IsMobile)
                        {
                            // The on-board TVM board and mobile systems hide the standard row.
                            // Every other board that has the attribute shows it.
                            m_grdStandard.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            m_grdStandard.Visibility = Visibility.Visible;
                        }
                    }
                    // Hide the brightness input configuration elements for E100 mini since they are not supported.
                    if (m_BrightnessPresent)
                    {
                        m_grdBrightness.Visibility = Visibility.Visible;
                        if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)
                        {
                            string strInType = "HD";
                            if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_P102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_C102) ||
                                (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10M) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_SF10))
                            {
                                strInType = "HD";
                            }
                            else if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12))
                            {
                                strInType = "SD";
                            }
                            else
                            {
                                strInType = (m_cboInputTypeSelect.SelectedItem as ComboBoxItem).Tag as string;
                            }     

                            if (string.Compare(strInType, "SD") == 0)
                            {
                                m_grdBrightness.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_grdBrightness.Visibility = Visibility.Collapsed;
                            }
                           
                        }
                        else
                        {
                            m_grdBrightness.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        // Brightness is the only colour row with an else branch that collapses it
                        // when the attribute is absent. Contrast, saturation and hue rely on the
                        // constructor's initial collapse.
                        m_grdBrightness.Visibility = Visibility.Collapsed;
                    }
                    // Hide the contrast input configuration elements for E100 mini since they are not supported.
                    if (m_ContrastPresent)
                    {
                        if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)
                        {
                            string strInType = "HD";
                            if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_P102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_C102) ||
                                (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10M) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_SF10))
                            {
                                strInType = "HD";
                            }
                            else if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12))
                            {
                                strInType = "SD";
                            }
                            else
                            {
                                strInType = (m_cboInputTypeSelect.SelectedItem as ComboBoxItem).Tag as string;
                            }     

                            if (string.Compare(strInType, "SD") == 0)
                            {
                                m_grdContrast.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_grdContrast.Visibility = Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            m_grdContrast.Visibility = Visibility.Visible;
                        }
                    }
                    // Hide the saturation input configuration elements for E100 mini since they are not supported.
                    if (m_SaturationPresent)
                    {
                        if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)
                        {
                            string strInType = "HD";
                            if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_P102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_C102) ||
                                (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10M) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_SF10))
                            {
                                strInType = "HD";
                            }
                            else if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12))
                            {
                                strInType = "SD";
                            }
                            else
                            {
                                strInType = (m_cboInputTypeSelect.SelectedItem as ComboBoxItem).Tag as string;
                            }     

                            if (string.Compare(strInType, "SD") == 0)
                            {
                                m_grdSaturation.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_grdSaturation.Visibility = Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            m_grdSaturation.Visibility = Visibility.Visible;
                        }
                    }
                    // Hide the hue input configuration elements for E100 mini since they are not supported.
                    if (m_HuePresent)
                    {
                        if (IonAPIConfiguration.BoardType ==  BoardType.BOARDINFO_BOARDID_E100_MINI )
                        {
                            string strInType = "HD";
                            if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_P102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_C102) ||
                                (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10M) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_SF10))
                            {
                                strInType = "HD";
                            }
                            else if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12))
                            {
                                strInType = "SD";
                            }
                            else
                            {
                                strInType = (m_cboInputTypeSelect.SelectedItem as ComboBoxItem).Tag as string;
                            }     

                            if (string.Compare(strInType, "SD") == 0)
                            {
                                m_grdHue.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_grdHue.Visibility = Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            m_grdHue.Visibility = Visibility.Visible;
                        }
                    }
                    // Hide the Deinterlace input configuration elements for E100 mini and mobile since they are not supported.
                    if (m_DeinterlacePresent)
                    {
                        if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)
                        {
                            string strInType = "HD";
                            if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_P102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_C102) ||
                                (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10M) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_SF10))
                            {
                                strInType = "HD";
                            }
                            else if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12))
                            {
                                strInType = "SD";
                            }
                            else
                            {
                                strInType = (m_cboInputTypeSelect.SelectedItem as ComboBoxItem).Tag as string;
                            }     

                            // The rule matches the standard row: an SD input shows the deinterlace
                            // row, and HD or any other tag hides it.
                            if (string.Compare(strInType, "SD") == 0)
                            {
                                m_grdDeinterlace.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_grdDeinterlace.Visibility = Visibility.Collapsed;
                            }
                        }
                        else if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100HD && IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_INVALID)
                        {
                            // For BOARDINFO_BOARDID_E100HD with an invalid product id,
                            // deinterlacing is offered only for digital-format tags starting with
                            // '1080i'. For example, '1080i50' shows the row, while '1080p' or
                            // '720p' hide it.
                            string strDigitalFormat = (m_cboDigitalFormat.SelectedItem as ComboBoxItem).Tag as string;
                            if (strDigitalFormat.StartsWith("1080i"))
                            {
                                m_grdDeinterlace.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_grdDeinterlace.Visibility = Visibility.Collapsed;
                            }
                        }
                        else if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_TVM_ONBOARD) || m_IsMobile)
                        {
                            // E100HD boards with a valid product id skip the branch above and
                            // reach these checks. They therefore show the row unless the board is
                            // the on-board TVM or the system is mobile.
                            m_grdDeinterlace.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            m_grdDeinterlace.Visibility = Visibility.Visible;
                        }
                    }
                    if (m_WideConvPresent)
                    {
                        // Depends only on presence, with no board or product condition.
                        m_grdWidescreenConversion.Visibility = Visibility.Visible;
                    }
                    // Hide the second encoder select for 4CH board with mobile chip or E100 mini that.
                    // does not have an Inter-IO encoder or has more than 2CH.
                    if (m_SecEncPresent)
                    {
                        if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)
                        {
                            string strInType = "HD";
                            if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_P102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_C102) ||
                                (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10M) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_SF10))
                            {
                                strInType = "HD";
                            }
                            else if ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12))
                            {
                                strInType = "SD";
                            }
                            else
                            {
                                strInType = (m_cboInputTypeSelect.SelectedItem as ComboBoxItem).Tag as string;
                            }                            
                            // On BOARDINFO_BOARDID_E100_MINI, SD input always hides the
                            // second-encoder row. Any other input type shows it only when the
                            // digital-format tag starts with '1080', so '1080p50' shows it and
                            // '720p' hides it.
                            if (string.Compare(strInType, "SD") == 0)
                            {
                                m_grdSecondEncoderSelect.Visibility = Visibility.Collapsed;
                            } 
                            else
                            {
                                string strDigitalFormat = (m_cboDigitalFormat.SelectedItem as ComboBoxItem).Tag as string;
                                if (strDigitalFormat.StartsWith("1080"))
                                {
                                    m_grdSecondEncoderSelect.Visibility = Visibility.Visible;
                                }
                                else
                                {
                                    m_grdSecondEncoderSelect.Visibility = Visibility.Collapsed;
                                }
                            }
                        }
                        else if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100HD)
                        {
                            // Uses the same '1080' prefix rule for BOARDINFO_BOARDID_E100HD,
                            // whatever the product id, so '1080i' and '1080p' both reveal the row.
                            string strDigitalFormat = (m_cboDigitalFormat.SelectedItem as ComboBoxItem).Tag as string;
                            if (strDigitalFormat.StartsWith("1080"))
                            {
                                m_grdSecondEncoderSelect.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_grdSecondEncoderSelect.Visibility = Visibility.Collapsed;
                            }
                        }
                        else if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E400)
                        {
                            // On BOARDINFO_BOARDID_E400, exactly 'deinterlaced' hides the row and
                            // any other tag shows it. This is why the deinterlace handler
                            // recomputes visibility on that board.
                            string strDeinter = (m_cboDeinterlace.SelectedItem as ComboBoxItem).Tag as string;
                            if (string.Compare("deinterlaced", strDeinter) == 0)
                            {
                                m_grdSecondEncoderSelect.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                m_grdSecondEncoderSelect.Visibility = Visibility.Visible;
                            }
                        }
                        else if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CM100)
                        {
                            // BOARDINFO_BOARDID_CM100 always shows the row, and any board not
                            // named in this chain hides it.
                            m_grdSecondEncoderSelect.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_grdSecondEncoderSelect.Visibility = Visibility.Collapsed;
                        }
                    }
                    if (m_DigFormatPresent)
                    {
                        // Non-Valrolor E100 mini boards show digital format only for HD input. OEM
                        // builds fall through to the product-based rules below.
                        if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI) && (!OemHelper.IsValrolorOem()))
                        {
                            // Reads the combo directly rather than using the product lists applied
                            // to the rows above, and shows the row only for the exact tag 'HD'.
                            string strInType = (m_cboInputTypeSelect.SelectedItem as ComboBoxItem).Tag as string;
                            if (string.Compare(strInType, "HD") == 0)
                            {
                                m_grdDigitalFormat.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_grdDigitalFormat.Visibility = Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            // When the OemHelper check is true on E100_MINI, or on other boards,
                            // the row is hidden in four cases: the SD-list products on E100_MINI,
                            // BOARDINFO_PRODUCTID_D102 on A200 or A130, the on-board TVM board,
                            // and mobile systems. Every other case shows it, including boards
                            // named nowhere else.
                            if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI) && ((IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE) || (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_L12)))
                            {
                                m_grdDigitalFormat.Visibility = Visibility.Collapsed;
                            }
                            else if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A200) && (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102))
                            {
                                m_grdDigitalFormat.Visibility = Visibility.Collapsed;
                            }
                            else if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A130) && (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102))
                            {
                                m_grdDigitalFormat.Visibility = Visibility.Collapsed;
                            }
                            else if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_TVM_ONBOARD) || m_IsMobile)
                            {
                                m_grdDigitalFormat.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                m_grdDigitalFormat.Visibility = Visibility.Visible;
                            }
                        }
                    }
                    if (m_InSelectPresent)
                    {
                        // Depends only on presence, so the combo that the E100_MINI rules read is
                        // on screen whenever its attribute exists.
                        m_grdInputTypeSelect.Visibility = Visibility.Visible;
                    }
                    // Hide the HD sensor selection for E100 mini since they are not supported.
                    if (m_HdSensorPresent)
                    {
                        // Follows the same HD-only rule as digital format for non-Valrolor E100
                        // mini. The GeminEye OEM build always hides sensor selection.
                        if ((IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI) && (!OemHelper.IsValrolorOem()))
                        {
                            string strInType = (m_cboInputTypeSelect.SelectedItem as ComboBoxItem).Tag as string;
                            if (string.Compare(strInType, "HD") == 0)
                            {
                                m_grdSensorSelect.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                m_grdSensorSelect.Visibility = Visibility.Collapsed;
                            }
                        }
                        else if (OemHelper.IsValrolorOemGeminEye())
                        {
                            // hide for GeminEye
                            m_grdSensorSelect.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            // Boards other than E100_MINI show sensor selection unless the second
                            // OemHelper check returns true.
                            m_grdSensorSelect.Visibility = Visibility.Visible;
                        }
                    }
                    // On standard devices, the offset, noise-reduction, edge-enhance, loopback and
                    // target-luminance rows below follow their presence flags alone, with no board
                    // check.
                    if (m_HorzOffsetPresent)
                    {
                        m_grdHorzOffset.Visibility = Visibility.Visible;
                    }
                    if (m_VertOffsetPresent)
                    {
                        m_grdVertOffset.Visibility = Visibility.Visible;
                    }
                    if (m_NoiseReductionPresent)
                    {
                        m_grdNoiseReductionMode.Visibility = Visibility.Visible;
                    }
                    if (m_NoiseReductionStrengthPresent)
                    {
                        m_grdNoiseReductionStrength.Visibility = Visibility.Visible;
                    }
                    if (m_EdgeEnhancePresent)
                    {
                        m_grdEdgeEnhance.Visibility = Visibility.Visible;
                    }
                    if (m_EdgeEnhanceStrengthPresent)
                    {
                        m_grdEdgeEnhanceStrength.Visibility = Visibility.Visible;
                    }
                    if (m_LoopbackEnablePresent)
                    {
                        m_grdLoopbackEnable.Visibility = Visibility.Visible;
                    }

                    if (m_TargetLuminancePresent)
                    {
                        m_grdTargetLuminance.Visibility = Visibility.Visible;
                    }

                    // White-balance and calibration rows are considered only on
                    // BOARDINFO_BOARDID_A300. On other boards they keep the collapsed state the
                    // constructor gave them.
                    if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A300)
                    {
                        if(m_WhiteBalancePresent)
                        {
                            m_grdWhiteBalance.Visibility = Visibility.Visible;
                        }

                        // GeminEye and unmanned 3G cameras have calibration support
                        if (m_CalibrationSupported)
                        {
                            m_grdResetCalibration.Visibility = Visibility.Visible;
                            // The button is visible whenever calibration is supported but can be
                            // clicked only once the device reports itself calibrated. An
                            // m_IsCalibrated value of false leaves it disabled.
                            m_btnResetCalibration.IsEnabled = m_IsCalibrated;
                        }
                    }
            

                    if (m_UseSensorMotionPresent)
                    {
                        // Revealed only here, in the standard-device branch, when the sensor
                        // motion detection attribute was found.
                        m_grdSensorMotionDetection.Visibility = Visibility.Visible;
                    }
                }
   
            }
            catch (Exception e)
            {
                // The dialog shows the exception's full text, including its type and stack trace.
                // After it closes, UpdateVisibility returns normally, so InternalInitialize and
                // the handlers carry on.
                MessageBox.Show(e.ToString());
            }
        }

        private void m_btnResetCalibration_Click(object sender, RoutedEventArgs e)
        {
            // Asks the media side to reset calibration for this component only, identified by the
            // full component name.
            UIController.GetInstance().Media.ResetCalibration(m_VideoComponent);
            // Requests only the calibration flag, for example 'VideoInput:1.iscalibrated'. When
            // ConfigParamsRetrieved next fires, InternalInitialize reads that key from the cache
            // again and UpdateVisibility sets the button's IsEnabled from it.
            UIController.GetInstance().Configuration.GetConfigForComponent(m_VideoComponent + ".iscalibrated"); // force poll of calibration flag
        }  
    }
}
