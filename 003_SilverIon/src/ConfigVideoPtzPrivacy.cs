/*
 * A privacy-mask settings panel for one PTZ component. It binds an enable checkbox, pan/tilt/zoom
 * boxes and width/height boxes to configuration keys prefixed by the component name, and shows a
 * size hint only while a size box has focus. The "use current position" button works only after a
 * host sets GetPtzPositionDel. It calls that delegate on a BackgroundWorker thread, then posts the
 * three values to the UI context captured in the constructor. There, DisplayCurrentPos writes them
 * into the pan, tilt and zoom boxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Threading;

namespace SilverIon
{
    public partial class ConfigVideoPtzPrivacy : UserControl
    {
        /// <summary>
        /// A host callback that returns pan, tilt and zoom through its ref parameters. It is
        /// invoked off the UI thread by bw_GetPosition.
        /// </summary>
        public delegate void GetCurrentPtzPosition(ref string Pan, ref string Tilt, ref string Zoom);

        /// <summary>
        /// The prefix for every configuration key; for example, a component named "ptz1" gives keys
        /// such as "ptz1.pan" and "ptz1.width".
        /// </summary>
        private String m_Component = null;
        private GetCurrentPtzPosition m_CurrPositionDelegate;
        /// <summary>
        /// Lets background results be marshalled back, since the text boxes may only be changed on
        /// the UI thread.
        /// </summary>
        private SynchronizationContext m_Uithread;




        private ConfigVideoPtzPrivacy()
        {
        }

        public ConfigVideoPtzPrivacy(string componentName)
        {
            InitializeComponent();
            m_Component = componentName;

            // In design mode all of this setup is skipped, which leaves the labels unset, the
            // controls unregistered and m_Uithread null.
            if (!UIController.InDesignMode(this))
            {
                m_chkEnabled.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT_ENABLE;
                m_lblPosition.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_POS;
                m_lblPan.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_PAN;
                m_lblTilt.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_TILT;
                m_lblZoom.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_ZOOM;
                m_lblSize.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_SIZE;
                m_lblWidth.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_WIDTH;
                m_lblHeight.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_HEIGHT;
                m_btnUseCurrent.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_USE_CURR_POS;
                m_lblSizeHelper.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_SIZE_HELPER;

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, m_Component + ".enabled", "True", "False");
                // Pan, tilt and zoom are registered as FLOAT_NUMBER, while width and height below
                // are plain TEXT.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPan, m_Component + ".pan", IonAPIConfigUIElement.ParameterType.FLOAT_NUMBER);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtTilt, m_Component + ".tilt", IonAPIConfigUIElement.ParameterType.FLOAT_NUMBER);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtZoom, m_Component + ".zoom", IonAPIConfigUIElement.ParameterType.FLOAT_NUMBER);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtWidth, m_Component + ".width", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtHeight, m_Component + ".height", IonAPIConfigUIElement.ParameterType.TEXT);
                // Both size boxes share the same pair of handlers, so the hint is visible while
                // either one has focus.
                m_txtWidth.GotFocus += new RoutedEventHandler(Size_GotFocus);
                m_txtWidth.LostFocus += new RoutedEventHandler(Size_LostFocus);
                m_txtHeight.GotFocus += new RoutedEventHandler(Size_GotFocus);
                m_txtHeight.LostFocus += new RoutedEventHandler(Size_LostFocus);

                m_lblSizeHelper.Visibility = Visibility.Collapsed;

                m_btnUseCurrent.Click += new RoutedEventHandler(m_btnUseCurrent_Click);

                // SynchronizationContext.Current is per thread, so it must be read here on the UI
                // thread rather than on the worker.
                m_Uithread = SynchronizationContext.Current;
            }
        }

        /// <summary>
        /// Host-supplied; while this is null, the "use current position" button does nothing.
        /// </summary>
        public GetCurrentPtzPosition GetPtzPositionDel
        {
            get { return m_CurrPositionDelegate; }
            set { m_CurrPositionDelegate = value; }
        }

        public TextBox GetWidthTextBox
        {
            get { return m_txtWidth; }
        }
        public TextBox GetHeightTextBox
        {
            get { return m_txtHeight; }
        }




        private void Size_GotFocus(object sender, RoutedEventArgs e)
        {
            m_lblSizeHelper.Visibility = Visibility.Visible;
        }

        private void Size_LostFocus(object sender, RoutedEventArgs e)
        {
            m_lblSizeHelper.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Each click creates its own worker, so the delegate call, which may take time, stays off
        /// the UI thread.
        /// </summary>
        private void m_btnUseCurrent_Click(object sender, RoutedEventArgs e)
        {
            if (m_CurrPositionDelegate != null)
            {
                BackgroundWorker bw = new BackgroundWorker();
                bw.WorkerReportsProgress = false;
                bw.WorkerSupportsCancellation = true;
                bw.DoWork += new DoWorkEventHandler(bw_GetPosition);
                bw.RunWorkerAsync();
            }
        }


        private void bw_GetPosition(object sender, DoWorkEventArgs e)
        {
            // The values start empty, so a delegate that leaves a parameter unchanged puts an
            // empty string into the matching box.
            String Pan = string.Empty;
            String Tilt = string.Empty;
            String Zoom = string.Empty;
            
            m_CurrPositionDelegate(ref Pan, ref Tilt, ref Zoom);
            // The array order, pan then tilt then zoom, must match the indexes read in
            // DisplayCurrentPos.
            String[] res = { Pan, Tilt, Zoom };
            // Post returns without waiting, so the worker ends before the boxes are updated.
            m_Uithread.Post(DisplayCurrentPos, res);
        }

        /// <summary>
        /// Runs on the UI thread by way of Post. It writes into the registered text boxes, which
        /// are the same controls bound to the ".pan", ".tilt" and ".zoom" keys.
        /// </summary>
        private void DisplayCurrentPos(object state)
        {
            String[] res = state as String[];
            m_txtPan.Text = res[0];
            m_txtTilt.Text = res[1];
            m_txtZoom.Text = res[2];
        }


    }
}
