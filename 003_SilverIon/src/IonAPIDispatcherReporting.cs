/*
 * Requests a report built from caller-supplied parameters and raises BuildReportResult with the
 * parsed reply. BuildReport turns the dictionary into query pairs and sends a GET. The completion
 * callback parses the body as XML into an IonAPIResult_BuildReport, marks it FAIL on any
 * exception, and posts it so that PostBuildReportResult can raise the event.
 */
using System;
using System.Net;
using System.Windows;
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Text;

namespace SilverIon
{
    public class IonAPIDispatcherReporting : IonAPIDispatcherBase
    {
        public event IonAPIDispatcher_ResultHandler BuildReportResult;
        
        public void BuildReport(Dictionary<string, string> reportParams)
        {
            StringBuilder queryParams = new StringBuilder();
            foreach (string key in reportParams.Keys)
            {
                // Each entry becomes "&key=value", in dictionary enumeration order. Only the value
                // goes through StringUtility.ToXml; the key is used as is. An empty dictionary
                // adds nothing.
                queryParams.AppendFormat("&{0}={1}", key,  StringUtility.ToXml(reportParams[key]));
            }

            // This gives "/services/reporting.ion?sel=buildreport&key=value...&unused=ticks", and
            // the tick count makes every request URL distinct.
            string url = string.Format("{0}{1}?sel=buildreport{2}&unused={3}",
                "/services/",
                "reporting.ion",
                queryParams.ToString(),
                DateTime.Now.Ticks.ToString());

            Uri uri = new Uri(m_BaseUrl, url);
 
            // Send the command
            SendIonAPICommand(IonAPIHttpMethod.Get, uri, null, null, true, client_BuildReportCompleted, null); 
        }

        private void client_BuildReportCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_BuildReport apiResult = new IonAPIResult_BuildReport();
            apiResult.CallStatus = callStatus;
            apiResult.PrivateToken = privateToken;

            try
            {
                using (Stream respStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(respStream))
                    {
                        string sResponse = reader.ReadToEnd();

                        XDocument xmlResult = XDocument.Parse(sResponse);

                        apiResult.ResultStatus = apiResult.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                apiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request BuildReport - Result received and ready to dispatch");
            UIThread.Post(PostBuildReportResult, apiResult);
        }

        private void PostBuildReportResult(object obj)
        {
            if (BuildReportResult != null)
            {
                // Subscribers receive the base IonAPIResult type and must cast it to
                // IonAPIResult_BuildReport to read ReportUrl.
                BuildReportResult(obj as IonAPIResult);
            }
        }
    }
}
