/*
 * Drives the MJPEG compression panel of a video input. The constructor localizes labels, collapses
 * optional rows and binds each control to a configuration key of the form
 * component.subcomponent.name through the UIController configuration service. InitializeInternal
 * reads the board type, product id, source frame rate and which optional attributes exist from the
 * parameter cache, shows the matching rows and then recomputes the frame-rate display. It runs at
 * construction and again each time parameters are retrieved. The skip-rate text box and the
 * frame-rate combo box update each other through UpdateFrameRate and the selection handler. A
 * multicast-auto change is remembered until the next configuration set, after which the multicast
 * address and port are requested again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using SilverIon.Helpers;
using System.ComponentModel;
using System.Threading;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigVideoInputCompressionMJPEG : UserControl, INotifyPropertyChanged
    {

        string m_VideoComponent;
        string m_SubComponent;
        /// <summary>
        /// Stays at the invalid value until InitializeInternal finds system.boardtype in the cache,
        /// so the constructor's A300 check has to come after that call.
        /// </summary>
        BoardType m_BoardType = BoardType.BOARDINFO_BOARDID_INVALID;
        ProductId m_ProductId = ProductId.BOARDINFO_PRODUCTID_INVALID;
        private bool m_StaticPresent = false;
        private bool m_McastEnable = false;
        /// <summary>
        /// Set by Configuration_ConfigModified when the multicastauto key changes and cleared after
        /// every AfterConfigSet, so it covers one set round trip.
        /// </summary>
        private bool m_AutoMCastChange = false;
        private bool m_ShouldBeVisible = true;
        /// <summary>
        /// Frames per second of the source, read from &lt;component&gt;.sourceframerate. It stays 0
        /// when that attribute is missing or not an integer, and then every computed frame rate is
        /// 0.
        /// </summary>
        int m_SourceFrameRate = 0;

        private ConfigVideoInputCompressionMJPEG()
        {
        }

        public ConfigVideoInputCompressionMJPEG(string componentName, string SubComponentName)
        {
            this.InitializeComponent();
            m_VideoComponent = componentName;
            m_SubComponent = SubComponentName;

            // Design mode skips all localization, registration and event wiring, so the designer
            // gets only the bare XAML.
            if (!UIController.InDesignMode(this))
            {
                this.m_chkEnabled.Content = Strings.CFG_SECTION_VIDEOIN_ENCENABLE;
                this.m_lblResolution.Text = Strings.CFG_SECTION_VIDEOIN_RESOLUTION;
                this.m_lblFrameSkipRate.Text = Strings.CFG_SECTION_VIDEOIN_SKIPRATE;
                this.m_lblBitRate.Text = string.Format(Strings.CFG_SECTION_VIDEOIN_BITRATE, "bps");
                this.m_lblRateControl.Text = Strings.CFG_SECTION_VIDEOIN_RATECTRL;
                this.m_lblQuality.Text = Strings.CFG_SECTION_VIDEOIN_MJPEG_QUALITY;
                this.m_chkMulticastAuto.Content = Strings.CFG_SECTION_VIDEOIN_MCASTAUTO;
                this.m_lblMcastIP.Text = Strings.CFG_SECTION_VIDEOIN_MCASTIP;
                this.m_lblMcastPort.Text = Strings.CFG_SECTION_VIDEOIN_MCASTPORT;
                this.m_txtMcastPortCollapsed.Text = Strings.CFG_SECTION_VIDEOIN_MCASTPORT_UNASSIGNED;
                this.m_chkAlwaysOn.Content = Strings.CFG_SECTION_VIDEOIN_ALWAYSON;
                this.m_chkMultipartCompliant.Content = Strings.CFG_SECTION_VIDEOIN_MULTIPART_COMPLIANT;
                this.m_lblHeaderBoundry.Text = Strings.CFG_SECTION_VIDEOIN_MULTIPART_HEADER_BOUNDRY;
                this.m_lblBodyBoundry.Text = Strings.CFG_SECTION_VIDEOIN_MULTIPART_BODY_BOUNDRY;
                this.m_lblFrameRate.Text = "";
                this.m_lblFrameRateAtt.Text = Strings.CFG_SECTION_VIDEOIN_FRAMERATE;
                this.m_lblEncoderName.Text = Strings.CFG_SECTION_VIDEOIN_ENC_CUST_NAME;
                this.m_lblEncoderType.Text = Strings.CFG_SECTION_VIDEOIN_ENC_TYPE;
                // Optional rows start collapsed. InitializeInternal shows those whose attribute is
                // cached, and UpdateFrameRate chooses between the frame-rate row and the skip-rate
                // row.
                this.m_grdFrameRate.Visibility = Visibility.Collapsed;
                this.m_grdSkipRate.Visibility = Visibility.Collapsed;
                this.m_grdMcastIP.Visibility = Visibility.Collapsed;
                this.m_grdBitRate.Visibility = Visibility.Collapsed;
                this.m_grdRateControl.Visibility = Visibility.Collapsed;
                this.m_txtEncoderName.Visibility = Visibility.Collapsed;
                this.m_grdUri.Visibility = Visibility.Collapsed;
                this.m_chkMultipartCompliant.IsChecked = true;

                //enabled checkbox
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkEnabled,
                    m_VideoComponent + "." + m_SubComponent + ".enabled", "True", "False");

                //resolution
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboResolution,
                    m_VideoComponent + "." + m_SubComponent + ".resolution", null);

                // The skip rate is registered as plain text. UpdateFrameRate parses it, so
                // non-numeric input only empties the frame-rate label.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtFrameSkipRate,
                    m_VideoComponent + "." + m_SubComponent + ".skiprate", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtBitRate,
                    m_VideoComponent + "." + m_SubComponent + ".bitrate", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboRateControl,
                    m_VideoComponent + "." + m_SubComponent + ".ratecontrol", IonAPIConstants.POSSIBLE_VIDENC_RATECONTROL);

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtQuality,
                    m_VideoComponent + "." + m_SubComponent + ".quality", IonAPIConfigUIElement.ParameterType.TEXT);

                //mcast auto
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkMulticastAuto,
                    m_VideoComponent + "." + m_SubComponent + ".multicastauto", "True", "False");

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtMcastIP,
                    m_VideoComponent + "." + m_SubComponent + ".multicastipaddress", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtMcastPort,
                    m_VideoComponent + "." + m_SubComponent + ".multicastport", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkAlwaysOn,
                    m_VideoComponent + "." + m_SubComponent + ".alwayson", "True", "False");

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkMultipartCompliant,
                    m_VideoComponent + "." + m_SubComponent + ".multipartcompliant", "True", "False");

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtHeaderBoundry,
                    m_VideoComponent + "." + m_SubComponent + ".multipartheaderboundry", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtBodyBoundry,
                 m_VideoComponent + "." + m_SubComponent + ".multipartbodyboundry", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtEncoderName,
                 m_VideoComponent + "." + m_SubComponent + ".customname", IonAPIConfigUIElement.ParameterType.TEXT);

                // Checked and Unchecked go to the same handlers, which read IsChecked themselves
                // to tell the two states apart.
                this.m_chkMulticastAuto.Checked += this.m_chkMulticastAuto_Checked;
                this.m_chkMulticastAuto.Unchecked += this.m_chkMulticastAuto_Checked;

                this.m_chkMulticastAuto.Checked += this.m_mcastPort_Visibility;
                this.m_chkMulticastAuto.Unchecked += this.m_mcastPort_Visibility;
                // Also runs when the port box unloads. The (object, object) signature binds to
                // these RoutedEventHandler events through parameter contravariance.
                this.m_txtMcastPort.Unloaded += this.m_mcastPort_Visibility;


                // Parameter retrieval re-runs InitializeInternal. ConfigModified and
                // AfterConfigSet together re-request the multicast fields after an auto toggle.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += Configuration_ParamlistResult;
                UIController.GetInstance().Configuration.ConfigModified += this.Configuration_ConfigModified;
                UIController.GetInstance().Configuration.AfterConfigSet += this.Configuration_AfterConfigSet;

                // Must run before the board check below, because this is the call that loads
                // m_BoardType from the cache.
                this.InitializeInternal();

                if (BoardType.BOARDINFO_BOARDID_A300 != m_BoardType && BoardType.BOARDINFO_BOARDID_A300_DEVKIT != m_BoardType)
                {
                    // Hide the following entries for boards other than the A300
                    this.m_grdEncoderName.Visibility = Visibility.Collapsed;
                    this.m_grdEncoderType.Visibility = Visibility.Collapsed;
                    this.m_grdUri.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The setter raises the change for StaticBoxVisibility, not for itself, so bindings to the
        /// derived visibility refresh each time the alwayson attribute's presence is re-evaluated.
        /// </summary>
        private bool StaticPresent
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

        public Visibility StaticBoxVisibility
        {
            get
            {
                if (!this.StaticPresent)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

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

        /// <summary>
        /// Inverse of the multicast-auto checkbox, set by m_chkMulticastAuto_Checked. It raises
        /// PropertyChanged so bound controls update.
        /// </summary>
        public bool McastEnable
        {
            get
            {
                return m_McastEnable;
            }
            set
            {
                m_McastEnable = value;
                OnPropertyChanged("McastEnable");
            }
        }

        /// <summary>
        /// Rebuilds the frame-rate display from the skip rate. Any parse failure on the skip-rate
        /// text ends in the catch below and blanks the label. Examples are empty input, or a
        /// negative value in the uint branch.
        /// </summary>
        private void UpdateFrameRate()
        {
            try
            {
                // When OemHelper.IsValrolorOem() returns true, the user picks an output frame rate
                // from a list. Otherwise the user edits the skip rate and the resulting rate is
                // shown as text.
                if (OemHelper.IsValrolorOem())
                {
                    this.m_grdFrameRate.Visibility = Visibility.Visible;
                    this.m_grdSkipRate.Visibility = Visibility.Collapsed;
                    float frameRate = Convert.ToSingle(this.m_cboFrameRate.SelectedItem);
                    // Clearing fires SelectionChanged with a null item, which
                    // m_cboFrameRate_SelectionChanged ignores.
                    m_cboFrameRate.Items.Clear();
                    int[] divisors;
                    // There is one divisor list for each known source rate. Any other rate,
                    // including 0, uses the last list.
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
                        divisors = new int[] { 1, 2, 3, 4, 5, 6, 8, 10, 12, 25 };
                    }

                    float[] frameRates = new float[divisors.Length];
                    int defaultindex = 0;
                    int defaultdiff = 999;
                    int mod = 0;
                    // The loop selects the divisor nearest this skip rate. With source 25 and skip
                    // 7, the divisors 1,2,3,4,5,8,10,25 give distances 6,5,4,3,2,1,3,18. Index 5
                    // is chosen, and the combo shows 25/8 rounded to 3.13.
                    mod = int.Parse(this.m_txtFrameSkipRate.Text);
                    for (int i = 0; i < divisors.Length; i++)
                    {

                        // Rates are rounded to two decimals, e.g. 30/4 = 7.5 and 25/3 = 8.33.
                        frameRates[i] = (float)Math.Round((float)m_SourceFrameRate / (float)divisors[i], 2);
                        m_cboFrameRate.Items.Add(frameRates[i]);
                        // The strict comparison keeps the earlier divisor on a tie. The lists are
                        // ascending, so the smaller divisor, which gives the higher rate, wins.
                        if (Math.Abs(mod - divisors[i]) < defaultdiff)
                        {
                            defaultindex = i;
                            defaultdiff = Math.Abs(mod - divisors[i]);
                        }

                    }
                    m_cboFrameRate.SelectedIndex = defaultindex;
                    return;
                }
                else
                {
                    this.m_grdFrameRate.Visibility = Visibility.Collapsed;
                    this.m_grdSkipRate.Visibility = Visibility.Visible;
                    double rate = 0;
                    // uint.Parse rejects negative text, which lands in the catch.
                    uint skiprate = uint.Parse(this.m_txtFrameSkipRate.Text);
                    // A skip rate of 0 leaves rate at 0 rather than dividing. For example, source
                    // 30 with skip 4 displays 7.5.
                    if (skiprate > 0)
                    {
                        rate = (double)(m_SourceFrameRate) / skiprate;
                    }
                    // A French UI culture gets its own wording; every other culture sees fps.
                    if(System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr")
                    {
                        this.m_lblFrameRate.Text = string.Format("( {0:0.##} image(s)/seconde  )", rate);
                    }
                    else
                    {
                        this.m_lblFrameRate.Text = string.Format("( {0:0.##} fps )", rate);
                    }
                }
            }
            catch (Exception)
            {
                this.m_lblFrameRate.Text = "";
            }
        }

        /// <summary>
        /// The header and body boundary fields are shown only while the compliant box is unchecked.
        /// </summary>
        private void m_chkMultipartCompliant_Changed(object sender, RoutedEventArgs e)
        {
            if (this.m_chkMultipartCompliant.IsChecked == false)
            {
                this.m_grdHeaderBoundry.Visibility = Visibility.Visible;
                this.m_grdBodyBoundry.Visibility = Visibility.Visible;
            }
            else
            {
                this.m_grdHeaderBoundry.Visibility = Visibility.Collapsed;
                this.m_grdBodyBoundry.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Each retrieval re-reads the cache, so rows appear once their attributes arrive.
        /// </summary>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            this.InitializeInternal();
        }

        private void Configuration_ConfigModified(string attributeName)
        {
            // Only this component's multicastauto key sets the flag. Other modified keys leave it
            // unchanged.
            if (m_VideoComponent + "." + m_SubComponent + ".multicastauto" == attributeName)
            {
                m_AutoMCastChange = true;
            }
        }

        /// <summary>
        /// After a set that changed multicast-auto, requests the multicast address and port
        /// together, as one comma-separated key list.
        /// </summary>
        private void Configuration_AfterConfigSet(IonAPIResult result, List<bool> errors)
        {
            if (m_AutoMCastChange == true)
            {
                UIController.GetInstance().Configuration.GetConfigForComponent(
                    m_VideoComponent + "." + m_SubComponent + ".multicastipaddress"
                    + "," + m_VideoComponent + "." + m_SubComponent + ".multicastport");
            }
            // Cleared whether or not a request was issued.
            m_AutoMCastChange = false;
        }

        /// <summary>
        /// Reads only the parameter cache and sends no request. A missing attribute leaves the
        /// related field or row as it was.
        /// </summary>
        private void InitializeInternal()
        {
            // Board type and product id are cached as numeric strings and cast to their enums.
            IonAPIAttribute attribute = IonAPIResult_Paramlist.AttributeFromCache("system.boardtype");
            if (attribute != null)
            {
                // Convert.ToInt32 takes string as input
                m_BoardType = (BoardType)Convert.ToInt32(attribute.Value);
            }
            attribute = IonAPIResult_Paramlist.AttributeFromCache("system.productid");
            if (attribute != null)
            {
                m_ProductId = (ProductId)Convert.ToInt32(attribute.Value);
            }

            // Read the source frame rate
            attribute = IonAPIResult_Paramlist.AttributeFromCache(
                m_VideoComponent + ".sourceframerate");
            // A non-integer value is ignored and the previous source rate is kept.
            if (attribute != null)
            {
                int FrameRate = 0;
                if (Int32.TryParse(attribute.Value, out FrameRate))
                {
                    m_SourceFrameRate = FrameRate;
                }
            }


            // Hide "Bit rate" if "bitrate" xml node is not present
            attribute = IonAPIResult_Paramlist.AttributeFromCache(
                m_VideoComponent + "." + m_SubComponent + ".bitrate");
            if (attribute != null)
            {
                this.m_grdBitRate.Visibility = Visibility.Visible;
                // The bit-rate label takes its unit from the attribute when one is given.
                // Otherwise the constructor's bps stays.
                if (!string.IsNullOrEmpty(attribute.MeasuringUnit))
                {
                    this.m_lblBitRate.Text = string.Format(Strings.CFG_SECTION_VIDEOIN_BITRATE, attribute.MeasuringUnit);
                }
            }
            // Hide "Multicast IP" if "multicastipaddress" xml node is not present
            attribute = IonAPIResult_Paramlist.AttributeFromCache(
                m_VideoComponent + "." + m_SubComponent + ".multicastipaddress");
            if (attribute != null)
            {
                this.m_grdMcastIP.Visibility = Visibility.Visible;
            }
            // Hide "Rate Control" if "ratecontrol" xml node is not present
            attribute = IonAPIResult_Paramlist.AttributeFromCache(
                m_VideoComponent + "." + m_SubComponent + ".ratecontrol");
            if (attribute != null)
            {
                this.m_grdRateControl.Visibility = Visibility.Visible;
            }

            // A missing or unparsable system.ismobile counts as not mobile.
            IonAPIAttribute attribute1 = IonAPIResult_Paramlist.AttributeFromCache("system.ismobile");
            bool isMobile = false;
            if (attribute1 != null)
            {
                bool mobileVal = false;
                if (bool.TryParse(attribute1.Value, out mobileVal))
                {
                    isMobile = mobileVal;
                }
            }

            // Hide "Always On" if "alwayson" xml node is not present
            attribute = IonAPIResult_Paramlist.AttributeFromCache(
                m_VideoComponent + "." + m_SubComponent + ".alwayson");
            // Only the attribute's presence matters here; its value is not read.
            if (attribute == null)
            {
                StaticPresent = false;
            }
            else
            {
                StaticPresent = true;
            }

            // Runs after the source rate is loaded, because every computed rate depends on it.
            this.UpdateFrameRate();

            // TVM onboard boards and mobile units hide the enable and always-on rows.
            if (BoardType.BOARDINFO_BOARDID_TVM_ONBOARD == m_BoardType || isMobile)
            {
                this.m_grdEnabled.Visibility = Visibility.Collapsed;
                this.m_grdAlwaysOn.Visibility = Visibility.Collapsed;
            }

            if (BoardType.BOARDINFO_BOARDID_A300 == m_BoardType || BoardType.BOARDINFO_BOARDID_A300_DEVKIT == m_BoardType)
            {
                attribute = IonAPIResult_Paramlist.AttributeFromCache(
                  m_VideoComponent + "." + m_SubComponent + ".customname");
                if (attribute != null)
                {
                    this.m_grdEncoderName.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Public entry point for the host to refresh the frame-rate display once the control has
        /// loaded.
        /// </summary>
        public void ControlLoaded()
        {
            this.UpdateFrameRate();
        }

        private void m_txtFrameSkipRate_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateFrameRate();
        }

        private void m_cboFrameRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Null while UpdateFrameRate is clearing the list.
            if (this.m_cboFrameRate.SelectedItem != null)
            {
                string modcont = this.m_txtFrameSkipRate.Text;
                float mod = Convert.ToSingle(this.m_cboFrameRate.SelectedItem);
                // Zero entries occur when the source rate is 0. Returning here avoids dividing by
                // them.
                if (mod <= 0)
                {
                    return;
                }
                // Maps the chosen rate back to a skip rate. For example, source 25 and entry 3.13
                // give 25/3.13 ≈ 7.99, which rounds to 8, the divisor that produced the entry.
                int new_mod = (int)Math.Round(m_SourceFrameRate / mod, 0);
                // Writing only on a difference avoids a TextChanged that would run UpdateFrameRate
                // and rebuild this list during its own selection change.
                if (string.Compare(modcont, new_mod.ToString()) != 0)
                {
                    this.m_txtFrameSkipRate.Text = new_mod.ToString();
                }
            }

        }

        /// <summary>
        /// Handles both Checked and Unchecked. A sender that is not a CheckBox is ignored.
        /// </summary>
        private void m_chkMulticastAuto_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox _chkbox = sender as CheckBox;
            if (_chkbox != null)
            {
                if (_chkbox.IsChecked == true)
                {
                    McastEnable = false;
                }
                else
                {
                    McastEnable = true;
                }
            }
        }

        /// <summary>
        /// With auto multicast on and the port text at -1, the text box is swapped for the
        /// unassigned label. In every other case the box is shown, and a -1 left in it is replaced
        /// by 1.
        /// </summary>
        private void m_mcastPort_Visibility(object sender, object e)
        {
            if ((this.m_chkMulticastAuto.IsChecked == true) && (this.m_txtMcastPort.Text.Equals("-1")))
            {
                this.m_txtMcastPort.Visibility = Visibility.Collapsed;
                this.m_txtMcastPortCollapsed.Visibility = Visibility.Visible;
            }
            else
            {
                this.m_txtMcastPort.Visibility = Visibility.Visible;
                this.m_txtMcastPortCollapsed.Visibility = Visibility.Collapsed;
                if (this.m_txtMcastPort.Text.Equals("-1"))
                {
                    this.m_txtMcastPort.Text = "1";
                }
            }
        }

        /*
     *  Property Changed Stuff
     */
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate first, so a handler removed between the null check and the call
        /// cannot cause a null invocation.
        /// </summary>
        public void OnPropertyChanged(string Name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(Name));
            }
        }
    }
}
