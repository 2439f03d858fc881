/*
 * Shows a still image of one video component. The refresh button asks the shared Media object for
 * a JPEG of that component. The JpegReceived event then delivers bytes, which are decoded into a
 * bitmap and placed in the image. The component name from the constructor is kept for those
 * requests.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace SilverIon
{
    public partial class ConfigVideoInputThumbnail : UserControl
    {
        #region Private Variables
        
        private string m_VideoComponent;

        #endregion

        #region Public Methods
        public ConfigVideoInputThumbnail(string componentName)
        {
            InitializeComponent();

            m_VideoComponent = componentName;

            if (!UIController.InDesignMode(this))
            {
                m_lblThumbnail.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_THUMB;
                m_btnRefresh.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_REFRESH;

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                UIController.GetInstance().Media.JpegReceived += new UIController_JpegReceived_EventHandler(Media_JpegReceived);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Decodes the received bytes through a stream into a BitmapImage and replaces the
        /// thumbnail's source with it.
        /// </summary>
        void Media_JpegReceived(byte[] data)
        {
            using ( MemoryStream stream = new MemoryStream( data ) )
            {
                BitmapImage image = new BitmapImage();
                image.SetSource(stream);

                m_imgThumbnail.Source = image;
            }
        }
        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
        }

        /// <summary>
        /// Hidden so each thumbnail is built with a component name.
        /// </summary>
        private ConfigVideoInputThumbnail()
        {
        }

        /// <summary>
        /// The image arrives later through Media_JpegReceived, not as a return value.
        /// </summary>
        private void m_btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Media.GetJpeg(m_VideoComponent);
        }
        #endregion
    }
}
