/*
 * Edits the PTZ settings of one video input, whose component name is passed to the constructor.
 * The constructor binds each control to a configuration key through the UIController registry and
 * subscribes to config retrieval, save, cancel and preset-update events. It also builds the tour
 * sub-controls. When a parameter list arrives, Configuration_ParamlistResult picks a layout mode
 * from the board and product ids and then calls UpdateVisibility. Presets come from the IO preset
 * cache, either at once or after PtzGetPresets leads to OnPresetUpdated, and they fill the
 * override, tour and payload combo boxes. BeforeConfigSave records which keys changed, and after a
 * successful save those flags decide whether presets and ptz attributes are reloaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Collections.Generic;
using SilverIon.Resources;
using SilverIon.Helpers;

namespace SilverIon
{
	public partial class ConfigVideoInputPtz : UserControl
	{
        /// <summary>
        /// Signature of the callback run with no arguments at the end of
        /// Configuration_ParamlistResult, after m_NeedToDisplay and all visibility have been
        /// recomputed.
        /// </summary>
        public delegate void UpdatePtzVisibility();

        #region Member Variables
        
        /// <summary>
        /// Prefix for per-input keys. For example, with "videoinput_1" the format "{0}.{1}{2}"
        /// gives the key "videoinput_1.ptz.enabled". It is also the key of this input's own list in
        /// the preset cache.
        /// </summary>
        private string m_Component;

        /// <summary>
        /// Starts true and is reset to true on every valid parameter list. Only the OEM branch with
        /// an E100_MINI board and product CR10DE, D102 or E100_MINI_SF10 sets it to false.
        /// </summary>
        bool m_NeedToDisplay = true;

        /// <summary>
        /// Stays null until a caller assigns VisibilityUpdateDelegate, and the paramlist handler
        /// checks for null before invoking it.
        /// </summary>
        UpdatePtzVisibility m_Delegate;

        /// <summary>
        /// One tour control per 1-based tour id from 1 to NB_TOURS, created once in the
        /// constructor. The tour selection handler moves these same instances in and out of
        /// m_grdSelectedPresetTour, so their contents persist across tour switches.
        /// </summary>
        Dictionary<int, ConfigVideoInputPtzTour> m_Tours = new Dictionary<int, ConfigVideoInputPtzTour>();
        /// <summary>
        /// Parameter control per payload component name, keyed by the Tag string of the
        /// x_PayloadsComboBox items. It is filled once in the Loaded handler.
        /// </summary>
        Dictionary<string, ConfigVideoInputPayloadParameter> m_PayloadParameters = new Dictionary<string, ConfigVideoInputPayloadParameter>();

        /// <summary>
        /// Number of tour entries and tour controls built by the constructor.
        /// </summary>
        const int NB_TOURS = 8;

        /// <summary>
        /// Set to true when OemHelper.IsValrolorOem() holds in the paramlist handler, and set back
        /// to false only by the generic board branch. It decides which tabs and rows
        /// UpdateVisibility shows, and whether custom command rows are built.
        /// </summary>
        bool m_ValrolorMode;

        /// <summary>
        /// These four flags are snapshots of HasChanged taken in BeforeConfigSave. They are
        /// consumed by AfterConfigSave and cleared on cancel.
        /// </summary>
        bool m_ProtocolChanged;
        bool m_EnabledChanged;
        bool m_HighestPresetChanged;
        bool m_OverrideProgPresetChanged;
        /// <summary>
        /// Set at the end of InitializePresetControls. Until then, the preset, preset type and
        /// payload type selection handlers do nothing, because their combo boxes are not filled
        /// yet.
        /// </summary>
        bool m_PresetsInitialized = false;
        /// <summary>
        /// True only while AdjustPresetSelection runs. This keeps its programmatic change to
        /// x_PresetTypesComboBox from making m_PresetTypeComboBox_SelectionChanged rebuild the
        /// override list a second time.
        /// </summary>
        bool m_PresetSelectionChanging;

        /// <summary>
        /// Lets the payload combo box and m_PayloadParameters be built only once. Rebuilding would
        /// make Dictionary.Add throw on the keys already present.
        /// </summary>
        bool m_PayloadParametersInitialized;

        /// <summary>
        /// Set only to true, once both shared move timeout attributes are found in the cache. It
        /// gates the move timeout rows in UpdateVisibility and m_chkMoveTimeout_Checked.
        /// </summary>
        bool m_MoveTimeoutPresent = false;

        #endregion

		/// <summary>
		/// Loads no XAML and registers nothing, so an instance made this way has no usable child
		/// elements.
		/// </summary>
		private ConfigVideoInputPtz()
		{
		}

        public ConfigVideoInputPtz(string componentName)
        {
            // Must run first, so that every named element below exists before captions are set and
            // keys are registered.
            InitializeComponent();
            m_Component = componentName;

            // In design mode only the XAML is loaded: no captions, no key registration, no event
            // subscriptions and no tours.
            if (UIController.InDesignMode(this) == false)
            {
                // Captions for every label, checkbox and tab come from the localized Strings
                // resources.
                this.m_chkEnabled.Content = Strings.CFG_SECTION_PTZ_ENABLED;
                m_lbl2WireDelay.Text = Strings.CFG_SECTION_PTZ_2_WIRE_CMD_DELAY;
                m_lblPtzId.Text = Strings.CFG_SECTION_PTZ_PTZID;
                m_lblPtzSubId.Text = Strings.CFG_SECTION_PTZ_PTZSUBID;
                m_lblControlProtocol.Text = Strings.CFG_SECTION_PTZ_CONTROLPROTOCOL;
                m_lblSerialPort.Text = Strings.CFG_SECTION_PTZ_SERIALPORT;
                m_lblMaxPanSpeed.Text = Strings.CFG_SECTION_PTZ_MAXPANSPEED;
                m_lblMaxTiltSpeed.Text = Strings.CFG_SECTION_PTZ_MAXTILTSPEED;
                m_lblPresetTours.Text = Strings.CFG_SECTION_PTZ_PRESET_TOUR;
                m_chkBuiltIn.Content = Strings.CFG_SECTION_PTZ_BUILTIN;
                m_OverrideSpeedCheckBox.Content = Strings.CFG_SECTION_PTZ_OVERRIDE_SPEED;
                m_lblMaxZoomSpeed.Text = Strings.CFG_SECTION_PTZ_MAXZOOMSPEED;
                m_lblMaxFocusSpeed.Text = Strings.CFG_SECTION_PTZ_MAXFOCUSSPEED;
                m_lblCustomCommands.Text = Strings.CFG_SECTION_PTZ_CUSTOMCOMMANDS;
                m_CCEnabledTextBlock.Text = Strings.CFG_SECTION_PTZ_CUSTOMCOMMAND_ENABLED;
                m_CCNameTextBlock.Text = Strings.CFG_SECTION_PTZ_CUSTOMCOMMAND_NAME;
                m_CCRawCommandTextBox.Text = Strings.CFG_SECTION_PTZ_CUSTOMCOMMAND_RAWCOMMAND;
                m_CCConfirmCheckBox.Text = Strings.CFG_SECTION_PTZ_CUSTOMCOMMAND_CONFIRM;
                m_chkIncludeBuiltInCC.Content = Strings.CFG_SECTION_PTZ_CUSTOMCOMMAND_INCLUDE_BUILTIN_CUSTOM_COMMANDS;
                m_PresetsTextBlock.Text = Strings.CFG_SECTION_PTZ_OVERRIDE_PRESETS;
                m_PresetNameTextBlock.Text = Strings.CFG_SECTION_PTZ_OVERRIDE_PRESETNAME;
                m_PresetOverrideTextBlock.Text = Strings.CFG_SECTION_PTZ_OVERRIDE_ID;
                m_OverridePresetButton.Content = Strings.CFG_SECTION_PTZ_OVERRIDE_OVERRIDE_PRESET;
                m_PtzConfigurationTabItem.Header = Strings.PTZ_PRESETS_TAB_CONFIGURE;
                m_PtzPresetOverrideTabItem.Header = Strings.PTZ_PRESETS_TAB_OVERRIDE;
                m_PtzPresetTourTabItem.Header = Strings.PTZ_PRESETS_TAB_TOUR;
                m_PtzCustomCommandsTabItem.Header = Strings.PTZ_PRESETS_TAB_CUSTOM_COMMANDS;
                m_PresetOverrideTypeTextBlock.Text = Strings.CFG_SECTION_PTZ_OVERRIDE_PRESETTYPE;
                x_PayloadIndexTextBlock.Text = Strings.CFG_SECTION_PTZ_PAYLOAD_PRESET_INDEX;
                x_PayloadPresetsTextBlock.Text = Strings.CFG_SECTION_PTZ_PAYLOAD_PRESET;
                x_PayloadPresetNameTextBlock.Text = Strings.CFG_SECTION_PTZ_PAYLOAD_PRESET_NAME;
                x_SavePayloadPresetButton.Content = Strings.CFG_SECTION_PTZ_PAYLOAD_SAVE_PRESET;
                m_OverridePresetTestButton.Content = Strings.CFG_SECTION_PTZ_OVERRIDE_TEST_OVERRIDE;
                m_lblKeepAliveInterval.Text = Strings.CFG_SECTION_PTZ_KEEP_ALIVE_INTERVAL;
                m_PtzPayloadsTabItem.Header = Strings.PTZ_TAB_PAYLOAD_PRESETS;
                m_PtzPayloadParametersTabItem.Header = Strings.PTZ_TAB_PAYLOAD_PARAMETERS;
                m_chkMoveTimeout.Content = Strings.CFG_SECTION_PTZ_ENABLE_MOVE_TIMEOUT;
                m_lblMoveTimeout.Text = Strings.CFG_SECTION_PTZ_MOVE_TIMEOUT;
                x_PayloadParametersIndexTextBlock.Text = Strings.CFG_SECTION_PTZ_PAYLOAD_PRESET_INDEX;
                x_BypassPTZPresetCreationCheckbox.Content = Strings.CFG_SECTION_PTZ_PAYLOAD_PRESET_BYPASS;
                x_OverrideNumberOfPresetsCheckBox.Content = Strings.CFG_SECTION_PTZ_OVERRIDE_PROG_PRESETS;
                x_MaximumNumberOfProgrammablePresetsTextBlock.Text = Strings.CFG_SECTION_PTZ_MAX_PROG_PRESETS;
                m_lblMinPanSpeed.Text = Strings.CFG_SECTION_PTZ_MINPANSPEED;
                m_lblMinTiltSpeed.Text = Strings.CFG_SECTION_PTZ_MINTILTSPEED;
                x_EnableProportionalSpeedCheckBox.Content = Strings.CFG_SECTION_PTZ_PROP_SPEED;
                x_ProportionalSpeedRatioTextBlock.Text = Strings.CFG_SECTION_PTZ_PROP_SPEED_RATIO;
                // The explanation text gets a leading "* " so that it reads as a footnote.
                x_ProportionalSpeedRationExplainationTextBlock.Text = string.Format("* {0}",Strings.CFG_SECTION_PTZ_PROP_SPEED_RATIO_EXPLAIN);

                // These rows start collapsed. UpdateVisibility, the override speed handler, the
                // move timeout handlers and the override count handler show them later when their
                // conditions hold.
                this.m_grdMaxPanGrid.Visibility = Visibility.Collapsed;
                this.m_grdMaxTiltGrid.Visibility = Visibility.Collapsed;
                this.m_grdMaxZoomGrid.Visibility = Visibility.Collapsed;
                this.m_grdMaxFocusGrid.Visibility = Visibility.Collapsed;
                this.m_CustomCommandsStackPanel.Visibility = Visibility.Collapsed;
                this.m_spOverrideSpeed.Visibility = Visibility.Collapsed;
                this.m_grdMoveTimeoutCheck.Visibility = Visibility.Collapsed;
                this.m_grdMoveTimeout.Visibility = Visibility.Collapsed;
                this.x_BypassPTZPresetCreationGrid.Visibility = Visibility.Collapsed;
                this.x_OverrideNumberOfPresetsStackPanel.Visibility = Visibility.Collapsed;
                this.x_MaximumNumberOfProgrammablePresetsGrid.Visibility = Visibility.Collapsed;
                this.m_grdKeepAliveInterval.Visibility = Visibility.Collapsed;

                // Each registration binds a control to a config key, and a checkbox maps its
                // states to the strings "True" and "False". Keys formatted with m_Component are
                // per input, such as "videoinput_1.ptz.enabled".
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, String.Format("{0}.{1}{2}", m_Component, "ptz", ".enabled"), "True", "False");
                // Without the component prefix, the key is the shared
                // "ptz.enablemovecommandtimeout". The same applies to the move timeout, two-wire
                // delay, built-in custom command and keep-alive keys below.
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkMoveTimeout, String.Format("{0}{1}", "ptz", ".enablemovecommandtimeout"), "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMoveTimeout, String.Format("{0}{1}", "ptz", ".movecommandtimeout"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txt2WireDelay, String.Format("{0}{1}", "ptz", ".twowirecommanddelay"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPtzId, String.Format("{0}.{1}{2}", m_Component, "ptz", ".ptzid"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPtzSubId, String.Format("{0}.{1}{2}", m_Component, "ptz", ".ptzsubid"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_OverrideSpeedCheckBox, String.Format("{0}.{1}{2}", m_Component, "ptz", ".overridespeed"), "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMaxPanSpeed, String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxpanspeed"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMaxTiltSpeed, String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxtiltspeed"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMaxZoomSpeed, String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxzoomspeed"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMaxFocusSpeed, String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxfocusspeed"), IonAPIConfigUIElement.ParameterType.TEXT);
                // The protocol and serial port combo boxes are registered with their possible
                // values from IonAPIConstants. The protocol item Tag is later read as the protocol
                // component id.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboControlProtocol, String.Format("{0}.{1}{2}", m_Component, "ptz", ".controlprotocol"), IonAPIConstants.POSSIBLE_PTZ_CONTROLPROTOCOL);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboSerialPort, String.Format("{0}.{1}{2}", m_Component, "ptz", ".serialportid"), IonAPIConstants.POSSIBLE_PTZ_SERIALPORTASSOC);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkBuiltIn, String.Format("{0}.{1}{2}", m_Component, "ptz", ".builtin"), "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkIncludeBuiltInCC, String.Format("{0}{1}", "ptz", ".includebuiltincustomcommands"), "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtKeepAliveInterval, String.Format("{0}{1}", "ptz", ".keepaliveinterval"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(x_BypassPTZPresetCreationCheckbox, String.Format("{0}.{1}{2}", m_Component, "ptz", ".bypasspresetcreation"), "True", "False");
                // The checkbox key is "overridemaxnumberofprogpresets" and the text box key on the
                // next line is "overridedmaxnumberofprogpresets". BeforeConfigSave checks both
                // keys spelled exactly this way, so they must stay in step.
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(x_OverrideNumberOfPresetsCheckBox, String.Format("{0}.{1}{2}", m_Component, "ptz", ".overridemaxnumberofprogpresets"), "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(x_MaximumNumberOfProgrammablePresetsTextBox, String.Format("{0}.{1}{2}", m_Component, "ptz", ".overridedmaxnumberofprogpresets"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(x_EnableProportionalSpeedCheckBox, String.Format("{0}.{1}{2}", m_Component, "ptz", ".enableproportionalspeed"), "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(x_ProportionalSpeedRatioTextBox, String.Format("{0}.{1}{2}", m_Component, "ptz", ".proportionalspeedratio"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMinPanSpeed, String.Format("{0}.{1}{2}", m_Component, "ptz", ".minpanspeed"), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMinTiltSpeed, String.Format("{0}.{1}{2}", m_Component, "ptz", ".mintiltspeed"), IonAPIConfigUIElement.ParameterType.TEXT);

                // The paramlist result drives the layout, the before/after save pair drives preset
                // reloading, and cancel clears the pending flags.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(this.Configuration_ParamlistResult);
                UIController.GetInstance().Configuration.BeforeConfigSave += new UIController_BeforeConfigSave_EventHandler(Configuration_BeforeConfigSave);
                UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);

                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);

                // Each preset cache update rebuilds all preset combo boxes from the cache.
                UIController.GetInstance().IO.OnPresetUpdated += new PresetUpdatedHandler(IO_OnPresetUpdated);

                // Presets and payload controls are set up in Loaded rather than here, because the
                // handler waits for the cache and for payload components to be retrieved.
                this.Loaded += new RoutedEventHandler(ConfigVideoInputPtz_Loaded);


                // The handler is attached before any items are added, so setting SelectedIndex to
                // 0 below places tour 1's control in the grid.
                m_cboPresetTourSelect.SelectionChanged += new SelectionChangedEventHandler(m_cboPresetTourSelect_SelectionChanged);

                // For ind 0, the id is 1, the display text is "<PTZ_TOURITEM> - 1" and the tour
                // control is built for tour 1. The combo items and the m_Tours keys therefore
                // share ids 1 to NB_TOURS.
                for (int ind = 0; ind < NB_TOURS; ind++)
                {

                    PtzTourInfo temp = new PtzTourInfo();
                    temp.Id = ind + 1;
                    temp.Display = string.Format("{0} - {1}", Strings.PTZ_TOURITEM, ind + 1);
                    m_Tours.Add(ind + 1, new ConfigVideoInputPtzTour(m_Component, ind + 1));
                    m_cboPresetTourSelect.Items.Add(temp);

                }

                //Select the first tour by default.
                m_cboPresetTourSelect.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// WPF can raise Loaded more than once, for example each time the control re-enters the
        /// visual tree. The two flags make each part run until it has succeeded once.
        /// </summary>
        void ConfigVideoInputPtz_Loaded(object sender, RoutedEventArgs e)
        {
			// GetPresets either fills the controls at once from the cache or requests presets and
			// leaves the filling to IO_OnPresetUpdated.
			if (m_PresetsInitialized == false)
			{
				// Request possible presets.
				GetPresets();
			}

			// Payload controls are built only after payload components have been retrieved. If
			// they have not, a later Loaded tries again.
			if (m_PayloadParametersInitialized == false &&
				IonAPIConfiguration.IsComponentRetreived("payload_*:*.*", true))
			{
				x_PayloadsComboBox.Items.Clear();

				IonAPIConfiguration.ComponentNames("payload", true).ToList().ForEach(x =>
				{
					// The display text takes everything after the first underscore: "payload_2"
					// becomes "Payload 2". The full name is kept in Tag as the dictionary key.
					ComboBoxItem item = new ComboBoxItem { Content = "Payload " + x.Substring(x.IndexOf('_') + 1), Tag = x };
					x_PayloadsComboBox.Items.Add(item);

					ConfigVideoInputPayloadParameter parameters = new ConfigVideoInputPayloadParameter();
					parameters.Initialize(x, true);
					m_PayloadParameters.Add(x, parameters);
				});

				m_PayloadParametersInitialized = true;

				// Selecting the first payload raises x_PayloadsComboBox_SelectionChanged, which
				// shows that payload's parameter control.
				x_PayloadsComboBox.SelectedIndex = 0;
			}
        }

        /// <summary>
        /// The changed state is captured here, before the save. AfterConfigSave then decides
        /// whether to reload presets and attributes from these values.
        /// </summary>
        private void Configuration_BeforeConfigSave()
        {
            m_ProtocolChanged = UIController.GetInstance().Configuration.HasChanged(String.Format("{0}.{1}{2}", m_Component, "ptz",
                                 ".controlprotocol"));
            m_EnabledChanged = UIController.GetInstance().Configuration.HasChanged(String.Format("{0}.{1}{2}", m_Component, "ptz",
                                 ".enabled"));
            m_HighestPresetChanged = UIController.GetInstance().Configuration.HasChanged(String.Format("{0}.{1}{2}", m_Component, "ptz",
                                 ".overridedmaxnumberofprogpresets"));
            m_OverrideProgPresetChanged = UIController.GetInstance().Configuration.HasChanged(String.Format("{0}.{1}{2}", m_Component, "ptz",
                                 ".overridemaxnumberofprogpresets"));

        }

        /// <summary>
        /// Recomputes the layout from the controls' current state and drops the pending flags, so
        /// no reload follows a cancel.
        /// </summary>
        private void Configuration_ConfigCancel()
        {
            UpdateVisibility();
            m_ProtocolChanged = false;
            m_EnabledChanged = false;
            m_HighestPresetChanged = false;
            m_OverrideProgPresetChanged = false;
        }

        /// <summary>
        /// UpdateVisibility runs whether or not the save succeeded. Everything else needs success.
        /// </summary>
        private void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            UpdateVisibility();
            if (success)
            {
                // When the protocol or the enabled state was saved, the preset list for this input
                // is stale, so it is cleared and fetched again.
                if (m_ProtocolChanged || m_EnabledChanged)
                {
                    if (this.m_PresetsComboBox.Items != null && this.m_PresetsComboBox.Items.Count > 0)
                    {
                        // Clearing the IO cache makes the GetPresets call below see a count of 0
                        // and request a fresh list. When the combo box had no items, the cache is
                        // left as it was.
                        this.m_PresetsComboBox.Items.Clear();		//Clear out preset combobox.
                        UIController.GetInstance().IO.ClearPresetCache();
                    }

                    // Outside Valrolor mode, the override count panel follows the saved protocol:
                    // visible unless the value equals "none" ignoring case. If the attribute is
                    // missing, the visibility is left unchanged.
                    if (!m_ValrolorMode)
                    {
                        IonAPIAttribute controlProtocol = IonAPIConfiguration.Attribute(String.Format("{0}.{1}{2}", m_Component, "ptz", ".controlprotocol"));
                        if (controlProtocol != null)
                        {
                            if (String.Compare(controlProtocol.Value, "none", StringComparison.InvariantCultureIgnoreCase) != 0)
                            {
                                x_OverrideNumberOfPresetsStackPanel.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                x_OverrideNumberOfPresetsStackPanel.Visibility = Visibility.Collapsed;
                            }
                        }
                    }


                    // Refreshes the ptz attributes of all video inputs and then requests or
                    // rebuilds presets.
                    RefreshVideoPtzAttributes();
                    GetPresets();
                    // m_OverrideProgPresetChanged is not cleared here. If it was also set, the
                    // next block refreshes the attributes again and then clears it.
                    m_ProtocolChanged = false;
                    m_EnabledChanged = false;
                    m_HighestPresetChanged = false;
                }

                // A change to the override flag or to the maximum count refreshes the ptz
                // attributes without touching presets.
                if(m_HighestPresetChanged || m_OverrideProgPresetChanged)
                {
                   RefreshVideoPtzAttributes();
                   m_HighestPresetChanged = false;
                   m_OverrideProgPresetChanged = false;
                }

            }
        }

        /// <summary>
        /// With an empty cache, requests all presets with "*" and returns, and IO_OnPresetUpdated
        /// later builds the controls. Otherwise it builds them right away from the cache.
        /// </summary>
        void GetPresets()
        {
            if (UIController.GetInstance().IO.PresetCache.Presets.Count == 0)
            {
                UIController.GetInstance().IO.PtzGetPresets("*");
                return;
            }
            InitializePresetControls();
        }

        void RefreshVideoPtzAttributes()
        {
            // A wildcard key pattern that asks for every ptz attribute of every videoinput
            // component.
            UIController.GetInstance().Configuration.GetConfigForComponent("videoinput_*:*.ptz.*");
        }

        void IO_OnPresetUpdated(PresetCollection presetCollection)
        {
            // The argument is ignored, and the controls are rebuilt from the whole IO preset
            // cache.
            InitializePresetControls();
        }

        void InitializePresetControls()
        {
            // Saved before the Clear below, because clearing resets the selection to -1.
            int currentPresetSelection = m_PresetsComboBox.SelectedIndex;

            Dictionary<string, List<Preset>> sources = UIController.GetInstance().IO.PresetCache.Presets;
            
            //Generate the content for preset id combo box.
            m_PresetsComboBox.Items.Clear();

            //Generate the content for preset override type combo box.
            x_PresetTypesComboBox.Items.Clear();

			//Generate the content for payload type combo box.
			x_PayloadTypesComboBox.Items.Clear();

            // Each source key is cut at ':' and only the first part is used. A part equal to
            // m_Component becomes "PTZ" in the override type list only. A "payload_" part, such as
            // "payload_3", becomes "Payload 3" in both the override and payload type lists. Other
            // keys are skipped.
            foreach(string sourceKey in sources.Keys)
			{
				string[] typeKeys = sourceKey.Split(new char[] {':'}, StringSplitOptions.RemoveEmptyEntries);

				// Set source type as "PTZ", not videoinput_1.
				if (typeKeys[0] == m_Component)
				{
					x_PresetTypesComboBox.Items.Add(new ComboBoxItem { Content = "PTZ", Tag = typeKeys[0] });
				}
				else if (typeKeys[0].StartsWith("payload_"))
				{
					x_PresetTypesComboBox.Items.Add(new ComboBoxItem
					{
						Content = "Payload " + typeKeys[0].Substring(typeKeys[0].IndexOf('_') + 1),
						Tag = typeKeys[0]
					});

					x_PayloadTypesComboBox.Items.Add(new ComboBoxItem
					{
						Content = "Payload " + typeKeys[0].Substring(typeKeys[0].IndexOf('_') + 1),
						Tag = typeKeys[0]
					});
				}
            }

            // Requires the cache to hold an entry for m_Component. The null check below covers
            // only a null list.
            List<Preset> currentSource = sources[this.m_Component];

            if (currentSource != null)
            {
                currentSource.ForEach(x =>
                {
                    // The Tag holds the Preset object itself, which the override, test and
                    // AdjustPresetSelection code read back.
                    m_PresetsComboBox.Items.Add(new ComboBoxItem {Content = "Preset " + x.Id, Tag = x});
                });
            }

            // Only a positive saved index is restored. For example, a former selection at index 2
            // is reselected at 2, while -1 or 0 falls back to the first preset.
            if (currentPresetSelection > 0)
            {
                        m_PresetsComboBox.SelectedIndex = currentPresetSelection;
            }
            else
            {
                m_PresetsComboBox.SelectedIndex = 0;
            }
            
            // Called directly because, on the first build, m_PresetsInitialized is still false, so
            // the selection handler skips it.
            AdjustPresetSelection();

            m_PresetsInitialized = true;

			// Set after m_PresetsInitialized becomes true, so that
			// x_PayloadTypesComboBox_SelectionChanged passes its guard and fills the payload
			// presets.
			x_PayloadTypesComboBox.SelectedIndex = 0;
		}

        void ReinitializeCustomCommands()
        {
            // Resets each custom command row by position. Index 0 becomes "Command 1" and index 1
            // becomes "Command 2", each with an empty raw command, confirmation off and enabled
            // on.
            for (int index = 0; index < m_PtzCCListBox.Items.Count; index++)
            {
                // Items are the ConfigVideoInputPtzCustomCommand rows added by
                // Configuration_ParamlistResult.
                ConfigVideoInputPtzCustomCommand control = m_PtzCCListBox.Items[index] as ConfigVideoInputPtzCustomCommand;
                control.m_CCRawCommandTextBox.Text = string.Empty;
                control.m_CCConfirmCheckBox.IsChecked = false;
                control.m_CCEnabledCheckBox.IsChecked = true;
                control.m_CCNameTextBox.Text = "Command " + (index + 1).ToString();
            }
        }

        public bool NeedToDisplay()
        {
            // False only after a paramlist result for the OEM E100_MINI products listed in
            // Configuration_ParamlistResult.
            return m_NeedToDisplay;
        }

        /// <summary>
        /// Callback a host can assign. It runs after each valid parameter list has updated the
        /// layout.
        /// </summary>
        public UpdatePtzVisibility VisibilityUpdateDelegate
        {
            get
            {
                return m_Delegate;
            }
            set
            {
                m_Delegate = value;
            }

        }

        void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Other result types are ignored. This runs on every parameter list result, so the
            // layout is recomputed each time.
            if (result is IonAPIResult_Paramlist)
            {
                // Both shared move timeout keys must be in the cache before the timeout rows can
                // be shown.
                IonAPIAttribute enableMoveCommandTimeout = IonAPIResult_Paramlist.AttributeFromCache(String.Format("{0}{1}", "ptz", ".enablemovecommandtimeout"));
                IonAPIAttribute moveCommandTimeout = IonAPIResult_Paramlist.AttributeFromCache(String.Format("{0}{1}", "ptz", ".movecommandtimeout"));

                if ((enableMoveCommandTimeout != null) && (moveCommandTimeout != null))
                {
                    m_MoveTimeoutPresent = true;
                }
                // The layout is decided only once both the board and product ids are valid. Until
                // then, neither visibility nor the delegate is updated.
                if (IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_INVALID &&
                    IonAPIConfiguration.ProductId != ProductId.BOARDINFO_PRODUCTID_INVALID)
                {
                    m_NeedToDisplay = true;

                    // The OEM layout hides the enable, id, sub id, protocol, serial port and
                    // built-in rows.
                    if (OemHelper.IsValrolorOem())
                    {
                        this.m_grdEnable.Visibility = Visibility.Collapsed;
                        this.m_grdPtzId.Visibility = Visibility.Collapsed;
                        this.m_grdPtzSubId.Visibility = Visibility.Collapsed;
                        this.m_grdControlProtocolGrid.Visibility = Visibility.Collapsed;
                        this.m_grdSerialPortGrid.Visibility = Visibility.Collapsed;
                        this.m_grdBuiltIn.Visibility = Visibility.Collapsed;

                        // Runs only on the first paramlist result that enters OEM mode, because
                        // the flag is set true just below. A130 with D102 shows the bypass, PTZ id
                        // and two-wire delay rows on tab 0, and every other board opens on tab 1.
                        if (!m_ValrolorMode)
                        {
                            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A130 &&
                                IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102)
                            {
                                x_BypassPTZPresetCreationGrid.Visibility = Visibility.Visible;
                                m_grdPtzId.Visibility = Visibility.Visible;
                                m_grd2WireDelay.Visibility = Visibility.Visible;

                                m_PtzTabControl.SelectedIndex = 0;
                            }
                            else
                            {
                                m_PtzTabControl.SelectedIndex = 1;
                            }
                        }
                        
                        m_ValrolorMode = true;

                        // For these three E100_MINI products, NeedToDisplay returns false.
                        if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI &&
                             (IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE ||
                             IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102 ||
                             IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_E100_MINI_SF10))
                        {
                            m_NeedToDisplay = false;
                        }
                    }
                    else if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)
                    {
                        this.m_grdBuiltIn.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        // The generic layout shows the standard protocol rows, hides built-in and
                        // leaves OEM mode.
                        this.m_grdEnable.Visibility = Visibility.Visible;
                        this.m_grdPtzId.Visibility = Visibility.Visible;
                        this.m_grdPtzSubId.Visibility = Visibility.Visible;
                        this.m_grdControlProtocolGrid.Visibility = Visibility.Visible;
                        this.m_grdSerialPortGrid.Visibility = Visibility.Visible;
                        this.m_grdBuiltIn.Visibility = Visibility.Collapsed;
            
                        m_ValrolorMode = false;
                    }

                    // Custom command rows are built once, outside OEM mode, with one row for each
                    // "ptzrawcommand_" subcomponent, and only while the list is still empty.
                    if (!m_ValrolorMode)
                    {
                        string[] ccComponents = IonAPIConfiguration.SubComponentNames(m_Component, "ptzrawcommand_", true);
                        if (ccComponents != null && ccComponents.Length > 0 && m_PtzCCListBox.Items.Count == 0)
                        {
                            foreach (string ccComponent in ccComponents)
                            {
                                m_PtzCCListBox.Items.Add(new ConfigVideoInputPtzCustomCommand(ccComponent));
                            }
                        }
                    }

                    // The layout is recomputed before the callback, so the callback sees the final
                    // visibility and m_NeedToDisplay.
                    UpdateVisibility();

                    if (VisibilityUpdateDelegate != null)
                        VisibilityUpdateDelegate();
                }
            }
        }


        void m_cboPresetTourSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            if (combo != null)
            {
                // The grid is emptied first, because a WPF element can have only one parent, and
                // the stored tour control may be added again later.
                this.m_grdSelectedPresetTour.Children.Clear();
                PtzTourInfo selectedTour = combo.SelectedItem as PtzTourInfo;
                if (selectedTour != null)
                {
                    // PtzTourInfo.Id runs from 1 to NB_TOURS, matching the m_Tours keys built in
                    // the constructor.
                    this.m_grdSelectedPresetTour.Children.Add(m_Tours[selectedTour.Id]);
                }
            }


        }

        void m_cboControlProtocol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Read before UpdateVisibility. The erase prompt appears only when this is true and
            // the protocol has an unsaved change.
            bool activated = UIController.GetInstance().Configuration.IsActive(String.Format("{0}.{1}{2}", m_Component, "ptz",
                             ".controlprotocol"));

            // Rows and tab enable state follow the newly selected protocol right away, before the
            // save.
            UpdateVisibility();

            ComboBoxItem controlProtocol = m_cboControlProtocol.SelectedItem as ComboBoxItem;
            if (controlProtocol != null)
            {
                if (activated &&
                    UIController.GetInstance().Configuration.HasChanged(String.Format("{0}.{1}{2}", m_Component, "ptz",
                                     ".controlprotocol")))
                {
                    bool ccFound = false;

                    // The search stops at the first configured custom command, since one is enough
                    // to trigger the prompt.
                    foreach (ConfigVideoInputPtzCustomCommand cmd in m_PtzCCListBox.Items)
                    {
                        if (cmd.IsConfigured == true)
                        {
                            ccFound = true;
                            break;
                        }
                    }

                    if (ccFound)
                    {
                        // The click handlers are attached after ShowModal. The commands are reset
                        // only on OK, and the protocol selection stays changed in both cases.
                        ModalPopup popup = new ModalPopup();
                        Confirmation confirmation = new Confirmation(Strings.PTZ_ERASE_CUSTOM_COMMAND_CONFIRMATION);
                        popup.ShowModal(confirmation);

                        confirmation.m_btnOk.Click += (s, args) =>
                        {
                            popup.HideModal();
                            ReinitializeCustomCommands();
                        };

                        confirmation.m_btnCancel.Click += (s, args) =>
                        {
                            popup.HideModal();
                        };
                    }
                }

            }
        }

        private void m_OverrideSpeedCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // When checked and active, this copies the selected protocol's default maximum speeds
            // into the four fields. When IsChecked is not true, all four speed rows are collapsed.
            if (this.m_OverrideSpeedCheckBox.IsChecked == true)
            {
                if (UIController.GetInstance().Configuration.IsActive(String.Format("{0}.{1}{2}", m_Component, "ptz",
                                 ".overridespeed")))
                {
                    ComboBoxItem controlProtocol = m_cboControlProtocol.SelectedItem as ComboBoxItem;
                    if (controlProtocol != null)
                    {
                        // The protocol item's Tag is its component id. For example, the Tag
                        // "ptl11" gives the cache key "ptz.ptl11.maxpanspeed".
                        string protocolComponentId = controlProtocol.Tag as string;

                        //Update maxpanspeed
                        IonAPIAttribute protocolDefaultSpeed = IonAPIResult_Paramlist.AttributeFromCache(String.Format("ptz.{0}{1}", protocolComponentId, ".maxpanspeed"));
                        if (protocolDefaultSpeed != null)
                        {
                            // Sets the field to the protocol default and limits the allowed range
                            // to 1 through that value. For example, a default of "63" gives the
                            // text 63 and the range 1 to 63. Convert.ToInt32 throws
                            // FormatException on non-numeric text.
                            UIController.GetInstance().Configuration.SetTextBoxValue(String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxpanspeed"), protocolDefaultSpeed.Value);
                            UIController.GetInstance().Configuration.SetPossibleValue(String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxpanspeed"), 1, Convert.ToInt32(protocolDefaultSpeed.Value));
                        }

                        //Update maxtiltspeed
                        protocolDefaultSpeed = IonAPIResult_Paramlist.AttributeFromCache(String.Format("ptz.{0}{1}", protocolComponentId, ".maxtiltspeed"));
                        if (protocolDefaultSpeed != null)
                        {
                            UIController.GetInstance().Configuration.SetTextBoxValue(String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxtiltspeed"), protocolDefaultSpeed.Value);
                            UIController.GetInstance().Configuration.SetPossibleValue(String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxtiltspeed"), 1, Convert.ToInt32(protocolDefaultSpeed.Value));
                        }

                        //Update maxzoomspeed
                        protocolDefaultSpeed = IonAPIResult_Paramlist.AttributeFromCache(String.Format("ptz.{0}{1}", protocolComponentId, ".maxzoomspeed"));
                        if (protocolDefaultSpeed != null)
                        {
                            UIController.GetInstance().Configuration.SetTextBoxValue(String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxzoomspeed"), protocolDefaultSpeed.Value);
                            UIController.GetInstance().Configuration.SetPossibleValue(String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxzoomspeed"), 1, Convert.ToInt32(protocolDefaultSpeed.Value));
                        }

                        //Update maxfocusspeed
                        protocolDefaultSpeed = IonAPIResult_Paramlist.AttributeFromCache(String.Format("ptz.{0}{1}", protocolComponentId, ".maxfocusspeed"));
                        if (protocolDefaultSpeed != null)
                        {
                            UIController.GetInstance().Configuration.SetTextBoxValue(String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxfocusspeed"), protocolDefaultSpeed.Value);
                            UIController.GetInstance().Configuration.SetPossibleValue(String.Format("{0}.{1}{2}", m_Component, "ptz", ".maxfocusspeed"), 1, Convert.ToInt32(protocolDefaultSpeed.Value));
                        }
                    }
                }


				// A130 with D102 shows only the zoom and focus rows, and other boards show all
				// four speed rows.
				if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A130 &&
					IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102)
				{
					this.m_grdMaxPanGrid.Visibility = Visibility.Collapsed;
					this.m_grdMaxTiltGrid.Visibility = Visibility.Collapsed;
					this.m_grdMaxFocusGrid.Visibility = Visibility.Visible;
					this.m_grdMaxZoomGrid.Visibility = Visibility.Visible;
				}
				else
				{
					this.m_grdMaxPanGrid.Visibility = Visibility.Visible;
					this.m_grdMaxTiltGrid.Visibility = Visibility.Visible;
					this.m_grdMaxZoomGrid.Visibility = Visibility.Visible;
					this.m_grdMaxFocusGrid.Visibility = Visibility.Visible;
				}
			}
			else
			{
				this.m_grdMaxPanGrid.Visibility = Visibility.Collapsed;
				this.m_grdMaxTiltGrid.Visibility = Visibility.Collapsed;
				this.m_grdMaxZoomGrid.Visibility = Visibility.Collapsed;
				this.m_grdMaxFocusGrid.Visibility = Visibility.Collapsed;
			}
		}

        /// <summary>
        /// Tab and row visibility depend on the selected protocol and on m_ValrolorMode. Enable
        /// state depends on the enabled checkbox and on unsaved changes to protocol or enable.
        /// </summary>
        void UpdateVisibility()
        {
            // With no protocol item selected, the whole tab and row block is skipped. The enable
            // state, payload, proportional speed and keep-alive parts below still run.
            ComboBoxItem controlProtocol = m_cboControlProtocol.SelectedItem as ComboBoxItem;
            string controlProtocolId;
            IonAPIAttribute moveTimeoutEnabled;

            if (controlProtocol != null)
            {
                controlProtocolId = controlProtocol.Tag as string;

                // The move timeout rows are only ever shown here. bool.Parse throws unless the
                // cached value is "True" or "False" in any case, and collapsing is left to
                // m_chkMoveTimeout_Unchecked.
                if (m_MoveTimeoutPresent)
                {
                    m_grdMoveTimeoutCheck.Visibility = Visibility.Visible;
                    moveTimeoutEnabled = IonAPIResult_Paramlist.AttributeFromCache(String.Format("{0}{1}", "ptz", ".enablemovecommandtimeout"));
                    if ((moveTimeoutEnabled != null) && (bool.Parse(moveTimeoutEnabled.Value)))
                    { 
                        m_grdMoveTimeout.Visibility = Visibility.Visible;
                    }
                }

                if (!m_ValrolorMode)
                {
					// Outside OEM mode, configuration, override and tour tabs start visible, and
					// the custom command tab stays hidden unless a non-"none" protocol has command
					// rows.
					m_PtzConfigurationTabItem.Visibility = Visibility.Visible;
					m_PtzCustomCommandsTabItem.Visibility = Visibility.Collapsed;
					m_PtzPresetOverrideTabItem.Visibility = Visibility.Visible;
					m_PtzPresetTourTabItem.Visibility = Visibility.Visible;

                    // The sub id row is shown only for protocol "ptl11". This compare is
                    // case-sensitive, unlike the "none" compare below.
                    if (String.Compare(controlProtocolId, "ptl11") == 0)
                    {
                        m_grdPtzSubId.Visibility = Visibility.Visible;
                    }
                    else
                    {                    
                        m_grdPtzSubId.Visibility = Visibility.Collapsed;
                    }

                    // Protocol "none", in any case, hides override speed, the override and tour
                    // tabs, override count and proportional speed.
                    if (String.Compare(controlProtocolId, "none", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
						m_spOverrideSpeed.Visibility = Visibility.Collapsed;
                        m_PtzPresetOverrideTabItem.Visibility = Visibility.Collapsed;
                        m_PtzPresetTourTabItem.Visibility = Visibility.Collapsed;
                        x_OverrideNumberOfPresetsStackPanel.Visibility = Visibility.Collapsed;
                        m_spOverrideSpeed.Visibility = Visibility.Collapsed;
						x_ProportionalSpeedStackPanel.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        m_spOverrideSpeed.Visibility = Visibility.Visible;
						x_OverrideNumberOfPresetsStackPanel.Visibility = Visibility.Visible;
						m_spOverrideSpeed.Visibility = Visibility.Visible;
						x_ProportionalSpeedStackPanel.Visibility = Visibility.Visible;

                        // The custom command tab and panel need at least one row built by
                        // Configuration_ParamlistResult.
                        if (m_PtzCCListBox.Items.Count > 0)
                        {
                            m_PtzCustomCommandsTabItem.Visibility = Visibility.Visible;
                            m_CustomCommandsStackPanel.Visibility = Visibility.Visible;

                        }
                        else
                        {
                            m_CustomCommandsStackPanel.Visibility = Visibility.Collapsed;
                        }
                    }


                }
                else
                {
					// OEM with A130 and D102 shows the configuration tab with PTZ id and two-wire
					// delay rows and override speed, but no protocol, serial, built-in or max pan
					// and tilt rows. Other OEM boards hide the configuration tab.
					if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_A130 &&
						IonAPIConfiguration.ProductId == ProductId.BOARDINFO_PRODUCTID_D102)
					{
						m_PtzConfigurationTabItem.Visibility = Visibility.Visible;
						m_grd2WireDelay.Visibility = Visibility.Visible;
						m_grdBuiltIn.Visibility = Visibility.Collapsed;
						m_grdPtzId.Visibility = Visibility.Visible;
						m_grdPtzSubId.Visibility = Visibility.Collapsed;
						m_grdControlProtocolGrid.Visibility = Visibility.Collapsed;
						m_grdSerialPortGrid.Visibility = Visibility.Collapsed;
						m_spOverrideSpeed.Visibility = Visibility.Visible;

						m_grdMaxPanGrid.Visibility = Visibility.Collapsed;
						m_grdMaxTiltGrid.Visibility = Visibility.Collapsed;
					}
					else
					{
						m_PtzConfigurationTabItem.Visibility = Visibility.Collapsed;
						m_spOverrideSpeed.Visibility = Visibility.Collapsed;
					}

					// In OEM mode, custom commands and override count are always hidden.
					m_PtzCustomCommandsTabItem.Visibility = Visibility.Collapsed;
					m_CustomCommandsStackPanel.Visibility = Visibility.Collapsed;
					x_OverrideNumberOfPresetsStackPanel.Visibility = Visibility.Collapsed;
                }
            }

            // Unchecked disables the whole tab control. Checked with an unsaved protocol or
            // enabled change enables only the configuration tab, and with neither pending all four
            // tabs are enabled.
            if (m_chkEnabled.IsChecked == true)
            {
                m_PtzTabControl.IsEnabled = true;

                if (UIController.GetInstance().Configuration.HasChanged(String.Format("{0}.{1}{2}", m_Component, "ptz",
                                ".controlprotocol")))
                {
                    m_PtzConfigurationTabItem.IsEnabled = true;
                    m_PtzCustomCommandsTabItem.IsEnabled = false;
                    m_PtzPresetOverrideTabItem.IsEnabled = false;
                    m_PtzPresetTourTabItem.IsEnabled = false;
                }
                else if (UIController.GetInstance().Configuration.HasChanged(String.Format("{0}.{1}{2}", m_Component, "ptz",
                                    ".enabled")))
                {
                    m_PtzConfigurationTabItem.IsEnabled = true;
                    m_PtzCustomCommandsTabItem.IsEnabled = false;
                    m_PtzPresetOverrideTabItem.IsEnabled = false;
                    m_PtzPresetTourTabItem.IsEnabled = false;
                }
                else
                {
                    m_PtzConfigurationTabItem.IsEnabled = true;
                    m_PtzCustomCommandsTabItem.IsEnabled = true;
                    m_PtzPresetOverrideTabItem.IsEnabled = true;
                    m_PtzPresetTourTabItem.IsEnabled = true;
                }
            }
            else
            {
                m_PtzTabControl.IsEnabled = false;

            }

            // Payload tabs follow whether payload components have been retrieved, and are
            // recomputed on each call.
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("payload_*:*.*", true))
            {
                m_PtzPayloadsTabItem.Visibility = Visibility.Visible;
                m_PtzPayloadParametersTabItem.Visibility = Visibility.Visible;
            }
            else
            {
                m_PtzPayloadsTabItem.Visibility = Visibility.Collapsed;
                m_PtzPayloadParametersTabItem.Visibility = Visibility.Collapsed;
            }

            // The ratio details follow the proportional speed checkbox.
            if(x_EnableProportionalSpeedCheckBox.IsChecked == true)
            {
                x_ProportionalSpeedDetailsStackPanel.Visibility = Visibility.Visible;
            }
            else
            {
                x_ProportionalSpeedDetailsStackPanel.Visibility = Visibility.Collapsed;
            }

            // The keep-alive row is shown once its attribute is retrieved and is not collapsed
            // again here.
            if(IonAPIController.GetInstance().Configuration.IsComponentAttributeRetreived(String.Format("{0}{1}", "ptz", ".keepaliveinterval"),false))
            {
                m_grdKeepAliveInterval.Visibility = Visibility.Visible;
            }
        }

        private void m_chkEnabled_Click(object sender, RoutedEventArgs e)
        {
            // Switches to tab 0 before recomputing, since an unsaved enabled change leaves only
            // the configuration tab enabled.
            m_PtzTabControl.SelectedIndex = 0;
            UpdateVisibility();
        }

        private void m_PresetsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes made while the combo box is first being filled are ignored.
            // InitializePresetControls calls AdjustPresetSelection itself.
            if(m_PresetsInitialized == true)
            {
                AdjustPresetSelection();
            }
        }

        private void m_OverridePresetButton_Click(object sender, RoutedEventArgs e)
        {
            // The busy state is set before any selection check.
            UIController.GetInstance().NotifyBusyState(true);

            if (m_PresetsComboBox.SelectedItem != null)
            {
                ComboBoxItem presetToApply = m_PresetsComboBox.SelectedItem as ComboBoxItem;
                if (presetToApply != null)
                {
                    Preset preset = presetToApply.Tag as Preset;
                    if (preset != null)
                    {
                        // The Preset held in the selected item's Tag is updated in place with the
                        // new name, override id and source before the request is sent.
                        preset.Name = m_PresetNameTextBox.Text;

                        ComboBoxItem overrideSourcePreset = x_PresetsOverrideComboBox.SelectedItem as ComboBoxItem;
						ComboBoxItem overrideSource = x_PresetTypesComboBox.SelectedItem as ComboBoxItem;

                        // Both combo boxes must have a selection. The override Tag is the preset
                        // id, or -1 for "None", and the source Tag is m_Component or a "payload_n"
                        // name.
                        preset.OverrideId = Convert.ToInt32(overrideSourcePreset.Tag);
                        preset.OverrideSource = Convert.ToString(overrideSource.Tag);

                        // Sends this input's preset id with the chosen override id, source and
                        // name.
                        UIController.GetInstance().IO.PtzOverridePreset(m_Component, preset.Id, 
                            preset.OverrideId, preset.OverrideSource, preset.Name);
                    }
                }
            }

        }

        void m_PresetTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds the override list only after presets are initialized, and never while
            // AdjustPresetSelection is choosing the type itself.
            if(this.m_PresetsInitialized == true && this.m_PresetSelectionChanging == false)
            {
                //Get all the preset sources
                this.x_PresetsOverrideComboBox.Items.Clear();
                ComboBoxItem typeKey = this.x_PresetTypesComboBox.SelectedItem as ComboBoxItem;
                Dictionary<string, List<Preset>> sources = UIController.GetInstance().IO.PresetCache.Presets;
                if(typeKey != null)
                {
                    // The selected type Tag must be a key in the preset cache.
                    List<Preset> presets = sources[(string)typeKey.Tag];
                    // Add None.
                    x_PresetsOverrideComboBox.Items.Add(new ComboBoxItem { Content = "None", Tag = -1 });
                    presets.ForEach(x =>
                    {
						// The shown number is the absolute id modulo 1000. For example, id 1005
						// gives "Preset 5", and a non-empty name gives "Preset 5 (name)".
						string name = String.Format("Preset {0}", Math.Abs(x.Id % 1000));
                        if (!string.IsNullOrEmpty(x.Name))
                        {
                            name = String.Format("{0} ({1})", name, x.Name);
                        }

						// The Tag keeps the full id, so the override sent carries the unreduced
						// value.
						x_PresetsOverrideComboBox.Items.Add(new ComboBoxItem { Content = name, Tag = x.Id });
                    });

                    this.x_PresetsOverrideComboBox.SelectedIndex = 0;

                }
                    
            }
        }

        void AdjustPresetSelection()
        {
            // Loads the selected preset's name and override into the editors. It selects the type
            // item for its OverrideSource, lists that source's presets and selects the entry with
            // its OverrideId.
            if(m_PresetsComboBox.SelectedItem != null)
            {
                // Set so that selecting the type item below does not make
                // m_PresetTypeComboBox_SelectionChanged clear and rebuild the list.
                m_PresetSelectionChanging = true;
                ComboBoxItem presetSelected = m_PresetsComboBox.SelectedItem as ComboBoxItem;
                Dictionary<string, List<Preset>> sources = UIController.GetInstance().IO.PresetCache.Presets;
                if(presetSelected != null)
                {
                    Preset  preset = presetSelected.Tag as Preset;
                    if(preset != null)
                    {
                        this.m_PresetNameTextBox.Text = string.IsNullOrEmpty(preset.Name) ? string.Empty : preset.Name;

                        List<Preset> overrideSourceList = null;
                        // Only the text before ':' in OverrideSource is compared with the type
                        // Tags. It must match one of them for overrideSourceList to be set.
                        if(!string.IsNullOrEmpty(preset.OverrideSource))
                        {
                            string[] typeKeys = preset.OverrideSource.Split(new char[] {':'}, StringSplitOptions.RemoveEmptyEntries);
                            // Find the correct preset source type.
                            foreach(ComboBoxItem item in x_PresetTypesComboBox.Items)
                            {
                                if((string)item.Tag == typeKeys[0])
                                {
                                    x_PresetTypesComboBox.SelectedItem = item;
                                    overrideSourceList = sources[typeKeys[0]];
                                    break;
                                }
                            }
                        }
                        else
                        {
    						// A preset with no override source shows the first type item and this
    						// input's own presets.
    						x_PresetTypesComboBox.SelectedIndex = 0;
                            overrideSourceList = sources[this.m_Component];
                        }
                        
                        // Generate the content for combo box.
                        this.x_PresetsOverrideComboBox.Items.Clear();
                        // Add None.
                        x_PresetsOverrideComboBox.Items.Add(new ComboBoxItem { Content = "None", Tag = -1 });
                        // The list entries are built as in m_PresetTypeComboBox_SelectionChanged,
                        // with a leading "None" entry whose Tag is -1.
                        overrideSourceList.ForEach(x =>
                        {
							string name = String.Format("Preset {0}", Math.Abs(x.Id % 1000));
							if (!string.IsNullOrEmpty(x.Name))
							{
								name = String.Format("{0} ({1})", name, x.Name);
							}

							x_PresetsOverrideComboBox.Items.Add(new ComboBoxItem { Content = name, Tag = x.Id });
                        });
                    
                        // Select the correct preset id.
                        if (preset.OverrideId > -1)
                        {
                            foreach(ComboBoxItem item in this.x_PresetsOverrideComboBox.Items)
                            {
                                if(Convert.ToInt32(item.Tag) == preset.OverrideId)
                                {
                                    this.x_PresetsOverrideComboBox.SelectedItem = item;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            this.x_PresetsOverrideComboBox.SelectedIndex = 0;
                        }
                    }
                }
                // Cleared at the end, so later user changes to the type list rebuild the override
                // list again.
                this.m_PresetSelectionChanging = false;
            }
        }

        void m_PresetsOverrideComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

		void m_PayloadTypesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{

		}

		void x_PayloadTypesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Lists the selected payload source's presets as "Preset n" (id modulo 1000) with the
			// Preset in Tag. Selecting the first one fills the name box.
			if (this.m_PresetsInitialized == true)
			{
				this.x_PayloadPresetsComboBox.Items.Clear();
				ComboBoxItem typeKey = this.x_PayloadTypesComboBox.SelectedItem as ComboBoxItem;
				Dictionary<string, List<Preset>> sources = UIController.GetInstance().IO.PresetCache.Presets;
				if (typeKey != null)
				{
					List<Preset> presets = sources[(string)typeKey.Tag];
					presets.ForEach(x =>
					{
						string presetIndex = String.Format("Preset {0}", Math.Abs(x.Id % 1000));
						x_PayloadPresetsComboBox.Items.Add(new ComboBoxItem { Content = presetIndex, Tag = x });
					});

					x_PayloadPresetsComboBox.SelectedIndex = 0;
				}
			}
		}

		void x_PayloadPresetsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Shows the selected payload preset's name, or an empty box when it has none.
			ComboBoxItem presetSelected = x_PayloadPresetsComboBox.SelectedItem as ComboBoxItem;
			if (presetSelected != null)
			{
				Preset preset = presetSelected.Tag as Preset;
				if (preset != null)
				{
					x_PayloadPresetNameTextBox.Text = string.IsNullOrEmpty(preset.Name) ? string.Empty : preset.Name;
				}
			}
		}

		private void x_SavePayloadPresetButton_Click(object sender, RoutedEventArgs e)
		{
			// The busy state is set before any selection check.
			UIController.GetInstance().NotifyBusyState(true);

			if (x_PayloadPresetsComboBox.SelectedItem != null)
			{
				ComboBoxItem presetToApply = x_PayloadPresetsComboBox.SelectedItem as ComboBoxItem;
				ComboBoxItem source = x_PayloadTypesComboBox.SelectedItem as ComboBoxItem;
				if (presetToApply != null)
				{
					Preset preset = presetToApply.Tag as Preset;
					if (preset != null)
					{
						preset.Name = x_PayloadPresetNameTextBox.Text;

						// Sends the new name to the payload component in the selected source Tag,
						// which must be set. The preset's existing override id and source are
						// passed along unchanged.
						UIController.GetInstance().IO.PtzOverridePreset((string)source.Tag, preset.Id,
							preset.OverrideId, preset.OverrideSource, preset.Name);
					}
				}
			}
		}

        private void m_OverridePresetTestButton_Click(object sender, RoutedEventArgs e)
        {
            // Moves this input's camera to the selected preset without saving anything.
            UIController.GetInstance().NotifyBusyState(true);

            if (m_PresetsComboBox.SelectedItem != null)
            {
                ComboBoxItem presetToApply = m_PresetsComboBox.SelectedItem as ComboBoxItem;
                if (presetToApply != null)
                {
                    Preset preset = presetToApply.Tag as Preset;
                    if (preset != null)
                    {
                        UIController.GetInstance().IO.PtzGotoPreset(m_Component, preset.Id);
                    }
                }
            }
        }

        private void m_chkMoveTimeout_Checked(object sender, RoutedEventArgs e)
        {
            // The timeout value row is shown only when both move timeout attributes exist in the
            // cache.
            if (m_MoveTimeoutPresent)
            {
                m_grdMoveTimeout.Visibility = Visibility.Visible;
            }
        }

        private void m_chkMoveTimeout_Unchecked(object sender, RoutedEventArgs e)
        {
            m_grdMoveTimeout.Visibility = Visibility.Collapsed;
        }

        private void x_PayloadsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Requires a selected item whose Tag is a key added to m_PayloadParameters in the
            // Loaded handler.
            String componentName = (x_PayloadsComboBox.SelectedItem as ComboBoxItem).Tag as string;

            // Cleared first so that only one payload's parameter control is shown, and the stored
            // control can be re-added later.
            x_PayloadParametersStackPanel.Children.Clear();
            x_PayloadParametersStackPanel.Children.Add(m_PayloadParameters[componentName]);
        }

        private void x_OverrideNumberOfPresetsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The maximum count row follows the checkbox, and the pending override flag is set.
            if(x_OverrideNumberOfPresetsCheckBox.IsChecked == true)
            {
                x_MaximumNumberOfProgrammablePresetsGrid.Visibility = Visibility.Visible;
            }
            else
            {
                x_MaximumNumberOfProgrammablePresetsGrid.Visibility = Visibility.Collapsed;
            }

            this.m_OverrideProgPresetChanged = true;
        }

        private void x_EnableProportionalSpeedCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The proportional speed details panel is updated through UpdateVisibility.
            UpdateVisibility();
        }
    }
}
