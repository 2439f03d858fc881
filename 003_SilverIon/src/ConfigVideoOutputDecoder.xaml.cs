/*
 * Builds the video-output decoder settings panel for one component name, plus a second name that
 * is used only for the maximum-framerate key. Outside design mode it sets the labels, pairs each
 * control with a key built from those names, and listens for retrieved parameters. A retrieval
 * records the board type and, the first time a codec value appears, that codec as the loaded one.
 * Choosing a codec shows the framerate row only for JPEG and, on an R100 board, reports that a
 * reboot is required when the choice differs from the loaded codec.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigVideoOutputDecoder : UserControl
    {
        private string m_Component;
        private string m_P2pComponent;
        /// <summary>
        /// Stays INVALID until "system.boardtype" is retrieved, which keeps the reboot check off
        /// before then.
        /// </summary>
        private BoardType m_BoardType = BoardType.BOARDINFO_BOARDID_INVALID;
        /// <summary>
        /// Empty means no codec has been recorded yet; once set, later retrievals do not overwrite
        /// it.
        /// </summary>
        private string m_LoadCodec = string.Empty;

        public ConfigVideoOutputDecoder(string componentName, string p2pComponentName)
        {
            InitializeComponent();

            m_Component = componentName;
            m_P2pComponent = p2pComponentName;

            // In design mode, you cannot just initializes some section
            if (!UIController.InDesignMode(this))
            {
                // locale process
                m_lblStarve.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_DEC_STARVE;
                m_lblCodec.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_DEC_CODEC;
                m_lblFramerateLimit.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_DEC_FRAMERATE_LIMIT;
                m_lblLowLatency.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_LOW_LATENCY;

                // set event handler
                m_cboCodec.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(m_cboCodec_SelectionChanged);

                // register config manager for this UI component
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboStarve, m_Component + ".starve", IonAPIConstants.POSSIBLE_VIDDEC_STARVE);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboCodec, m_Component + ".codec", null);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtFramerateLimit, m_P2pComponent + ".maximumframerate", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(
                    m_chkLowLatency, m_Component + ".lowlatency", "True", "False");
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);

                // initializes visibility of some UI elements
                m_grdMaximumFramerate.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Does not call InitializeComponent or set the component names, and being private it can
        /// only be called from inside this class.
        /// </summary>
        private ConfigVideoOutputDecoder()
        {
        }

        #region EventHandler
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist _result = result as IonAPIResult_Paramlist;
            if (_result != null)
            {
                IonAPIAttribute attrBType = _result.Attribute("system.boardtype");
                if (attrBType != null)
                {
                    // Convert.ToInt32 throws on a non-numeric value, and the enum cast accepts any
                    // integer, including ones with no named member.
                    m_BoardType = (BoardType)System.Convert.ToInt32(attrBType.Value);
                }

                // For example, a first retrieval with codec "H264" stores "H264", and a later
                // retrieval reporting "JPEG" leaves it as "H264".
                if (string.Empty == m_LoadCodec)
                {
                    IonAPIAttribute attrCodec = _result.Attribute(m_Component + ".codec");
                    if (null != attrCodec)
                    {
                        m_LoadCodec = attrCodec.Value;
                    }
                }
            }
        }

        private void m_cboCodec_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (null != m_cboCodec.SelectedItem)
            {
                string codec = (m_cboCodec.SelectedItem as ComboBoxItem).Tag as string;

                // The comparison ignores case, so "jpeg" also shows the row; a null tag never
                // matches and collapses it.
                if (string.Compare(codec, "JPEG", System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    m_grdMaximumFramerate.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    m_grdMaximumFramerate.Visibility = System.Windows.Visibility.Collapsed;
                }

                if (m_BoardType == BoardType.BOARDINFO_BOARDID_R100)
                {
                    // For example, with "H264" loaded, selecting "JPEG" reports a reboot and
                    // selecting "H264" again does not; with nothing loaded, no report is made.
                    if (string.Empty != m_LoadCodec && m_LoadCodec != codec)
                    {
                        UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
                    }
                }
            }
        }
        #endregion // EventHandler
    }
}
