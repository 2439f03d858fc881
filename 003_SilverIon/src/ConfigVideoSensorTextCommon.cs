/*
 * Builds a configuration panel that adds a thumbnail image, its label and a Refresh button below
 * the instance selector inherited from ConfigMultipleInstance. Pressing Refresh asks
 * UIController's Media service for a JPEG of this panel's component. The image arrives later
 * through the JpegReceived event and replaces the placeholder. Independently, each
 * ConfigParamsRetrieved result sets a flag saying whether sensor text should be shown, then calls
 * an optional callback so the owner can re-read NeedToDisplay().
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.IO;
using SilverIon.Resources;

namespace SilverIon
{
    public class ConfigVideoSensorTextCommon : ConfigMultipleInstance
    {
        /// <summary>
        /// Stays false until a parameter list result arrives, so NeedToDisplay() reports false
        /// before the first retrieval.
        /// </summary>
        bool m_NeedToDisplay = false;

        public delegate void UpdateSensorTextVisibility();
        /// <summary>
        /// Optional callback raised after m_NeedToDisplay is recomputed; when null the flag still
        /// updates, but nobody is notified.
        /// </summary>
        UpdateSensorTextVisibility m_Delegate = null;

        /// <summary>
        /// Kept from the constructor argument and passed to GetJpeg when Refresh is pressed.
        /// </summary>
        private string m_Component = "";
        private TextBlock m_lblThumb = null;
        private Button m_btnRefresh = null;
        private Canvas m_imgCanvas = null;
        private Image m_imgThumb = null;

        public ConfigVideoSensorTextCommon(string BaseComponent, List<InstanceInformation> Instances) : base(BaseComponent, Strings.CFG_SECTION_VIDEOIN_SENSOR_TEXT_SELECT, Instances)
        {
            this.m_Component = BaseComponent;

            // Shifts the inherited instance combo box right, leaving the left side of the grid for
            // the labels placed in the same grid.
            this.m_cboInstance.Margin = new Thickness(185, 5, 0, 5);

            this.m_lblThumb = new TextBlock();
            this.m_lblThumb.Style = Application.Current.Resources["styleConfigItemLabel"] as Style;
            this.m_lblThumb.Margin = new Thickness(5, 5, 0, 0);
            this.m_lblThumb.VerticalAlignment = VerticalAlignment.Top;
            this.m_lblThumb.Text = Strings.CFG_SECTION_VIDEOIN_THUMB;

            this.m_imgCanvas = new Canvas();
            this.m_imgCanvas.VerticalAlignment = VerticalAlignment.Top;
            this.m_imgCanvas.HorizontalAlignment = HorizontalAlignment.Left;
            this.m_imgCanvas.Width = 360;
            this.m_imgCanvas.Height = 270;
            this.m_imgCanvas.Margin = new Thickness(100, 5, 0, 5);

            this.m_imgThumb = new Image();
            // Placeholder shown until the first JPEG arrives; the Fill stretch below makes any
            // received image fit the fixed 360x270 box.
            this.m_imgThumb.Source = new BitmapImage(new Uri("Images/ImageNotAvailable.jpg", UriKind.RelativeOrAbsolute));
            this.m_imgThumb.Width = 360;
            this.m_imgThumb.Height = 270;
            this.m_imgThumb.Stretch = System.Windows.Media.Stretch.Fill;
            this.m_imgThumb.Margin = new Thickness(0, 0, 0, 0);

            this.m_btnRefresh = new Button();
            this.m_btnRefresh.Content = Strings.CFG_SECTION_VIDEOIN_REFRESH;
            this.m_btnRefresh.Width = 80;
            this.m_btnRefresh.Height = 25;
            this.m_btnRefresh.VerticalAlignment = VerticalAlignment.Top;
            this.m_btnRefresh.HorizontalAlignment = HorizontalAlignment.Left;
            // The 245 top margin puts the button near the bottom of the 270-high canvas area, in
            // the left column under the thumbnail label.
            this.m_btnRefresh.Margin = new Thickness(5, 245, 0, 5);
            this.m_btnRefresh.Click += new RoutedEventHandler(m_btnRefresh_Click);

            // The image goes inside the canvas, and only the canvas, label and button are added to
            // the grid.
            this.m_imgCanvas.Children.Add(this.m_imgThumb);
            this.m_grdTopGrid.Children.Add(this.m_lblThumb);
            this.m_grdTopGrid.Children.Add(this.m_imgCanvas);
            this.m_grdTopGrid.Children.Add(this.m_btnRefresh);

            // These handlers are attached to the UIController singleton's services, so they fire
            // for every result those services raise, not just for this panel's requests.
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
            UIController.GetInstance().Media.JpegReceived += new UIController_JpegReceived_EventHandler(Media_JpegReceived);
            base.SelectionChangedEvent += new ConfigMultipleInstance_SelectionChanged(SelectionChangedHandler);
        }

        public bool NeedToDisplay()
        {
            return this.m_NeedToDisplay;
        }

        public UpdateSensorTextVisibility VisibilityUpdateDelegate
        {
            set
            {
                this.m_Delegate = value;
            }
            get
            {
                return this.m_Delegate;
            }
        }

        /// <summary>
        /// Results that are not parameter lists are ignored and leave both the flag and the
        /// callback untouched. The flag depends only on whether the attribute is present, not on
        /// its value: for base component "X" it looks up "X.sensortextline_1.enabled", and an
        /// attribute with any value gives true.
        /// </summary>
        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist enabledList = result as IonAPIResult_Paramlist;

            if (enabledList != null)
            {
                IonAPIAttribute attrDisplaySensorText = enabledList.Attribute(m_BaseComponent + ".sensortextline_1.enabled");
                if (attrDisplaySensorText != null)
                {
                    this.m_NeedToDisplay = true;
                }
                else
                {
                    this.m_NeedToDisplay = false;
                }

                if (this.m_Delegate != null)
                {
                    this.m_Delegate();
                }
            }
        }

        /// <summary>
        /// Decodes the received bytes into a BitmapImage inside the using block, so SetSource reads
        /// the stream before it is disposed, then swaps it into the thumbnail.
        /// </summary>
        void Media_JpegReceived(byte[] data)
        {
            BitmapImage bitmap;
            using (MemoryStream ms = new MemoryStream(data))
            {
                bitmap = new BitmapImage();
                bitmap.SetSource(ms);
            }
            this.m_imgThumb.Source = bitmap;
        }

        private void SelectionChangedHandler(UserControl NewSelection)
        {
        }

        private void m_btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // The image is not returned here; it comes back later through Media_JpegReceived.
            UIController.GetInstance().Media.GetJpeg(this.m_Component);
        }
    }
}
