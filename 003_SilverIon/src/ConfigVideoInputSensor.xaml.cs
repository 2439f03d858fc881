/*
 * Builds the sensor settings of one video input in code rather than markup. Each Add call creates
 * a control, puts it in the settings stack panel, records it in m_Rows under its full key, and
 * registers it with the configuration controller. InternalInitialize walks m_Rows to show only the
 * keys the cache holds. It also mirrors two rows onto the trigger buttons, swaps the settings for
 * a notice when the sensor is not detected, and decides NeedToDisplay from the sensor type. It
 * runs at construction and on every parameter-list result, followed by the host delegate. The
 * three buttons forward to the media controller by input name.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SilverIon.Resources;

namespace SilverIon
{
    /// <summary>
    /// Sensor settings of one video input, "&lt;input&gt;.sensor.*". Each attribute gets a row that is
    /// shown only while the device reports that attribute, since sensor types differ widely.
    /// </summary>
    public partial class ConfigVideoInputSensor : UserControl
    {
        public delegate void UpdateSensorVisibility();

        /// <summary>
        /// Raw input name, used by the media calls. These take the input itself, not the sensor
        /// component path.
        /// </summary>
        private string m_Input;
        /// <summary>
        /// Input name, a dot, then the sensor component name; every row key starts with it.
        /// </summary>
        private string m_Component;
        private bool m_NeedToDisplay;
        /// <summary>
        /// Host callback, called after each refresh triggered by a parameter list.
        /// </summary>
        private UpdateSensorVisibility m_Delegate;
        // Row of each attribute, keyed by full attribute name.
        private Dictionary<string, FrameworkElement> m_Rows = new Dictionary<string, FrameworkElement>();

        private ConfigVideoInputSensor()
        {
        }

        public ConfigVideoInputSensor(string input)
        {
            InitializeComponent();
            m_Input = input;
            m_Component = input + "." + IonAPIConstants.COMPONENT_NAME_SENSOR;

            if (!UIController.InDesignMode(this))
            {
                m_lblNotDetected.Text = Strings.CFG_SECTION_VID_SENSOR_NOT_DETECTED;
                m_btnTriggerAutoFocus.Content = Strings.CFG_SECTION_VID_SENSOR_TRIGGER_AUTOFOCUS;
                m_btnTriggerWhiteBalance.Content = Strings.CFG_SECTION_VID_SENSOR_TRIGGER_WHITE_BALANCE;
                m_btnReset.Content = Strings.CFG_SECTION_VID_SENSOR_RESET;

                // Suffixes that tell paired rows apart. The zoom label plus the initial suffix
                // becomes, for example, "<zoom> (<initial>)", and the same label with the current
                // suffix names the read-only row.
                string initial = " (" + Strings.CFG_SECTION_VID_SENSOR_INITIAL + ")";
                string current = " (" + Strings.CFG_SECTION_VID_SENSOR_CURRENT + ")";

                // Rows appear in the panel in the order of these calls. Initial levels are
                // editable text boxes; current levels are read-only text blocks.
                AddInfo(Strings.CFG_SECTION_VID_SENSOR_TEMPERATURE, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_TEMPERATURE);
                AddCombo(Strings.CFG_SECTION_VID_SENSOR_LENS_TYPE, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_LENS_TYPE, IonAPIConstants.POSSIBLE_SENSOR_LENS_TYPE);
                AddCombo(Strings.CFG_SECTION_VID_SENSOR_MIRROR, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_MIRROR, IonAPIConstants.POSSIBLE_SENSOR_MIRROR);
                AddText(Strings.CFG_SECTION_VID_SENSOR_ZOOM + initial, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_INITIAL_ZOOM_LEVEL);
                AddInfo(Strings.CFG_SECTION_VID_SENSOR_ZOOM + current, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_CURRENT_ZOOM_LEVEL);
                AddCheck(Strings.CFG_SECTION_VID_SENSOR_DIGITAL_ZOOM_ENABLE, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_DIGITAL_ZOOM_ENABLE);
                AddText(Strings.CFG_SECTION_VID_SENSOR_DIGITAL_ZOOM + initial, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_INITIAL_DIGITAL_ZOOM_LEVEL);
                AddInfo(Strings.CFG_SECTION_VID_SENSOR_DIGITAL_ZOOM + current, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_CURRENT_DIGITAL_ZOOM_LEVEL);
                // The auto-focus and white-balance rows must be added. InternalInitialize looks
                // them up by key with the indexer, which throws KeyNotFoundException if either is
                // absent.
                AddCheck(Strings.CFG_SECTION_VID_SENSOR_AUTO_FOCUS, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_AUTOFOCUS);
                AddText(Strings.CFG_SECTION_VID_SENSOR_FOCUS + initial, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_INITIAL_FOCUS_LEVEL);
                AddInfo(Strings.CFG_SECTION_VID_SENSOR_FOCUS + current, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_CURRENT_FOCUS_LEVEL);
                AddText(Strings.CFG_SECTION_VID_SENSOR_IRIS + initial, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_INITIAL_IRIS_LEVEL);
                AddInfo(Strings.CFG_SECTION_VID_SENSOR_IRIS + current, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_CURRENT_IRIS_LEVEL);
                AddCombo(Strings.CFG_SECTION_VID_SENSOR_AUTO_EXPOSURE, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_AUTOMATIC_EXPOSURE, IonAPIConstants.POSSIBLE_SENSOR_AUTO_EXPOSURE);
                AddText(Strings.CFG_SECTION_VID_SENSOR_EXPOSURE, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_EXPOSURE);
                AddText(Strings.CFG_SECTION_VID_SENSOR_SHUTTER_SPEED, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_SHUTTER_SPEED);
                AddText(Strings.CFG_SECTION_VID_SENSOR_GAIN, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_GAIN_LEVEL);
                AddText(Strings.CFG_SECTION_VID_SENSOR_GAIN_LIMIT, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_GAIN_LIMIT);
                AddText(Strings.CFG_SECTION_VID_SENSOR_AGC_LIMIT, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_AGC_LIMIT);
                AddText(Strings.CFG_SECTION_VID_SENSOR_BRIGHT, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_BRIGHT_LEVEL);
                AddCheck(Strings.CFG_SECTION_VID_SENSOR_HIGH_SENSITIVITY, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_HIGH_SENSITIVITY);
                AddCombo(Strings.CFG_SECTION_VID_SENSOR_WHITE_BALANCE, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_WHITE_BALANCE, IonAPIConstants.POSSIBLE_SENSOR_WHITE_BALANCE);
                AddText(Strings.CFG_SECTION_VID_SENSOR_WB_RGAIN, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_WB_R_GAIN);
                AddText(Strings.CFG_SECTION_VID_SENSOR_WB_BGAIN, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_WB_B_GAIN);
                AddCombo(Strings.CFG_SECTION_VID_SENSOR_WIDE_DYNAMIC_RANGE, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_WIDE_DYNAMIC_RANGE, IonAPIConstants.POSSIBLE_SENSOR_WIDE_DYNAMIC_RANGE);
                AddText(Strings.CFG_SECTION_VID_SENSOR_WD_BRIGHTNESS, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_WD_BRIGHT);
                AddCheck(Strings.CFG_SECTION_VID_SENSOR_WD_BRIGHTNESS_COMPENSATION, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_WD_BRIGTH_COMP);
                AddText(Strings.CFG_SECTION_VID_SENSOR_WD_COMPENSATION_LEVEL, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_WD_BRIGTH_COMP_LEVEL);
                AddCheck(Strings.CFG_SECTION_VID_SENSOR_ICR, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_ICR);
                AddCheck(Strings.CFG_SECTION_VID_SENSOR_AUTO_ICR, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_AUTO_ICR);
                AddText(Strings.CFG_SECTION_VID_SENSOR_AUTO_ICR_THRESHOLD, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_AUTO_ICR_THRESHOLD);
                AddCombo(Strings.CFG_SECTION_VID_SENSOR_DEFOG, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_DEFOG, IonAPIConstants.POSSIBLE_SENSOR_DEFOG_LEVEL);
                AddText(Strings.CFG_SECTION_VID_SENSOR_NOISE_REDUCTION, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_NOISE_REDUCTION);
                AddCheck(Strings.CFG_SECTION_VID_SENSOR_IMAGE_STABILIZATION, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_IMAGE_STABILIZATION);
                AddText(Strings.CFG_SECTION_VID_SENSOR_BRIGHTNESS, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_BRIGHTNESS);
                AddText(Strings.CFG_SECTION_VID_SENSOR_CONTRAST, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_CONTRAST);
                AddText(Strings.CFG_SECTION_VID_SENSOR_SATURATION, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_SATURATION);
                AddText(Strings.CFG_SECTION_VID_SENSOR_SHARPNESS, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_SHARPNESS);
                AddCheck(Strings.CFG_SECTION_VID_SENSOR_INTERCEPT_PTZ, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_USE_FOR_PTZ);
                AddCheck(Strings.CFG_SECTION_VID_SENSOR_TRANSPARENT_PORT, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_TRANSPARENT_SERIAL_PORT);
                AddText(Strings.CFG_SECTION_VID_SENSOR_TRANSPARENT_PORT_INSTANCE, IonAPIConstants.ATTRIBUTE_NAME_SENSOR_TRANSPARENT_SERIAL_PORT_INSTANCE);

                // The handler receives every result and acts only on parameter lists.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);

                // First pass over the cache at construction; rows for keys not yet cached start
                // collapsed.
                InternalInitialize();
            }
        }

        public bool NeedToDisplay()
        {
            return m_NeedToDisplay;
        }

        public UpdateSensorVisibility VisibilityUpdateDelegate
        {
            get { return m_Delegate; }
            set { m_Delegate = value; }
        }

        /// <summary>
        /// Adds a label and its control; the control sits at a fixed offset and width so the
        /// range text the registration adds lands to its right.
        /// </summary>
        private void AddRow(string label, string attribute, FrameworkElement control)
        {
            // The label and control share one grid cell. The control's left margin of 185 and
            // fixed width of 150 place it to the right of the label, leaving room after it.
            Grid row = new Grid();
            TextBlock lbl = new TextBlock();
            lbl.Text = label;
            lbl.Margin = new Thickness(5, 5, 0, 0);
            lbl.VerticalAlignment = VerticalAlignment.Center;
            control.Width = 150;
            control.HorizontalAlignment = HorizontalAlignment.Left;
            control.Margin = new Thickness(185, 5, 0, 5);
            row.Children.Add(lbl);
            row.Children.Add(control);
            m_spSettings.Children.Add(row);
            // The grid is recorded, not the bare control, so hiding a key hides its label too.
            // Adding the same attribute twice overwrites the entry, and only the later row then
            // gets visibility updates.
            m_Rows[m_Component + attribute] = row;
        }

        private void AddText(string label, string attribute)
        {
            TextBox txt = new TextBox();
            AddRow(label, attribute, txt);
            // Every text row uses the TEXT parameter type, including the numeric levels and gains.
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(txt, m_Component + attribute, IonAPIConfigUIElement.ParameterType.TEXT);
        }

        private void AddInfo(string label, string attribute)
        {
            TextBlock txt = new TextBlock();
            AddRow(label, attribute, txt);
            // A text block gives a read-only row for values the device reports but that cannot be
            // edited here.
            UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(txt, m_Component + attribute);
        }

        private void AddCombo(string label, string attribute, Dictionary<string, string> possibleValues)
        {
            ComboBox cbo = new ComboBox();
            AddRow(label, attribute, cbo);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(cbo, m_Component + attribute, possibleValues);
        }

        private void AddCheck(string label, string attribute)
        {
            CheckBox chk = new CheckBox();
            // A check box carries its own label as content, so it gets no grid row. The check box
            // itself is what m_Rows stores.
            chk.Content = label;
            chk.Margin = new Thickness(5, 5, 0, 5);
            m_spSettings.Children.Add(chk);
            m_Rows[m_Component + attribute] = chk;
            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(chk, m_Component + attribute, "True", "False");
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            if (result is IonAPIResult_Paramlist)
            {
                InternalInitialize();
                if (m_Delegate != null)
                {
                    m_Delegate();
                }
            }
        }

        /// <summary>
        /// Shows the rows the device reports. The panel is wanted when a sensor type is reported
        /// that is not in the not-configurable list; an undetected sensor shows only its notice.
        /// </summary>
        private void InternalInitialize()
        {
            // Presence in the cache alone decides each row. The value is not examined, so a key
            // reported with any value is shown.
            foreach (KeyValuePair<string, FrameworkElement> row in m_Rows)
            {
                row.Value.Visibility = (IonAPIResult_Paramlist.AttributeFromCache(row.Key) != null) ? Visibility.Visible : Visibility.Collapsed;
            }
            // Each trigger button follows the visibility of its matching setting row, so a sensor
            // without auto focus shows no auto-focus button.
            m_btnTriggerAutoFocus.Visibility = m_Rows[m_Component + IonAPIConstants.ATTRIBUTE_NAME_SENSOR_AUTOFOCUS].Visibility;
            m_btnTriggerWhiteBalance.Visibility = m_Rows[m_Component + IonAPIConstants.ATTRIBUTE_NAME_SENSOR_WHITE_BALANCE].Visibility;

            // Defaults to detected. A missing detected key or one that does not parse as a bool
            // keeps the settings visible. Only a parsed false shows the notice.
            bool detected = true;
            bool parsed;
            IonAPIAttribute detectedAttr = IonAPIResult_Paramlist.AttributeFromCache(m_Component + IonAPIConstants.ATTRIBUTE_NAME_SENSOR_DETECTED);
            if (detectedAttr != null && bool.TryParse(detectedAttr.Value, out parsed))
            {
                detected = parsed;
            }
            m_lblNotDetected.Visibility = detected ? Visibility.Collapsed : Visibility.Visible;
            // When the sensor is not detected, the whole settings panel is hidden. The per-row
            // visibility set above is kept and reappears once detection returns true.
            m_spSettings.Visibility = detected ? Visibility.Visible : Visibility.Collapsed;

            IonAPIAttribute typeAttr = IonAPIResult_Paramlist.AttributeFromCache(m_Component + IonAPIConstants.ATTRIBUTE_NAME_SENSOR_TYPE);
            // NeedToDisplay requires a reported sensor type that is not in the not-configurable
            // list. No type key gives false, even if other sensor keys are cached.
            m_NeedToDisplay = (typeAttr != null) && !IonAPIConstants.NOT_CONFIGURABLE_SENSOR_TYPES.Contains(typeAttr.Value);
        }

        private void m_btnTriggerAutoFocus_Click(object sender, RoutedEventArgs e)
        {
            // The media request is made on the input name, not the sensor key path.
            UIController.GetInstance().Media.TriggerAutoFocus(m_Input);
        }

        private void m_btnTriggerWhiteBalance_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Media.TriggerWhiteBalance(m_Input);
        }

        private void m_btnReset_Click(object sender, RoutedEventArgs e)
        {
            // The reset is sent first, then the sensor values are asked for again.
            UIController.GetInstance().Media.ResetSenor(m_Input);
            // The reset changes the sensor values, so they are requested again.
            UIController.GetInstance().Configuration.GetConfigForComponent(m_Component + ".*");
        }
    }
}
