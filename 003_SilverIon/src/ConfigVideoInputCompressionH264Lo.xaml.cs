/*
 * A settings panel for the "h264_2" encoder parameters of one video component, whose name prefixes
 * every parameter key. The constructor localizes the labels, hands each input control to the
 * shared configuration object with its key, and subscribes to the parameter-list event. When that
 * list arrives, the handler stores the board type, product id and source frame rate, reveals
 * optional rows, and recomputes the frame-rate display. The skip-rate text box and the frame-rate
 * combo box then drive each other: editing one recomputes or reselects the other.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace SilverIon
{
    public partial class ConfigVideoInputCompressionH264Lo : UserControl
    {
        /// <summary>
        /// Only stored and returned through ShouldBeVisible; no logic in this class reads it.
        /// </summary>
        private bool m_ShouldBeVisible = true;

        /// <summary>
        /// Prefix for every configuration key; for a component "vin0" the bit-rate key becomes
        /// "vin0.h264_2.bitrate".
        /// </summary>
        private string m_VideoComponent = null;
        /// <summary>
        /// The INVALID defaults stay until a parameter list supplies real values, so
        /// UpdateFrameRate takes its plain-label branch before then.
        /// </summary>
        private BoardType m_BoardType = BoardType.BOARDINFO_BOARDID_INVALID;
        private ProductId m_ProductId = ProductId.BOARDINFO_PRODUCTID_INVALID;
        /// <summary>
        /// Stays 0 until the parameter list reports a parseable source frame rate; every computed
        /// frame rate is then 0.
        /// </summary>
        private int m_SourceFrameRate = 0;


        public ConfigVideoInputCompressionH264Lo(string componentName)
        {
            InitializeComponent();
            m_VideoComponent = componentName;

            // The design-mode check keeps the designer from reaching the UIController singleton,
            // its resources and the event subscription.
            if (UIController.InDesignMode(this) == false)
            {
                this.m_chkEnabled.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_ENCENABLE;
                this.m_lblProfile.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_H264_PROFILE;
                this.m_lblResolution.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_RESOLUTION;
                this.m_lblFrameSkipRate.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_SKIPRATE;
                // The unit defaults to "bps" here and is replaced once the parameter list reports
                // a measuring unit for the bit rate.
                this.m_lblBitRate.Text = string.Format(SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_BITRATE, "bps");
                this.m_lblRateControl.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_RATECTRL;
                this.m_lblMinQP.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_H264_MINQP;
                this.m_lblMaxQP.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_H264_MAXQP;
                this.m_lblIntraInt.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_H264_INTRA;
                this.m_lblGOP.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_H264_GOP;
                this.m_lblFrameFormat.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_H264_FRAME;
                this.m_lblVBRAggr.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_H264_VBR;
                this.m_lblMcastIP.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_MCASTIP;
                this.m_chkAlwaysOn.Content =  SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_ALWAYSON;
                this.m_chkLowLatency.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_LOW_LATENCY;
                this.m_lblFrameRate.Text = "";
                this.m_lblFrameRateAtt.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_FRAMERATE;
                // Both rows start hidden: the low-latency row appears only if the device reports
                // that parameter, and the frame-rate row only on the board and product mix checked
                // in UpdateFrameRate.
                m_grdLowLatency.Visibility = Visibility.Collapsed;
				m_grdFrameRate.Visibility = Visibility.Collapsed;
				               
				UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, m_VideoComponent + ".h264_2.enabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboProfile, m_VideoComponent + ".h264_2.profile", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboResolution, m_VideoComponent + ".h264_2.resolution", null);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtFrameSkipRate, m_VideoComponent + ".h264_2.skiprate", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBitRate, m_VideoComponent + ".h264_2.bitrate", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboRateControl, m_VideoComponent + ".h264_2.ratecontrol", IonAPIConstants.POSSIBLE_VIDENC_RATECONTROL);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMinQP, m_VideoComponent + ".h264_2.minqp", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMaxQP, m_VideoComponent + ".h264_2.maxqp", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtIntraInt, m_VideoComponent + ".h264_2.intrainterval", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboGOP, m_VideoComponent + ".h264_2.gopstructure", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboFrameFormat, m_VideoComponent + ".h264_2.frameformat", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboVBRAggr, m_VideoComponent + ".h264_2.vbraggressiveness", IonAPIConstants.POSSIBLE_VBR_AGGRESSIVENESS);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_txtMcastIP, m_VideoComponent + ".h264_2.multicastipaddress");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkAlwaysOn, m_VideoComponent + ".h264_2.alwayson", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkLowLatency, m_VideoComponent + ".h264_2.lowlatency", "True", "False");

                // Parameter values arrive asynchronously through this event, so board, product and
                // frame-rate data are unknown until it fires.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
            }
        }

        /// <summary>
        /// Private, so code outside the class must supply a component name.
        /// </summary>
        private ConfigVideoInputCompressionH264Lo()
        {
        }

		public bool ShouldBeVisible
		{
			get { return m_ShouldBeVisible; }
			set { m_ShouldBeVisible = value; }
		}		

        void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Results that are not parameter lists are ignored.
            IonAPIResult_Paramlist pl = result as IonAPIResult_Paramlist;
            if (pl != null)
            {
                IonAPIAttribute att = null;

                att = pl.Attribute("system.boardtype");
                if (att != null)
                {
                    m_BoardType = (BoardType)Convert.ToInt32(att.Value);
                }
                att = pl.Attribute("system.productid");
                if (att != null)
                {
                    m_ProductId = (ProductId)Convert.ToInt32(att.Value);
                }


                att = pl.Attribute(m_VideoComponent + ".sourceframerate");
                if (att != null)
                {
                    int val = 0;
                    if (int.TryParse(att.Value, out val) == true)
                    {
                        m_SourceFrameRate = val;
                    }
                }

                // Only the presence of the attribute matters, not its value. The row is never
                // hidden again once shown.
                att = pl.Attribute(m_VideoComponent + ".h264_2.lowlatency");
                if (att != null)
                {
                    m_grdLowLatency.Visibility = Visibility.Visible;
                }

                att = pl.Attribute(m_VideoComponent + ".h264_2.bitrate");
                if ((att != null) && (string.IsNullOrEmpty(att.MeasuringUnit) == false))
                {
                    this.m_lblBitRate.Text = string.Format(SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_BITRATE, att.MeasuringUnit);
                }

				// Runs after all stored values are updated, so the frame-rate display reflects the
				// newly reported board, product and source rate.
				UpdateFrameRate();
            }
        }

        /// <summary>
        /// Derives the output frame rate as source rate divided by skip rate. Any parse failure,
        /// such as an empty, negative or non-numeric skip rate, lands in the catch and blanks the
        /// label.
        /// </summary>
        void UpdateFrameRate()
        {
            try
            {
                // On this board with one of these products the frame rate is picked from a fixed
                // list instead of typed as a skip rate.
                if ((m_BoardType == BoardType.BOARDINFO_BOARDID_E100_MINI) &&
                    (m_ProductId == ProductId.BOARDINFO_PRODUCTID_P102 || m_ProductId == ProductId.BOARDINFO_PRODUCTID_C102 || m_ProductId == ProductId.BOARDINFO_PRODUCTID_D102 || m_ProductId == ProductId.BOARDINFO_PRODUCTID_CR10M || m_ProductId == ProductId.BOARDINFO_PRODUCTID_CR10ML || m_ProductId == ProductId.BOARDINFO_PRODUCTID_CR10DE))
                {
                    m_grdFrameRate.Visibility = Visibility.Visible;
                    m_grdSkipRate.Visibility = Visibility.Collapsed;
                    m_cboFrameRate.Visibility = Visibility.Visible;

                    // Clearing the items drops the selection, which raises SelectionChanged with a
                    // null item. That handler ignores it.
                    this.m_cboFrameRate.Items.Clear();

                    int[] skipRateValues;
                    // The skip rates per source rate are the allowed divisors. Any other rate,
                    // including 0, falls back to the last list.
                    if (m_SourceFrameRate == 60)
                    {
                        skipRateValues = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 12, 15, 20, 30, 60 };
                    }
                    else if (m_SourceFrameRate == 50)
                    {
                        skipRateValues = new int[] { 1, 2, 4, 5, 6, 8, 10, 25, 50 };
                    }
                    else if (m_SourceFrameRate == 30)
                    {
                        skipRateValues = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 15, 30 };
                    }
                    else if (m_SourceFrameRate == 25)
                    {
                        skipRateValues = new int[] { 1, 2, 3, 4, 5, 8, 10, 25 };
                    }
                    else
                    {
                        skipRateValues = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 12, 25 };
                    }

                    float[] frameRateValue = new float[skipRateValues.Length];
                    int smallestDelta_selectedValueIndex = 0;
                    int smallestDelta = 999;
                    // A skip rate the list lacks is mapped to the nearest entry. With source 60
                    // and text "7", deltas fall to 1 at skip 6, and skip 8 also has delta 1 but is
                    // not strictly smaller. The earlier entry wins, so 10 fps is selected.
                    int skipRateVal = int.Parse(this.m_txtFrameSkipRate.Text);

                    for (int i = 0; i < skipRateValues.Length; i++)
                    {
                        // Rounded to two decimals: 60/8 gives 7.5, and 25/3 gives 8.33.
                        frameRateValue[i] = (float)Math.Round(((float)m_SourceFrameRate / (float)skipRateValues[i]), 2);

                        this.m_cboFrameRate.Items.Add(frameRateValue[i]);

                        // check nearest/closest value
                        if (Math.Abs(skipRateVal - skipRateValues[i]) < smallestDelta)
                        {
                            smallestDelta_selectedValueIndex = i;
                            smallestDelta = Math.Abs(skipRateVal - skipRateValues[i]);
                        }
                    }
                    // Setting the index raises SelectionChanged, which writes back the matching
                    // skip rate.
                    this.m_cboFrameRate.SelectedIndex = smallestDelta_selectedValueIndex;
                }
                else
                {
                    m_lblFrameRate.Visibility = Visibility.Visible;
                    m_cboFrameRate.Visibility = Visibility.Collapsed;

                    double val = 0;
                    // A skip rate of 0 is allowed here and shows a frame rate of 0 instead of
                    // dividing by zero.
                    uint skipRate = uint.Parse(this.m_txtFrameSkipRate.Text);
                    if (skipRate > 0)
                    {
                        val = (double)m_SourceFrameRate / (double)skipRate;
                    }
                    // French UI cultures get their own wording. "0.##" trims trailing zeros, so
                    // 25/3 shows as "8.33" and 30/1 as "30".
                    if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr")
                    {
                        this.m_lblFrameRate.Text = string.Format("( {0:0.##} image(s)/seconde  )", val);
                    }
                    else
                    {
                        this.m_lblFrameRate.Text = string.Format("( {0:0.##} fps )", val);
                    }
                }
            }
            catch (Exception ex)
            {
                this.m_lblFrameRate.Text = "";
            }
        }

        /// <summary>
        /// A public hook so the owner can refresh the display once the control is loaded and the
        /// text box holds its value.
        /// </summary>
        public void ControlLoaded()
        {
            UpdateFrameRate();
        }

        private void m_txtFrameSkipRate_TextChanged(object sender, TextChangedEventArgs e)
        {
            // An empty box is reset to "1". That assignment raises this handler again, so
            // UpdateFrameRate runs once for the reset text and once here.
            if (string.IsNullOrEmpty(this.m_txtFrameSkipRate.Text) == true)
            {
                this.m_txtFrameSkipRate.Text = "1";
            }

            UpdateFrameRate();
        }

        private void m_cboFrameRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips the null selection left by clearing the items, and a zero source rate that
            // would make every entry 0.
            if ((this.m_cboFrameRate.SelectedItem != null) && (m_SourceFrameRate > 0))
            {
                string skiprate = this.m_txtFrameSkipRate.Text;
                float frameRateVal = Convert.ToSingle(this.m_cboFrameRate.SelectedItem);

                // Inverts the list's division. Picking 7.5 with source 60 gives 60/7.5 = 8.
                int calculateSkipRate = (int)Math.Round((m_SourceFrameRate / frameRateVal), 0);
                // Writing only on a change breaks the loop between the two controls. The new text
                // triggers UpdateFrameRate, whose reselection lands here with an equal value and
                // stops.
                if (string.Compare(skiprate, calculateSkipRate.ToString()) != 0)
                {
                    this.m_txtFrameSkipRate.Text = calculateSkipRate.ToString();                    
                }
            }
        }
    }
}
