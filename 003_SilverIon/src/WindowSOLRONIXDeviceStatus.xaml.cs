/*
 * Shows the operational status of one device inside a user control. The layout root is bound to a
 * private OperationalStatus, while the control's own DataContext carries the IonAPIUnit being
 * shown. When that unit's Id differs from the stored one, the Id is recorded and a status query is
 * sent through the device-maintenance dispatcher. The result handler copies fields into the status
 * object only when the result's device Id matches, which updates the bindings. The refresh button
 * forces an update on the device, and its completion handler queries again one second later.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Threading;
using System.Collections.ObjectModel;

namespace SilverIon
{
    //
    // Camera Status class bound to the camera status list.
    //
    public class CameraStatus
    {
        /// <summary>
        /// Plain auto-properties with no change notification. Changing Name or Fault on an item
        /// already in a bound collection does not update the view; only adding, removing or
        /// replacing items does.
        /// </summary>
        public string   Name { get; set; }
        public bool     Fault { get; set; }
    }

    //
    // Operational status class bound to the control and text fields.
    //
    public class OperationalStatus : INotifyPropertyChanged
    {
        /// <summary>
        /// Zero until a unit is assigned. OnDataContextChanged compares against this to decide
        /// whether to query, and results carrying any other Id are dropped.
        /// </summary>
        private long        m_DeviceId = 0;
        /// <summary>
        /// DateTime.MinValue marks that no timestamp has been received, and TimestampString turns
        /// it into an empty string.
        /// </summary>
        private DateTime    m_Timestamp = DateTime.MinValue;
        private string      m_Position = string.Empty;
        /// <summary>
        /// The fault flags start as null, so before a result is copied in they are neither true nor
        /// false.
        /// </summary>
        private bool?       m_SystemFault = null;
        private bool?       m_GpsFault = null;
        private bool?       m_StorageFault = null;
        private bool?       m_RecordingFault = null;
        private ObservableCollection<CameraStatus> m_CameraFault = new ObservableCollection<CameraStatus>();

        public long DeviceId
        {
            get
            {
                return m_DeviceId;
            }
            set
            {
                m_DeviceId = value;
                NotifyPropertyChanged("DeviceId");
            }
        }
        public DateTime Timestamp
        {
            get
            {
                return m_Timestamp;
            }
            set
            {
                m_Timestamp = value;
                NotifyPropertyChanged("Timestamp");
                // TimestampString has no setter of its own, so its notification is raised here;
                // without it, a field bound to the text would keep showing the old time.
                NotifyPropertyChanged("TimestampString");
            }
        }
        public string TimestampString
        {
            get
            {
                // Any real timestamp is formatted with the current culture; the MinValue
                // placeholder gives an empty field instead of a year-one date.
                if (m_Timestamp > DateTime.MinValue)
                {
                    return m_Timestamp.ToString();
                }

                return string.Empty;
            }
        }
        public string Position
        {
            get
            {
                return m_Position;
            }
            set
            {
                m_Position = value;
                NotifyPropertyChanged("Position");
            }
        }
        public bool? SystemFault
        {
            get
            {
                return m_SystemFault;
            }
            set
            {
                m_SystemFault = value;
                NotifyPropertyChanged("SystemFault");
            }
        }
        public bool? GpsFault
        {
            get
            {
                return m_GpsFault;
            }
            set
            {
                m_GpsFault = value;
                NotifyPropertyChanged("GpsFault");
            }
        }
        public bool? StorageFault
        {
            get
            {
                return m_StorageFault;
            }
            set
            {
                m_StorageFault = value;
                NotifyPropertyChanged("StorageFault");
            }
        }
        public bool? RecordingFault
        {
            get
            {
                return m_RecordingFault;
            }
            set
            {
                m_RecordingFault = value;
                NotifyPropertyChanged("RecordingFault");
            }
        }
        public ObservableCollection<CameraStatus> CameraFault
        {
            get
            {
                return m_CameraFault;
            }
            set
            {
                // The property replaces the whole collection reference, and the notification makes
                // bindings switch to the new list.
                m_CameraFault = value;
                NotifyPropertyChanged("CameraFault");
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }

    //
    // Device Maintenance Status View
    //
    public partial class WindowSOLRONIXDeviceStatus : UserControl
    {
        /// <summary>
        /// One instance lives as long as the control. Each new unit reuses it by overwriting its
        /// fields.
        /// </summary>
        private OperationalStatus m_StatusContext = new OperationalStatus();

        //
        // Constructor
        public WindowSOLRONIXDeviceStatus()
        {
            this.InitializeComponent();

            m_lblTimestamp.Text = SilverIon.Resources.Strings.DEVICES_STATUS_TIMESTAMP;
            m_lblPosition.Text = SilverIon.Resources.Strings.DEVICES_STATUS_POSITION;
            m_lblSystemFault.Text = SilverIon.Resources.Strings.DEVICES_STATUS_SYSTEMFAULT;
            m_lblGpsFault.Text = SilverIon.Resources.Strings.DEVICES_STATUS_GPSFAULT;
            m_lblStorageFault.Text = SilverIon.Resources.Strings.DEVICES_STATUS_STORAGEFAULT;
            m_lblRecordingFault.Text = SilverIon.Resources.Strings.DEVICES_STATUS_RECORDINGFAULT;
            m_lblCameraName.Text = SilverIon.Resources.Strings.DEVICES_STATUS_CAMERANAME;
            m_lblFault.Text = SilverIon.Resources.Strings.DEVICES_STATUS_FAULT;
            m_btnRefresh.Content = SilverIon.Resources.Strings.EXTERNALDEVICE_REFRESH;

            // Setting LayoutRoot's DataContext explicitly stops the unit from flowing down to the
            // children, so the bindings inside resolve against the status object.
            LayoutRoot.DataContext = m_StatusContext;
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
            // These subscribe to the shared dispatcher, so each instance of this control receives
            // every status result it raises. That is why the query handler checks the DeviceId.
            UIController.GetInstance().DeviceMaintenance.QueryDeviceStatusHandler += new IonAPIDispatcher_QueryDeviceStatusResultHandler(OnQueryDeviceStatusHandler);
            UIController.GetInstance().DeviceMaintenance.ForceUpdateDeviceStatusHandler += new IonAPIDispatcher_ForceUpdateDeviceStatusResultHandler(DeviceMaintenance_ForceUpdateDeviceStatusHandler);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IonAPIUnit unit = this.DataContext as IonAPIUnit;
            if (unit != null)
            {
                // Only a change of Id triggers a query. For example, if unit 42 is assigned twice
                // in a row, one query is sent, and the second assignment only updates the button
                // state.
                if (m_StatusContext.DeviceId != unit.Id)
                {
                    m_StatusContext.DeviceId = unit.Id;
                    UIController.GetInstance().DeviceMaintenance.QueryDeviceStatus(m_StatusContext.DeviceId);
                }

                // Refresh is enabled for any discovery state except Offline. A DataContext that is
                // null or not an IonAPIUnit disables it.
                m_btnRefresh.IsEnabled = unit.DiscoveryState != UnitDiscoveryState.Offline;
            }
            else
            {
                m_btnRefresh.IsEnabled = false;
            }
        }

        private void m_btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            IonAPIUnit unit = this.DataContext as IonAPIUnit;
            if (unit != null)
            {
                UIController.GetInstance().DeviceMaintenance.ForceUpdateDeviceStatus(unit.Id);
            }            
        }

        private void OnQueryDeviceStatusHandler(IonAPIResult_QueryDeviceStatus result)
        {
            // Any result that is not both COMPLETED and OK throws, whichever device it was for.
            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                // A late reply for a previously shown unit has a different Id, so it cannot
                // overwrite the unit now on screen.
                if (m_StatusContext.DeviceId == result.OperationalStatus.DeviceId)
                {
                    m_StatusContext.Timestamp = result.OperationalStatus.Timestamp;                    
                    m_StatusContext.Position = result.OperationalStatus.Position;
                    m_StatusContext.SystemFault = result.OperationalStatus.SystemFault;
                    m_StatusContext.GpsFault = result.OperationalStatus.GpsFault;
                    m_StatusContext.StorageFault = result.OperationalStatus.StorageFault;
                    m_StatusContext.RecordingFault = result.OperationalStatus.RecordingFault;
                    // The result's collection is taken by reference and replaces the current one.
                    m_StatusContext.CameraFault = result.OperationalStatus.CameraFault;
                }
            }
            else
            {
                throw new Exception("Failed to get the device status.");
            }
        }

        /// <summary>
        /// The result is not examined: a re-query is scheduled after every forced-update
        /// completion.
        /// </summary>
        private void DeviceMaintenance_ForceUpdateDeviceStatusHandler(IonAPIResult result)
        {
            // Waits one second after a forced update before re-querying, on a timer so that the
            // UI thread is not held for that time.
            DispatcherTimer delay = new DispatcherTimer();
            delay.Interval = TimeSpan.FromSeconds(1);
            // Stopping on the first tick makes the timer fire only once. The unit is read at tick
            // time, so if the DataContext changed during the delay, the newer unit is queried.
            delay.Tick += (sender, e) =>
            {
                delay.Stop();
                IonAPIUnit unit = this.DataContext as IonAPIUnit;
                if (unit != null)
                {
                    UIController.GetInstance().DeviceMaintenance.QueryDeviceStatus(unit.Id);
                }
            };
            delay.Start();
        }
    }
}
