/*
 * Localizes the NTP settings labels and registers the server address, DHCP-supplied address, mode
 * check box and poll interval with the shared configuration controller. It also tracks whether the
 * NTP server is set manually or taken from DHCP. When the mode check box changes, it updates that
 * flag and raises change notifications for two opposite Visibility properties, so bound parts of
 * the view can switch between the manual and DHCP fields.
 */
using System.Windows;
using System.Windows.Controls;
using SilverIon.Resources;
using System.ComponentModel;
using System;

namespace SilverIon
{
    public partial class ConfigNetworkNTP : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts true, so ManualVisible is Visible and DhcpVisible is Collapsed until the check
        /// box handler first runs.
        /// </summary>
        private bool m_ManualMode = true;
 
        public ConfigNetworkNTP()
        {
            InitializeComponent();

	        // Localization and registration are skipped when InDesignMode reports a designer host,
	        // so the control can be built without the configuration controller.
	        if (!UIController.InDesignMode(this))
	        {
	            //Localization
	            m_lblNTPAddress.Text = Strings.CFG_SECTION_NET_NTP_ADDR;
	            m_lblNTPPollInterval.Text = Strings.CFG_SECTION_NET_NTP_POLL_INTERVAL;
	            // The DHCP address label reuses the same address string as the manual address
	            // label.
	            m_lblDhcpNTPAddress.Text = Strings.CFG_SECTION_NET_NTP_ADDR;
	            m_chkNtpFromDhcp.Content = Strings.CFG_SECTION_NET_NTP_MODE;
	
	            //Register UI
	            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtNTPAddress, "system.ntpserver", IonAPIConfigUIElement.ParameterType.UNKNOWN);
	            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDhcpNTPAddress, "system.dhcpntpserver", IonAPIConfigUIElement.ParameterType.UNKNOWN);
	            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkNtpFromDhcp, "system.ntpservermode", "fromdhcp", "manual");
	            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtNTPPollInterval, "system.ntppollinterval", IonAPIConfigUIElement.ParameterType.UNKNOWN);
	        }
        }

		private void m_chkNtpFromDhcp_CheckedChanged(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // A sender that is not a CheckBox is ignored. IsChecked is a nullable bool, so both
            // unchecked and indeterminate (null) mean manual mode, and only true selects DHCP.
            if (cb != null)
                ManualNtp = cb.IsChecked != true;
        }

        /// <summary>
        /// Write-only. Every set raises notifications for both visibility properties, even when the
        /// value does not change.
        /// </summary>
        private bool ManualNtp
        {
            set
            {
                m_ManualMode = value;
                OnPropertyChanged("ManualVisible");
                OnPropertyChanged("DhcpVisible");
            }
        }

        public Visibility ManualVisible
        {
            get { return m_ManualMode ? Visibility.Visible : Visibility.Collapsed; }
        }

       
        /// <summary>
        /// Always the opposite of ManualVisible, so exactly one of the two field groups is visible
        /// at a time.
        /// </summary>
        public Visibility DhcpVisible
        {
            get { return m_ManualMode ? Visibility.Collapsed : Visibility.Visible; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers the event is null and nothing is raised.
        /// </summary>
        private void OnPropertyChanged(string Name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(Name));
        }
    }
}
