using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Controls;
using SilverIon;


namespace SilverIon
{
	/// <summary>
	/// Bridges the IonAPIController's DeviceSOLRONIX results to UI subscribers. Each request marks the
	/// UI busy and each result clears it, so every request must produce exactly one result event or
	/// the busy state stays set.
	/// </summary>
	public class UIController_DeviceSOLRONIX
	{
		/// <summary>
		/// Shared API controller; this class only subscribes to its DeviceSOLRONIX events and never
		/// creates or disposes it.
		/// </summary>
		IonAPIController m_IonApi;

		public UIController_DeviceSOLRONIX(IonAPIController apiController)
		{
			// Construction does not subscribe; results are only forwarded between Start and Stop.
			m_IonApi = apiController;      
		}	

		/// <summary>
		/// Must be paired with Stop. Calling Start twice attaches each handler twice, so results
		/// would be forwarded twice and busy cleared twice.
		/// </summary>
		public void Start()
		{
		//Subscribe to the API results events
			m_IonApi.DeviceSOLRONIX.QueryDeviceMaintenanceResult += new IonAPIDispatcher_QueryDeviceMaintenanceResultHandler(DeviceSOLRONIX_QueryDeviceMaintenanceResult);
			// Each subscription here has a matching removal in Stop; add or remove both together.
			m_IonApi.DeviceSOLRONIX.AddDeviceMaintenanceResult += new IonAPIDispatcher_AddDeviceMaintenanceResultHandler( DeviceSOLRONIX_AddDeviceMaintenanceResult);
			m_IonApi.DeviceSOLRONIX.RemoveDeviceMaintenanceResult += new IonAPIDispatcher_RemoveDeviceMaintenanceResultHandler(DeviceSOLRONIX_RemoveDeviceMaintenanceResult);
			m_IonApi.DeviceSOLRONIX.QueryDeviceStatusResult += new IonAPIDispatcher_QueryDeviceStatusResultHandler(DeviceSOLRONIX_QueryDeviceStatusResult);
			m_IonApi.DeviceSOLRONIX.ForceUpdateDeviceStatusResult += new IonAPIDispatcher_ForceUpdateDeviceStatusResultHandler(DeviceSOLRONIX_ForceUpdateDeviceStatusResult);
			m_IonApi.DeviceSOLRONIX.QueryScheduledDownloadResult += new IonAPIDispatcher_QueryScheduledDownloadResultHandler(DeviceSOLRONIX_QueryScheduledDownloadResult);
			m_IonApi.DeviceSOLRONIX.AddScheduledDownloadResult += new IonAPIDispatcher_AddScheduledDownloadResultHandler(DeviceSOLRONIX_AddScheduledDownloadResult);
			m_IonApi.DeviceSOLRONIX.UpdateScheduledDownloadResult += new IonAPIDispatcher_UpdateScheduledDownloadResultHandler(DeviceSOLRONIX_UpdateScheduledDownloadResult);
			m_IonApi.DeviceSOLRONIX.RemoveScheduledDownloadResult += new IonAPIDispatcher_RemoveScheduledDownloadResultHandler(DeviceSOLRONIX_RemoveScheduledDownloadResult);
			m_IonApi.DeviceSOLRONIX.QueryUnitVideoInputResult += new IonAPIDispatcher_QueryUnitVideoInputResultHandler(DeviceSOLRONIX_QueryUnitVideoInputResult);
		}

