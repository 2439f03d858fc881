/*
 * Shows a live snapshot of one display output and refreshes it while the control is on screen. On
 * load it subscribes to snapshot notifications, requests a first snapshot, and starts a one-second
 * timer that requests another on each tick. On unload it stops the timer and unsubscribes.
 * Received snapshots are matched against this control's component name and decoded into the image.
 * A double click toggles the image between its markup size and natural size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace SilverIon
{
    public partial class ConfigDisplayOutputThumbnail : UserControl
    {
        /// <summary>
        /// These stay NaN until the first enlarge, which records the sizes to restore on the next
        /// double click.
        /// </summary>
        private double m_OrinalWidth = Double.NaN;
        private double m_OrinalHeight = Double.NaN;
        private string m_DisplayOutputComponent;
        private DispatcherTimer m_ThumbnailUpdateTimer;

        private const int AUTO_REFRESH_TIMER = 1; //seconds

        public ConfigDisplayOutputThumbnail(string componentName)
        {
            InitializeComponent();
            m_DisplayOutputComponent = componentName;
           

            // The component name is stored before the design-mode return, but the Loaded and
            // Unloaded handlers are not attached.
            if (UIController.InDesignMode(this)) return;

            m_lblThumbnail.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PREVIEW;
            m_lblHint.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PREVIEW_HINT;
            this.Loaded +=new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        /// <summary>
        /// This constructor does not call InitializeComponent, so only the string constructor
        /// yields a control with its named parts created.
        /// </summary>
        private ConfigDisplayOutputThumbnail()
        { 
        }

        bool m_IsEnlarged = false;

        void OnDisplayOutputSnapshotReceived(string displayOutput, byte[] data)
        {
            // The same event carries snapshots for every display output, so ones for other
            // components are skipped.
            if (displayOutput == m_DisplayOutputComponent)
            {
                // The stream wraps the received bytes. Null data makes the MemoryStream
                // constructor throw.
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(data))
                {
                    BitmapImage image = new BitmapImage();
                    image.SetSource(ms);
                    m_imgThumbnail.Source = image;
                }
            }
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a repeated Loaded from attaching the handler twice.
            // Removal matches a new delegate with the same target and method.
            UIController.GetInstance().Media.DisplayOutputSnapshotReceived -= new UIController_DisplayOutputSnapshotReceived_EventHandler(OnDisplayOutputSnapshotReceived);
            UIController.GetInstance().Media.DisplayOutputSnapshotReceived += new UIController_DisplayOutputSnapshotReceived_EventHandler(OnDisplayOutputSnapshotReceived);

            //fetch for the first time
            UIController.GetInstance().Media.GetDisplayOutputSnapshot((m_DisplayOutputComponent));

            //start timer to refresh output image
            if (m_ThumbnailUpdateTimer != null) m_ThumbnailUpdateTimer.Stop();
            m_ThumbnailUpdateTimer = new DispatcherTimer();
            m_ThumbnailUpdateTimer.Tick += new EventHandler(OnThumbnailUpdateTimerTick);
            m_ThumbnailUpdateTimer.Interval = TimeSpan.FromSeconds(AUTO_REFRESH_TIMER);
            m_ThumbnailUpdateTimer.Start();
        }

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (m_ThumbnailUpdateTimer != null) m_ThumbnailUpdateTimer.Stop();
            // Unsubscribing stops snapshots that arrive later from updating an unloaded image.
            UIController.GetInstance().Media.DisplayOutputSnapshotReceived -= new UIController_DisplayOutputSnapshotReceived_EventHandler(OnDisplayOutputSnapshotReceived);
        }

        void OnThumbnailUpdateTimerTick(object sender, EventArgs e)
        {
            UIController.GetInstance().Media.GetDisplayOutputSnapshot((m_DisplayOutputComponent));
        }
        
        void OnThumbnailMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only double or further clicks toggle the size, and single clicks do nothing.
            if (e.ClickCount > 1)
            {
                if (!m_IsEnlarged)
                {
                    m_OrinalWidth = m_imgThumbnail.Width;
                    m_OrinalHeight = m_imgThumbnail.Height;
                    // Setting NaN removes the fixed size so the image takes its natural or
                    // available size.
                    m_imgThumbnail.Width = Double.NaN;
                    m_imgThumbnail.Height = Double.NaN;
                    m_lblHint.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // These restore the sizes captured when the image was enlarged.
                    m_imgThumbnail.Width = m_OrinalWidth;
                    m_imgThumbnail.Height = m_OrinalHeight;
                    m_lblHint.Visibility = Visibility.Visible;
                }
                m_IsEnlarged = !m_IsEnlarged;
            }
            
        }
    }
}
