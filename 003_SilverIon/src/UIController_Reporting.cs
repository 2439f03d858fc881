/*
 * Relays report-building requests from the UI to the API controller's Reporting dispatcher.
 * BuildReport turns on the shared busy state and forwards the parameter dictionary unchanged. The
 * result event turns the busy state off and re-raises the result to BuildReportHandler
 * subscribers, swallowing their exceptions. Start must be called before a request so the result is
 * received.
 */
namespace SilverIon
{
    using System.Collections.Generic;
    using System;

    public class UIController_Reporting
    {
        private IonAPIController m_IonApi;

        public UIController_Reporting(IonAPIController apiController)
        {
            this.m_IonApi = apiController;
        }

        public void Start()
        {
            this.m_IonApi.Reporting.BuildReportResult += new IonAPIDispatcher_ResultHandler(Reporting_BuildReportResult);
        }

        public void Stop()
        {
            this.m_IonApi.Reporting.BuildReportResult -= new IonAPIDispatcher_ResultHandler(Reporting_BuildReportResult);
        }

        public void BuildReport(Dictionary<string, string> reportParams)
        {
            UIController.GetInstance().NotifyBusyState(true);
            this.m_IonApi.Reporting.BuildReport(reportParams);
        }

        public event IonAPIDispatcher_ResultHandler BuildReportHandler;

        private void Reporting_BuildReportResult(IonAPIResult result)
        {
            // Clearing busy first keeps the UI from staying busy if the subscriber throws.
            UIController.GetInstance().NotifyBusyState(false);
            if (this.BuildReportHandler != null)
            {
                try
                {
                    this.BuildReportHandler(result);
                }
                catch (Exception) { }
            }
        }
    }
}
