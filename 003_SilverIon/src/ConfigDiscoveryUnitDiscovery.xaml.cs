/*
 * Edits unit-discovery settings: the multicast and unicast switches, domain, interface, protocol,
 * port, and a list of unicast addresses and ranges. Each control is registered with the
 * configuration controller under a unitmanagement key. The unicast list is registered through
 * m_txtUnicastList as one semicolon-separated string. The list box is a view over m_UnitList,
 * which is rebuilt from that text when parameters are retrieved or a cancel happens. Every add,
 * remove or finished edit writes the valid entries back into the text. DiscoveryUnitOrRange
 * carries one entry with its display state, and UnitRangeComparer orders entries by address.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Text;
using System.Windows.Controls.Primitives;
using SilverIon.Resources;

namespace SilverIon
{
	public partial class ConfigDiscoveryUnitDiscovery : UserControl
	{
	    /// <summary>
	    /// Placeholder texts also act as sentinels. IsValidUnitOrRange rejects exactly these
	    /// strings, so an unedited new row never reaches the stored list.
	    /// </summary>
	    public const string c_NewUnit = "(New unit, ex: 192.168.1.1)";
        public const string c_NewRange = "(New range, ex: 192.168.1.1-192.168.1.50)";

        /// <summary>
        /// Bound as the list box ItemsSource, so SelectedIndex on the list box is an index into
        /// this collection.
        /// </summary>
        private SortableObservableCollection<DiscoveryUnitOrRange> m_UnitList = new SortableObservableCollection<DiscoveryUnitOrRange>();
        private UnitRangeComparer m_UnitRangeComparer = new UnitRangeComparer();

		public ConfigDiscoveryUnitDiscovery()
		{
			// Required to initialize variables
			InitializeComponent();

	        if (!UIController.InDesignMode(this))
	        {
                // Set control strings here
                m_lblMulticastUnitDiscoveryEnabled.Text = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_MULTICAST;
                m_lblDomain.Text = Strings.CFG_SECTION_NET_BONJOUR_DOMAIN;
                m_lblInterface.Text = Strings.CFG_SECTION_NET_IF;
                m_lblUnicastUnitDiscoveryEnabled.Text = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_UNICAST;
                m_lblDiscoveryProto.Text = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_PROTO;
                m_lblDiscoveryPort.Text = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_PORT;
                m_lblUnicastList.Text = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_UNICAST_LIST;
                m_btnAddUnit.Content = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_ADD_UNIT;
                m_btnAddRange.Content = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_ADD_RANGE;
                m_btnRemoveUnit.Content = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_REMOVE_UNIT;
                m_btnSortUnicastList.Content = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_SORT_LIST;

                m_chkMulticastUnitDiscoveryEnabled.IsChecked = true;
                m_chkUnicastUnitDiscoveryEnabled.IsChecked = true;
                
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkMulticastUnitDiscoveryEnabled, "unitmanagement.multicastdiscoveryenabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDomain, "unitmanagement.multicastdiscoverydomain", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboInterface, "unitmanagement.multicastdiscoveryinterface", null);

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkUnicastUnitDiscoveryEnabled, "unitmanagement.unicastdiscoveryenabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtUnicastList, "unitmanagement.unicastdiscoverylist", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDiscoveryPort, "unitmanagement.discoveryport", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboDiscoveryProto, "unitmanagement.discoveryprotocol", IonAPIConstants.POSSIBLE_DISCOVERY_PROTO);

                // The list view is rebuilt from m_txtUnicastList on retrieve and on cancel, and
                // its modified marks are cleared after a save.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
				UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);
	        }
		}

	    private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            string[] units = m_txtUnicastList.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            m_UnitList.Clear();

            foreach (string unit in units)
            {
                DiscoveryUnitOrRange item = new DiscoveryUnitOrRange(unit);
                m_UnitList.Add(item);
            }
            m_UnitList.Sort(m_UnitRangeComparer);            
            m_lstUnicastList.ItemsSource = m_UnitList;
        }

		/// <summary>
		/// Clears the bold marks on every row after a save, whatever the success flag says.
		/// </summary>
		private void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
		{
            //reset modified
            foreach (DiscoveryUnitOrRange un in m_UnitList)
            {
                un.Modified = false;
            }
		}

        /// <summary>
        /// Rebuilds from whatever m_txtUnicastList holds at cancel time. This drops rows that were
        /// never written into it, such as placeholders and invalid entries.
        /// </summary>
        void Configuration_ConfigCancel()
        {
            string[] units = m_txtUnicastList.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            m_UnitList.Clear();

            foreach (string unit in units)
            {
                DiscoveryUnitOrRange item = new DiscoveryUnitOrRange(unit);
                m_UnitList.Add(item);
            }
            m_UnitList.Sort(m_UnitRangeComparer);
            m_lstUnicastList.ItemsSource = m_UnitList;
        }

        /// <summary>
        /// IsChecked is a nullable bool, so comparing with true treats the indeterminate state as
        /// unchecked and hides the domain and interface rows.
        /// </summary>
        private void m_chkMulticastUnitDiscoveryEnabled_Changed(object sender, RoutedEventArgs e)
        {
            if (m_chkMulticastUnitDiscoveryEnabled.IsChecked == true)
            {
                m_grdMulticastDiscoveryDomain.Visibility = Visibility.Visible;
                m_grdMulticastDiscoveryInterface.Visibility = Visibility.Visible;                
            }
            else
            {
                m_grdMulticastDiscoveryDomain.Visibility = Visibility.Collapsed;
                m_grdMulticastDiscoveryInterface.Visibility = Visibility.Collapsed;
            }
        }

        private void m_chkUnicastUnitDiscoveryEnabled_Changed(object sender, RoutedEventArgs e)
        {
            if (m_chkUnicastUnitDiscoveryEnabled.IsChecked == true)
            {
                m_grdUnicastDiscoveryConfig.Visibility = Visibility.Visible;
            }
            else
            {
                m_grdUnicastDiscoveryConfig.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// A row's TextBox is read-only until it gets focus. Focusing selects the row, so Remove
        /// acts on it, and makes it editable with a white background.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            DiscoveryUnitOrRange un = (sender as TextBox).DataContext as DiscoveryUnitOrRange;
            if (un != null)
            {
                m_lstUnicastList.SelectedValue = un;
                un.IsReadOnly = false;                
            }                      
        }

        /// <summary>
        /// Locks the row and rewrites the stored string, so an edit is committed when focus leaves
        /// rather than on each keystroke.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            DiscoveryUnitOrRange un = (sender as TextBox).DataContext as DiscoveryUnitOrRange;
            if (un != null)
            {
                un.IsReadOnly = true;
                UpdateDiscoveryUnitString();
            }
        }

        /// <summary>
        /// Setting Value marks the new row modified and invalid, so it shows bold and red. It goes
        /// first, is selected, and is scrolled to after the list lays it out. The stored string
        /// gains nothing, because the placeholder fails validation.
        /// </summary>
        private void m_btnAddUnit_Click(object sender, RoutedEventArgs e)
        {
            DiscoveryUnitOrRange item = new DiscoveryUnitOrRange();
            item.Value = c_NewUnit; //  "(New unit, ex: 192.168.1.1)";
            m_UnitList.Insert(0, item);

            m_lstUnicastList.SelectedIndex = 0;
            m_lstUnicastList.UpdateLayout();
            m_lstUnicastList.ScrollIntoView(item);

            UpdateDiscoveryUnitString();
        }

        private void m_btnAddRange_Click(object sender, RoutedEventArgs e)
        {
            DiscoveryUnitOrRange item = new DiscoveryUnitOrRange();
            item.Value = c_NewRange; // "(New range, ex: 192.168.1.1-192.168.1.50)";
            m_UnitList.Insert(0, item);

            m_lstUnicastList.SelectedIndex = 0;
            m_lstUnicastList.UpdateLayout();
            m_lstUnicastList.ScrollIntoView(item); 

            UpdateDiscoveryUnitString();
        }

        /// <summary>
        /// -1 means no row is selected. The removal is written to the stored string at once.
        /// </summary>
        private void m_btnRemoveUnit_Click(object sender, RoutedEventArgs e)
        {
            if (m_lstUnicastList.SelectedIndex != -1)
            {
                m_UnitList.RemoveAt(m_lstUnicastList.SelectedIndex);
                UpdateDiscoveryUnitString();
            }
        }

        /// <summary>
        /// Only reorders the view. The stored string keeps its old order until the next add, remove
        /// or edit rewrites it.
        /// </summary>
        private void m_btnSortUnicastList_Click(object sender, RoutedEventArgs e)
        {            
            m_UnitList.Sort(m_UnitRangeComparer);            
            m_lstUnicastList.UpdateLayout();
        }

        private void UpdateDiscoveryUnitString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (DiscoveryUnitOrRange un in m_UnitList)
            {
                if (DiscoveryUnitOrRange.IsValidUnitOrRange(un.Value))
                {
                    sb.Append(un.Value);
                    sb.Append(";");
                }
            }

            m_txtUnicastList.Text = sb.ToString();
        }
	}

    /// <summary>
    /// One unicast list row. FontWeight, Foreground and Background are computed, and the setters
    /// they depend on raise change notifications for them.
    /// </summary>
    public class DiscoveryUnitOrRange : INotifyPropertyChanged
    {
        private bool m_Modified = false;
        private string m_Value = string.Empty;
        private bool m_IsReadOnly = true;

        public DiscoveryUnitOrRange()
        { }

        /// <summary>
        /// Writes the field directly instead of going through Value, so loaded entries start
        /// unmodified.
        /// </summary>
        public DiscoveryUnitOrRange(string value)
        {
            m_Value = value;
        }

        /// <summary>
        /// Any assignment marks the row modified, even to the same text. It also re-announces
        /// Foreground, because validity may have changed.
        /// </summary>
        public string Value
        {
            set
            {
                m_Value = value;
                Modified = true;
                NotifyPropertyChanged("Value");
                NotifyPropertyChanged("Foreground");
            }

            get { return m_Value; }
        }

        public bool Modified
        {
            set
            {
                m_Modified = value;
                NotifyPropertyChanged("Modified");
                NotifyPropertyChanged("FontWeight");
            }

            get { return m_Modified; }
        }

        /// <summary>
        /// Bold marks a row edited since the last load or save.
        /// </summary>
        public FontWeight FontWeight
        {
            get
            {
                if (!m_Modified)
                    return FontWeights.Normal;
                else
                    return FontWeights.Bold;
            }
        }

        /// <summary>
        /// Builds a new brush on each read: black for a valid value, red otherwise.
        /// </summary>
        public Brush Foreground
        {
            get { return new SolidColorBrush(IsValidUnitOrRange(m_Value) ? Colors.Black : Colors.Red); }
        }

        public Brush Background
        {
            get { return new SolidColorBrush(m_IsReadOnly ? Colors.Transparent : Colors.White); }
        }

        public bool IsReadOnly
        {
            set
            {
                m_IsReadOnly = value;
                NotifyPropertyChanged("IsReadOnly");
                NotifyPropertyChanged("Background");
            }

            get { return m_IsReadOnly; }
        }

        public static bool IsValidUnitOrRange(string value)
        {
            if (value == ConfigDiscoveryUnitDiscovery.c_NewUnit || value == ConfigDiscoveryUnitDiscovery.c_NewRange)
                return false;

            string[] ips = value.Split(new char[] { ' ', '-' }, StringSplitOptions.RemoveEmptyEntries);
            if (ips.Length < 1 || ips.Length > 2)
                return false;

            if (ips.Length == 1)
            {
                if (ips[0].Length < 7)
                    return false;

                IPAddress addr;
                if (!IPAddress.TryParse(ips[0], out addr))
                    return false;

                // A first byte of 224 or higher is rejected, which excludes the multicast range
                // and everything above it.
                if (addr.GetAddressBytes()[0] >= 224)
                    return false;                
            }

            if (ips.Length == 2)
            {
                if (ips[0].Length < 7 || ips[1].Length < 7)
                    return false;

                IPAddress startAddr, endAddr;
                if (!IPAddress.TryParse(ips[0], out startAddr) || !IPAddress.TryParse(ips[1], out endAddr))
                    return false;

                Byte[] startBytes = startAddr.GetAddressBytes();
                Byte[] endBytes = endAddr.GetAddressBytes();

                if (startBytes[0] >= 224 || endBytes[0] >= 224)
                    return false;

                if (startBytes[0] != endBytes[0] || startBytes[1] != endBytes[1] || startBytes[2] != endBytes[2])
                    return false;                
            }           

            return true;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }

    public class UnitRangeComparer : IComparer<DiscoveryUnitOrRange>
    {
        public int Compare(DiscoveryUnitOrRange x, DiscoveryUnitOrRange y)
        {
            try
            {
                // A null entry goes to the catch like any parse failure, so the comparison returns
                // 0.
                if (x == null || y == null)
                    throw new InvalidCastException();

                string xstr = x.Value;
                string ystr = y.Value;

                string[] xips = xstr.Split(new char[] { ' ', '-' }, StringSplitOptions.RemoveEmptyEntries);
                string[] yips = ystr.Split(new char[] { ' ', '-' }, StringSplitOptions.RemoveEmptyEntries);

                byte[] xb = ConvertToAddressBytes(xips[0]);
                byte[] yb = ConvertToAddressBytes(yips[0]);

                for (int i = 0; i < 4; i++)
                {
                    if (xb[i] < yb[i])
                        return -1;
                    if (xb[i] > yb[i])
                        return 1;
                }

                // Same start address: the single unit sorts ahead of the range.
                if (xips.Length == 1 && yips.Length == 2)
                {
                    return -1;
                }

                if (xips.Length == 2 && yips.Length == 1)
                {
                    return 1;
                }

                if (xips.Length == 2 && yips.Length == 2)
                {
                    xb = ConvertToAddressBytes(xips[1]);
                    yb = ConvertToAddressBytes(yips[1]);
                    for (int i = 0; i < 4; i++)
                    {
                        if (xb[i] < yb[i])
                            return -1;
                        if (xb[i] > yb[i])
                            return 1;
                    }
                }

            }
            catch
            { }

            // Reached for equal entries and for any exception, so placeholder or unparseable rows
            // compare equal to every other row.
            return 0;
        }

        /// <summary>
        /// IPAddress.Parse throws on unparseable text such as the placeholders, and Compare catches
        /// it.
        /// </summary>
        private byte[] ConvertToAddressBytes(string item)
        {
            IPAddress addr = IPAddress.Parse(item);
            return addr.GetAddressBytes();
        }
    }
}
