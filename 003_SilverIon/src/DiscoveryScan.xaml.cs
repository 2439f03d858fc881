/*
 * Two modal steps for finding units on the network. DiscoveryScan collects the scan settings
 * (multicast, or a unicast IP range with port and protocol) and default login, checks them, and
 * replaces itself in the shared ModalPopup with a DiscoveryScanResults. Once loaded, that control
 * asks the UIController for the units already known and then starts a discovery session, retrying
 * every second while the returned session id is -1. Discovery events for the current session
 * become UnitEntry rows in an observable list bound to the view, skipping serials that are already
 * known. Closing stops the session, and the stop callback detaches every handler and hides the
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Threading;
using System.Windows.Threading;

namespace SilverIon
{
    public partial class DiscoveryScan : UserControl
    {
        /// <summary>
        /// Popup that hosts this control; OnScanClick and OnCancelClick use it to swap or hide the
        /// modal content.
        /// </summary>
        private ModalPopup m_Container = null;

        /// <summary>
        /// Constructor taking default parameters.
        /// </summary>
        /// <param name="container">The container that this child will reside in.</param>
        /// <param name="defaultProto">The default protocol.</param>
        /// <param name="defaultPort">The default port.</param>
        public DiscoveryScan(ModalPopup container, string defaultProto, int defaultPort)
        {
            InitializeComponent();

            m_Container = container;
            m_lblTitle.Text = SilverIon.Resources.Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY;
            m_lblScanType.Text = SilverIon.Resources.Strings.UNIT_DISCOVERY_TYPE;
            m_btnScanMulticast.Content = SilverIon.Resources.Strings.UNIT_DISCOVERY_MULTICAST;
            m_btnScanUnicast.Content = SilverIon.Resources.Strings.UNIT_DISCOVERY_UNICAST;
            m_lblFrom.Text = SilverIon.Resources.Strings.FROM;
            m_lblTo.Text = SilverIon.Resources.Strings.TO;
            m_lblPort.Text = SilverIon.Resources.Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_PORT;
            m_lblProtocol.Text = SilverIon.Resources.Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY_PROTO;
            m_lblLoginInfo.Text = SilverIon.Resources.Strings.UNIT_DISCOVERY_DEFAULT_CREDENTIALS;
            m_lblUsername.Text = SilverIon.Resources.Strings.UNIT_DISCOVERY_USERNAME;
            m_lblPassword.Text = SilverIon.Resources.Strings.UNIT_DISCOVERY_PASSWORD;
            m_btnScan.Content = SilverIon.Resources.Strings.UNIT_DISCOVERY_START;
            m_btnCancel.Content = SilverIon.Resources.Strings.BTN_CANCEL;

            // The handlers are attached before IsChecked is set so that checking multicast runs
            // OnScanMulticastChecked at once and the unicast fields start out disabled.
            m_btnScanMulticast.Checked += OnScanMulticastChecked;
            m_btnScanUnicast.Checked += OnScanUnicastChecked;
            m_btnScanMulticast.IsChecked = true;
            // Both ends of the range default to the loopback address; in multicast mode these
            // texts are still passed on but not validated.
            m_txtRangeFrom.Text = "127.0.0.1";
            m_txtRangeTo.Text = "127.0.0.1";

            ComboBoxItem item = null;
            // Each combo item shows the dictionary value and carries the key in Tag, which
            // OnScanClick reads back as the protocol.
            foreach (string proto in IonAPIConstants.POSSIBLE_DISCOVERY_PROTO.Keys)
            {
                item = new ComboBoxItem();
                item.Content = IonAPIConstants.POSSIBLE_DISCOVERY_PROTO[proto];
                item.Tag = proto;
                m_cboProtocol.Items.Add(item);
                // If no key equals defaultProto, nothing is selected, and OnScanClick falls back
                // to the first item.
                if (proto == defaultProto)
                {
                    m_cboProtocol.SelectedItem = item;
                }
            }
            // Port text is checked only when a scan starts, not as it is typed.
            m_txtPort.Text = defaultPort.ToString();
        }

        /// <summary>
        /// Callback for when multicast scanning has been selected.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnScanMulticastChecked(object sender, RoutedEventArgs e)
        {
            // Multicast needs no range, port or protocol, so those labels are greyed and their
            // inputs disabled; OnScanUnicastChecked reverses both steps.
            m_lblFrom.Foreground = new SolidColorBrush(Colors.LightGray);
            m_lblTo.Foreground = new SolidColorBrush(Colors.LightGray);
            m_lblPort.Foreground = new SolidColorBrush(Colors.LightGray);
            m_lblProtocol.Foreground = new SolidColorBrush(Colors.LightGray);

            m_txtRangeFrom.IsEnabled = false;
            m_txtRangeTo.IsEnabled = false;
            m_txtPort.IsEnabled = false;
            m_cboProtocol.IsEnabled = false;
        }

        /// <summary>
        /// Callback for when unicast scanning has been selected.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnScanUnicastChecked(object sender, RoutedEventArgs e)
        {
            m_lblFrom.Foreground = new SolidColorBrush(Colors.Black);
            m_lblTo.Foreground = new SolidColorBrush(Colors.Black);
            m_lblPort.Foreground = new SolidColorBrush(Colors.Black);
            m_lblProtocol.Foreground = new SolidColorBrush(Colors.Black);

            m_txtRangeFrom.IsEnabled = true;
            m_txtRangeTo.IsEnabled = true;
            m_txtPort.IsEnabled = true;
            m_cboProtocol.IsEnabled = true;
        }

        /// <summary>
        /// Callback for when the scan button is pressed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnScanClick(object sender, RoutedEventArgs e)
        {
            // In multicast mode port stays 0 and proto becomes "mdns"; the unicast branch
            // overwrites both.
            int port = 0;
            string proto = null;
            // IsChecked is a nullable bool, so the comparison with true treats null as unchecked.
            if (m_btnScanUnicast.IsChecked == true)
            {
                try
                {
                    // Each text only has to parse as an address; the two are not compared, so a
                    // start after the end still passes.
                    IPAddress.Parse(m_txtRangeFrom.Text);
                    IPAddress.Parse(m_txtRangeTo.Text);
                    m_txtRangeFrom.Foreground = new SolidColorBrush(Colors.Black);
                    m_txtRangeTo.Foreground = new SolidColorBrush(Colors.Black);
                }
                catch (Exception)
                {
                    // A parse failure marks both boxes red, even if only one is bad, and leaves
                    // the dialog open.
                    m_txtRangeFrom.Foreground = new SolidColorBrush(Colors.Red);
                    m_txtRangeTo.Foreground = new SolidColorBrush(Colors.Red);
                    return;
                }

                ComboBoxItem item = m_cboProtocol.SelectedItem as ComboBoxItem;
                if (item != null)
                {
                    proto = item.Tag as string;
                }
                else
                {
                    // With nothing selected the first item's key is used; this assumes the combo
                    // was filled with at least one protocol.
                    item = m_cboProtocol.Items[0] as ComboBoxItem;
                    proto = item.Tag as string;
                }

                try
                {
                    // ToUInt16 limits the port to 0–65535: for example, "8080" gives 8080, while
                    // "70000" or "abc" throws, turns the text red and stops the scan.
                    port = Convert.ToUInt16(m_txtPort.Text);
                    m_txtPort.Foreground = new SolidColorBrush(Colors.Black);
                }
                catch
                {
                    m_txtPort.Foreground = new SolidColorBrush(Colors.Red);
                    return;
                }
            }
            else
            {
                // Multicast scans always use the "mdns" protocol, whatever the combo shows.
                proto = "mdns";
            }

            // The settings dialog is hidden first, and the same popup then shows the results
            // control, which starts discovery when it loads.
            m_Container.HideModal();
            m_Container.ShowModal(new DiscoveryScanResults(m_Container, proto, m_txtRangeFrom.Text, m_txtRangeTo.Text, port, m_txtUsername.Text, m_txtPassword.Password));
        }

        /// <summary>
        /// Callback for when the cancel button is pressed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Cancel only hides the popup; no discovery request has been made at this point.
            m_Container.HideModal();
        }
    }



    public partial class DiscoveryScanResults : UserControl
    {
        /// <summary>
        /// Same popup as in DiscoveryScan; IonAPI_StopUnitDiscoveryHandler hides it when the
        /// session ends.
        /// </summary>
        private ModalPopup m_Container = null;
        private UIController m_UIController = UIController.GetInstance();
        private string m_Protocol = String.Empty;
        private string m_IpRangeStart = String.Empty;
        private string m_IpRangeEnd = String.Empty;
        private int m_Port;
        /// <summary>
        /// -1 means no session yet; IonAPI_StartUnitDiscoveryHandler sets it, and
        /// IonAPI_EventsReceived ignores events whose session attribute differs.
        /// </summary>
        private int m_DiscoverySession = -1;
        private string m_DefaultUsername;
        private string m_DefaultPassword;
        /// <summary>
        /// Units the system already knows, keyed by serial; filled by IonAPI_QueryAllUnitsHandler
        /// and shown only when "view all" is checked.
        /// </summary>
        private Dictionary<string, UnitEntry> m_AddedUnits = new Dictionary<string, UnitEntry>();
        /// <summary>
        /// Units found by this session and not already known, keyed by serial; a later event for
        /// the same serial replaces the entry.
        /// </summary>
        private Dictionary<string, UnitEntry> m_DiscoveredUnits = new Dictionary<string, UnitEntry>();
        /// <summary>
        /// Bound list that the view shows; ViewAllChanged rebuilds it from the two dictionaries,
        /// and events update it as they arrive.
        /// </summary>
        private UnitEntryList m_Units = new UnitEntryList();
        /// <summary>
        /// Only the entry from the most recent add click is remembered, so IonAPI_AddUnitHandler
        /// marks that entry whichever request it answers.
        /// </summary>
        private UnitEntry m_UnitBeingAdded = null;
        /// <summary>
        /// Created on the first failed session start and reused for later retries.
        /// </summary>
        private DispatcherTimer m_RetryTimer = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">The container that this will reside in.</param>
        /// <param name="protocol">The protocol that will be used to perform the scan.</param>
        /// <param name="ipRangeStart">The start of the scan range.</param>
        /// <param name="ipRangeEnd">The end of the scan range.</param>
        public DiscoveryScanResults(ModalPopup container, string protocol, string ipRangeStart, string ipRangeEnd, int port, string defaultUsername, string defaultPassword)
        {
            InitializeComponent();
            m_Container = container;
            m_Protocol = protocol;
            m_IpRangeStart = ipRangeStart;
            m_IpRangeEnd = ipRangeEnd;
            m_Port = port;
            m_DefaultUsername = defaultUsername;
            m_DefaultPassword = defaultPassword;
            m_lblTitle.Text = SilverIon.Resources.Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY;
            m_lblProgress.Text = SilverIon.Resources.Strings.UNIT_DISCOVERY_CONNECTING;
            m_chkViewAll.Content = SilverIon.Resources.Strings.UNIT_DISCOVERY_VIEW_ALL;
            m_chkViewCredentials.Content = SilverIon.Resources.Strings.UNIT_DISCOVERY_SHOWCREDENTIALS;
            m_btnClose.Content = SilverIon.Resources.Strings.UNIT_DISCOVERY_CLOSE;
            // The list is bound once; later changes reach the view through ObservableCollection
            // notifications.
            m_lstUnits.ItemsSource = m_Units;

            Loaded += this.DiscoveryScanResults_Loaded;
            m_chkViewAll.Checked += this.ViewAllChanged;
            m_chkViewAll.Unchecked += this.ViewAllChanged;
            // These subscriptions are on a shared controller and are removed only in
            // IonAPI_StopUnitDiscoveryHandler, so the control keeps receiving callbacks until the
            // stop result arrives.
            m_UIController.System.EventsReceived += this.IonAPI_EventsReceived;
            m_UIController.UnitManagement.QueryAllUnitsHandler += this.IonAPI_QueryAllUnitsHandler;
            m_UIController.UnitManagement.StartUnitDiscoveryHandler += this.IonAPI_StartUnitDiscoveryHandler;
            m_UIController.UnitManagement.StopUnitDiscoveryHandler += this.IonAPI_StopUnitDiscoveryHandler;
            m_UIController.UnitManagement.AddUnitHandler += this.IonAPI_AddUnitHandler;
        }

        /// <summary>
        /// Callback for when this UI has been loaded.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void DiscoveryScanResults_Loaded(object sender, RoutedEventArgs e)
        {
            // Without both default credentials, newly found rows cannot be added as they are, so
            // the credential view is forced on and locked so each row's login can be typed.
            if (string.IsNullOrEmpty(m_DefaultUsername) || string.IsNullOrEmpty(m_DefaultPassword))
            {
                m_chkViewCredentials.IsChecked = true;
                m_chkViewCredentials.IsEnabled = false;
            }
            // The first step of the chain: its result handler loads the known units and then
            // starts the discovery session.
            m_UIController.UnitManagement.QueryAllUnits(false);
        }

        /// <summary>
        /// Callback for when the add button is pressed for an item.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnUnitAddClick(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the row's UnitEntry, so the click acts on that row's
            // current values, including any credentials typed into it.
            Button b = sender as Button;
            if (b != null)
            {
                UnitEntry u = b.DataContext as UnitEntry;
                if (u != null)
                {
                    m_UnitBeingAdded = u;
                    // Id 0 and UnitType.Unit are passed together with the row's discovered values
                    // and credentials; the outcome arrives in IonAPI_AddUnitHandler.
                    m_UIController.UnitManagement.AddUnit(0, UnitType.Unit, u.Name, u.Product, 
                                                          u.Serial, u.MacAddress, u.IpAddress, 
                                                          u.IonApiPort, u.IonApiPortSecure,
                                                          u.Username, u.Password);
                }
            }
        }

        // WPF's PasswordBox.Password can't be bound as Silverlight's can, so each row's password is copied in and out here.
        private void OnUnitPasswordLoaded(object sender, RoutedEventArgs e)
        {
            PasswordBox b = (PasswordBox)sender;
            if (b.DataContext is UnitEntry u) b.Password = u.Password ?? String.Empty;
        }

        /// <summary>
        /// Each keystroke writes the password back to the entry, which also raises CanBeAdded.
        /// </summary>
        private void OnUnitPasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox b = (PasswordBox)sender;
            if (b.DataContext is UnitEntry u) u.Password = b.Password;
        }

        /// <summary>
        /// Callback for when the check box for the view all items displayed has changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void ViewAllChanged(object sender, RoutedEventArgs e)
        {
            // Discovered entries come first and known entries after them; clearing and refilling
            // drops any order built up by events.
            bool viewAll = m_chkViewAll.IsChecked == true;

            m_Units.Clear();
            foreach (string serial in m_DiscoveredUnits.Keys)
            {
                m_Units.Add(m_DiscoveredUnits[serial]);
            }

            if (viewAll)
            {
                foreach (string serial in m_AddedUnits.Keys)
                {
                    m_Units.Add(m_AddedUnits[serial]);
                }
            }
        }

        /// <summary>
        /// Callback for when the close button has been pressed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            // The timer is stopped first so that a pending retry cannot start a new session after
            // the stop request.
            if (m_RetryTimer != null)
            {
                m_RetryTimer.Stop();
            }
            // The popup is not hidden here; that waits for the stop result. If no session started,
            // -1 is sent.
            m_UIController.UnitManagement.StopUnitDiscoverySession(m_DiscoverySession);
        }

        /// <summary>
        /// Callback for the queryallunits request completing.
        /// </summary>
        /// <param name="result">The IonAPIResult that is associated with this callback.</param>
        private void IonAPI_QueryAllUnitsHandler(IonAPIResult result)
        {
            // The start request below runs even if the cast fails, in which case the known-unit
            // list stays empty.
            IonAPIResult_QueryAllUnits queryResult = result as IonAPIResult_QueryAllUnits;
            if (queryResult != null)
            {
                m_AddedUnits.Clear();
                // Entries are keyed by serial, so two units with the same serial leave only the
                // last one in the dictionary.
                List<IonAPIUnit> units = new List<IonAPIUnit>(queryResult.UnitList());
                foreach (IonAPIUnit u in units)
                {
                    UnitEntry t = new UnitEntry();
                    t.Name = u.Name;
                    t.Product = u.ProductName;
                    t.Serial = u.SerialNumber;
                    t.MacAddress = u.MacAddress;
                    t.IpAddress = u.IpAddress;
                    t.IonApiPort = u.IonAPIPort;
                    t.IonApiPortSecure = u.IonAPIPortSecure;
                    t.Username = u.IonAPIUsername;
                    t.Password = u.IonAPIPassword;
                    t.Status = SilverIon.Resources.Strings.UNIT_DISCOVERY_STATE_ADDED;
                    m_AddedUnits[t.Serial] = t;
                }
            }

            // Discovery starts only after the known units are loaded, so the event handler can
            // already skip their serials.
            m_UIController.UnitManagement.StartUnitDiscoverySession(m_Protocol, m_IpRangeStart, m_IpRangeEnd, m_Port);
        }

        /// <summary>
        /// Callback for when a unit discovery session has been started.
        /// </summary>
        /// <param name="result">The IonAPIResult that is associated with this callback.</param>
        private void IonAPI_StartUnitDiscoveryHandler(IonAPIResult result)
        {
            IonAPIResult_StartUnitDiscoverySession resultSession = result as IonAPIResult_StartUnitDiscoverySession;
            m_DiscoverySession = resultSession.Session();
            // A session of -1 schedules one retry after one second; each failed result restarts
            // the same timer, so retries continue until a valid id arrives or the dialog closes.
            if (m_DiscoverySession == -1)
            {
                if (m_RetryTimer == null)
                {
                    m_RetryTimer = new DispatcherTimer();
                    m_RetryTimer.Interval = TimeSpan.FromSeconds(1); // Retry in 1 second.
                    m_RetryTimer.Tick += this.OnRetryTimerTick;
                }
                m_RetryTimer.Start();
            }
            else
            {
                // The progress text changes only on success; during retries it keeps the
                // connecting text.
                m_lblProgress.Text = SilverIon.Resources.Strings.UNIT_DISCOVERY_IN_PROGRESS;
            }
        }

        private void OnRetryTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped before retrying, so each tick sends exactly one start request,
            // and the next retry depends on that request's result.
            m_RetryTimer.Stop();
            m_UIController.UnitManagement.StartUnitDiscoverySession(m_Protocol, m_IpRangeStart, m_IpRangeEnd, m_Port);
        }

        /// <summary>
        /// Callback for when a unit discover session has been stopped.
        /// </summary>
        /// <param name="result">The IonAPIResult that is associated with this callback.</param>
        private void IonAPI_StopUnitDiscoveryHandler(IonAPIResult result)
        {
            // Every subscription made in the constructor is removed here so the shared controller
            // stops calling into this closed control.
            m_UIController.System.EventsReceived -= this.IonAPI_EventsReceived;
            m_UIController.UnitManagement.QueryAllUnitsHandler -= this.IonAPI_QueryAllUnitsHandler;
            m_UIController.UnitManagement.StartUnitDiscoveryHandler -= this.IonAPI_StartUnitDiscoveryHandler;
            m_UIController.UnitManagement.StopUnitDiscoveryHandler -= this.IonAPI_StopUnitDiscoveryHandler;
            m_UIController.UnitManagement.AddUnitHandler -= this.IonAPI_AddUnitHandler;
            if (m_RetryTimer != null)
            {
                m_RetryTimer.Stop();
            }
            // This is the only place the results popup closes, so it stays open until the stop
            // request is answered.
            m_Container.HideModal();
        }

        /// <summary>
        /// Callback for when updated events are received.
        /// </summary>
        /// <param name="eventList"></param>
        private void IonAPI_EventsReceived(EventPart_Info[] eventList)
        {
            // Is this a unitdiscovery event?
            if (eventList != null)
            {
                // A malformed event is swallowed by the empty catch below and skipped, and the
                // rest of the list is still processed.
                foreach (EventPart_Info ep in eventList)
                {
                    try
                    {
                        // Only the first "unit" element of each event is read; an event with none
                        // throws on ElementAt(0) and is skipped.
                        if (ep.Type == "unitdiscovery")
                        {
                            IEnumerable<XElement> unitList = ep.Value.Descendants("unit");
                            // Events from other or earlier sessions are dropped; before a session
                            // starts the id is -1, which a real session attribute does not match.
                            if (Convert.ToInt32(unitList.ElementAt(0).Attribute("session").Value) == m_DiscoverySession)
                            {
                                UnitEntry unit = new UnitEntry();
                                // The cast gives null when the name attribute is missing, whereas
                                // the required attributes below throw through .Value and cause the
                                // event to be skipped.
                                unit.Name = (string)unitList.ElementAt(0).Attribute("name");
                                unit.Product = unitList.ElementAt(0).Attribute("productname").Value;
                                unit.Serial = unitList.ElementAt(0).Attribute("serial").Value;
                                unit.MacAddress = unitList.ElementAt(0).Attribute("mac").Value;
                                unit.IpAddress = unitList.ElementAt(0).Attribute("address").Value;
                                unit.IonApiPort = Convert.ToInt32(unitList.ElementAt(0).Attribute("ionapiport").Value);
                                unit.IonApiPortSecure = Convert.ToInt32(unitList.ElementAt(0).Attribute("ionapiportsecure").Value);
                                // Every new entry starts with the defaults from the first dialog,
                                // which may be empty; CanBeAdded stays false until both are set.
                                unit.Username = m_DefaultUsername;
                                unit.Password = m_DefaultPassword;
                                unit.Status = SilverIon.Resources.Strings.UNIT_DISCOVERY_STATE_NEW;
                                // A serial that is already known is never shown as new, even if
                                // its address or ports have changed.
                                if (m_AddedUnits.ContainsKey(unit.Serial))
                                {
                                    continue;
                                }
                                else
                                {
                                    // This is the latest information.
                                    if (m_DiscoveredUnits.ContainsKey(unit.Serial))
                                    {
                                        // The old entry is removed and the new one appended, so an
                                        // updated unit moves to the end of the list and loses any
                                        // credentials typed into the old row.
                                        m_Units.Remove(m_DiscoveredUnits[unit.Serial]);
                                        m_DiscoveredUnits[unit.Serial] = unit;
                                        m_Units.Add(unit);
                                    }
                                    else
                                    {
                                        // First sighting of this serial in the session.
                                        m_DiscoveredUnits[unit.Serial] = unit;
                                        m_Units.Add(unit);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Callback for when the results of an add unit have been processed.
        /// </summary>
        /// <param name="result">The IonAPIResult that is associated with this callback.</param>
        private void IonAPI_AddUnitHandler(IonAPIResult result)
        {
            // On a non-OK result the pending entry is kept and stays addable, so the user can try
            // again.
            if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                // The entry is cleared before it is updated so each OK result is applied only
                // once.
                UnitEntry u = m_UnitBeingAdded;
                m_UnitBeingAdded = null;
                if (u != null)
                {
                    // Setting the status also raises CanBeAdded, which becomes false because the
                    // status is no longer the new-state text.
                    u.Status = SilverIon.Resources.Strings.UNIT_DISCOVERY_STATE_ADDED;
                }
            }
        }
    }








    /// <summary>
    /// A list of UnitEntries.
    /// </summary>
    public class UnitEntryList : System.Collections.ObjectModel.ObservableCollection<UnitEntry>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public UnitEntryList()
        {
        }
    }

    /// <summary>
    /// A unit that can visually be updated.
    /// </summary>
    public class UnitEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when a property has been changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method is called to notify interested parties that this object has updated.
        /// 
        /// All properties that are marked public must be registered here.
        /// </summary>
        /// <param name="info"></param>
        private void NotifyPropertyChanged(string info)
        {
            // PropertyChanged is null while nothing is bound, so setters called before binding
            // raise nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        
        /// <summary>
        /// Each field is changed only through its property setter so that bindings are notified.
        /// </summary>
        private string m_Name = null;
        private string m_Product = null;
        private string m_Serial = null;
        private string m_MacAddress = null;
        private string m_IpAddress = null;
        private int m_IonApiPort = 0;
        private int m_IonApiPortSecure = 0;
        private string m_Username = null;
        private string m_Password = null;
        private string m_Status = null;



        public string Name 
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
                NotifyPropertyChanged("Name");
            }
        }
        public string Product 
        {
            get { return m_Product; }
            set
            {
                m_Product = value;
                NotifyPropertyChanged("Product");
            }
        }
        public string Serial 
        {
            get { return m_Serial; }
            set
            {
                m_Serial = value;
                NotifyPropertyChanged("Serial");
            }
        }
        public string MacAddress 
        {
            get { return m_MacAddress; }
            set
            {
                m_MacAddress = value;
                NotifyPropertyChanged("MacAddress");
            }
        }
        public string IpAddress
        {
            get { return m_IpAddress; }
            set
            {
                m_IpAddress = value;
                NotifyPropertyChanged("IpAddress");
            }
        }
        public int IonApiPort 
        {
            get { return m_IonApiPort; }
            set
            {
                m_IonApiPort = value;
                NotifyPropertyChanged("IonApiPort");
            }
        }
        public int IonApiPortSecure
        {
            get { return m_IonApiPortSecure; }
            set
            {
                m_IonApiPortSecure = value;
                NotifyPropertyChanged("IonApiPortSecure");
            }
        }
        public string Username 
        {
            get { return m_Username; }
            set
            {
                m_Username = value;
                NotifyPropertyChanged("Username");
                // CanBeAdded is derived from Username, Password and Status, so each of their
                // setters also raises it to refresh bound views.
                NotifyPropertyChanged("CanBeAdded");
            }
        }
        public string Password 
        {
            get { return m_Password; }
            set
            {
                m_Password = value;
                NotifyPropertyChanged("Password");
                NotifyPropertyChanged("CanBeAdded");
            }
        }
        public string Status 
        {
            get { return m_Status; }
            set
            {
                m_Status = value;
                NotifyPropertyChanged("Status");
                NotifyPropertyChanged("CanBeAdded");
            }
        }
        /// <summary>
        /// Read-only in effect: the value is computed on each get, and the empty setter discards
        /// anything assigned.
        /// </summary>
        public bool CanBeAdded
        {
            get 
            {
                // An empty or null username or password blocks the add, whatever the status.
                if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password))
                {
                    return false;
                }

                // Only entries whose status equals the new-state text can be added; known units
                // and units just added carry the added-state text and return false.
                return Status == Resources.Strings.UNIT_DISCOVERY_STATE_NEW;
            }
            set
            { 
                // Do nothing.
            }
        }
    }
}
