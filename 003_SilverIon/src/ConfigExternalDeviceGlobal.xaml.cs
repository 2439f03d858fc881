/*
 * Shows global profile choices for external devices: three encoder profile selectors for the
 * primary H.264, secondary H.264 and primary MJPEG streams, each built with a devicemanager
 * parameter key. The panel stays behind a loading label until the devicemanager parameters are in
 * the configuration cache. On load it requests the devicemanager and encoderprofile components if
 * they are not cached. The PreConfigParamsRetrieved callback then reveals the panel once the
 * devicemanager data is present.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigExternalDeviceGlobal : UserControl
    {
        private Dictionary<string, ConfigEncoderProfileVideo> m_ConfigEncoderProfileVideoList = new Dictionary<string, ConfigEncoderProfileVideo>();
        private Dictionary<string, TextBox> m_ConfigEncoderProfileDescription = new Dictionary<string, TextBox>();

        public ConfigExternalDeviceGlobal()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(ConfigExternalDeviceGlobal_Loaded);
            m_EncoderProfileSelectionSection.SectionTitle = Strings.CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PROFILE_SELECTION;
            m_lblInfo.Text = Strings.CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_INFO;
            m_lblPrimaryH264.Text = Strings.CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PRIMARY_H264;
            m_lblSecondaryH264.Text = Strings.CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_SECONDARY_H264;
            m_lblPrimaryMJPEG.Text = Strings.CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PRIMARY_MJPEG;

            m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;
            // Collapsed here and made visible either in the Loaded handler, when the data is
            // already cached, or later in the retrieval callback.
            m_spConfigurations.Visibility = System.Windows.Visibility.Collapsed;

            //H264 PrimaryStream
            ConfigEncoderProfileSelect c = new ConfigEncoderProfileSelect("devicemanager.primaryh264profile");
            c.Margin = new Thickness(0, 5, 0, 0);
            c.Width = 300;
            m_grdPrimaryH264.Children.Add(c);

            //H264 SecondaryStream
            c = new ConfigEncoderProfileSelect("devicemanager.secondaryh264profile");
            c.Margin = new Thickness(0, 5, 0, 0);
            c.Width = 300;
            m_grdSecondaryH264.Children.Add(c);

            //MJPEG PrimaryStream
            c = new ConfigEncoderProfileSelect("devicemanager.primarymjpegprofile");
            c.Margin = new Thickness(0, 5, 0, 0);
            c.Width = 300;
            m_grdPrimaryMJPEG.Children.Add(c);

            // Subscribed in the constructor, before Loaded can start a request, so a retrieval
            // that completes is not missed. It is not unsubscribed in this class.
            UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreConfigParamsRetrieved);
        }

        void ConfigExternalDeviceGlobal_Loaded(object sender, RoutedEventArgs e)
        {
            // If the devicemanager parameters are missing, a fetch starts and the panel stays
            // hidden for the callback to reveal. If they are present, the panel is shown at once.
            if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("devicemanager.*", true))
            {
                UIController.GetInstance().Configuration.GetConfigForComponent("devicemanager.*");
            }
            else
            {
                m_Loading.Visibility = System.Windows.Visibility.Collapsed;
                m_spConfigurations.Visibility = System.Windows.Visibility.Visible;
            }
            // The encoder profiles are checked and fetched separately, whichever branch the
            // devicemanager check took.
            if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("encoderprofile_*.*", true))
            {
                //We still need to get the Encoderprofile_0, as it is needed here.
                UIController.GetInstance().Configuration.GetConfigForComponent("encoderprofile_*.*");
            }
        }

        /// <summary>
        /// Callback fot the pre paramlists retrieval
        /// </summary>
        /// <param name="result"></param>
        private void Configuration_PreConfigParamsRetrieved(IonAPIResult result)
        {
            // The result argument is not examined. The panel is revealed only when the
            // devicemanager parameters are found in the cache, whichever request has just
            // completed.
            if ( IonAPIController.GetInstance().Configuration.IsComponentRetreived("devicemanager.*",true) )
            {
                m_Loading.Visibility = System.Windows.Visibility.Collapsed;
                m_spConfigurations.Visibility = System.Windows.Visibility.Visible;
            }
        }
    }
}
