/*
 * Manages units in a list of DeviceEntry rows beside a DeviceEntryConfiguration edit panel.
 * Loading queries all units, uses ParseUnits to build a map of groups keyed by id, and fills the
 * list depth-first from group 0 with DisplayGroup. Checking a row unchecks the others and copies
 * that unit's fields into the panel. Set sends only the fields that changed, and Delete removes a
 * non-root unit after the user confirms. Each unit request subscribes its result handler just
 * before the call, and the handler unsubscribes itself. Pushed events either show a refresh-needed
 * notice or update one row's online state in place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Browser;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Security.Principal;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class WindowInterlockDevices : UserControl
    {
        /// <summary>
        /// Edit panel for the selected unit; it is created in code and added to m_DevicesCfgPanel.
        /// </summary>
        private DeviceEntryConfiguration m_DeviceCfgControl;
        /// <summary>
        /// The checked row, whose Tag holds the IonAPIUnit being edited; null when no row is
        /// selected.
        /// </summary>
        private DeviceEntry m_CurrentlySelected = null;
        /// <summary>
        /// These defaults are passed to DiscoveryScan until a configuration result supplies other
        /// values.
        /// </summary>
        private int m_DiscoveryPort = 80;
        private string m_DiscoveryProtocol = "http";

        public WindowInterlockDevices()
        {
            InitializeComponent();
            // In design mode the strings, the panel and the service subscriptions are all skipped.
            if (!UIController.InDesignMode(this))
            {
                // Set up strings
                m_lblWindowTitle.WindowTitle = Strings.CFG_SECTION_DEVICES;
                m_btnDelete.Content = Strings.BTN_DELETE;
                m_btnRefresh.Content = Strings.CFG_SECTION_VIDEOIN_REFRESH;
                m_btnScan.Content = Strings.CFG_SECTION_DISCOVERY_UNIT_DISCOVERY;
                m_btnSet.Content = Strings.BTN_SET;
                m_btnCancel.Content = Strings.BTN_CANCEL;
                m_lblRefresh.Text = Strings.DEVICE_LIST_REFRESH_REQUIRED;
                m_lblRefresh.Visibility = Visibility.Collapsed;

                this.Loaded += new RoutedEventHandler(WindowDevices_Loaded);

                m_DeviceCfgControl = new DeviceEntryConfiguration();
                m_DevicesCfgPanel.Children.Add(m_DeviceCfgControl);

                // These two subscriptions are made once, here, rather than per request like the
                // unit-management calls below.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
            }
        }

        /// <summary>
        /// Superusers and administrators keep full access; any other role gets a read-only view.
        /// The list is loaded in either case.
        /// </summary>
        void WindowDevices_Loaded(object sender, RoutedEventArgs e)
        {
            IPrincipal CurrentSecurity = UIController_Security.CurrentUser;
            if (CurrentSecurity.IsInRole(IonAPIConstants.SECURITY_ROLE.Superuser.ToString())
                || CurrentSecurity.IsInRole(IonAPIConstants.SECURITY_ROLE.Administrator.ToString()))
            {
                // Keep things available as is, the current user has permissions
            }
            else
            {
                // User does not have proper security rights, only allow viewing devices
                m_btnDelete.IsEnabled = false;
                m_btnSet.IsEnabled = false;
                m_btnCancel.IsEnabled = false;
                // Refresh and Scan stay enabled for read-only users.
                m_DeviceCfgControl.MakeReadOnly();
            }

            // Refresh the list of devices
            RefreshDevices();
        }

        private void m_btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Send request to retrieve device list
            RefreshDevices();
            // Clears the notice that unit added, updated or removed events make visible.
            m_lblRefresh.Visibility = Visibility.Collapsed;
        }

        private void m_btnScan_Click(object sender, RoutedEventArgs e)
        {
            ModalPopup Popup = new ModalPopup();
            // Uses the discovery protocol and port most recently read from configuration.
            Popup.ShowModal(new DiscoveryScan(Popup, m_DiscoveryProtocol, m_DiscoveryPort));
        }

        /// <summary>
        /// Builds a change set by comparing the cached unit with the panel. If only the name of
        /// unit 12 changed to "Lobby", for example, the request is {"12": {"displayname":
        /// "Lobby"}}. Nothing is sent when validation fails or when no field differs.
        /// </summary>
        private void m_btnSet_Click(object sender, RoutedEventArgs e)
        {
            Dictionary<string, Dictionary<string, string> > ModificationList = new Dictionary<string, Dictionary<string,string>>();

            if (m_CurrentlySelected != null
                && m_DeviceCfgControl.ValidateValues())
            {
                IonAPIUnit CurrentlySelected = m_CurrentlySelected.Tag as IonAPIUnit;
                Dictionary<string, string> Changes = new Dictionary<string, string>();

                if (CurrentlySelected.Name.CompareTo(m_DeviceCfgControl.DisplayName) != 0)
                    Changes.Add("displayname", m_DeviceCfgControl.DisplayName);

                // Network and credential fields are compared only for plain units; for groups only
                // the name is checked.
                if (CurrentlySelected.Type == UnitType.Unit)
                {
                    if (CurrentlySelected.IpAddress.CompareTo(m_DeviceCfgControl.IpAddr) != 0)
                        Changes.Add("ipaddress", m_DeviceCfgControl.IpAddr);
                    // Ports are compared as numbers but sent as text.
                    if (CurrentlySelected.IonAPIPort.CompareTo(m_DeviceCfgControl.Port) != 0)
                        Changes.Add("ionapiport", m_DeviceCfgControl.Port.ToString());
                    if (CurrentlySelected.IonAPIPortSecure.CompareTo(m_DeviceCfgControl.SecurePort) != 0)
                        Changes.Add("ionapiportsecure", m_DeviceCfgControl.SecurePort.ToString());
                    if (CurrentlySelected.IonAPIUsername.CompareTo(m_DeviceCfgControl.Username) != 0)
                        Changes.Add("ionapiusername", m_DeviceCfgControl.Username);
                    if (CurrentlySelected.IonAPIPassword.CompareTo(m_DeviceCfgControl.Password) != 0)
                        Changes.Add("ionapipassword", m_DeviceCfgControl.Password);
                }

                if (Changes.Count > 0)
                {
                    // The outer key is the unit id as text; this screen only ever sends one unit
                    // per request.
                    ModificationList.Add(CurrentlySelected.Id.ToString(), Changes);
                    UpdateDevices(ModificationList);
                }
            }
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            m_DeviceCfgControl.Revert();
        }

        private void m_btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (m_CurrentlySelected != null)
            {
                IonAPIUnit CurrentlySelected = m_CurrentlySelected.Tag as IonAPIUnit;

                // A unit whose Id equals its ParentId is treated as a root; for such a unit the
                // button does nothing and shows no message.
                if (CurrentlySelected.Id != CurrentlySelected.ParentId)
                {
                    // Can't allow root nodes to be deleted
                    MessageBoxResult Result = MessageBox.Show(Strings.CONFIRM_DELETE, Strings.CONFIRM_DELETE_CAPTION, MessageBoxButton.OKCancel);
                    if (Result == MessageBoxResult.OK)
                    {
                        List<string> DeletionList = new List<string>();
                        DeletionList.Add(CurrentlySelected.Id.ToString());
                        // The row stays in the list until UnitManagement_RemoveUnitsHandler
                        // reports success.
                        DeleteDevices(DeletionList);
                    }
                }
            }
        }

        /// <summary>
        /// Enforces single selection and loads the checked unit into the panel; unchecking the
        /// selected row empties the panel.
        /// </summary>
        private void DeviceEntry_CheckChanged(DeviceEntry EntryChanged, bool IsChecked)
        {
            if (IsChecked)
            {
                // The selection is cleared before the other rows are unchecked, so the false
                // branch below finds no current row to match while they change.
                m_DeviceCfgControl.Clean();
                m_CurrentlySelected = null;
                lock (m_DevicesPanel.Children)
                {
                    foreach(DeviceEntry Entry in m_DevicesPanel.Children)
                    {
                        if (Entry != EntryChanged
                            && Entry.IsChecked)
                            Entry.IsChecked = false;
                    }
                }
                m_CurrentlySelected = EntryChanged;
                IonAPIUnit CurrentlySelected = m_CurrentlySelected.Tag as IonAPIUnit;
                m_DeviceCfgControl.DisplayName = CurrentlySelected.Name;
                m_DeviceCfgControl.Id = CurrentlySelected.Id.ToString();
                if (CurrentlySelected.Type == UnitType.Unit)
                {
                    // These fields apply only to plain units; for groups the panel keeps the
                    // values left by Clean.
                    m_DeviceCfgControl.Serial = CurrentlySelected.SerialNumber;
                    m_DeviceCfgControl.Product = CurrentlySelected.ProductName;
                    m_DeviceCfgControl.MacAddr = CurrentlySelected.MacAddress;
                    m_DeviceCfgControl.IpAddr = CurrentlySelected.IpAddress;
                    m_DeviceCfgControl.Port = CurrentlySelected.IonAPIPort;
                    m_DeviceCfgControl.SecurePort = CurrentlySelected.IonAPIPortSecure;
                    m_DeviceCfgControl.Username = CurrentlySelected.IonAPIUsername;
                    m_DeviceCfgControl.Password = CurrentlySelected.IonAPIPassword;
                    m_DeviceCfgControl.DiscoveryState = CurrentlySelected.DiscoveryState;
                    m_DeviceCfgControl.DiscoveryLastUpdated = CurrentlySelected.DiscoveryStateLastChanged;
                }
                m_DeviceCfgControl.IsGroup = (CurrentlySelected.Type == UnitType.Group ? true : false);
                m_DeviceCfgControl.Apply();
            }
            else
            {
                // Unchecking any row other than the current selection leaves the panel as it is.
                if (m_CurrentlySelected == EntryChanged)
                {
                    m_DeviceCfgControl.Clean();
                    m_CurrentlySelected = null;
                }
            }
        }

        /// <summary>
        /// Empties the list and selection immediately; the rows come back when
        /// UnitManagement_QueryAllUnitsHandler runs and then detaches itself.
        /// </summary>
        private void RefreshDevices()
        {
            m_DevicesPanel.Children.Clear();
            m_DeviceCfgControl.Clean();
            m_CurrentlySelected = null;
            UIController.GetInstance().UnitManagement.QueryAllUnitsHandler += new IonAPIDispatcher_ResultHandler(UnitManagement_QueryAllUnitsHandler);
            UIController.GetInstance().UnitManagement.QueryAllUnits(true);
        }

        /// <summary>
        /// Sorts by Name with string.Compare, which places null names first.
        /// </summary>
        static int CompareIonAPIUnit(IonAPIUnit x, IonAPIUnit y)
        {
            return string.Compare(x.Name, y.Name);
        }

        static int CompareDeviceGroup(DeviceGroup x, DeviceGroup y)
        {
            return string.Compare(x.Group.Name, y.Group.Name);
        }

        /// <summary>
        /// One tree node. Group stays null for a placeholder created when a child is seen before
        /// its parent.
        /// </summary>
        private class DeviceGroup
        {
            public IonAPIUnit Group;
            public List<DeviceGroup> SubGroups = new List<DeviceGroup>();
            public List<IonAPIUnit> Devices = new List<IonAPIUnit>();
        }

        /// <summary>
        /// Makes a single pass that works in any input order. If device 7 with parent 3 comes
        /// before group 3, a placeholder for id 3 is created, device 7 is added to it, and group 3
        /// later fills in its Group field. A group whose parent never appears stays in the map but
        /// cannot be reached from id 0.
        /// </summary>
        private Dictionary<uint, DeviceGroup> ParseUnits(IonAPIUnit[] Units)
        {
            Dictionary<uint, DeviceGroup> Result = new Dictionary<uint, DeviceGroup>();

            foreach(IonAPIUnit Unit in Units)
            {
                if (Unit.Type == UnitType.Group)
                {
                    // Add this group into the parent's group list
                    DeviceGroup TargetGroup;
                    if (!Result.TryGetValue(Unit.Id, out TargetGroup))
                    {
                        TargetGroup = new DeviceGroup();
                        Result.Add(Unit.Id, TargetGroup);
                    }
                    TargetGroup.Group = Unit;

                    if (Unit.Id != 0)   // The root group is not added into any parent's subgroup list
                    {
                        DeviceGroup ParentGroup;
                        if (!Result.TryGetValue(Unit.ParentId, out ParentGroup))
                        {
                            ParentGroup = new DeviceGroup();
                            Result.Add(Unit.ParentId, ParentGroup);
                        }
                        ParentGroup.SubGroups.Add(TargetGroup);
                    }
                }
                else
                {
                    // Add this device into the parent's device list
                    DeviceGroup ParentGroup;
                    if (!Result.TryGetValue(Unit.ParentId, out ParentGroup))
                    {
                        ParentGroup = new DeviceGroup();
                        Result.Add(Unit.ParentId, ParentGroup);
                    }
                    ParentGroup.Devices.Add(Unit);
                }
            }
            return Result;
        }

        /// <summary>
        /// Adds rows depth-first into one flat list: the group's own row, then each subgroup
        /// recursively in name order, then the group's devices in name order. Sort reorders the
        /// node's lists in place.
        /// </summary>
        private void DisplayGroup(DeviceGroup Group)
        {
            // Unresponsive units count as online for the row indicator.
            bool IsOnline = Group.Group.DiscoveryState == UnitDiscoveryState.Online || Group.Group.DiscoveryState == UnitDiscoveryState.Unresponsive;
            DeviceEntry GroupEntry = new DeviceEntry(Group.Group.Type == UnitType.Group, Group.Group.Name, IsOnline);
            GroupEntry.Tag = Group.Group;
            GroupEntry.CheckChanged += new DeviceEntry.DeviceEntry_CheckChanged(DeviceEntry_CheckChanged);
            m_DevicesPanel.Children.Add(GroupEntry);

            if (Group.SubGroups != null)
            {
                Group.SubGroups.Sort(CompareDeviceGroup);
                foreach(DeviceGroup SubGroup in Group.SubGroups)
                {
                    DisplayGroup(SubGroup);
                }
            }

            if (Group.Devices != null)
            {
                Group.Devices.Sort(CompareIonAPIUnit);
                foreach (IonAPIUnit Device in Group.Devices)
                {
                    bool IsDeviceOnline = Device.DiscoveryState == UnitDiscoveryState.Online || Device.DiscoveryState == UnitDiscoveryState.Unresponsive;
                    DeviceEntry DevEntry = new DeviceEntry(Device.Type == UnitType.Group, Device.Name, IsDeviceOnline);
                    DevEntry.Tag = Device;
                    DevEntry.CheckChanged += new DeviceEntry.DeviceEntry_CheckChanged(DeviceEntry_CheckChanged);
                    m_DevicesPanel.Children.Add(DevEntry);
                }
            }
        }

        void UnitManagement_QueryAllUnitsHandler(IonAPIResult result)
        {
            IonAPIResult_QueryAllUnits QueryResult = result as IonAPIResult_QueryAllUnits;
            if (QueryResult != null)
            {
                // The list is cleared again here so that it shows only this result, even if rows
                // were added after RefreshDevices cleared it.
                IonAPIUnit[] Units = QueryResult.UnitList();
                lock (m_DevicesPanel.Children)
                {
                    m_DevicesPanel.Children.Clear();
                    if (Units != null)
                    {
                        Dictionary<uint, DeviceGroup> UnitMap = ParseUnits(Units);
                        // Display starts at id 0, so only units reachable from it through parent
                        // links appear.
                        DisplayGroup(UnitMap[0]);
                    }
                }
            }
            // Detaches on every result, whatever its type, so each subscription serves a single
            // query.
            UIController.GetInstance().UnitManagement.QueryAllUnitsHandler -= new IonAPIDispatcher_ResultHandler(UnitManagement_QueryAllUnitsHandler);
        }

        /// <summary>
        /// Follows the same per-request subscribe and call pattern as RefreshDevices and
        /// DeleteDevices.
        /// </summary>
        private void UpdateDevices(Dictionary<string, Dictionary<string, string>> ModificationList)
        {
            UIController.GetInstance().UnitManagement.UpdateUnitsHandler += new IonAPIDispatcher_ResultHandler(UnitManagement_UpdateUnitsHandler);
            UIController.GetInstance().UnitManagement.UpdateUnits(ModificationList);
        }

        void UnitManagement_UpdateUnitsHandler(IonAPIResult result)
        {
            if (result != null)
            {
                if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED
                    && result.ResultStatus == ION_API_RESULT_STATUS.OK)
                {
                    if (m_CurrentlySelected != null)
                    {
                        // On success the cached unit takes the saved values, so the next Set
                        // compares against them. The password is replaced with "******" in both
                        // the cache and the panel, so it matches and is not sent again unless the
                        // user edits it.
                        IonAPIUnit CurrentlySelected = m_CurrentlySelected.Tag as IonAPIUnit;
                        CurrentlySelected.Name = m_DeviceCfgControl.DisplayName;
                        CurrentlySelected.IpAddress = m_DeviceCfgControl.IpAddr;
                        CurrentlySelected.IonAPIPort = m_DeviceCfgControl.Port;
                        CurrentlySelected.IonAPIPortSecure = m_DeviceCfgControl.SecurePort;
                        CurrentlySelected.IonAPIUsername = m_DeviceCfgControl.Username;
                        CurrentlySelected.IonAPIPassword = "******";
                        m_DeviceCfgControl.Password = "******";
                        m_DeviceCfgControl.Apply();

                        // Update the entry from the list itself
                        m_CurrentlySelected.UpdateName(CurrentlySelected.Name);
                    }
                }
                else
                {
                    // Any result that did not complete with OK puts the panel into its error
                    // state.
                    m_DeviceCfgControl.Error();
                }
            }
            // Detaches even when the result is null.
            UIController.GetInstance().UnitManagement.UpdateUnitsHandler -= new IonAPIDispatcher_ResultHandler(UnitManagement_UpdateUnitsHandler);
        }

        private void DeleteDevices(List<string> DeletionList)
        {
            UIController.GetInstance().UnitManagement.RemoveUnitsHandler += new IonAPIDispatcher_ResultHandler(UnitManagement_RemoveUnitsHandler);
            UIController.GetInstance().UnitManagement.RemoveUnits(DeletionList);
        }

        void UnitManagement_RemoveUnitsHandler(IonAPIResult result)
        {
            if (result != null
                && result.CallStatus == ION_API_CALL_STATUS.COMPLETED
                && result.ResultStatus == ION_API_RESULT_STATUS.OK
                && m_CurrentlySelected != null)
            {
                // Only the selected row is removed; rows for a deleted group's children remain
                // until the next refresh.
                m_DevicesPanel.Children.Remove(m_CurrentlySelected);
                m_DeviceCfgControl.Clean();
                m_CurrentlySelected = null;
            }
            UIController.GetInstance().UnitManagement.RemoveUnitsHandler -= new IonAPIDispatcher_ResultHandler(UnitManagement_RemoveUnitsHandler);
        }

        /// <summary>
        /// Reads the discovery port and protocol from the parameter list; the next Scan click uses
        /// whatever was read.
        /// </summary>
        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist Result = result as IonAPIResult_Paramlist;
            if (Result != null)
            {
                IonAPIAttribute PortAttribute = Result.Attribute("unitmanagement.discoveryport");
                if (PortAttribute != null)
                {
                    m_DiscoveryPort = Convert.ToInt32(PortAttribute.Value);
                }
                PortAttribute = Result.Attribute("unitmanagement.discoveryprotocol");
                if (PortAttribute != null)
                {
                    m_DiscoveryProtocol = PortAttribute.Value;
                }
            }
        }

        /// <summary>
        /// Each event is handled inside its own try, so an event that fails does not stop the ones
        /// after it.
        /// </summary>
        void System_EventsReceived(EventPart_Info[] eventList)
        {
            if (eventList != null)
            {
                foreach (EventPart_Info Event in eventList)
                {
                    try
                    {
                        if (Event.Type == "unitadded"
                            || Event.Type == "unitupdated"
                            || Event.Type == "unitremoved")
                        {
                            m_lblRefresh.Visibility = Visibility.Visible;
                        }
                        if (Event.Type == "unitfound"
                            || Event.Type == "unitunresponsive"
                            || Event.Type == "unitlost")
                        {
                            // "unitfound" and "unitunresponsive" both mean online; "unitlost"
                            // means offline.
                            bool IsOnline = (Event.Type == "unitfound" || Event.Type == "unitunresponsive" ? true : false);
                            try
                            {
                                // The unit id comes from the id attribute of the first "unit"
                                // element in the event body. A missing element or a non-numeric id
                                // throws, and the inner catch skips that event.
                                uint UnitId = UInt32.Parse((string)(new List<XElement>(Event.Value.Descendants("unit")))[0].Attribute("id"));
                                lock(m_DevicesPanel.Children)
                                {
                                    foreach(DeviceEntry Entry in m_DevicesPanel.Children)
                                    {
                                        IonAPIUnit EntryUnit = Entry.Tag as IonAPIUnit;
                                        // Every row with a matching id is updated, and the panel
                                        // too when that row is selected.
                                        if (EntryUnit.Id == UnitId)
                                        {
                                            Entry.Online = IsOnline;
                                            // The cached state becomes Online even for an
                                            // unresponsive unit, because only the online flag is
                                            // carried forward.
                                            EntryUnit.DiscoveryState = (IsOnline == true ? UnitDiscoveryState.Online : UnitDiscoveryState.Offline);
                                            EntryUnit.DiscoveryStateLastChanged = DateTime.Now;
                                            if (m_CurrentlySelected == Entry)
                                            {
                                                m_DeviceCfgControl.DiscoveryState = (IsOnline == true ? UnitDiscoveryState.Online : UnitDiscoveryState.Offline);
                                                m_DeviceCfgControl.DiscoveryLastUpdated = DateTime.Now;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (System.Exception) { };
                        }
                    }
                    catch (System.Exception) { }
                }
            }
        }
    }
}
