/*
 * Shows one device or device group as a row with a clickable name, an online/offline icon and a
 * hidden selection checkbox. The constructor sets the name, group styling and online icon in turn,
 * then hooks the name's Click. Each click flips the hidden checkbox through the IsChecked setter.
 * That setter restyles the name and raises CheckChanged, so a listener learns of every selection
 * change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace SilverIon
{
    public partial class DeviceEntry : UserControl
    {
        /// <summary>
        /// Backing value for IsGroup; false until the constructor assigns the caller's value.
        /// </summary>
        private bool m_IsGroup = false;

        public DeviceEntry(bool isGroup, string DeviceName, bool IsOnline)
        {
            InitializeComponent();
            this.UpdateName(DeviceName);

            this.IsGroup = isGroup;
            this.Online = IsOnline;
            this.m_hlDeviceName.Click += new RoutedEventHandler(m_hlDeviceName_Click);
            // The checkbox is never shown, so clicking the name is the only user path to changing
            // selection; it still holds the state that IsChecked reads.
            this.m_chkSelected.Visibility = System.Windows.Visibility.Collapsed;
        }

        public void UpdateName(string DeviceName)
        {
            m_hlDeviceName.Content = DeviceName;
        }

        /// <summary>
        /// Groups hide the online icon and always show a bold name; devices show the icon and a
        /// normal-weight name, which the IsChecked setter may later make bold italic.
        /// </summary>
        public bool IsGroup
        {
            set
            { 
                this.m_IsGroup = value;
                if (this.m_IsGroup)
                {
                    this.m_imgOnline.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_hlDeviceName.FontWeight = FontWeights.Bold;
                }
                else
                {
                    this.m_imgOnline.Visibility = System.Windows.Visibility.Visible;
                    this.m_hlDeviceName.FontWeight = FontWeights.Normal;
                }
            }
            get
            {
                return this.m_IsGroup;
            }
        }

        /// <summary>
        /// Write-only: each assignment loads a fresh bitmap from a relative image path, success for
        /// true and cancel for false.
        /// </summary>
        public bool Online
        {
            set
            {
                if (value)
                {
                    BitmapImage bitmap = new BitmapImage(new System.Uri("Images/success.png", UriKind.Relative));
                    this.m_imgOnline.Source = bitmap; 
                }
                else
                {
                    BitmapImage bitmap = new BitmapImage(new System.Uri("Images/cancel.png", UriKind.Relative));
                    this.m_imgOnline.Source = bitmap; 
                }
            }
        }

        public bool IsChecked
        {
            get
            {
                bool Checked = false;
                // IsChecked on the checkbox is a nullable bool, so comparing with true turns both
                // null and false into false.
                if (this.m_chkSelected.IsChecked == true)
                {
                    Checked = true;
                }
                return Checked;
            }

            set
            {
                // Groups skip the checked styling and keep the bold weight set by IsGroup.
                if (!this.IsGroup)
                {
                    if (value)
                    {
                        this.m_hlDeviceName.FontWeight = FontWeights.Bold;
                        this.m_hlDeviceName.FontStyle = FontStyles.Italic;
                    }
                    else
                    {
                        this.m_hlDeviceName.FontWeight = FontWeights.Normal;
                        this.m_hlDeviceName.FontStyle = FontStyles.Normal;
                    }
                }
                this.m_chkSelected.IsChecked = value;
                // Fires on every assignment, even when the value did not change, so handlers
                // should tolerate repeats.
                if (this.CheckChanged != null)
                {
                    this.CheckChanged(this, value);
                }
            }
        }

        /// <summary>
        /// Toggles through the IsChecked setter rather than the checkbox directly, so styling and
        /// CheckChanged follow each click.
        /// </summary>
        void m_hlDeviceName_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_chkSelected.IsChecked == true)
            {
                this.IsChecked = false;
            }
            else
            {
                this.IsChecked = true;
            }
        }

        public delegate void DeviceEntry_CheckChanged(DeviceEntry EntryChanged, bool IsChecked);

        public event DeviceEntry_CheckChanged CheckChanged;
    }
}
