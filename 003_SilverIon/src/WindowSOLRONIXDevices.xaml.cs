/*
 * Keeps an alphabetically sorted, observable list of units and a selected unit, which the view
 * binds through a DevicesContext. Every list change is driven by notifications from the
 * UIController singleton that the constructor subscribes to. A discovery reporting an "Ion Server"
 * product category marks the host as a server, and a later login then requests all units. Each
 * full unit list replaces the collection and asks for every unit's status, and status replies set
 * the unit's Faulty flag. Pushed events re-query single units or statuses, or remove units.
 * Discovery port and protocol come from configuration and are passed to the scan popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using SilverIon.Resources;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;

namespace SilverIon
{
    public partial class WindowSOLRONIXDevices : UserControl
    {
        /// <summary>
        /// Becomes the DataContext in the constructor; its Devices collection also serves as the
        /// lock object in the handlers below.
        /// </summary>
        private DevicesContext m_DeviceContext = new DevicesContext();

        /// <summary>
        /// Set only by OnDiscovered and never cleared here, so a login loads the full unit list
        /// only if a matching discovery happened before it.
        /// </summary>
        private bool m_IsServer = false;
        /// <summary>
        /// Defaults used by the scan popup until configuration parameters supply other values.
        /// </summary>
        private int m_DiscoveryPort = 80;
        private string m_DiscoveryProtocol = "http";

        public WindowSOLRONIXDevices()
        {
            InitializeComponent();

            m_lblWindowTitle.WindowTitle = Strings.CFG_SECTION_DEVICES;

            m_lblWindowHint.Text = Strings.DEVICES_HEADER;
            m_btnScan.Content = Strings.DEVICES_SCAN;
            m_tabDetails.Header = Strings.DEVICES_DEVICEDETAILS;
            m_tabMaintenance.Header = Strings.DEVICES_MAINTENANCE;
            m_tabStatus.Header = Strings.DEVICES_DEVICESTATUS;
            m_tabDownloads.Header = Strings.CFG_SECTION_SCHEDULED_DOWNLOADS;

            // The control only issues requests; every reply and pushed event reaches it through
            // these subscriptions.
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
            UIController.GetInstance().Security.UserLoggedIn += new UIController_UserLoggedIn_EventHandler(Security_UserLoggedIn);
            UIController.GetInstance().UnitManagement.QueryUnitHandler += new IonAPIDispatcher_ResultHandler(UnitManagement_QueryUnitHandler);
            UIController.GetInstance().UnitManagement.QueryAllUnitsHandler += new IonAPIDispatcher_ResultHandler(UnitManagement_QueryAllUnitsHandler);
            UIController.GetInstance().System.OnDiscovered += new DiscoverHandler(OnDiscovered);
            UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
            UIController.GetInstance().DeviceMaintenance.QueryDeviceStatusHandler += new IonAPIDispatcher_QueryDeviceStatusResultHandler(DeviceMaintenance_QueryDeviceStatusHandler);

            // Goes through the setter so that PropertyChanged fires and bound details start empty.
            m_DeviceContext.SelectedDevice = null;
            this.DataContext = m_DeviceContext;
        }

        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramResult = result as IonAPIResult_Paramlist;
            if (paramResult != null)
            {
                IonAPIAttribute output = paramResult.Attribute("unitmanagement.discoveryport");
                if (output != null)
                {
                    // Convert.ToInt32 throws on a non-numeric value, which nothing here catches;
                    // "8080" becomes 8080.
                    m_DiscoveryPort = Convert.ToInt32(output.Value);
                }

                output = paramResult.Attribute("unitmanagement.discoveryprotocol");
                if (output != null)
                {
                    m_DiscoveryProtocol = output.Value;
                }
            }
        }

        private void OnDiscovered()
        {
            String productCategory = IonAPIConfiguration.GetDiscoveryInfo("productcategory");
            // A culture-aware, case-sensitive comparison, so any other category, including null,
            // leaves the flag unchanged.
            if (String.Compare(productCategory, "Ion Server") == 0)
            {
                m_IsServer = true;
            }
        }

        void Security_UserLoggedIn(System.Security.Principal.IPrincipal user)
        {
            m_DeviceContext.SelectedDevice = null;

            // The scan button is shown only to Superuser or Administrator roles.
            if( user.IsInRole(IonAPIConstants.SECURITY_ROLE.Superuser.ToString()) || user.IsInRole(IonAPIConstants.SECURITY_ROLE.Administrator.ToString()) )
            {
                m_btnScan.Visibility = Visibility.Visible;
            }
            else 
            {
                m_btnScan.Visibility = Visibility.Collapsed;
            }

            if( m_IsServer )
            {
                UIController.GetInstance().UnitManagement.QueryAllUnits(false);
            }
        }

        void UnitManagement_QueryUnitHandler(IonAPIResult result)
        {
            IonAPIResult_QueryUnit unitResult = result as IonAPIResult_QueryUnit;
            if (unitResult != null)
            {
                IonAPIUnit unit = unitResult.Unit();

                // Use a lock to be thread safe...
                lock (m_DeviceContext.Devices)
                { 
                    // Look to see if we already have this unit in the list...

                    bool found = false;

                    foreach (IonAPIUnit existingDevice in m_DeviceContext.Devices)
                    {
                        // Faulty is set only from status replies, so it is carried onto the fresh
                        // unit object before that object replaces the old entry.
                        if( existingDevice.Id == unit.Id )
                        {
                            unit.Faulty = existingDevice.Faulty;
                            // Replacing by index raises a Replace notification, and the break
                            // right after keeps the enumerator from moving on over a changed
                            // collection.
                            m_DeviceContext.Devices[m_DeviceContext.Devices.IndexOf(existingDevice)] = unit;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // OK, assume its a new device, so lets sort it into the list...
                        foreach (IonAPIUnit existingDevice in m_DeviceContext.Devices)
                        {
                            // Inserts before the first existing name that sorts after the new one,
                            // e.g. Alpha, Delta plus Charlie gives index 1; equal names stay ahead
                            // of the new unit.
                            if (String.Compare(existingDevice.Name, unit.Name) > 0)
                            {
                                int index = m_DeviceContext.Devices.IndexOf(existingDevice);
                                m_DeviceContext.Devices.Insert(index, unit);
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            // Reached for an empty list or when no existing name sorts after the
                            // new one, so the unit goes last.
                            m_DeviceContext.Devices.Add(unit);
                        }
                    }
                }

                // The selection is repointed to the new instance so that bound details show the
                // refreshed unit.
                if( m_DeviceContext.SelectedDevice != null && m_DeviceContext.SelectedDevice.Id == unit.Id ) 
                {
                    m_DeviceContext.SelectedDevice = unit;
                }
            }
        }

        void UnitManagement_QueryAllUnitsHandler(IonAPIResult result)
        {
            IonAPIResult_QueryAllUnits unitsResult = result as IonAPIResult_QueryAllUnits;
            if (unitsResult != null)
            { 
                IonAPIUnit [] unitList = unitsResult.UnitList();

                // Use a lock to be thread safe...
                lock (m_DeviceContext.Devices)
                {
                    // The whole list is rebuilt in name order. Each added unit triggers a status
                    // request, and the replies arrive later in
                    // DeviceMaintenance_QueryDeviceStatusHandler.
                    m_DeviceContext.Devices.Clear();

                    foreach (IonAPIUnit device in unitList.OrderBy(x => x.Name))
                    {
                        this.m_DeviceContext.Devices.Add(device);
                        UIController.GetInstance().DeviceMaintenance.QueryDeviceStatus(device.Id);
                    }
                }
            }
        }

        void DeviceMaintenance_QueryDeviceStatusHandler(IonAPIResult_QueryDeviceStatus result)
        {
            // Only completed calls with an OK result change any fault flags.
            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED &&
                result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                foreach (IonAPIUnit existingDevice in m_DeviceContext.Devices)
                {
                    ulong existingDeviceId = existingDevice.Id;
                    ulong updatedDeviceId = (ulong)result.OperationalStatus.DeviceId;
                    DateTime operationalstatusTime = result.OperationalStatus.Timestamp;
                    // A status whose timestamp is still DateTime.MinValue leaves the unit
                    // unchanged. Ids are compared after casting both to long.
                    if ((long)existingDeviceId == (long)updatedDeviceId &&
                        operationalstatusTime > DateTime.MinValue)
                    {
                        bool faulty = false;
                        // Any one true flag or camera fault makes the unit faulty. For example,
                        // four false flags and one camera with Fault true give true.
                        faulty |= (result.OperationalStatus.SystemFault == true) ? true : false;
                        faulty |= (result.OperationalStatus.GpsFault == true) ? true : false;
                        faulty |= (result.OperationalStatus.StorageFault == true) ? true : false;
                        faulty |= (result.OperationalStatus.RecordingFault == true) ? true : false;

                        foreach (CameraStatus camera in result.OperationalStatus.CameraFault)
                        {
                            faulty |= camera.Fault;
                        }

                        // Update unit...
                        existingDevice.Faulty = faulty;
                        // Notify UI by setting device using a new instance
                        m_DeviceContext.Devices[m_DeviceContext.Devices.IndexOf(existingDevice)] = new IonAPIUnit(existingDevice);
                        // The entry has just been replaced by index, so enumeration must stop
                        // here.
                        break;
                    }
                }
            }
        }

        private void System_EventsReceived(EventPart_Info[] eventList)
        {
            if (eventList != null)
            {
                foreach (EventPart_Info eventInfo in eventList)
                {
                    try
                    {
                        switch (eventInfo.Type)
                        {
                            // These event types only trigger a re-query of the unit. The reply
                            // then inserts or replaces the unit in
                            // UnitManagement_QueryUnitHandler.
                            case "unitadded":
                            case "unitupdated":
                            case "unitfound":
                            case "unitunresponsive":
                            case "unitlost":
                                {
                                    if (eventInfo.Value != null)
                                    {
                                        // The id is the first attribute of the "unit" element. If
                                        // the element is missing or the value is not numeric, an
                                        // exception skips this event, and the remaining events are
                                        // still handled.
                                        UInt32 unitID = Convert.ToUInt32(eventInfo.Value.Element("unit").FirstAttribute.Value);
                                        UIController.GetInstance().UnitManagement.QueryUnit(unitID);
                                    }
                                }
                                break;
                            case "unitremoved":
                                {
                                    if (eventInfo.Value != null)
                                    {
                                        // Removal drops the matching entry directly without a
                                        // query. The break follows Remove so the enumerator does
                                        // not continue over the changed collection.
                                        UInt32 unitID = Convert.ToUInt32(eventInfo.Value.Element("unit").FirstAttribute.Value);
                                        lock (m_DeviceContext.Devices)
                                        {
                                            foreach (IonAPIUnit existingDevice in m_DeviceContext.Devices)
                                            {
                                                if (existingDevice.Id == unitID)
                                                {
                                                    m_DeviceContext.Devices.Remove(existingDevice);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case "deviceoperationalstatusupdated":
                                {
                                    if (eventInfo.Value != null)
                                    {
                                        UInt32 deviceId = Convert.ToUInt32(eventInfo.Value.Element("device").FirstAttribute.Value);
                                        // The reply updates the unit's Faulty flag in
                                        // DeviceMaintenance_QueryDeviceStatusHandler.
                                        UIController.GetInstance().DeviceMaintenance.QueryDeviceStatus(deviceId);
                                    }
                                }
                                break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        #region Header

        private void OnDeviceSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The first newly selected item becomes the selection. A pure deselection has no added
            // items and clears it to null.
            m_DeviceContext.SelectedDevice = e.AddedItems.Count > 0 ? (IonAPIUnit)e.AddedItems[0] : null;
        }

        private void OnDiscoveryScanClick(object sender, RoutedEventArgs e)
        {
            ModalPopup popup = new ModalPopup();
            // Uses whatever protocol and port are held at click time, so configuration that
            // arrives later does not affect an open popup.
            popup.ShowModal(new DiscoveryScan(popup, m_DiscoveryProtocol, m_DiscoveryPort));
        }

        #endregion
    }

    /// <summary>
    /// Binding source for the control. Only SelectedDevice raises PropertyChanged here, while list
    /// changes are announced by the ObservableCollection itself.
    /// </summary>
    public class DevicesContext : INotifyPropertyChanged
    {
        private IonAPIUnit m_SelectedDevice;
        /// <summary>
        /// Created once and exposed without a setter, so the instance that the handlers lock on
        /// stays the same object.
        /// </summary>
        private ObservableCollection<IonAPIUnit> m_Devices = new ObservableCollection<IonAPIUnit>();

        public DevicesContext()
        {
        }

        public ObservableCollection<IonAPIUnit> Devices
        {
            get { return m_Devices; }
        }

        public IonAPIUnit SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
            set
            {
                this.m_SelectedDevice = value;
                // Raised on every assignment, even when the same unit or null is set again.
                this.NotifyPropertyChanged("SelectedDevice");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            // Skips raising when no listener is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