		/// <summary>
		/// Removal works with new delegate instances because delegate equality compares target and
		/// method, so these match the ones added in Start.
		/// </summary>
		public void Stop()
		{
        //Unsubscribe from the API results events
			m_IonApi.DeviceSOLRONIX.QueryDeviceMaintenanceResult -= new IonAPIDispatcher_QueryDeviceMaintenanceResultHandler(DeviceSOLRONIX_QueryDeviceMaintenanceResult);
			// Keep this list in the same set as Start; a missing line leaves this object reachable
			// from the API controller and still raising events.
			m_IonApi.DeviceSOLRONIX.AddDeviceMaintenanceResult -= new IonAPIDispatcher_AddDeviceMaintenanceResultHandler( DeviceSOLRONIX_AddDeviceMaintenanceResult);
			m_IonApi.DeviceSOLRONIX.RemoveDeviceMaintenanceResult -= new IonAPIDispatcher_RemoveDeviceMaintenanceResultHandler(DeviceSOLRONIX_RemoveDeviceMaintenanceResult);
			m_IonApi.DeviceSOLRONIX.QueryDeviceStatusResult -= new IonAPIDispatcher_QueryDeviceStatusResultHandler(DeviceSOLRONIX_QueryDeviceStatusResult);
			m_IonApi.DeviceSOLRONIX.ForceUpdateDeviceStatusResult -= new IonAPIDispatcher_ForceUpdateDeviceStatusResultHandler(DeviceSOLRONIX_ForceUpdateDeviceStatusResult);
			m_IonApi.DeviceSOLRONIX.QueryScheduledDownloadResult -= new IonAPIDispatcher_QueryScheduledDownloadResultHandler(DeviceSOLRONIX_QueryScheduledDownloadResult);
			m_IonApi.DeviceSOLRONIX.AddScheduledDownloadResult -= new IonAPIDispatcher_AddScheduledDownloadResultHandler(DeviceSOLRONIX_AddScheduledDownloadResult);
			m_IonApi.DeviceSOLRONIX.UpdateScheduledDownloadResult -= new IonAPIDispatcher_UpdateScheduledDownloadResultHandler(DeviceSOLRONIX_UpdateScheduledDownloadResult);
			m_IonApi.DeviceSOLRONIX.RemoveScheduledDownloadResult -= new IonAPIDispatcher_RemoveScheduledDownloadResultHandler(DeviceSOLRONIX_RemoveScheduledDownloadResult);
			m_IonApi.DeviceSOLRONIX.QueryUnitVideoInputResult -= new IonAPIDispatcher_QueryUnitVideoInputResultHandler(DeviceSOLRONIX_QueryUnitVideoInputResult);
		}

    /// <summary>
    /// Queries maintenance times for a give device deviceId
    /// </summary>
    /// <param name="deviceId">The id to use as a filter</param>
    /// <param name="start">The start of the period to filter by</param>
    /// <param name="end">The end of the period to filter by</param>
		public void QueryDeviceMaintenance(long deviceId, DateTime start, DateTime end)
		{
			//Notify the UI that we're going busy
			UIController.GetInstance().NotifyBusyState(true);

			//Dispatch the command
			m_IonApi.DeviceSOLRONIX.QueryDeviceMaintenance(deviceId, start, end);
		}

    /// <summary>
    /// Add a device maintenance entry
    /// </summary>
    /// <param name="deviceId">The deviceId</param>
    /// <param name="start">Start time of maintenance</param>
    /// <param name="end">End time of maintenance</param>
    /// <param name="details">Details describing the maintenance</param>
		public void AddDeviceMaintenance(long deviceId, DateTime start, DateTime end, string details)
		{
			//Notify the UI that we're going busy
			UIController.GetInstance().NotifyBusyState(true);

			//Dispatch the command
			m_IonApi.DeviceSOLRONIX.AddDeviceMaintenance(deviceId, start, end, details);
		}

    /// <summary>
    /// Remove a device maintenance entry
    /// </summary>
    /// <param name="uniqueId">The device's unique id</param>
		public void RemoveDeviceMaintenance(long uniqueId)
		{
			//Notify the UI that we're going busy
			UIController.GetInstance().NotifyBusyState(true);

			//Dispatch the command
			m_IonApi.DeviceSOLRONIX.RemoveDeviceMaintenance(uniqueId);
		}

    /// <summary>
    /// Queries device status for a certain device
    /// </summary>
    /// <param name="deviceId">The device id</param>
		public void QueryDeviceStatus(long deviceId)
		{
			//Notify the UI that we're going busy
			UIController.GetInstance().NotifyBusyState(true);

			//Dispatch the command
			m_IonApi.DeviceSOLRONIX.QueryDeviceStatus(deviceId);
		}

    /// <summary>
    /// Fetch the latest status
    /// </summary>
    /// <param name="deviceId">The device id</param>
		public void ForceUpdateDeviceStatus(long deviceId)
		{
			//Notify the UI that we're going busy
			UIController.GetInstance().NotifyBusyState(true);

			//Dispatch the command
			m_IonApi.DeviceSOLRONIX.ForceUpdateDeviceStatus(deviceId);
		}

    /// <summary>
    /// Queries a list of the scheduled downloads for the given device
    /// </summary>
    /// <param name="deviceId">The device id</param>
		public void QueryScheduledDownload(long deviceId)
		{
			//Notify the UI that we're going busy
			UIController.GetInstance().NotifyBusyState(true);

			//Dispatch the command
			m_IonApi.DeviceSOLRONIX.QueryScheduledDownload(deviceId);
		}

