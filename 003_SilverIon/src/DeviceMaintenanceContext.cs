/*
 * Defines bindable models for a device's maintenance periods. MaintenanceEntry holds one period's
 * id, device id, start, end and details, and every setter raises PropertyChanged so bound controls
 * refresh. DeviceMaintenanceContext groups the current device id, an observable list of past
 * entries and one entry that serves as the form for a new period. The list and the new-entry
 * object are created once and exposed through getters only, so bindings to them stay attached
 * while their contents change.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using SilverIon.Resources;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SilverIon
{
    public class MaintenanceEntry : INotifyPropertyChanged
    {
        private long m_UniqueId = 0;
        public long UniqueId
        {
            get
            {
                return m_UniqueId;
            }
            set
            {
                m_UniqueId = value;
                NotifyPropertyChanged("UniqueId");
            }
        }

        private long m_DeviceId = 0;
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

        /// <summary>
        /// Start and End are both initialised from the clock when the entry is constructed, so a
        /// new form shows the current time for both ends.
        /// </summary>
        private DateTime m_Start = DateTime.Now;
        public DateTime Start
        {
            get
            {
                return m_Start;
            }
            set
            {
                m_Start = value;
                NotifyPropertyChanged("Start");
            }
        }

        private DateTime m_End = DateTime.Now;
        public DateTime End
        {
            get
            {
                return m_End;
            }
            set
            {
                m_End = value;
                NotifyPropertyChanged("End");
            }
        }

        private string m_Details = String.Empty;
        public string Details
        {
            get
            {
                return m_Details;
            }
            set
            {
                m_Details = value;
                NotifyPropertyChanged("Details");
            }
        }

        /// <summary>
        /// LabelFrom and LabelTo expose localized captions through the entry itself, so a binding
        /// whose source is an entry can show them next to the times.
        /// </summary>
        public string LabelFrom
        {
            get { return Strings.FROM; }
        }

        public string LabelTo
        {
            get { return Strings.TO; }
        }

        // Notify the UI of any changes
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null check matters because raising an event that has no subscribers would invoke a
        /// null delegate and throw NullReferenceException.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }

    public class DeviceMaintenanceContext : INotifyPropertyChanged
    {
        private long m_DeviceId = 0;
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

        private ObservableCollection<MaintenanceEntry> m_MaintenanceHistory = new ObservableCollection<MaintenanceEntry>();
        public ObservableCollection<MaintenanceEntry> MaintenanceHistory
        {
            get
            {
                return m_MaintenanceHistory;
            }
        }

        /// <summary>
        /// NewMaintenance is one reused instance, and nothing in this class resets it, so values
        /// typed for one save remain in it for the next.
        /// </summary>
        private MaintenanceEntry m_NewMaintenance = new MaintenanceEntry();
        public MaintenanceEntry NewMaintenance
        {
            get
            {
                return m_NewMaintenance;
            }
        }

        #region notification stuff

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs( info ));
            }
        }

        #endregion
    }
}
