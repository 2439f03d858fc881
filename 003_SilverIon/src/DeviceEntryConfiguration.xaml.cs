/*
 * Edits the settings of one device or device group and marks which fields differ from the values
 * last loaded into them. Each setter stores its value in both a text box's Text and Tag;
 * Field_TextChanged compares the two to render edited fields bold italic. Apply copies the
 * editable fields into cached members and Revert writes those cached values back, with both
 * clearing the edit styling. ValidateValues colors bad port or address text red. The discovery
 * label only shows once Apply has run, and Clean hides it again.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SilverIon.Resources;

namespace SilverIon
{
public partial class DeviceEntryConfiguration : UserControl 
	{
		/// <summary>
		/// Set by Apply and cleared by Clean; UpdateDiscoveryState shows the discovery label only
		/// while this is true.
		/// </summary>
		private bool m_DeviceSelected = false;

		private bool m_IsGroup = false;

        /// <summary>
        /// Values captured by Apply and restored by Revert; a port of 0 stands for an empty port
        /// box.
        /// </summary>
        private String m_NameCached = String.Empty;

        private String m_IpAddrCached = String.Empty;

        private UInt16 m_PortCached = 0;

        private UInt16 m_SecurePortCached = 0;

        private String m_UsernameCached = String.Empty;

        private String m_PasswordCached = String.Empty;

        /// <summary>
        /// Both discovery values are only displayed through UpdateDiscoveryState, which each of
        /// their setters calls.
        /// </summary>
        private UnitDiscoveryState m_DiscoveryState = UnitDiscoveryState.Offline;

        private DateTime m_DiscoveryLastUpdated = DateTime.Now;

		/// <summary>
		/// Groups hide every per-device row, leaving only the name visible, since the ID row stays
		/// collapsed from the constructor.
		/// </summary>
		public bool IsGroup
		{
			get { return this.m_IsGroup; }
			set 
			{ 
				this.m_IsGroup = value;
                if (this.m_IsGroup)
                {
                    this.m_grdSerial.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_grdProduct.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_grdMacAddr.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_grdIpAddr.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_grdPort.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_grdSecurePort.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_grdUsername.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_grdPassword.Visibility = System.Windows.Visibility.Collapsed;
                    this.m_grdDiscoveryState.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.m_grdSerial.Visibility = System.Windows.Visibility.Visible;
                    this.m_grdProduct.Visibility = System.Windows.Visibility.Visible;
                    this.m_grdMacAddr.Visibility = System.Windows.Visibility.Visible;
                    this.m_grdIpAddr.Visibility = System.Windows.Visibility.Visible;
                    this.m_grdPort.Visibility = System.Windows.Visibility.Visible;
                    this.m_grdSecurePort.Visibility = System.Windows.Visibility.Visible;
                    this.m_grdUsername.Visibility = System.Windows.Visibility.Visible;
                    this.m_grdPassword.Visibility = System.Windows.Visibility.Visible;
                    this.m_grdDiscoveryState.Visibility = System.Windows.Visibility.Visible;
                }
			}
		}

		/// <summary>
		/// Tag keeps the assigned value as the baseline that Field_TextChanged compares typed text
		/// against; the getter returns the current, possibly edited, text.
		/// </summary>
		public string DisplayName
		{
			set 
			{
                this.m_txtName.Tag = value;
				this.m_txtName.Text = value; 
			}
			get
			{
				return this.m_txtName.Text;
			}
		}

        public string Id
        {
            set
            {
                this.m_txtId.Text = value;
            }
            get
            {
                return this.m_txtId.Text;
            }
        }

        public string Serial
        {
            set
            {
                this.m_txtSerial.Text = value;
            }
            get
            {
                return this.m_txtSerial.Text;
            }
        }

        public string Product
        {
            set
            {
                this.m_txtProduct.Text = value;
            }
            get
            {
                return this.m_txtProduct.Text;
            }
        }

        public string MacAddr
        {
            set
            {
                this.m_txtMacAddr.Text = value;
            }
            get
            {
                return this.m_txtMacAddr.Text;
            }
        }
        
        public string IpAddr
		{
			set 
			{
                this.m_txtIpAddr.Tag = value;
				this.m_txtIpAddr.Text = value; 
			}
			get
			{
				return this.m_txtIpAddr.Text;
			}
		}

        /// <summary>
        /// The getter returns 0 when the box is empty or holds text that is not a whole number from
        /// 0 to 65535, for example "70000".
        /// </summary>
        public ushort Port
        {
            set
            {
                this.m_txtPort.Tag = value.ToString();
                this.m_txtPort.Text = value.ToString();
            }
            get
            {
                ushort port = 0;
                ushort.TryParse(this.m_txtPort.Text, out port);
                return port;
            }
        }

        public ushort SecurePort
        {
            set
            {
                this.m_txtSecurePort.Tag = value.ToString();
                this.m_txtSecurePort.Text = value.ToString();
            }
            get
            {
                ushort port = 0;
                ushort.TryParse(this.m_txtSecurePort.Text, out port);
                return port;
            }
        }

        public string Username
        {
            set
            {
                this.m_txtUsername.Tag = value;
                this.m_txtUsername.Text = value;
            }
            get
            {
                return this.m_txtUsername.Text;
            }
        }

        public string Password
        {
            set
            {
                this.m_txtPassword.Tag = value;
                this.m_txtPassword.Text = value;
            }
            get
            {
                return this.m_txtPassword.Text;
            }
        }

        public UnitDiscoveryState DiscoveryState
        {
            set
            {
                m_DiscoveryState = value;
                this.UpdateDiscoveryState();
            }
            get
            {
                return m_DiscoveryState;
            }
        }

        public DateTime DiscoveryLastUpdated
        {
            set
            {
                m_DiscoveryLastUpdated = value;
                this.UpdateDiscoveryState();
            }
            get
            {
                return m_DiscoveryLastUpdated;
            }
        }

        /// <summary>
        /// Label text comes from the Strings resources, so the captions follow the resource
        /// culture.
        /// </summary>
        public DeviceEntryConfiguration()
        {
            InitializeComponent();

            this.m_lblName.Text = Strings.DEVICE_CFG_NAME;
            this.m_lblId.Text = Strings.DEVICE_CFG_ID;
            this.m_lblSerial.Text = Strings.DEVICE_CFG_SERIAL_NUMBER;
            this.m_lblProduct.Text = Strings.DEVICE_CFG_PRODUCT;
            this.m_lblMacAddr.Text = Strings.DEVICE_CFG_MAC_ADDR;
            this.m_lblIpAddr.Text = Strings.DEVICE_CFG_IP_ADDR;
            this.m_lblPort.Text = Strings.DEVICE_CFG_PORT;
            this.m_lblSecurePort.Text = Strings.DEVICE_CFG_SECUREPORT;
            this.m_lblUsername.Text = Strings.DEVICE_CFG_USERNAME;
            this.m_lblPassword.Text = Strings.DEVICE_CFG_PASSWORD;

            // Set up the ID, Serial Number, Product Type and MAC Address fields
            // to be read-only.  These fields are always read-only; the ID field
            // is hidden, the others are only made visible for individual units,
            // not groups.
            this.m_txtId.IsReadOnly = true;
            this.m_txtSerial.IsReadOnly = true;
            this.m_txtProduct.IsReadOnly = true;
            this.m_txtMacAddr.IsReadOnly = true;
            this.m_grdId.Visibility = System.Windows.Visibility.Collapsed;
            
            // Name allows up to 50 characters, username and password up to 32 each.
            this.m_txtName.MaxLength = 50;
            this.m_txtUsername.MaxLength = 32;
            this.m_txtPassword.MaxLength = 32;

            // Only the six editable boxes are hooked; the read-only ones never get edit styling.
            this.m_txtName.TextChanged += new TextChangedEventHandler(Field_TextChanged);
            this.m_txtIpAddr.TextChanged += new TextChangedEventHandler(Field_TextChanged);
            this.m_txtPort.TextChanged += new TextChangedEventHandler(Field_TextChanged);
            this.m_txtSecurePort.TextChanged +=new TextChangedEventHandler(Field_TextChanged);
            this.m_txtUsername.TextChanged += new TextChangedEventHandler(Field_TextChanged);
            this.m_txtPassword.TextChanged += new TextChangedEventHandler(Field_TextChanged);
        }

        /// <summary>
        /// UInt16.Parse throws on non-numeric or out-of-range text, so unless the port box is empty
        /// it must hold a number from 0 to 65535 before this runs; ValidateValues checks exactly
        /// this for devices.
        /// </summary>
        public void Apply()
        {
            // Setting the flag first lets the UpdateDiscoveryState call below show the label.
            this.m_DeviceSelected = true;

            this.m_NameCached = this.m_txtName.Text;
            // Tag is only written by the property setters, so after Apply the edit styling still
            // compares against the last assigned values, not these cached ones.
            this.m_IpAddrCached = this.m_txtIpAddr.Text;
            
            if (string.IsNullOrEmpty(this.m_txtPort.Text))
                this.m_PortCached = 0;
            else
                this.m_PortCached = System.UInt16.Parse(this.m_txtPort.Text);

            if (string.IsNullOrEmpty(this.m_txtSecurePort.Text))
                this.m_SecurePortCached = 0;
            else
                this.m_SecurePortCached = System.UInt16.Parse(this.m_txtSecurePort.Text);

            this.m_UsernameCached = this.m_txtUsername.Text;
            this.m_PasswordCached = this.m_txtPassword.Text;

            this.UpdateDiscoveryState();
            // Clears bold italic and color from all editable fields now that the edits are cached.
            this.ResetFieldDecorations();
        }

        /// <summary>
        /// Restores text from the values Apply last cached; before any Apply these are empty
        /// strings and 0, so the boxes come back blank.
        /// </summary>
        public void Revert()
        {
            this.m_txtName.Text = this.m_NameCached;
            this.m_txtIpAddr.Text = this.m_IpAddrCached;

            // A cached 0 becomes an empty box, matching Apply, which caches an empty box as 0.
            if (this.m_PortCached == 0)            
                this.m_txtPort.Text = string.Empty;            
            else            
                this.m_txtPort.Text = this.m_PortCached.ToString();
            
            if (this.m_SecurePortCached == 0)
                this.m_txtSecurePort.Text = string.Empty;
            else           
                this.m_txtSecurePort.Text = this.m_SecurePortCached.ToString();
            
            this.m_txtUsername.Text = this.m_UsernameCached;
            this.m_txtPassword.Text = this.m_PasswordCached;

            this.ResetFieldDecorations();
        }

		/// <summary>
		/// Clearing m_DeviceSelected first means the final UpdateDiscoveryState call blanks the
		/// discovery label.
		/// </summary>
		public void Clean()
		{
			this.m_DeviceSelected = false;
			this.DisplayName = string.Empty;
            this.Id = string.Empty;
            this.Serial = string.Empty;
            this.Product = string.Empty;
            this.MacAddr = string.Empty;
            this.IpAddr = string.Empty;
            // The port setters write "0"; the next two lines then blank the visible text while Tag
            // keeps "0".
            this.Port = 0;
            this.SecurePort = 0;
            this.Username = string.Empty;
            this.Password = string.Empty;
            this.m_txtPort.Text = string.Empty;
            this.m_txtSecurePort.Text = string.Empty;

            this.UpdateDiscoveryState();
		}

        /// <summary>
        /// Undoes both the bold italic from Field_TextChanged and the red from ValidateValues or
        /// Error.
        /// </summary>
        public void ResetFieldDecorations()
        {
            // Reset the font to standard.
            this.m_txtName.FontWeight = FontWeights.Normal;
            this.m_txtIpAddr.FontWeight = FontWeights.Normal;
            this.m_txtPort.FontWeight = FontWeights.Normal;
            this.m_txtSecurePort.FontWeight = FontWeights.Normal;
            this.m_txtUsername.FontWeight = FontWeights.Normal;
            this.m_txtPassword.FontWeight = FontWeights.Normal;

            this.m_txtName.FontStyle = FontStyles.Normal;
            this.m_txtIpAddr.FontStyle = FontStyles.Normal;
            this.m_txtPort.FontStyle = FontStyles.Normal;
            this.m_txtSecurePort.FontStyle = FontStyles.Normal;
            this.m_txtUsername.FontStyle = FontStyles.Normal;
            this.m_txtPassword.FontStyle = FontStyles.Normal;

            // Reset the color to black.
            this.m_txtName.Foreground = new SolidColorBrush(Colors.Black);
            this.m_txtIpAddr.Foreground = new SolidColorBrush(Colors.Black);
            this.m_txtPort.Foreground = new SolidColorBrush(Colors.Black);
            this.m_txtSecurePort.Foreground = new SolidColorBrush(Colors.Black);
            this.m_txtUsername.Foreground = new SolidColorBrush(Colors.Black);
            this.m_txtPassword.Foreground = new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// Locks every text box; nothing shown here makes them editable again.
        /// </summary>
        public void MakeReadOnly()
        {
            this.m_txtName.IsReadOnly = true;
            this.m_txtId.IsReadOnly = true;
            this.m_txtSerial.IsReadOnly = true;
            this.m_txtProduct.IsReadOnly = true;
            this.m_txtMacAddr.IsReadOnly = true;
            this.m_txtIpAddr.IsReadOnly = true;
            this.m_txtPort.IsReadOnly = true;
            this.m_txtSecurePort.IsReadOnly = true;
            this.m_txtUsername.IsReadOnly = true;
            this.m_txtPassword.IsReadOnly = true;
        }

        /// <summary>
        /// Groups always pass without any color change; for a device, each port must parse as a
        /// whole number from 0 to 65535 and the address as an IPAddress, so an empty port box fails
        /// here although Apply caches it as 0. Each field is recolored red or black independently,
        /// so every bad field is marked, not just the first.
        /// </summary>
        public bool ValidateValues()
        {
            bool Validated = true;

            ushort Value;
            if (!this.IsGroup)
            {
                if (!ushort.TryParse(this.m_txtPort.Text, out Value))
                {
                    Validated = false;
                    this.m_txtPort.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    this.m_txtPort.Foreground = new SolidColorBrush(Colors.Black);
                }

                if (!ushort.TryParse(this.m_txtSecurePort.Text, out Value))
                {
                    Validated = false;
                    this.m_txtSecurePort.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    this.m_txtSecurePort.Foreground = new SolidColorBrush(Colors.Black);
                }

                IPAddress TempAddress = null;
                if (!System.Net.IPAddress.TryParse(this.m_txtIpAddr.Text, out TempAddress))
                {
                    Validated = false;
                    this.m_txtIpAddr.Foreground = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    this.m_txtIpAddr.Foreground = new SolidColorBrush(Colors.Black);
                }
            }

            return Validated;
        }

        /// <summary>
        /// Marks all six editable fields red at once; ResetFieldDecorations restores black.
        /// </summary>
        public void Error()
        {
            this.m_txtName.Foreground = new SolidColorBrush(Colors.Red);
            this.m_txtIpAddr.Foreground = new SolidColorBrush(Colors.Red);
            this.m_txtPort.Foreground = new SolidColorBrush(Colors.Red);
            this.m_txtSecurePort.Foreground = new SolidColorBrush(Colors.Red);
            this.m_txtUsername.Foreground = new SolidColorBrush(Colors.Red);
            this.m_txtPassword.Foreground = new SolidColorBrush(Colors.Red);
        }

        /// <summary>
        /// Only sets bold italic when the text differs from Tag; typing back to the original text
        /// leaves the styling in place until ResetFieldDecorations runs.
        /// </summary>
        private void Field_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                // Casting the Tag yields null when none was assigned, and any non-empty text then
                // compares as different.
                if (string.Compare(textBox.Text, ((String)textBox.Tag)) != 0)
                {
                    textBox.FontWeight = FontWeights.Bold;
                    textBox.FontStyle = FontStyles.Italic;
                }
            }
        }

        /// <summary>
        /// Builds the label from the current state name and m_DiscoveryLastUpdated through a format
        /// resource, colored by state.
        /// </summary>
        private void UpdateDiscoveryState()
        {
            // Do not show the discovery state unless a device has
            // been selected.
            if (this.m_DeviceSelected)
            {
                string state;
                switch (this.m_DiscoveryState)
                {
                    case UnitDiscoveryState.Online:
                        state = Strings.DISCOVERY_STATE_ONLINE;
                        break;
                    case UnitDiscoveryState.Unresponsive:
                        state = Strings.DISCOVERY_STATE_ONLINE;
                        break;
                    case UnitDiscoveryState.Offline:
                        state = Strings.DISCOVERY_STATE_OFFLINE;
                        break;
                    case UnitDiscoveryState.Disabled:
                        state = Strings.DISCOVERY_STATE_DISABLED;
                        break;
                    // Any enum value without a case throws, so adding a new discovery state needs
                    // a case here.
                    default:
                        throw new Exception("Invalid unit discovery state.");
                }

                this.m_lblDiscoveryState.Text = string.Format(Strings.DEVICE_CFG_CURRENTDISCOVERYSTATE, state, this.m_DiscoveryLastUpdated); 
                // Online draws green, Unresponsive orange, and Offline or Disabled red.
                if (this.m_DiscoveryState == UnitDiscoveryState.Online)
                {
                    this.m_lblDiscoveryState.Foreground = new SolidColorBrush(Colors.Green);
                }
                else if (this.m_DiscoveryState == UnitDiscoveryState.Unresponsive)
                {
                    this.m_lblDiscoveryState.Foreground = new SolidColorBrush(Colors.Orange);
                }
                else
                {
                    this.m_lblDiscoveryState.Foreground = new SolidColorBrush(Colors.Red);
                }
            }
            else
            {
                this.m_lblDiscoveryState.Text = String.Empty;
            }
        }
    }
}