    /// <summary>
    /// Add a scheduled download
    /// </summary>
    /// <param name="deviceId">The device id</param>
    /// <param name="start">The start of the period to filter by</param>
    /// <param name="end">The end of the period to filter by</param>
    /// <param name="description">A short decription of the download event</param>
    /// <param name="highPriority">Set to true if this is a high priority</param>
    /// <param name="videoInputs">The key value collection of VideoInput ids (key) and the video input names (value)</param>
		public void AddScheduledDownload(long deviceId, DateTime start, DateTime end, string description, bool highPriority, System.Collections.Generic.Dictionary<string, string> videoInputs)
		{
			//Notify the UI that we're going busy
			UIController.GetInstance().NotifyBusyState(true);

			//Dispatch the command
			m_IonApi.DeviceSOLRONIX.AddScheduledDownload(deviceId, start, end, description, highPriority, videoInputs);
		}

    /// <summary>
    /// Update a scheduled download
    /// </summary>
    /// <param name="uniqueId">The unique id of the scheduled download</param>
    /// <param name="deviceId">The device id</param>
    /// <param name="start">The start of the period to filter by</param>
    /// <param name="end">The end of the period to filter by</param>
    /// <param name="description">A short decription of the download event</param>
    /// <param name="highPriority">Set to true if this is a high priority</param>
    /// <param name="videoInputs">The key value collection of VideoInput ids (key) and the video input names (value)</param>
		public void UpdateScheduledDownload(long uniqueId, long deviceId, DateTime start, DateTime end, string description, bool highPriority, System.Collections.Generic.Dictionary<string, string> videoInputs)
		{
			//Notify the UI that we're going busy
			UIController.GetInstance().NotifyBusyState(true);

			//Dispatch the command
			m_IonApi.DeviceSOLRONIX.UpdateScheduledDownload(uniqueId, deviceId,start, end, description, highPriority, videoInputs);
		}

    /// <summary>
    /// Remove a queued download
    /// </summary>
    /// <param name="uniqueId">The unique id</param>
		public void RemoveScheduledDownload(long uniqueId)
		{
			//Notify the UI that we're going busy
			UIController.GetInstance().NotifyBusyState(true);

			//Dispatch the command
			m_IonApi.DeviceSOLRONIX.RemoveScheduledDownload(uniqueId);
		}

    /// <summary>
    /// Queries a list of the available video inputs on the remote device
    /// </summary>
    /// <param name="deviceId">The device id</param>
    public void QueryUnitVideoInput(long deviceId)
    {
        //Notify the UI that we're going busy
        UIController.GetInstance().NotifyBusyState(true);

        //Dispatch the command
        m_IonApi.DeviceSOLRONIX.QueryUnitVideoInput(deviceId);
    }

    //Make events for all of these messages that can be distributed to any subscribers
		public event IonAPIDispatcher_QueryDeviceMaintenanceResultHandler QueryDeviceMaintenanceHandler;
		/// <summary>
		/// These events are raised from the result handlers below, after the busy state is cleared.
		/// Subscribers receive the API result object unchanged.
		/// </summary>
		public event IonAPIDispatcher_AddDeviceMaintenanceResultHandler AddDeviceMaintenanceHandler;
		public event IonAPIDispatcher_RemoveDeviceMaintenanceResultHandler RemoveDeviceMaintenanceHandler;
		public event IonAPIDispatcher_QueryDeviceStatusResultHandler QueryDeviceStatusHandler;
		public event IonAPIDispatcher_ForceUpdateDeviceStatusResultHandler ForceUpdateDeviceStatusHandler;
		public event IonAPIDispatcher_QueryScheduledDownloadResultHandler QueryScheduledDownloadHandler;
		public event IonAPIDispatcher_AddScheduledDownloadResultHandler AddScheduledDownloadHandler;
		public event IonAPIDispatcher_UpdateScheduledDownloadResultHandler UpdateScheduledDownloadHandler;
		public event IonAPIDispatcher_RemoveScheduledDownloadResultHandler RemoveScheduledDownloadHandler;
		public event IonAPIDispatcher_QueryUnitVideoInputResultHandler QueryUnitVideoInputHandler;

