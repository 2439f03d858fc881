/*
 * Edits the settings of the first H.264 encoder of one video input component. The constructor
 * localizes the labels and binds each control to a configuration key built from the component name
 * plus ".h264_1.". It then subscribes to ConfigParamsRetrieved. When a parameter list arrives, the
 * handler stores the board type, product id and source frame rate, then refreshes the low-latency
 * row, the bitrate unit and the frame-rate display. UpdateFrameRate either fills a frame-rate
 * combo or shows a computed fps label. Picking a combo entry writes a skip rate back into the text
 * box, and the text box's TextChanged handler calls UpdateFrameRate again.
 */
namespace SilverIon
{
    using System;
    using System.Windows;
    using SilverIon.Resources;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public partial class ConfigVideoInputCompressionH264Hi : UserControl
    {
        private bool m_ShouldBeVisible = true;

        /// <summary>
        /// Prefix for every configuration key this control registers or reads, including the source
        /// frame rate.
        /// </summary>
        private string m_VideoComponent;
        /// <summary>
        /// Stays 0 until a parameter list supplies a parsable value; every displayed frame rate is
        /// this value divided by a skip rate, so while it is 0 all rates show as 0.
        /// </summary>
        private int m_SourceFrameRate;

        /// <summary>
        /// Both start as invalid values, so UpdateFrameRate takes the plain-label branch until the
        /// parameter list has set them.
        /// </summary>
        private ProductId m_ProductId = ProductId.BOARDINFO_PRODUCTID_INVALID;
        private BoardType m_BoardType = BoardType.BOARDINFO_BOARDID_INVALID;

        public ConfigVideoInputCompressionH264Hi(string componentName)
        {
            InitializeComponent();

            this.m_VideoComponent = componentName;

            // In the designer nothing is localized, registered or subscribed; only
            // InitializeComponent runs.
            if (!UIController.InDesignMode(this))
            {
                m_chkEnabled.Content = Strings.CFG_SECTION_VIDEOIN_ENCENABLE;
                m_lblProfile.Text = Strings.CFG_SECTION_VIDEOIN_H264_PROFILE;
                m_lblResolution.Text = Strings.CFG_SECTION_VIDEOIN_RESOLUTION;
                m_lblFrameSkipRate.Text = Strings.CFG_SECTION_VIDEOIN_SKIPRATE;
                m_lblBitRate.Text = string.Format(Strings.CFG_SECTION_VIDEOIN_BITRATE, "bps");
                m_lblRateControl.Text = Strings.CFG_SECTION_VIDEOIN_RATECTRL;
                m_lblMinQP.Text = Strings.CFG_SECTION_VIDEOIN_H264_MINQP;
                m_lblMaxQP.Text = Strings.CFG_SECTION_VIDEOIN_H264_MAXQP;
                m_lblIntraInt.Text = Strings.CFG_SECTION_VIDEOIN_H264_INTRA;
                m_lblGOP.Text = Strings.CFG_SECTION_VIDEOIN_H264_GOP;
                m_lblFrameFormat.Text = Strings.CFG_SECTION_VIDEOIN_H264_FRAME;
                m_lblVBRAggr.Text = Strings.CFG_SECTION_VIDEOIN_H264_VBR;
                m_lblMcastIP.Text = Strings.CFG_SECTION_VIDEOIN_MCASTIP;
                m_chkAlwaysOn.Content = Strings.CFG_SECTION_VIDEOIN_ALWAYSON;
                m_chkLowLatency.Content = Strings.CFG_SECTION_VIDEOIN_LOW_LATENCY;
                // Left blank until UpdateFrameRate computes a rate.
                m_lblFrameRate.Text = "";
                m_lblFrameRateAtt.Text = Strings.CFG_SECTION_VIDEOIN_FRAMERATE;
                // Both rows start hidden; Configuration_ParamlistResult and UpdateFrameRate reveal
                // them depending on the parameters and the board.
                m_grdLowLatency.Visibility = Visibility.Collapsed;
                m_grdFrameRate.Visibility = Visibility.Collapsed;

                // Register UI elements
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkEnabled, this.m_VideoComponent + ".h264_1.enabled", "True", "False");

                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboProfile, this.m_VideoComponent + ".h264_1.profile", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboResolution, this.m_VideoComponent + ".h264_1.resolution", null);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtFrameSkipRate, this.m_VideoComponent + ".h264_1.skiprate", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtBitRate, this.m_VideoComponent + ".h264_1.bitrate", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboRateControl, this.m_VideoComponent + ".h264_1.ratecontrol", IonAPIConstants.POSSIBLE_VIDENC_RATECONTROL);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtMinQP, this.m_VideoComponent + ".h264_1.minqp", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtMaxQP, this.m_VideoComponent + ".h264_1.maxqp", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtIntraInt, this.m_VideoComponent + ".h264_1.intrainterval", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboGOP, this.m_VideoComponent + ".h264_1.gopstructure", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboFrameFormat, this.m_VideoComponent + ".h264_1.frameformat", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboVBRAggr, this.m_VideoComponent + ".h264_1.vbraggressiveness", IonAPIConstants.POSSIBLE_VBR_AGGRESSIVENESS);
                // Bound to a TextBlock, so the multicast address is shown but cannot be typed
                // into.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(this.m_txtMcastIP, this.m_VideoComponent + ".h264_1.multicastipaddress");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkAlwaysOn, this.m_VideoComponent + ".h264_1.alwayson", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkLowLatency, this.m_VideoComponent + ".h264_1.lowlatency", "True", "False");

                // Event handler
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
            }
        }

        /// <summary>
        /// Does not call InitializeComponent, so an instance made through it has no child controls.
        /// </summary>
        private ConfigVideoInputCompressionH264Hi()
        {
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Any other kind of result is ignored.
            var paramList = result as IonAPIResult_Paramlist;

            if (paramList != null)
            {
                // Convert.ToInt32 throws on a non-numeric value, and nothing in this handler
                // catches it, unlike the TryParse used for the frame rate below.
                var attr = paramList.Attribute("system.boardtype");
                if (attr != null)
                    m_BoardType = (BoardType)Convert.ToInt32(attr.Value);

                attr = paramList.Attribute("system.productid");
                if (attr != null)
                    m_ProductId = (ProductId)Convert.ToInt32(attr.Value);

                attr = paramList.Attribute(m_VideoComponent + ".sourceframerate");
                if (attr != null)
                {
                    int i = 0;
                    // A non-numeric value keeps the previous frame rate.
                    if (Int32.TryParse(attr.Value, out i))
                    {
                        this.m_SourceFrameRate = i;
                    }
                }
                // Only the presence of the parameter matters; its value is not read, and nothing
                // here collapses the row again.
                attr = paramList.Attribute(this.m_VideoComponent + ".h264_1.lowlatency");
                if (attr != null)
                {
                    m_grdLowLatency.Visibility = Visibility.Visible;
                }
                attr = paramList.Attribute(this.m_VideoComponent + ".h264_1.bitrate");
                // With a unit such as "kbps" the label becomes the bitrate string formatted with
                // it; otherwise it keeps the "bps" set in the constructor.
                if (attr != null && !string.IsNullOrEmpty(attr.MeasuringUnit))
                {
                    this.m_lblBitRate.Text = string.Format(Strings.CFG_SECTION_VIDEOIN_BITRATE, attr.MeasuringUnit);
                }

                // Runs last because the branch it takes and the rates it lists depend on the three
                // values just stored.
                UpdateFrameRate();
            }
        }

        public bool ShouldBeVisible
        {
            get { return m_ShouldBeVisible; }
            set { m_ShouldBeVisible = value; }
        }

        private void UpdateFrameRate()
        {
            try
            {
                // Only these board and product pairs get a selectable frame-rate list; every other
                // device gets the read-only label.
                if(m_BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI &&
                   (m_ProductId == ProductId.BOARDINFO_PRODUCTID_P102 ||
                    m_ProductId == ProductId.BOARDINFO_PRODUCTID_C102 ||
                    m_ProductId == ProductId.BOARDINFO_PRODUCTID_D102 ||
                    m_ProductId == ProductId.BOARDINFO_PRODUCTID_CR10M ||
                    m_ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML ||
                    m_ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE))
                {
                    this.m_grdFrameRate.Visibility = Visibility.Visible;
                    this.m_grdSkipRate.Visibility = Visibility.Collapsed;
                    // Clearing drops the selection, which raises SelectionChanged with a null
                    // item; the handler's null check makes that a no-op.
                    m_cboFrameRate.Items.Clear();
                    int[] possibleSkipRates;
                    // Each list holds the allowed skip rates for that source rate. For example,
                    // with a source of 60 a skip of 4 gives 15 fps.
                    if (this.m_SourceFrameRate == 60)
                    {
                        possibleSkipRates = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 12, 15, 20, 30, 60 };
                    }
                    else if (this.m_SourceFrameRate == 50)
                    {
                        possibleSkipRates = new int[] { 1, 2, 4, 5, 6, 8, 10, 25, 50 };
                    }
                    else if (this.m_SourceFrameRate == 30)
                    {
                        possibleSkipRates = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 15, 30 };
                    }
                    else if (this.m_SourceFrameRate == 25)
                    {
                        possibleSkipRates = new int[] { 1, 2, 3, 4, 5, 8, 10, 25 };
                    }
                    else
                    {   // Default
                        // Used for any other source rate, including 0 before the parameter list
                        // arrives.
                        possibleSkipRates = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 12, 25 };
                    }
                
                    float[] possibleFrameRates = new float[possibleSkipRates.Length];

                    int selectedIndex = 0;
                    // Tracks the entry nearest to the typed skip rate; the strict comparison keeps
                    // the earlier entry on ties. With a source of 50 and text "3", skips 2 and 4
                    // both differ by 1, so index 1 (25 fps) is chosen.
                    int selectedDifference = 999;
                    // A non-numeric text throws here, and the catch blanks the label.
                    int parsedSkipRate = int.Parse(this.m_txtFrameSkipRate.Text);
                    for(int i=0; i<possibleSkipRates.Length; i++)
                    {
                        // Rounded to two decimals, so 25/3 is listed as 8.33.
                        possibleFrameRates[i] = (float)Math.Round((this.m_SourceFrameRate / (float)possibleSkipRates[i]), 2);
                        m_cboFrameRate.Items.Add(possibleFrameRates[i]);
                        if (Math.Abs(parsedSkipRate - possibleSkipRates[i]) < selectedDifference)
                        {
                            selectedIndex = i;
                            selectedDifference = Math.Abs(parsedSkipRate - possibleSkipRates[i]);
                        }
                    }
                    // A changed index raises SelectionChanged, which may rewrite the text to the
                    // nearest allowed skip. With a source of 60 and text "7", the entry for skip 6
                    // is chosen and "6" is written back. That raises TextChanged and a second
                    // pass, which finds an exact match and stops.
                    this.m_cboFrameRate.SelectedIndex = selectedIndex;
                }
                else
                {
                    m_lblFrameRate.Visibility = Visibility.Visible;
                    m_cboFrameRate.Visibility = Visibility.Collapsed;
                    double frameRate = 0;

                    // uint.Parse rejects negative or non-numeric text, which ends in the catch; a
                    // skip of 0 leaves the rate at 0.
                    uint skipRate = uint.Parse(this.m_txtFrameSkipRate.Text);
                    if (skipRate > 0)
                    {
                        frameRate = this.m_SourceFrameRate / (double)skipRate;
                    }
                    // A French UI culture gets French wording. The "0.##" format shows, for
                    // example, 30/4 as 7.5 and 30/1 as 30.
                    if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr")
                    {
                        m_lblFrameRate.Text = string.Format("( {0:0.##} image(s)/seconde  )", frameRate);
                    }
                    else
                    {
                        m_lblFrameRate.Text = string.Format("( {0:0.##} fps )", frameRate);
                    }
                }
            }
            catch (Exception)
            {
                // Any parse failure blanks the label; the combo keeps whatever it held before.
                m_lblFrameRate.Text = "";
            }
        }

        /// <summary>
        /// Lets the owner refresh the display once the control is loaded, in case the parameters
        /// arrived earlier.
        /// </summary>
        public void ControlLoaded()
        {
            UpdateFrameRate();
        }

        private void m_txtFrameSkipRate_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.m_txtFrameSkipRate.Text))
            {
                // Assigning Text raises TextChanged again, so UpdateFrameRate runs in that nested
                // call and once more below.
                this.m_txtFrameSkipRate.Text = "1";   // Default value if no text (default value in ionapi, but keep our field filled)
            }
            this.UpdateFrameRate();
        }

        private void m_cboFrameRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.m_cboFrameRate.SelectedItem != null)
            {
                string skipRate = this.m_txtFrameSkipRate.Text;
                float selectedFramerate = Convert.ToSingle(this.m_cboFrameRate.SelectedItem);
                // Converts the chosen rate back to a skip rate, rounding to undo the two-decimal
                // rounding of the list. For example, with a source of 25, choosing 8.33 gives
                // 25/8.33 ≈ 3.001, which rounds to 3.
                int skipRateToApply = (int)Math.Round((this.m_SourceFrameRate / selectedFramerate), 0);

                // Writing only when the text differs stops TextChanged and SelectionChanged from
                // feeding each other forever. With a zero source rate every entry is 0, and the
                // positive-rate check leaves the text alone.
                if(selectedFramerate > 0 && string.Compare(skipRate, skipRateToApply.ToString()) != 0)
                {
                    this.m_txtFrameSkipRate.Text = skipRateToApply.ToString();
                }
            }
        }
    }
}
