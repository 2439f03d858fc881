/*
 * Lets a user view, add and remove maintenance periods for the IonAPIUnit bound as the
 * DataContext, working through a private DeviceMaintenanceContext set on LayoutRoot. A change of
 * device clears the list and asks DeviceMaintenance for periods from 90 days back onward. Query,
 * add and remove results arrive through three handlers subscribed in the constructor, and each
 * updates MaintenanceHistory. Times are local in the UI, converted to UTC when sent and back to
 * local when received. DeviceId -1 means no device, and the form controls are enabled only while a
 * unit is bound.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SilverIon
{
    public partial class WindowSOLRONIXDeviceMaintenance : UserControl
    {
        /// <summary>
        /// The query window starts this many days before the moment of the query and has no upper
        /// bound.
        /// </summary>
        private int c_RecentHistoryDays = 90;
        private int c_ReasonMaxLength = 256;
        private DeviceMaintenanceContext m_MaintenanceContext = new DeviceMaintenanceContext();

        public WindowSOLRONIXDeviceMaintenance()
        {
            InitializeComponent();

            m_lblNewMaintenance.Text = SilverIon.Resources.Strings.DEVICES_NEWMAINTENANCE;
            m_lblFrom.Text = SilverIon.Resources.Strings.FROM;
            m_lblTo.Text = SilverIon.Resources.Strings.TO;
            m_lblReason.Text = SilverIon.Resources.Strings.DEVICES_MAINTENANCE_REASON;
            m_btnSave.Content = SilverIon.Resources.Strings.BTN_SAVE;
            m_lblMaintenanceHistory.Text = SilverIon.Resources.Strings.DEVICES_MAINTENANCE_HISTORY;
            ((TextBlock)Resources["DeleteTooltip"]).Text = SilverIon.Resources.Strings.BTN_DELETE;

            m_txtReason.MaxLength = c_ReasonMaxLength;

            m_dateStart.IsEnabled = false;
            m_timeStart.IsEnabled = false;
            m_dateEnd.IsEnabled = false;
            m_timeEnd.IsEnabled = false;
            m_txtReason.IsEnabled = false;
            m_btnSave.IsEnabled = false;

            // -1 means no device. OnSaveNewMaintenanceClick requires DeviceId > 0, and any unit id
            // other than -1 differs from it, so the first bound unit always triggers a query.
            m_MaintenanceContext.DeviceId = -1;
            // Child bindings inherit LayoutRoot's DataContext. They therefore see the maintenance
            // context, not the unit that is set as this control's DataContext.
            LayoutRoot.DataContext = m_MaintenanceContext;

            this.DataContextChanged += OnDataContextChanged;
            UIController.GetInstance().DeviceMaintenance.QueryDeviceMaintenanceHandler +=
                new IonAPIDispatcher_QueryDeviceMaintenanceResultHandler(OnQueryDeviceMaintenanceHandler);
            UIController.GetInstance().DeviceMaintenance.AddDeviceMaintenanceHandler +=
                new IonAPIDispatcher_AddDeviceMaintenanceResultHandler(OnAddDeviceMaintenanceHandler);
            UIController.GetInstance().DeviceMaintenance.RemoveDeviceMaintenanceHandler +=
                new IonAPIDispatcher_RemoveDeviceMaintenanceResultHandler(OnRemoveDeviceMaintenanceHandler);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IonAPIUnit unit = this.DataContext as IonAPIUnit;

            if ( unit == null )
            {
                m_MaintenanceContext.DeviceId = -1;
                m_MaintenanceContext.MaintenanceHistory.Clear();

                m_dateStart.IsEnabled = false;
                m_timeStart.IsEnabled = false;
                m_dateEnd.IsEnabled = false;
                m_timeEnd.IsEnabled = false;
                m_txtReason.IsEnabled = false;
                m_btnSave.IsEnabled = false;
            }
            else
            {
                // Binding the same unit again keeps the current list and sends no new query, yet
                // the controls below are still re-enabled.
                if (m_MaintenanceContext.DeviceId != unit.Id)
                {
                    m_MaintenanceContext.DeviceId = unit.Id;
                    m_MaintenanceContext.MaintenanceHistory.Clear();

                    // new TimeSpan(90, 0, 0, 0) is 90 days. DateTime.MaxValue as the end leaves
                    // the range open, so future periods are included.
                    DateTime start = DateTime.Now.Subtract(new TimeSpan(c_RecentHistoryDays, 0, 0, 0));
                    DateTime end = DateTime.MaxValue;
                    UIController.GetInstance().DeviceMaintenance.QueryDeviceMaintenance(m_MaintenanceContext.DeviceId, start, end);
                }

                m_dateStart.IsEnabled = true;
                m_timeStart.IsEnabled = true;
                m_dateEnd.IsEnabled = true;
                m_timeEnd.IsEnabled = true;
                m_txtReason.IsEnabled = true;
                m_btnSave.IsEnabled = true;
            }
        }

        private void OnSaveNewMaintenanceClick(object sender, RoutedEventArgs e)
        {
            if ( m_MaintenanceContext.DeviceId > 0 )
            {
                // Save stays disabled until OnAddDeviceMaintenanceHandler runs, or until
                // OnDataContextChanged receives a unit.
                m_btnSave.IsEnabled = false;

                // Support entering in begin and end values reversed
                m_MaintenanceContext.NewMaintenance.Start = DateTime.SpecifyKind(m_MaintenanceContext.NewMaintenance.Start, DateTimeKind.Local);
                // SpecifyKind relabels both values as Local without shifting them. The
                // ToUniversalTime calls below then convert from local time, and the ToLocalTime
                // calls in OnAddDeviceMaintenanceHandler return the values unchanged instead of
                // treating them as UTC.
                m_MaintenanceContext.NewMaintenance.End = DateTime.SpecifyKind(m_MaintenanceContext.NewMaintenance.End, DateTimeKind.Local);
                // For example, a start of 14:00 and an end of 10:00 become 10:00 to 14:00. Equal
                // values are left as they are.
                if ( m_MaintenanceContext.NewMaintenance.Start > m_MaintenanceContext.NewMaintenance.End )
                {
                    DateTime backupTime = m_MaintenanceContext.NewMaintenance.Start;
                    m_MaintenanceContext.NewMaintenance.Start = m_MaintenanceContext.NewMaintenance.End;
                    m_MaintenanceContext.NewMaintenance.End = backupTime;
                }

                // Only the copies sent here are UTC. NewMaintenance keeps the local values, which
                // the add handler reads back.
                UIController.GetInstance().DeviceMaintenance.AddDeviceMaintenance(
                    m_MaintenanceContext.DeviceId,
                    m_MaintenanceContext.NewMaintenance.Start.ToUniversalTime(),
                    m_MaintenanceContext.NewMaintenance.End.ToUniversalTime(),
                    m_MaintenanceContext.NewMaintenance.Details);
            }
        }

        private void OnDeleteMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each delete image carries its MaintenanceEntry in Tag. The entry leaves the list
            // only when OnRemoveDeviceMaintenanceHandler reports success.
            MaintenanceEntry entry = (sender as Image).Tag as MaintenanceEntry;

            UIController.GetInstance().DeviceMaintenance.RemoveDeviceMaintenance(entry.UniqueId);
        }

        private void OnQueryDeviceMaintenanceHandler(IonAPIResult_QueryDeviceMaintenance result)
        {
            if ( (result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK) )
            {
                // Clearing first makes each successful result replace the list, so a repeated
                // result cannot duplicate entries.
                m_MaintenanceContext.MaintenanceHistory.Clear();

                foreach ( DeviceMaintenance deviceMaintenance in result.MaintenanceHistory )
                {
                    MaintenanceEntry entry = new MaintenanceEntry();
                    entry.UniqueId = deviceMaintenance.UniqueId;
                    entry.DeviceId = deviceMaintenance.DeviceId;
                    entry.Start = deviceMaintenance.Start.ToLocalTime();    // Convert from UTC to local time
                    entry.End = deviceMaintenance.End.ToLocalTime();
                    entry.Details = deviceMaintenance.Details;

                    // Each entry is inserted in front, reversing the order the results arrive in
                    m_MaintenanceContext.MaintenanceHistory.Insert(0, entry);
                }
            }
            else
            {
                // Any outcome other than COMPLETED with OK throws, and the list stays as it was.
                throw new Exception("Failed to get the recent maintenance history.");
            }
        }

        private void OnAddDeviceMaintenanceHandler(IonAPIResult_AddDeviceMaintenance result)
        {
            // Save is re-enabled before the status check, so it is usable again even when the add
            // fails and the exception below is thrown.
            m_btnSave.IsEnabled = true;
            if ((result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK))
            {
                // Only the first returned id is used. An empty array leaves the list unchanged.
                if ( result.UniqueIds.Length > 0 )
                {
                    MaintenanceEntry entry = new MaintenanceEntry();
                    entry.UniqueId = result.UniqueIds[0];
                    entry.DeviceId = m_MaintenanceContext.DeviceId;
                    // Because the click handler marked these values Local, ToLocalTime returns
                    // them unchanged here.
                    entry.Start = m_MaintenanceContext.NewMaintenance.Start.ToLocalTime();
                    entry.End = m_MaintenanceContext.NewMaintenance.End.ToLocalTime();
                    entry.Details = m_MaintenanceContext.NewMaintenance.Details;

                    // Insert into the first position since we know it is the newest
                    m_MaintenanceContext.MaintenanceHistory.Insert(0, entry);

                    // Make sure the list box has the new entry before selecting and scrolling to it
                    m_lstHistory.UpdateLayout();
                    m_lstHistory.SelectedItem = entry;
                    m_lstHistory.ScrollIntoView(entry);
                }
            }
            else
            {
                throw new Exception("Failed to add the new maintenance period.");
            }
        }

        private void OnRemoveDeviceMaintenanceHandler(IonAPIResult_RemoveDeviceMaintenance result)
        {
            if ((result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK))
            {
                foreach ( long uniqueMaintId in result.UniqueIds )
                {
                    // Match by id rather than by index so the removal does not depend on the list order
                    foreach ( MaintenanceEntry entry in m_MaintenanceContext.MaintenanceHistory )
                    {
                        if ( entry.UniqueId == uniqueMaintId )
                        {
                            // The break is needed because the foreach would throw
                            // InvalidOperationException on its next step once the collection has
                            // been modified. Only the first entry with a given id is removed, and
                            // ids not found are ignored.
                            m_MaintenanceContext.MaintenanceHistory.Remove(entry);
                            break;
                        }
                    }
                }
            }
            else
            {
                throw new Exception("Failed to remove the maintenance period.");
            }
        }
    }
}