		/// <summary>
		/// Busy is cleared before subscribers run, so it is cleared even when no one is subscribed
		/// or a subscriber throws.
		/// </summary>
		void DeviceSOLRONIX_QueryDeviceMaintenanceResult(IonAPIResult_QueryDeviceMaintenance result)
		{
			//Notify the UI that we're going not busy
			UIController.GetInstance().NotifyBusyState(false);
			// The null check avoids invoking an event with no subscribers.
			if(QueryDeviceMaintenanceHandler != null)
			{
				// Any exception from a subscriber is swallowed here, and the remaining subscribers
				// in the invocation list are skipped.
				try
				{
					// Runs synchronously on whatever thread raised the API result.
					QueryDeviceMaintenanceHandler(result);
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Same pattern as the maintenance query result: clear busy, then forward to subscribers if
		/// any.
		/// </summary>
		void DeviceSOLRONIX_AddDeviceMaintenanceResult(IonAPIResult_AddDeviceMaintenance result)
		{
			//Notify the UI that we're going not busy
			UIController.GetInstance().NotifyBusyState(false);
			// No subscribers means the result is dropped after busy is cleared.
			if(AddDeviceMaintenanceHandler != null)
			{
				try
				{
					AddDeviceMaintenanceHandler(result);
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Same pattern: clear busy, then forward.
		/// </summary>
		void DeviceSOLRONIX_RemoveDeviceMaintenanceResult(IonAPIResult_RemoveDeviceMaintenance result)
		{
			//Notify the UI that we're going not busy
			UIController.GetInstance().NotifyBusyState(false);
			if(RemoveDeviceMaintenanceHandler != null)
			{
				try
				{
					RemoveDeviceMaintenanceHandler(result);
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Same pattern: clear busy, then forward the status result.
		/// </summary>
		void DeviceSOLRONIX_QueryDeviceStatusResult(IonAPIResult_QueryDeviceStatus result)
		{
			//Notify the UI that we're going not busy
			UIController.GetInstance().NotifyBusyState(false);
			if(QueryDeviceStatusHandler != null)
			{
				try
				{
					QueryDeviceStatusHandler(result);
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Unlike the others, this result is the base IonAPIResult type rather than a specific
		/// result class.
		/// </summary>
		void DeviceSOLRONIX_ForceUpdateDeviceStatusResult(IonAPIResult result)
		{
			//Notify the UI that we're going not busy
			UIController.GetInstance().NotifyBusyState(false);
			if(ForceUpdateDeviceStatusHandler != null)
			{
				try
				{
					ForceUpdateDeviceStatusHandler(result);
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Same pattern: clear busy, then forward the scheduled download list.
		/// </summary>
		void DeviceSOLRONIX_QueryScheduledDownloadResult(IonAPIResult_QueryScheduledDownload result)
		{
			//Notify the UI that we're going not busy
			UIController.GetInstance().NotifyBusyState(false);
			if(QueryScheduledDownloadHandler != null)
			{
				try
				{
					QueryScheduledDownloadHandler(result);
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Same pattern: clear busy, then forward.
		/// </summary>
		void DeviceSOLRONIX_AddScheduledDownloadResult(IonAPIResult_AddScheduledDownload result)
		{
			//Notify the UI that we're going not busy
			UIController.GetInstance().NotifyBusyState(false);
			if(AddScheduledDownloadHandler != null)
			{
				try
				{
					AddScheduledDownloadHandler(result);
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Same pattern: clear busy, then forward.
		/// </summary>
		void DeviceSOLRONIX_UpdateScheduledDownloadResult(IonAPIResult_UpdateScheduledDownload result)
		{
			//Notify the UI that we're going not busy
			UIController.GetInstance().NotifyBusyState(false);
			if(UpdateScheduledDownloadHandler != null)
			{
				try
				{
					UpdateScheduledDownloadHandler(result);
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Same pattern: clear busy, then forward.
		/// </summary>
		void DeviceSOLRONIX_RemoveScheduledDownloadResult(IonAPIResult_RemoveScheduledDownload result)
		{
			//Notify the UI that we're going not busy
			UIController.GetInstance().NotifyBusyState(false);
			if(RemoveScheduledDownloadHandler != null)
			{
				try
				{
					RemoveScheduledDownloadHandler(result);
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Same pattern: clear busy, then forward the list of video inputs.
		/// </summary>
		void DeviceSOLRONIX_QueryUnitVideoInputResult(IonAPIResult_QueryUnitVideoInput result)
		{
			//Notify the UI that we're going not busy
			UIController.GetInstance().NotifyBusyState(false);
			if(QueryUnitVideoInputHandler != null)
			{
				try
				{
					QueryUnitVideoInputHandler(result);
				}
				catch(Exception)
				{
				}
			}
		}
	}
}
