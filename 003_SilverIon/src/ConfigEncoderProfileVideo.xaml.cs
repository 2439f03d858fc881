/*
 * Edits one encoder profile component's video settings: codec, profile, resolution, skip rate, bit
 * rate, intra interval and quality. Each control is registered against "<component>.<setting>" so
 * the configuration manager loads and saves it. When parameters arrive, the code locks or unlocks
 * the codec box from the "fixedcodec" flag. It also shows the bit-rate row with its unit and
 * recomputes the frame-rate hint. Changing the codec switches between the H264-only rows and the
 * quality row.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Threading;

namespace SilverIon
{
    public partial class ConfigEncoderProfileVideo : UserControl
    {
        /// <summary>
        /// The attribute prefix for every registered control, e.g. "encoderprofile_1" gives
        /// "encoderprofile_1.bitrate".
        /// </summary>
        private string m_EncoderProfileComponent;

        /// <summary>
        /// A fixed source rate that the skip rate divides to give the displayed frame rate.
        /// </summary>
        private int m_SourceFrameRate = 30;

        public ConfigEncoderProfileVideo(string componentName)
        {
            InitializeComponent();

            m_EncoderProfileComponent = componentName;
            if (!UIController.InDesignMode(this))
            {
                //Translate elements
                m_lblProfile.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_H264_PROFILE;
                m_lblCodec.Text = SilverIon.Resources.Strings.CFG_SECTION_ENCODERPROFILE_CODEC;
                m_lblResolution.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_RESOLUTION;
                m_lblFrameSkipRate.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_SKIPRATE;
                // Starts with the unit "bps" until the bitrate attribute supplies its own
                // measuring unit.
                m_lblBitRate.Text = string.Format(SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_BITRATE, "bps");
                m_lblIntraInt.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_H264_INTRA;
                m_lblQuality.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_MJPEG_QUALITY;

                // Stays blank until UpdateFrameRate has a skip rate it can parse.
                m_lblFrameRate.Text = "";

                // Every name below is built from the same prefix. A control reads and writes only
                // the attribute named here.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboCodec, m_EncoderProfileComponent + ".codec", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboProfile, m_EncoderProfileComponent + ".profile", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboResolution, m_EncoderProfileComponent + ".resolution", null);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtFrameSkipRate, m_EncoderProfileComponent + ".skiprate", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBitRate, m_EncoderProfileComponent + ".bitrate", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtIntraInt, m_EncoderProfileComponent + ".intrainterval", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtEPQuality, m_EncoderProfileComponent + ".quality", IonAPIConfigUIElement.ParameterType.TEXT);
            }

            // These subscriptions sit outside the design-mode check, so they are made at design
            // time too.
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
            UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);
            m_cboCodec.SelectionChanged += new SelectionChangedEventHandler(m_cboCodec_SelectionChanged);
        }

        /// <summary>
        /// Private, so the control can only be built with a component name.
        /// </summary>
        private ConfigEncoderProfileVideo()
        {
        }

        /// <summary>
        /// Pushes the cached values into all seven controls, using the same attribute names as the
        /// registration.
        /// </summary>
        public void RefreshContent()
        {
            UIController.GetInstance().Configuration.InitializeValue(m_cboCodec, m_EncoderProfileComponent + ".codec");
            UIController.GetInstance().Configuration.InitializeValue(m_cboProfile, m_EncoderProfileComponent + ".profile");
            UIController.GetInstance().Configuration.InitializeValue(m_cboResolution, m_EncoderProfileComponent + ".resolution");
            UIController.GetInstance().Configuration.InitializeValue(m_txtFrameSkipRate, m_EncoderProfileComponent + ".skiprate");
            UIController.GetInstance().Configuration.InitializeValue(m_txtBitRate, m_EncoderProfileComponent + ".bitrate");
            UIController.GetInstance().Configuration.InitializeValue(m_txtIntraInt, m_EncoderProfileComponent + ".intrainterval");
            UIController.GetInstance().Configuration.InitializeValue(m_txtEPQuality, m_EncoderProfileComponent + ".quality");
        }

        /// <summary>
        /// It may happen that user hits cancel when fixedcodec has been disabled. Therefore we need to listen for this event and set codec according to current fixedcodec state.
        /// </summary>
        public void Configuration_ConfigCancel()
        {
            UpdateFixedCodecState(IonAPIResult_Paramlist.AttributeFromCache(m_EncoderProfileComponent + ".fixedcodec"));
        }
        /// <summary>
        /// When receiving param list result, a refresh is necessary since some mandatory parameters - the value component in particular - are not available at the page initialization.
        /// </summary>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            InternalRefreshContent();
        }

        private void m_cboCodec_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_cboCodec.SelectedItem != null)
            {
                // Only the tag "H264" shows the profile and intra-interval rows. Any other codec,
                // MJPEG for instance, shows the quality row instead. A null selection changes
                // nothing.
                if ((m_cboCodec.SelectedItem as ComboBoxItem).Tag as string == "H264")
                {                 
                    m_grdIntraInt.Visibility = Visibility.Visible;
                    m_grdProfile.Visibility = Visibility.Visible;
                    m_grdQuality.Visibility = Visibility.Collapsed;
                }
                else
                {
                    m_grdIntraInt.Visibility = Visibility.Collapsed;
                    m_grdProfile.Visibility = Visibility.Collapsed;
                    m_grdQuality.Visibility = Visibility.Visible;
                }
            }
        }

        private void InternalRefreshContent()
        {
            IonAPIAttribute attribute = null;

            // A missing fixedcodec attribute leaves the codec box's enabled state unchanged.
            attribute = IonAPIResult_Paramlist.AttributeFromCache(m_EncoderProfileComponent + ".fixedcodec");
            if (attribute != null)
            {
                UpdateFixedCodecState(attribute);
            }

            attribute = IonAPIResult_Paramlist.AttributeFromCache(m_EncoderProfileComponent + ".bitrate");
            // The bit-rate row is shown only when the component has a bitrate attribute. An empty
            // unit keeps the previous label text.
            if (attribute != null)
            {
                m_grdBitRate.Visibility = Visibility.Visible;

                if (!string.IsNullOrEmpty(attribute.MeasuringUnit))
                {
                    m_lblBitRate.Text = string.Format(SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_BITRATE, attribute.MeasuringUnit);
                }
            }

            // Runs last, after the registered text boxes may already hold the retrieved skip rate.
            UpdateFrameRate();
        }

        private void UpdateFixedCodecState(IonAPIAttribute attribute)
        {
            if (attribute != null)
            {
                bool value = true;

                // Only the text "true" or "false" (any letter case) changes the box. Any other
                // text leaves its enabled state as it was.
                if (bool.TryParse(attribute.Value, out value))
                {
                    if (value)
                    {
                        // if codec is "fixed", disable combobox and use the value from API
                        m_cboCodec.IsEnabled = false;                     
                    }
                    else
                    {
                        // otherwise enable the combobox and let the user select desired codec
                        m_cboCodec.IsEnabled = true;
                    }
                }
            }
        }


        private void UpdateFrameRate()
        {
            try
            {
                // The row is made visible before parsing, so it shows even when the label is
                // cleared below.
                m_grdSkipRate.Visibility = Visibility.Visible;
                double fps = 0;
                // A blank, negative or non-numeric value throws here and clears the label through
                // the catch.
                uint skipRate = uint.Parse(m_txtFrameSkipRate.Text);
                // A skip rate of 0 skips the division and shows 0. Example: 30 / 4 = 7.5 is shown
                // as "( 7.5 fps )", and 30 / 3 shows "( 10 fps )".
                if(skipRate > 0)
                {
                    fps = (double)m_SourceFrameRate / skipRate;
                }

                // The French UI gets a spelled-out unit, and every other culture gets "fps".
                if(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr")
                    m_lblFrameRate.Text = string.Format("( {0:0.##} image(s)/seconde  )", fps);
                else
                    m_lblFrameRate.Text = string.Format("( {0:0.##} fps )", fps);
            }
            catch(Exception)
            {
                m_lblFrameRate.Text = "";
            }
        }

        private void m_txtFrameSkipRate_TextChanged(object sender, TextChangedEventArgs e)
        {
            // An emptied box is reset to "1". Re-entry from that assignment sees non-empty text,
            // so it does not loop.
            if (string.IsNullOrEmpty(m_txtFrameSkipRate.Text))
            {
                m_txtFrameSkipRate.Text = "1";
            }

            UpdateFrameRate();
        }
    }
}
