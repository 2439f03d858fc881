/*
 * Edits the H.264 encoder settings of one video input sub-component in a settings form. The
 * constructor ties each control to a configuration key built as "component.subcomponent.name" and
 * hides the optional rows. InternalInitialize then shows or hides rows by whether each attribute
 * is in the parameter cache, by board type and by the mobile flag, and it runs again each time
 * ConfigParamsRetrieved fires. The frame-skip box, the frame-rate combo and the fps label are kept
 * in step by UpdateFrameRate and two change handlers, using the source frame rate read from the
 * cache. The multicast auto checkbox drives McastEnable, which of the port box or the unassigned
 * label is shown, and a refetch of the multicast address and port after the next config set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using SilverIon.Resources;
using SilverIon.Helpers;
using ToggleSwitch;
using System.Threading;


namespace SilverIon
{
    public partial class ConfigVideoInputCompressionH264 : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Input component name, such as the prefix of "X.sourceframerate". It is joined with
        /// m_SubComponent and a dot to form every per-encoder key.
        /// </summary>
        private string m_VideoComponent;
        private string m_SubComponent;
        /// <summary>
        /// Backing field for StaticPresent. It is true once the "alwayson" attribute has been found
        /// in the cache.
        /// </summary>
        private Boolean m_StaticPresent = false;
        private bool m_ShouldBeVisible = true;
        /// <summary>
        /// Stays INVALID until InternalInitialize finds "system.boardtype" in the cache. The A300
        /// checks in this class therefore fail while it is unset.
        /// </summary>
        private BoardType m_BoardType = BoardType.BOARDINFO_BOARDID_INVALID;
        private ProductId m_ProductId = ProductId.BOARDINFO_PRODUCTID_INVALID;
        /// <summary>
        /// Bound state for the multicast port field. It is the inverse of the auto checkbox and is
        /// set only through McastEnable, so that PropertyChanged is raised.
        /// </summary>
        private bool m_McastEnable = false;
        /// <summary>
        /// Set when the multicastauto key is modified locally, and cleared after the next
        /// AfterConfigSet. It limits the multicast refetch to sets that followed such a change.
        /// </summary>
        private bool m_AutoMCastChange = false;
        /// <summary>
        /// Frame rate of the source input, taken from the cache. While it is 0, the computed rates
        /// are 0 and the fps label reads 0.
        /// </summary>
        private int m_SourceFrameRate = 0;

        //***********************************
        // Default
        //***********************************
        public ConfigVideoInputCompressionH264(String componentName, String SubComponentName)
        {
            // This must run before any m_ control is touched; every named control below comes from
            // the XAML it loads.
            InitializeComponent();

            m_VideoComponent = componentName;
            m_SubComponent = SubComponentName;

            // In design mode nothing is registered or hidden, so the designer shows the XAML
            // layout as it is.
            if (false == UIController.InDesignMode(this))
            {
                //Setting control texts
                m_chkEnabled.Content = Strings.CFG_SECTION_VIDEOIN_ENCENABLE;
                m_lblProfile.Text = Strings.CFG_SECTION_VIDEOIN_H264_PROFILE;
                m_lblResolution.Text = Strings.CFG_SECTION_VIDEOIN_RESOLUTION;
                m_lblFrameSkipRate.Text = Strings.CFG_SECTION_VIDEOIN_SKIPRATE;
                // This starts with "bps". InternalInitialize replaces the unit when the bitrate
                // attribute carries its own measuring unit.
                m_lblBitRate.Text = String.Format(Strings.CFG_SECTION_VIDEOIN_BITRATE, "bps");
                m_lblRateControl.Text = Strings.CFG_SECTION_VIDEOIN_RATECTRL;
                m_lblMinQP.Text = Strings.CFG_SECTION_VIDEOIN_H264_MINQP;
                m_lblMaxQP.Text = Strings.CFG_SECTION_VIDEOIN_H264_MAXQP;
                m_lblIntraInt.Text = Strings.CFG_SECTION_VIDEOIN_H264_INTRA;
                m_lblGOP.Text = Strings.CFG_SECTION_VIDEOIN_H264_GOP;
                m_lblFrameFormat.Text = Strings.CFG_SECTION_VIDEOIN_H264_FRAME;
                m_lblVBRAggr.Text = Strings.CFG_SECTION_VIDEOIN_H264_VBR;
                m_chkMulticastAuto.Content = Strings.CFG_SECTION_VIDEOIN_MCASTAUTO;
                m_lblMcastIP.Text = Strings.CFG_SECTION_VIDEOIN_MCASTIP;
                m_lblMcastPort.Text = Strings.CFG_SECTION_VIDEOIN_MCASTPORT;
                m_txtMcastPortCollapsed.Text = Strings.CFG_SECTION_VIDEOIN_MCASTPORT_UNASSIGNED;
                m_chkAlwaysOn.Content = Strings.CFG_SECTION_VIDEOIN_ALWAYSON;
                m_chkLowLatency.Content = Strings.CFG_SECTION_VIDEOIN_LOW_LATENCY;
                // The label stays blank until UpdateFrameRate fills it.
                m_lblFrameRate.Text = "";
                m_lblFrameRateAtt.Text = Strings.CFG_SECTION_VIDEOIN_FRAMERATE;
                m_lblEncoderName.Text = Strings.CFG_SECTION_VIDEOIN_ENC_CUST_NAME;
                m_lblEncoderType.Text = Strings.CFG_SECTION_VIDEOIN_ENC_TYPE;
                // Optional rows start collapsed. InternalInitialize only switches them to Visible
                // when their attribute exists, so rows for absent attributes stay hidden.
                m_grdLowLatency.Visibility = Visibility.Collapsed;
                m_grdFrameRate.Visibility = Visibility.Collapsed;
                m_grdSkipRate.Visibility = Visibility.Collapsed;
                m_grdMcastIP.Visibility = Visibility.Collapsed;
                m_grdBitRate.Visibility = Visibility.Collapsed;
                m_grdRateControl.Visibility = Visibility.Collapsed;
                m_grdURL1.Visibility = Visibility.Collapsed;
                m_grdURL2.Visibility = Visibility.Collapsed;
                m_lblEncoderTypeH264.Visibility = Visibility.Collapsed;
                m_grdProfile.Visibility = Visibility.Collapsed;


                //register UI elements for setter & getter
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(
                    m_chkEnabled, m_VideoComponent + "." + m_SubComponent + ".enabled", true.ToString(), false.ToString());
                // Checkboxes are registered with "True" and "False" as the checked and unchecked
                // values, the strings bool.ToString returns.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboProfile, m_VideoComponent + "." + m_SubComponent + ".profile", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboResolution, m_VideoComponent + "." + m_SubComponent + ".resolution", null);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtFrameSkipRate, m_VideoComponent + "." + m_SubComponent + ".skiprate", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtBitRate, m_VideoComponent + "." + m_SubComponent + ".bitrate", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboRateControl, m_VideoComponent + "." + m_SubComponent + ".ratecontrol", IonAPIConstants.POSSIBLE_VIDENC_RATECONTROL);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtMinQP, m_VideoComponent + "." + m_SubComponent + ".minqp", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtMaxQP, m_VideoComponent + "." + m_SubComponent + ".maxqp", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtIntraInt, m_VideoComponent + "." + m_SubComponent + ".intrainterval", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboGOP, m_VideoComponent + "." + m_SubComponent + ".gopstructure", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboFrameFormat, m_VideoComponent + "." + m_SubComponent + ".frameformat", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboVBRAggr, m_VideoComponent + "." + m_SubComponent + ".vbraggressiveness", IonAPIConstants.POSSIBLE_VBR_AGGRESSIVENESS);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(
                    m_chkMulticastAuto, m_VideoComponent + "." + m_SubComponent + ".multicastauto", true.ToString(), false.ToString());
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtMcastIP, m_VideoComponent + "." + m_SubComponent + ".multicastipaddress", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtMcastPort, m_VideoComponent + "." + m_SubComponent + ".multicastport", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(
                    m_chkAlwaysOn, m_VideoComponent + "." + m_SubComponent + ".alwayson", true.ToString(), false.ToString());
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(
                    m_chkLowLatency, m_VideoComponent + "." + m_SubComponent + ".lowlatency", true.ToString(), false.ToString());
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtEncoderName, m_VideoComponent + "." + m_SubComponent + ".customname", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                      m_cboEncoderType, m_VideoComponent + "." + m_SubComponent + ".videosourcetype", IonAPIConstants.POSSIBLE_VIDENC_MPEG_ENCODERTYPE);

                //register event handlers to know when to enable/disable MCastport text field
                m_chkMulticastAuto.Checked += new RoutedEventHandler(m_chkMulticastAuto_Checked);
                // Both Checked and Unchecked go to one handler, which reads IsChecked itself, so a
                // single method covers both states.
                m_chkMulticastAuto.Unchecked += new RoutedEventHandler(m_chkMulticastAuto_Checked);

                //Register event handlers to show/hide MCast port label or label
                m_chkMulticastAuto.Checked += new RoutedEventHandler(m_mcastPort_Visibility);
                m_chkMulticastAuto.Unchecked += new RoutedEventHandler(m_mcastPort_Visibility);
                // The port visibility is also recomputed when the port textbox unloads. The
                // (object, object) handler signature accepts the routed arguments.
                m_txtMcastPort.Unloaded += new RoutedEventHandler(m_mcastPort_Visibility);

                //When the component has fully arrived from Board we can initialize
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                
                //Register the event of the changes
                UIController.GetInstance().Configuration.ConfigModified += new UIController_ConfigModified_EventHandler(Configuration_ConfigModified);
                // ConfigModified records a multicastauto change, and AfterConfigSet acts on it
                // once the set has completed. Both handlers are needed for the refetch.
                UIController.GetInstance().Configuration.AfterConfigSet += new UIController_AfterConfigSet_EventHandler(Configuration_AfterConfigSet);

                // This runs before the board-type check below because it is what sets m_BoardType
                // from the cache.
                InternalInitialize();

                // A300 has only one streaming instance
                if (m_BoardType != BoardType.BOARDINFO_BOARDID_A300 && m_BoardType != BoardType.BOARDINFO_BOARDID_A300_DEVKIT)
                {
                    // This block runs only once, here. If the board type isn't cached yet,
                    // m_BoardType is still INVALID, so the encoder name and type rows are hidden
                    // and the fixed H.264 label is shown. A later ConfigParamsRetrieved does not
                    // undo this.
                    m_cboEncoderType.Visibility = Visibility.Collapsed;
                    m_lblEncoderTypeH264.Visibility = Visibility.Visible;
                    m_grdEncoderName.Visibility = Visibility.Collapsed;
                    m_grdEncoderType.Visibility = Visibility.Collapsed;
                }

            }
        }

        /// <summary>
        /// This constructor neither calls InitializeComponent nor registers anything. The instance
        /// it creates has no keys set.
        /// </summary>
        private ConfigVideoInputCompressionH264()
        {
        }

        /// <summary>
        /// Local Event Handler for when parameters has arrived
        /// </summary>
        /// <param name="result"></param>
        void Configuration_ParamlistResult(IonAPIResult result)
        {
            // All retrieval results re-run initialization, whatever their content. The result
            // argument is not inspected.
            InternalInitialize();
        }

        /// <summary>
        /// Local Event Handler for when config is modified localy
        /// </summary>
        /// <param name="attributeName"></param>
        void Configuration_ConfigModified(string attributeName)
        {
            // Only the multicastauto key of this encoder counts. Changes to other attributes leave
            // the flag as it is.
            if (m_VideoComponent + "." + m_SubComponent + ".multicastauto" == attributeName)
            {
                m_AutoMCastChange = true;
            }
        }

        /// <summary>
        /// The errors list is not examined, so the refetch also runs after a set that reported
        /// errors.
        /// </summary>
        void Configuration_AfterConfigSet(IonAPIResult result, List<bool> errors)
        {

            if (m_AutoMCastChange)
            {
                // Force Update of the 2 multicast fields
                UIController.GetInstance().Configuration.GetConfigForComponent(
                              m_VideoComponent + "." + m_SubComponent + ".multicastipaddress" + ","
                            + m_VideoComponent + "." + m_SubComponent + ".multicastport");
            }
            // The flag is cleared after every set, so one auto change causes exactly one refetch.
            m_AutoMCastChange = false;

        }



        /// <summary>
        /// Initialize the controls
        /// </summary>
        void InternalInitialize()
        {

            //
            // Query Board type
            IonAPIAttribute attr = IonAPIResult_Paramlist.AttributeFromCache("system.boardtype");
            // A null attribute means the value is not in the cache. m_BoardType then keeps its
            // earlier value, INVALID on the first run.
            if (attr != null)
            {
                // Convert.ToInt32 accepts a numeric string. Non-numeric text throws out of this
                // method.
                m_BoardType = (BoardType)(Convert.ToInt32(attr.Value));
            }

            //
            // Query Product id
            attr = IonAPIResult_Paramlist.AttributeFromCache("system.productid");
            if (attr != null)
            {
                m_ProductId = (ProductId)(Convert.ToInt32(attr.Value));
            }


            //
            // Source frame rate from input
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + ".sourceframerate");
            if (attr != null)
            {
                int sfr = 0;
                // If the text doesn't parse, m_SourceFrameRate keeps its earlier value, 0 on the
                // first run.
                if (Int32.TryParse(attr.Value, out sfr))
                {
                    m_SourceFrameRate = sfr;
                }
            }

            //
            // Low Latency ?
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + "." + m_SubComponent + ".lowlatency");
            // Rows shown here are never collapsed again by later runs; this method only adds
            // visibility for these attributes.
            if (attr != null)
            {
                m_grdLowLatency.Visibility = Visibility.Visible;
            }

            //
            // Bit Rate ?
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + "." + m_SubComponent + ".bitrate");
            if (attr != null)
            {
                m_grdBitRate.Visibility = Visibility.Visible;
                //
                // Measuring unit available ? Will be used for textbox header information.
                if ((attr.MeasuringUnit != null) && (false == string.IsNullOrEmpty(attr.MeasuringUnit)))
                {
                    m_lblBitRate.Text = String.Format(Strings.CFG_SECTION_VIDEOIN_BITRATE, attr.MeasuringUnit);
                }
            }

            //
            // Multicast IP ?
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + "." + m_SubComponent + ".multicastipaddress");
            if (attr != null)
            {
                m_grdMcastIP.Visibility = Visibility.Visible;
            }

            //
            // Rate Control ?
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + "." + m_SubComponent + ".ratecontrol");
            if (attr != null)
            {
                m_grdRateControl.Visibility = Visibility.Visible;
            }

            //
            // Profile ?
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + "." + m_SubComponent + ".profile");
            if (attr != null)
            {
                m_grdProfile.Visibility = Visibility.Visible;
            }

            //
            // Static
            attr = IonAPIResult_Paramlist.AttributeFromCache("system.ismobile");
            Boolean bIsMobile = false;
            if (attr != null)
            {
                Boolean bResult = false;
                // Boolean.TryParse accepts "True" or "false" in any case. Other text leaves
                // bIsMobile false.
                if (Boolean.TryParse(attr.Value, out bResult))
                {
                    bIsMobile = bResult;
                }
            }

            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + "." + m_SubComponent + ".alwayson");
            // The setter raises PropertyChanged for StaticBoxVisibility, so anything bound to it
            // follows this result.
            StaticPresent = (attr != null);
            if (!StaticPresent)
            {
                // The collapse is one-way. A later run that finds the attribute sets StaticPresent
                // to true but does not make this row visible again.
                m_grdAlwaysOn.Visibility = Visibility.Collapsed;
            }

            //VBR Aggresiveness ?
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + "." + m_SubComponent + ".vbraggressiveness");
            if (attr == null)
            {
                m_grdVBRAgressiveness.Visibility = Visibility.Collapsed;
            }

            //Encoder Name and Type
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + "." + m_SubComponent + ".customname");
            if (attr == null)
            {
                m_grdEncoderName.Visibility = Visibility.Collapsed;
            }
            // The encoder name and type rows are also hidden by the constructor on non-A300
            // boards.
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + "." + m_SubComponent + ".videosourcetype");
            if (attr == null)
            {
                m_grdEncoderType.Visibility = Visibility.Collapsed;
            }

            //
            // Display RTSP stream URL
            attr = IonAPIResult_Paramlist.AttributeFromCache(m_VideoComponent + "." + m_SubComponent + ".rtspabsolutepath");
            // Only A300 boards change the URL rows here; the constructor already collapsed them,
            // and other boards leave them as they are.
            if (attr != null)
            {
                if (m_BoardType == BoardType.BOARDINFO_BOARDID_A300 || m_BoardType == BoardType.BOARDINFO_BOARDID_A300_DEVKIT)
                {
                    m_grdURL1.Visibility = Visibility.Collapsed; // no need to show rtsp url 
                    m_grdURL2.Visibility = Visibility.Collapsed;
                }
            }

            // This recomputes the rate display with the source frame rate just read.
            UpdateFrameRate();

            // On TVM onboard boards and mobile systems, the enable row is hidden along with the
            // QP, VBR and always-on rows below. This applies whatever the attribute checks above
            // found.
            if (m_BoardType == BoardType.BOARDINFO_BOARDID_TVM_ONBOARD || bIsMobile)
            {
                m_grdEnabled.Visibility = Visibility.Collapsed;
            }

            if ((m_BoardType == BoardType.BOARDINFO_BOARDID_TVM_ONBOARD) || (bIsMobile))
            {
                m_grdMaxQP.Visibility = Visibility.Collapsed;
                m_grdMinQP.Visibility = Visibility.Collapsed;
                m_grdVBRAgressiveness.Visibility = Visibility.Collapsed;
                m_grdAlwaysOn.Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Some of visibility attributes are decided based on the attributes from Encoder
        /// Since "Encoder" is not there all the time, the visibility must be decided then.
        /// </summary>
        public void ControlLoaded()
        {
            // This re-runs only the frame-rate display. It does not re-read the cache, so it uses
            // the source rate from the last InternalInitialize.
            UpdateFrameRate();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string Name)
        {
            // With no subscribers the event is null, and the call does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(Name));
            }
        }

        /// <summary>
        /// This is derived from StaticPresent. Its change notification comes from the StaticPresent
        /// setter.
        /// </summary>
        public Visibility StaticBoxVisibility
        {
            get
            {
                if (StaticPresent)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }


        /// <summary>
        /// Changes here raise no PropertyChanged, so bindings don't see them.
        /// </summary>
        public bool ShouldBeVisible
        {
            get
            {
                return m_ShouldBeVisible;
            }
            set
            {
                m_ShouldBeVisible = value;
            }
        }

        public bool McastEnable
        {
            get
            {
                return m_McastEnable;
            }
            set
            {
                m_McastEnable = value;
                // The name passed must match the property name for bindings to update.
                OnPropertyChanged("McastEnable");
            }
        }

        private Boolean StaticPresent
        {
            get
            {
                return m_StaticPresent;
            }
            set
            {
                m_StaticPresent = value;
                OnPropertyChanged("StaticBoxVisibility");
            }
        }

        /// <summary>
        /// Shows either a frame-rate combo (Valrolor OEM) or a skip-rate box with a derived fps
        /// label, never both. Any parse failure, such as non-numeric skip text, lands in the catch
        /// and blanks the fps label instead of throwing out of a TextChanged handler.
        /// </summary>
        private void UpdateFrameRate()
        {
            try
            {

                if (OemHelper.IsValrolorOem()) // Valrolor
                {
                    m_grdFrameRate.Visibility = Visibility.Visible;
                    m_grdSkipRate.Visibility = Visibility.Collapsed;

                    // The list is rebuilt on every call from the current source rate, so a changed
                    // source rate changes the offered rates.
                    m_cboFrameRate.Items.Clear();

                    int[] divisors = null;
                    if (m_SourceFrameRate == 60)
                    {
                        divisors = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 12, 15, 20, 30, 60 };
                    }
                    else if (m_SourceFrameRate == 50)
                    {
                        divisors = new int[] { 1, 2, 4, 5, 6, 8, 10, 25, 50 };
                    }
                    else if (m_SourceFrameRate == 30)
                    {
                        divisors = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 15, 30 };
                    }
                    else if (m_SourceFrameRate == 25)
                    {
                        divisors = new int[] { 1, 2, 3, 4, 5, 8, 10, 25 };
                    }
                    else
                    {
                        // An unknown source rate falls back to this list. If the source rate is
                        // still 0, every offered rate is 0, and the selection handler then leaves
                        // the skip rate as it is.
                        divisors = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 12, 25 };
                    }

                    // The unused empty statement after the declaration has no effect.
                    float[] pFrameRates = new float[divisors.Length]; ;

                    int bestIndex = 0;
                    // Any divisor within 998 of the current skip beats this start value. For the
                    // usual small skips, the first divisor always becomes the first best match.
                    int bestError = 999;
                    // The current skip is matched to the nearest divisor, so a value that isn't in
                    // the list still picks a neighbour. A skip of 7 at 60 fps selects 6 (10 fps),
                    // since ties keep the earlier entry.
                    int current = int.Parse(m_txtFrameSkipRate.Text);
                    for (int i = 0; i < divisors.Length; i++)
                    {
                        // Rates are rounded to two decimals. For example, 60/8 gives 7.5 and 25/3
                        // gives 8.33, and rounding 25/8.33 in the selection handler gives back 3.
                        pFrameRates[i] = (float)Math.Round(((float)m_SourceFrameRate / (float)divisors[i]), 2);
                        m_cboFrameRate.Items.Add(pFrameRates[i]);
                        if (Math.Abs(current - divisors[i]) < bestError)
                        {
                            bestIndex = i;
                            bestError = Math.Abs(current - divisors[i]);
                        }
                    }

                    // Setting the index fires SelectionChanged. With source 60 and skip 7, this
                    // selects 10 fps, the handler writes "6", and TextChanged calls this method
                    // again. Skip 6 then selects 10 again and matches the text, so the chain
                    // stops.
                    m_cboFrameRate.SelectedIndex = bestIndex;
                }
                else // Not Valrolor
                {
                    m_grdFrameRate.Visibility = Visibility.Collapsed;
                    m_grdSkipRate.Visibility = Visibility.Visible;

                    double framerate = 0;
                    // uint.Parse rejects a negative or non-numeric skip. The catch then blanks the
                    // label.
                    uint value = uint.Parse(m_txtFrameSkipRate.Text);

                    // A skip of 0 is not divided by; the label then shows a rate of 0.
                    if (value > 0)
                    {
                        // For example, source 30 with skip 4 gives 7.5, and source 25 with skip 3
                        // gives 8.333, shown as 8.33 by the "0.##" format.
                        framerate = (double)this.m_SourceFrameRate / value;
                    }

                    // The French label is chosen by the UI language. String.Format uses the
                    // current culture, so the decimal separator follows that culture.
                    if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr")
                    {
                        m_lblFrameRate.Text = String.Format("( {0:0.##} image(s)/seconde  )", framerate);
                    }
                    else
                    {
                        m_lblFrameRate.Text = String.Format("( {0:0.##} fps )", framerate);
                    }
                }
            }
            catch (Exception)
            {
                m_lblFrameRate.Text = "";
            }
        }

        void m_txtFrameSkipRate_TextChanged(object sender, TextChangedEventArgs e)
        {
            // An empty box is refilled with "1", so the parse in UpdateFrameRate does not fail on
            // an empty string. Setting Text raises TextChanged again.
            if (String.IsNullOrEmpty(m_txtFrameSkipRate.Text))
            {
                m_txtFrameSkipRate.Text = "1";
            }
            UpdateFrameRate();
        }

        private void m_cboFrameRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection, such as while the list is cleared, is ignored. A source rate of 0
            // is also ignored, because dividing 0 by the offered rates would write a skip of 0.
            if ((m_cboFrameRate.SelectedItem != null) && (m_SourceFrameRate > 0))
            {
                string savedvalue = m_txtFrameSkipRate.Text;
                float currentSelection = Convert.ToSingle(m_cboFrameRate.SelectedItem);
                // The skip is the source rate over the chosen rate, rounded. For example, 60 / 7.5
                // gives 8, and 25 / 8.33 gives 3.
                int skip = (int)Math.Round((m_SourceFrameRate / currentSelection), 0);
                // Writing only on a difference stops TextChanged and UpdateFrameRate from running
                // again when the text already matches.
                if (String.Compare(savedvalue, skip.ToString()) != 0)
                {
                    m_txtFrameSkipRate.Text = skip.ToString();
                }
            }
        }

        private void m_CopyURLButton_Click(object sender, RoutedEventArgs e)
        {
            // This reads the page window's clipboardData script object through the Silverlight
            // HTML bridge. Where the browser does not expose it, the result is null and nothing is
            // copied.
            System.Windows.Browser.ScriptObject clipboard = System.Windows.Browser.HtmlPage.Window.GetProperty("clipboardData") as System.Windows.Browser.ScriptObject;
            if (clipboard != null)
            {
                // Only the first stream URL box is copied.
                clipboard.Invoke("setData", "Text", m_txtStreamURL1.Text);
            }
        }



        /// <summary>
        /// Mcast related event handlers
        /// </summary>

        private void m_chkMulticastAuto_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;

            if (null != cb)
            {
                // Checking auto turns McastEnable off, and unchecking it turns McastEnable on. A
                // null IsChecked counts as not checked, so McastEnable becomes true.
                McastEnable = !(true == cb.IsChecked);
            }

        }

        private void m_mcastPort_Visibility(object sender, object e)
        {
            //
            // If checkbox says Auto & Port value set to -1 (textbox is hidden!).
            if (((true == m_chkMulticastAuto.IsChecked) && (m_txtMcastPort.Text.Equals("-1"))))
            {
                m_txtMcastPort.Visibility = Visibility.Collapsed;
                m_txtMcastPortCollapsed.Visibility = Visibility.Visible;
                return;
            }
            else
            {
                m_txtMcastPort.Visibility = Visibility.Visible;
                m_txtMcastPortCollapsed.Visibility = Visibility.Collapsed;
            }
            // The box is now visible. A leftover "-1", for example after auto is unchecked, is
            // replaced with "1" in the editable box.
            if (m_txtMcastPort.Text.Equals("-1"))
            {
                m_txtMcastPort.Text = "1";
            }
        }
    }
}
