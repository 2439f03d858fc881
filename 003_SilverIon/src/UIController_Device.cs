/*
 * Relays device add and remove requests from the UI to the API controller's Device dispatcher, and
 * returns each result through this class's own events. A request first turns on the
 * application-wide busy state through the UIController singleton and then forwards its arguments
 * unchanged. When the matching result arrives, the busy state is turned off before subscribers
 * run. Any exception a subscriber throws is swallowed, so one failing listener cannot stop the
 * result flow. Results are only relayed between a call to Start and a call to Stop.
 */
namespace SilverIon
{
    public class UIController_Device
    {
        private IonAPIController m_IonApi;

        public UIController_Device(IonAPIController apiController)
        {
            this.m_IonApi = apiController;
        }

        public void Start()
        {
            // Start must run before any request is sent, or the result would never reach this
            // class and the busy state would never be cleared.
            this.m_IonApi.Device.AddDeviceResult += new IonAPIDispatcher_AddDeviceResultHandler(Device_AddDeviceResult);
            this.m_IonApi.Device.RemoveDeviceResult += new IonAPIDispatcher_RemoveDeviceResultHandler(Device_RemoveDeviceResult);
        }

        public void Stop()
        {
            // A new delegate for the same method on the same instance compares equal, so this
            // removes the handler that Start added.
            this.m_IonApi.Device.AddDeviceResult -= new IonAPIDispatcher_AddDeviceResultHandler(Device_AddDeviceResult);
            this.m_IonApi.Device.RemoveDeviceResult -= new IonAPIDispatcher_RemoveDeviceResultHandler(Device_RemoveDeviceResult);
        }

        public void AddDevice(string name, string host, int httpPort, string username, string password, string protocol, string uri)
        {
            // Busy is raised before the call, and it is lowered only in Device_AddDeviceResult
            // when the dispatcher reports back.
            UIController.GetInstance().NotifyBusyState(true);
            this.m_IonApi.Device.AddDevice(name, host, httpPort, username, password, protocol, uri);
        }

        public void RemoveDevice(int board)
        {
            UIController.GetInstance().NotifyBusyState(true);
            this.m_IonApi.Device.RemoveDevice(board);
        }

        public event IonAPIDispatcher_AddDeviceResultHandler AddDeviceHandler;
        public event IonAPIDispatcher_RemoveDeviceResultHandler RemoveDeviceHandler;

        private void Device_AddDeviceResult(IonAPIResult_AddDevice result)
        {
            // Busy is cleared before subscribers run, so it goes off even when a subscriber throws
            // or none is attached.
            UIController.GetInstance().NotifyBusyState(false);
            // With no subscriber, the result is dropped after the busy state is cleared.
            if (this.AddDeviceHandler != null)
            {
                try
                {
                    this.AddDeviceHandler(result);
                }
                catch (System.Exception) { }
            }
        }

        private void Device_RemoveDeviceResult(IonAPIResult_RemoveDevice result)
        {
            // Same order as the add path: busy goes off first, and then the result is passed on
            // with subscriber exceptions swallowed.
            UIController.GetInstance().NotifyBusyState(false);
            if (this.RemoveDeviceHandler != null)
            {
                try
                {
                    this.RemoveDeviceHandler(result);
                }
                catch (System.Exception) { }
            }
        }
    }
}
