/*
 * Configures one video output component: connector, analog standard, digital format, picture
 * adjustments, layout, sequence settings, background color and the H.264 DMA option. The
 * constructor labels the controls, registers each one with the shared Configuration object under a
 * key prefixed by the component name, and subscribes to combo box changes and to parameter
 * retrieval. Configuration_ParamlistResult records the board type and the first loaded value of
 * several settings. The selection handlers then show or hide related rows and, on R100 boards,
 * compare the new selection with the loaded value to flag that a reboot is required.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;

namespace SilverIon
{
    public partial class ConfigVideoOutputLighting : UserControl
    {
        /// <summary>
        /// Set from system.boardtype on every parameter list. It stays INVALID until one arrives,
        /// so no R100 reboot check can fire before then.
        /// </summary>
        private BoardType m_BoardType = BoardType.BOARDINFO_BOARDID_INVALID;
        /// <summary>
        /// These four fields hold the settings as first loaded, captured once while still empty.
        /// Later selections are compared against them to decide whether a reboot is required, and
        /// an empty string means nothing has been loaded yet.
        /// </summary>
        private string m_LoadLayout = string.Empty;
        private string m_LoadConnector = string.Empty;
        private string m_LoadStandard = string.Empty;
        private string m_LoadDigitalFormat = string.Empty;

        /// <summary>
        /// Prefix for every per-output key: a component name C yields keys such as C.layout and
        /// C.brightness.
        /// </summary>
        private string m_VideoComponent;
        /// <summary>
        /// Null until the DMA setting is first read. The null state also keeps
        /// OnEnableH264DmaChanged from reacting before then.
        /// </summary>
        private bool? m_LoadEnableH264Dma;

        /// <summary>
        /// Private and empty: it does not call InitializeComponent, so other classes must use the
        /// constructor that takes a component name.
        /// </summary>
        ConfigVideoOutputLighting()
        {
        }

        public ConfigVideoOutputLighting(string componentName)
        {
            InitializeComponent();
            m_VideoComponent = componentName;
            if (!UIController.InDesignMode(this))
            {
                m_lblConnector.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_CONNECTOR;
                m_lblStandard.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_STANDARD;
                m_lblDigitalFormat.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_DIGITAL_FORMAT;
                m_lblBrightness.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_BRIGHTNESS;
                m_lblContrast.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_CONTRAST;
                m_lblHue.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_HUE;
                m_lblSaturation.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_SATURATION;
                m_lblLayout.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_LAYOUT;
                m_lblSequeceOrder.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_SEQUENCE_ORDER;
                m_lblSequeceInterval.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_SEQUENCE_INTERVAL;
                m_lblBgColor.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_BGCOLOR;

                m_lblEnableContrastDiv.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_CONTRASTDIV;
                m_lblEnableH264Dma.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_ENABLEDMA;
                m_lblEnableH264DmaHint.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_HINT;
                // The reboot hint starts hidden. OnEnableH264DmaChanged shows it only after the
                // DMA value has been loaded and the box is checked.
                m_lblEnableH264DmaHint.Visibility = Visibility.Collapsed;
                // Connector, standard and digital format pass null as the third argument, where
                // the layout and background color combos pass a constant list from
                // IonAPIConstants.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboConnector, m_VideoComponent + ".outputconnector", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboStandard, m_VideoComponent + ".outputformat", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboDigitalFormat, m_VideoComponent + ".outputhdformat", null);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBrightness, m_VideoComponent + ".brightness", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtContrast, m_VideoComponent + ".contrast", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtSaturation, m_VideoComponent + ".saturation", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtHue, m_VideoComponent + ".hue", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboLayout, m_VideoComponent + ".layout", IonAPIConstants.POSSIBLE_VIDEOOUT_LAYOUT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtSequeceOrder, m_VideoComponent + ".decodersequence", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtSequeceInterval, m_VideoComponent + ".decodersequenceduration", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboBgColor, m_VideoComponent + ".bgcolor", IonAPIConstants.POSSIBLE_VIDEOOUT_BGCOLORS);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnableContrastDiv, m_VideoComponent + ".enablecontrastdivider", "True", "False");
                // Uses a fixed videooutputmanager key instead of the component prefix, so every
                // instance of this control registers the same setting.
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnableH264Dma, "videooutputmanager.enableh264dma", "True", "False");

                // Each handler below reads the selected item's Tag string, not its displayed
                // content, so the XAML items must carry those tags.
                m_cboConnector.SelectionChanged += new SelectionChangedEventHandler(m_cboConnector_SelectionChanged);
                m_cboLayout.SelectionChanged += new SelectionChangedEventHandler(m_cboLayout_SelectionChanged);
                m_cboStandard.SelectionChanged += new SelectionChangedEventHandler(m_cboStandard_SelectionChanged);
                m_cboDigitalFormat.SelectionChanged += new SelectionChangedEventHandler(m_cboDigitalFormat_SelectionChanged);

                // Raised for each retrieved parameter list, so the handler must cope with repeated
                // calls.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
            }
        }

        /// <summary>
        /// Ignores results that are not parameter lists. The board type is refreshed on every call.
        /// Each loaded setting is stored only while its field is still empty, so later lists do not
        /// move the baseline used by the reboot checks.
        /// </summary>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (null != paramlist)
            {
                // board ID
                IonAPIAttribute board_id_attr = paramlist.Attribute("system.boardtype");
                if (null != board_id_attr)
                {
                    // Convert.ToInt32 throws on a non-numeric string, so the attribute must hold
                    // an integer board ID.
                    m_BoardType = (BoardType)System.Convert.ToInt32(board_id_attr.Value);
                }

                // store various settings to check if REBOOT is needed
                if (string.Empty == m_LoadLayout)
                {
                    // A missing attribute leaves the field empty, so the next parameter list tries
                    // again.
                    IonAPIAttribute attr = paramlist.Attribute(m_VideoComponent + ".layout");
                    if (null != attr)
                    {
                        m_LoadLayout = attr.Value;
                    }
                }

                if (string.Empty == m_LoadConnector)
                {
                    IonAPIAttribute attr = paramlist.Attribute(m_VideoComponent + ".outputconnector");
                    if (null != attr)
                    {
                        m_LoadConnector = attr.Value;
                    }
                }

                if (string.Empty == m_LoadStandard)
                {
                    IonAPIAttribute attr = paramlist.Attribute(m_VideoComponent + ".outputformat");
                    if (null != attr)
                    {
                        m_LoadStandard = attr.Value;
                    }
                }

                if (string.Empty == m_LoadDigitalFormat)
                {
                    IonAPIAttribute attr = paramlist.Attribute(m_VideoComponent + ".outputhdformat");
                    if (null != attr)
                    {
                        m_LoadDigitalFormat = attr.Value;
                    }
                }


                // Tested with HasValue because the field is a nullable bool rather than a string.
                // Convert.ToBoolean parses text such as the True and False values the check box
                // was registered with.
                if (!m_LoadEnableH264Dma.HasValue)
                {
                    IonAPIAttribute attr = paramlist.Attribute("videooutputmanager.enableh264dma");
                    if (null != attr)
                    {
                        m_LoadEnableH264Dma = Convert.ToBoolean(attr.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the sequence order and interval rows only for the layout tagged sequence. On R100
        /// boards it then flags a reboot when the layout moves between 1x1 and either 2x2 or
        /// sequence, compared with the loaded layout.
        /// </summary>
        private void m_cboLayout_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string layout;
            if (null != m_cboLayout.SelectedItem)
            {
                // The Tag string, such as sequence, 1x1 or 2x2, drives both the row visibility and
                // the reboot check.
                layout = (m_cboLayout.SelectedItem as ComboBoxItem).Tag as string;
                if("sequence" == layout)
                {
                    m_grdSequeceOrder.Visibility = Visibility.Visible;
                    m_grdSequeceInterval.Visibility = Visibility.Visible;
                }
                else
                {
                    m_grdSequeceOrder.Visibility = Visibility.Collapsed;
                    m_grdSequeceInterval.Visibility = Visibility.Collapsed;
                }

                // R100 require REBOOT when setting to sequence
                if (BoardType.BOARDINFO_BOARDID_R100 == m_BoardType)
                {
                    // Only the loaded/new pair matters. Loaded 1x1 with new 2x2 flags a reboot,
                    // and so does loaded sequence with new 1x1. Loaded 2x2 with new sequence does
                    // not, reselecting the loaded layout never matches, and an empty loaded layout
                    // matches nothing.
                    if((("1x1" == m_LoadLayout) && (("2x2" == layout) || ("sequence" == layout))) ||
                        (("1x1" == layout) && (("2x2" == m_LoadLayout) || ("sequence" == m_LoadLayout))))
                    {
                        UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                    }
                }
            }
        }

        /// <summary>
        /// An HDMI tag shows only the digital format row and hides the analog standard, picture
        /// adjustment and contrast divider rows. Any other connector tag reverses all seven.
        /// </summary>
        private void m_cboConnector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string connector;

            if (null != m_cboConnector.SelectedItem)
            {
                connector = (m_cboConnector.SelectedItem as ComboBoxItem).Tag as string;
                if ("HDMI" == connector)
                {
                    m_grdAnalogStandard.Visibility = Visibility.Collapsed;
                    m_grdDigitalFormat.Visibility = Visibility.Visible;
                    m_grdBrightness.Visibility = Visibility.Collapsed;
                    m_grdContrast.Visibility = Visibility.Collapsed;
                    m_grdHue.Visibility = Visibility.Collapsed;
                    m_grdSaturation.Visibility = Visibility.Collapsed;
                    m_grdContrastDiv.Visibility = Visibility.Collapsed;
                }
                else
                {
                    m_grdAnalogStandard.Visibility = Visibility.Visible;
                    m_grdDigitalFormat.Visibility = Visibility.Collapsed;
                    m_grdBrightness.Visibility = Visibility.Visible;
                    m_grdContrast.Visibility = Visibility.Visible;
                    m_grdHue.Visibility = Visibility.Visible;
                    m_grdSaturation.Visibility = Visibility.Visible;
                    m_grdContrastDiv.Visibility = Visibility.Visible;
                }

                // R100 require REBOOT when change av connector
                if (BoardType.BOARDINFO_BOARDID_R100 == m_BoardType)
                {
                    // Skipped while the loaded connector is still empty, so selections made before
                    // the first parameter list cannot flag a reboot. For example, loaded HDMI and
                    // any other new tag flags it, while reselecting HDMI does not.
                    if(string.Empty != m_LoadConnector && m_LoadConnector != connector)
                    {
                        UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the layout and connector handlers, this one changes no visibility. It only
        /// compares the new standard tag with the loaded one on R100 boards.
        /// </summary>
        private void m_cboStandard_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // R100 require REBOOT when change av standard
            if (null != m_cboStandard.SelectedItem)
            {
                if (BoardType.BOARDINFO_BOARDID_R100 == m_BoardType)
                {
                    string standard = (m_cboStandard.SelectedItem as ComboBoxItem).Tag as string;
                    // An empty loaded standard skips the check, as with the connector.
                    if (string.Empty != m_LoadStandard && m_LoadStandard != standard)
                    {
                        UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the standard handler, using the digital format tag and its loaded value.
        /// </summary>
        private void m_cboDigitalFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // R100 require REBOOT when change digital format
            if (null != m_cboDigitalFormat.SelectedItem)
            {
                if (BoardType.BOARDINFO_BOARDID_R100 == m_BoardType)
                {
                    string format = (m_cboDigitalFormat.SelectedItem as ComboBoxItem).Tag as string;
                    if (string.Empty != m_LoadDigitalFormat && m_LoadDigitalFormat != format)
                    {
                        UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing until the DMA setting has been loaded. After that, every change of the box
        /// flags a reboot, including unchecking back to the loaded value, and the hint follows the
        /// checked state.
        /// </summary>
        private void OnEnableH264DmaChanged(object sender, RoutedEventArgs e)
        {
            if(m_LoadEnableH264Dma.HasValue)
            {
                UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();

                CheckBox cb = sender as CheckBox;
                if(null != cb)
                {
                    // IsChecked is a nullable bool, so comparing it with true treats the
                    // indeterminate null state as unchecked.
                    m_lblEnableH264DmaHint.Visibility = (true == cb.IsChecked) ? Visibility.Visible : Visibility.Collapsed;
                }
            }

        }
    }
}
