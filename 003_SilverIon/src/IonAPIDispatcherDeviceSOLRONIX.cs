using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace SilverIon
{
    /// <summary>
    /// Class that implements all Dispatch functionality that is associated with solronix requests
    /// </summary>
    public class IonAPIDispatcherDeviceSOLRONIX : IonAPIDispatcherBase
    {
        /// <summary>
        /// Definition of QueryDeviceMaintenanceResult event handler (invoked when API call is complete)
        /// </summary>
        public event IonAPIDispatcher_QueryDeviceMaintenanceResultHandler QueryDeviceMaintenanceResult;

        /// <summary>
        /// Query device maintenance
        /// </summary>
        /// <param name="deviceId">Device to query maintenance history</param>
        /// <param name="start">Start of maintenance records</param>
        /// <param name="end">End of maintenance records</param>
        public void QueryDeviceMaintenance(Int64 deviceId, DateTime start, DateTime end)
        {
            // Ticks are sent raw, so the server reads start and end as 100-nanosecond counts from
            // year 1, whatever the DateTime kind. The "unused" parameter changes on every call so
            // that no cached answer is returned for the same query.
            Uri uri = new Uri(m_BaseUrl, "/services/solronix.ion?sel=querydevicemaintenance&deviceid=" + deviceId + "&start=" + start.Ticks + "&end=" + end.Ticks + "&unused=" + DateTime.Now.Ticks);
            // A GET has no body or content type, so both are null. No private token is passed, so
            // the result's PrivateToken is always null for this call.
            SendIonAPICommand(IonAPIHttpMethod.Get, uri, null, null, true, client_QueryDeviceMaintenanceCompleted, null);
        }

        /// <summary>
        /// Private event handler function defined by the SendIonAPICommand method above. Home to private objects if needed
        /// </summary>
        /// <param name="response">Web response after client connected to URI</param>
        /// <param name="statusResult">Call status and error code </param>
        /// <param name="privateObj">REQUIRED else there's no guarantee that the data will be passed to UI thread if required</param>
        private void client_QueryDeviceMaintenanceCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            // The result is built before the response is read, so call status and token reach the
            // caller even when reading or parsing fails.
            IonAPIResult_QueryDeviceMaintenance result = new IonAPIResult_QueryDeviceMaintenance();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;
             // Any failure in reading the stream, parsing the XML or parsing the result is turned
             // into FAIL rather than thrown, so one event is always posted per request.
             try
            {
                // The stream is not wrapped in its own using block; disposing the reader below
                // also closes it.
                Stream stream = webResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string responsebody = streamReader.ReadToEnd();
                    // A body that is empty or not well-formed XML throws here and ends as FAIL.
                    XDocument xmlresult = XDocument.Parse(responsebody);
                    // ParseXML may itself return FAIL without throwing, for example when a record
                    // attribute is missing.
                    result.ResultStatus = result.ParseXML(xmlresult);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request QueryDeviceMaintenance - Result received and ready to dispatch");
            // The handler runs on a network thread, so the event is raised later on the UI thread
            // and not here.
            UIThread.Post(PostQueryDeviceMaintenanceResult, result);
        }

        /// <summary>
        /// Callback to post the results of the method on the UI thread. It is a wrapper around the event to ensure it is _called on the UI thread
        /// so the end users code can be guaranteed it is in the UI context.
        /// </summary>
        /// <param name="obj">Result data to post</param>
        private void PostQueryDeviceMaintenanceResult(Object obj)
        {
            // With no subscriber the result is dropped without notice.
            if (QueryDeviceMaintenanceResult != null)
            {
                // The cast cannot give null here, because only the matching result type is ever
                // posted to this method.
                QueryDeviceMaintenanceResult(obj as IonAPIResult_QueryDeviceMaintenance);
            }
        }

        /// <summary>
        /// Definition of AddDeviceMaintenanceResult event handler (invoked when API call is complete)
        /// </summary>
        public event IonAPIDispatcher_AddDeviceMaintenanceResultHandler AddDeviceMaintenanceResult;

        /// <summary>
        /// Add device maintenance
        /// </summary>
        /// <param name="deviceId">Device to add maintenance to</param>
        /// <param name="start">Maintenance start</param>
        /// <param name="end">Maintenance end</param>
        public void AddDeviceMaintenance(Int64 deviceId, DateTime start, DateTime end, String details)
        {
            // Requests that change data use POST with an XML body; only the action name and the
            // cache-busting tick value go in the query string.
            Uri uri = new Uri(this.m_BaseUrl, "/services/solronix.ion?action=adddevicemaintenance&unused=" + DateTime.Now.Ticks);
            // Details is passed through StringUtility.ToXml because it goes inside a single-quoted
            // attribute. Device ID and ticks are numbers and need no escaping.
            String requestBody = String.Format("<solronix.ion><adddevicemaintenance><maintenance deviceid='{0}' start='{1}' end='{2}' details='{3}'/></adddevicemaintenance></solronix.ion>", deviceId, start.Ticks, end.Ticks, StringUtility.ToXml(details));
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, requestBody, "text/xml", true, client_AddDeviceMaintenanceCompleted, null);
        }

        /// <summary>
        /// Private event handler function defined by the SendIonAPICommand method above. Home to private objects if needed
        /// </summary>
        /// <param name="response">Web response after client connected to URI</param>
        /// <param name="statusResult">Call status and error code </param>
        /// <param name="privateObj">REQUIRED else there's no guarantee that the data will be passed to UI thread if required</param>
        private void client_AddDeviceMaintenanceCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_AddDeviceMaintenance result = new IonAPIResult_AddDeviceMaintenance();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;
             try
            {
                Stream stream = webResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string responsebody = streamReader.ReadToEnd();
                    XDocument xmlresult = XDocument.Parse(responsebody);
                    result.ResultStatus = result.ParseXML(xmlresult);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request AddDeviceMaintenance - Result received and ready to dispatch");
            UIThread.Post(PostAddDeviceMaintenanceResult, result);
        }

        /// <summary>
        /// Callback to post the results of the method on the UI thread. It is a wrapper around the event to ensure it is _called on the UI thread
        /// so the end users code can be guaranteed it is in the UI context.
        /// </summary>
        /// <param name="obj">Result data to post</param>
        private void PostAddDeviceMaintenanceResult(Object obj)
        {
            if (AddDeviceMaintenanceResult != null)
            {
                AddDeviceMaintenanceResult(obj as IonAPIResult_AddDeviceMaintenance);
            }
        }

        /// <summary>
        /// Definition of RemoveDeviceMaintenanceResult event handler (invoked when API call is complete)
        /// </summary>
        public event IonAPIDispatcher_RemoveDeviceMaintenanceResultHandler RemoveDeviceMaintenanceResult;

        /// <summary>
        /// Remove device maintenance
        /// </summary>
        /// <param name="uniqueId">Unique ID for maintenance record</param>
        public void RemoveDeviceMaintenance(Int64 uniqueId)
        {
            // The record is identified only by its unique ID, which comes from an earlier add or
            // query.
            Uri uri = new Uri(this.m_BaseUrl, "/services/solronix.ion?action=removedevicemaintenance&unused=" + DateTime.Now.Ticks);
            String requestBody = String.Format("<solronix.ion><removedevicemaintenance><maintenance uniqueid='{0}'/></removedevicemaintenance></solronix.ion>", uniqueId);
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, requestBody, "text/xml", true, client_RemoveDeviceMaintenanceCompleted, null);
        }

        /// <summary>
        /// Private event handler function defined by the SendIonAPICommand method above. Home to private objects if needed
        /// </summary>
        /// <param name="response">Web response after client connected to URI</param>
        /// <param name="statusResult">Call status and error code </param>
        /// <param name="privateObj">REQUIRED else there's no guarantee that the data will be passed to UI thread if required</param>
        private void client_RemoveDeviceMaintenanceCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_RemoveDeviceMaintenance result = new IonAPIResult_RemoveDeviceMaintenance();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;
             try
            {
                Stream stream = webResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string responsebody = streamReader.ReadToEnd();
                    XDocument xmlresult = XDocument.Parse(responsebody);
                    result.ResultStatus = result.ParseXML(xmlresult);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request RemoveDeviceMaintenance - Result received and ready to dispatch");
            UIThread.Post(PostRemoveDeviceMaintenanceResult, result);
        }

        /// <summary>
        /// Callback to post the results of the method on the UI thread. It is a wrapper around the event to ensure it is _called on the UI thread
        /// so the end users code can be guaranteed it is in the UI context.
        /// </summary>
        /// <param name="obj">Result data to post</param>
        private void PostRemoveDeviceMaintenanceResult(Object obj)
        {
            if (RemoveDeviceMaintenanceResult != null)
            {
                RemoveDeviceMaintenanceResult(obj as IonAPIResult_RemoveDeviceMaintenance);
            }
        }

        /// <summary>
        /// Definition of QueryDevicheStatusResult event handler (invoked when API call is complete)
        /// </summary>
        public event IonAPIDispatcher_QueryDeviceStatusResultHandler QueryDeviceStatusResult;

        /// <summary>
        /// Query operational status of a device
        /// </summary>
        /// <param name="deviceId">Device ID to query</param>
        public void QueryDeviceStatus(Int64 deviceId)
        {
            // Only the device ID and the cache-busting value go in the query string.
            Uri uri = new Uri(m_BaseUrl, "/services/solronix.ion?sel=querydevicestatus&deviceid=" + deviceId + "&unused=" + DateTime.Now.Ticks);
            SendIonAPICommand(IonAPIHttpMethod.Get, uri, null, null, true, client_QueryDeviceStatusCompleted, null);
        }

        /// <summary>
        /// Private event handler function defined by the SendIonAPICommand method above. Home to private objects if needed
        /// </summary>
        /// <param name="response">Web response after client connected to URI</param>
        /// <param name="statusResult">Call status and error code </param>
        /// <param name="privateObj">REQUIRED else there's no guarantee that the data will be passed to UI thread if required</param>
        private void client_QueryDeviceStatusCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_QueryDeviceStatus result = new IonAPIResult_QueryDeviceStatus();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;
             try
            {
                Stream stream = webResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string responsebody = streamReader.ReadToEnd();
                    XDocument xmlresult = XDocument.Parse(responsebody);
                    result.ResultStatus = result.ParseXML(xmlresult);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request QueryDeviceStatus - Result received and ready to dispatch");
            UIThread.Post(PostQueryDeviceStatusResult, result);
        }

        /// <summary>
        /// Callback to post the results of the method on the UI thread. It is a wrapper around the event to ensure it is _called on the UI thread
        /// so the end users code can be guaranteed it is in the UI context.
        /// </summary>
        /// <param name="obj">Result data to post</param>
        private void PostQueryDeviceStatusResult(Object obj)
        {
            if (QueryDeviceStatusResult != null)
            {
                QueryDeviceStatusResult(obj as IonAPIResult_QueryDeviceStatus);
            }
        }

        /// <summary>
        /// Definition of ForceUpdateDeviceStatusResult event handler (invoked when API call is complete)
        /// </summary>
        public event IonAPIDispatcher_ForceUpdateDeviceStatusResultHandler ForceUpdateDeviceStatusResult;

        /// <summary>
        /// Force update of device status
        /// </summary>
        /// <param name="deviceId">Device ID to update</param>
        public void ForceUpdateDeviceStatus(Int64 deviceId)
        {
            // This call only asks the server to refresh; the answer carries no data beyond the
            // base result, so its handler builds a plain IonAPIResult.
            Uri uri = new Uri(this.m_BaseUrl, "/services/solronix.ion?action=forceupdatedevicestatus&unused=" + DateTime.Now.Ticks);
            String requestBody = String.Format("<solronix.ion><forceupdatedevicestatus><device id='{0}'/></forceupdatedevicestatus></solronix.ion>", deviceId);
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, requestBody, "text/xml", true, client_ForceUpdateDeviceStatusCompleted, null);
        }

        /// <summary>
        /// Private event handler function defined by the SendIonAPICommand method above. Home to private objects if needed
        /// </summary>
        /// <param name="response">Web response after client connected to URI</param>
        /// <param name="statusResult">Call status and error code </param>
        /// <param name="privateObj">REQUIRED else there's no guarantee that the data will be passed to UI thread if required</param>
        private void client_ForceUpdateDeviceStatusCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            // A plain IonAPIResult is used, so only the status parsed by the base class is
            // reported.
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;
             try
            {
                Stream stream = webResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string responsebody = streamReader.ReadToEnd();
                    XDocument xmlresult = XDocument.Parse(responsebody);
                    result.ResultStatus = result.ParseXML(xmlresult);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request ForceUpdateDeviceStatus - Result received and ready to dispatch");
            UIThread.Post(PostForceUpdateDeviceStatusResult, result);
        }

        /// <summary>
        /// Callback to post the results of the method on the UI thread. It is a wrapper around the event to ensure it is _called on the UI thread
        /// so the end users code can be guaranteed it is in the UI context.
        /// </summary>
        /// <param name="obj">Result data to post</param>
        private void PostForceUpdateDeviceStatusResult(Object obj)
        {
            if (ForceUpdateDeviceStatusResult != null)
            {
                // Subscribers receive the base result type, because no status data is parsed for
                // this call.
                ForceUpdateDeviceStatusResult(obj as IonAPIResult);
            }
        }

        /// <summary>
        /// Definition of QueryScheduledDownloadResult event handler (invoked when API call is complete)
        /// </summary>
        public event IonAPIDispatcher_QueryScheduledDownloadResultHandler QueryScheduledDownloadResult;

        /// <summary>
        /// Query next scheduled download for a device
        /// </summary>
        /// <param name="deviceId">Device ID to query</param>
        public void QueryScheduledDownload(Int64 deviceId)
        {
            Uri uri = new Uri(m_BaseUrl, "/services/solronix.ion?sel=queryscheduleddownload&deviceid=" + deviceId + "&unused=" + DateTime.Now.Ticks);
            SendIonAPICommand(IonAPIHttpMethod.Get, uri, null, null, true, client_QueryScheduledDownloadCompleted, null);
        }

        /// <summary>
        /// Private event handler function defined by the SendIonAPICommand method above. Home to private objects if needed
        /// </summary>
        /// <param name="response">Web response after client connected to URI</param>
        /// <param name="statusResult">Call status and error code </param>
        /// <param name="privateObj">REQUIRED else there's no guarantee that the data will be passed to UI thread if required</param>
        private void client_QueryScheduledDownloadCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_QueryScheduledDownload result = new IonAPIResult_QueryScheduledDownload();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;
             try
            {
                Stream stream = webResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string responsebody = streamReader.ReadToEnd();
                    XDocument xmlresult = XDocument.Parse(responsebody);
                    result.ResultStatus = result.ParseXML(xmlresult);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request QueryScheduledDownload - Result received and ready to dispatch");
            UIThread.Post(PostQueryScheduledDownloadResult, result);
        }

        /// <summary>
        /// Callback to post the results of the method on the UI thread. It is a wrapper around the event to ensure it is _called on the UI thread
        /// so the end users code can be guaranteed it is in the UI context.
        /// </summary>
        /// <param name="obj">Result data to post</param>
        private void PostQueryScheduledDownloadResult(Object obj)
        {
            if (QueryScheduledDownloadResult != null)
            {
                QueryScheduledDownloadResult(obj as IonAPIResult_QueryScheduledDownload);
            }
        }

        /// <summary>
        /// Definition of AddScheduledDownloadResult event handler (invoked when API call is complete)
        /// </summary>
        public event IonAPIDispatcher_AddScheduledDownloadResultHandler AddScheduledDownloadResult;

        /// <summary>
        /// Add scheduled download
        /// </summary>
        /// <param name="deviceId">Device to schedule download for</param>
        /// <param name="start">Scheduled start time</param>
        /// <param name="end">Scheduled end time</param>
        /// <param name="description">Description for download</param>
        /// <param name="highPriority">High priority request</param>
        /// <param name="videoInputs">Video inputs to download. Key is name of video input, Value is friendly name of video input</param>
        public void AddScheduledDownload(Int64 deviceId, DateTime start, DateTime end, String description, Boolean highPriority, Dictionary<String, String> videoInputs)
        {
            Uri uri = new Uri(this.m_BaseUrl, "/services/solronix.ion?action=addscheduleddownload&unused=" + DateTime.Now.Ticks);
            StringBuilder requestBody = new StringBuilder();
            // highPriority is formatted with Boolean.ToString, so the server receives "True" or
            // "False". Only the description is escaped; IDs and ticks are numbers.
            requestBody.AppendFormat("<solronix.ion><addscheduleddownload><scheduleddownload description='{0}' deviceid='{1}' start='{2}' end='{3}' highpriority='{4}'>", StringUtility.ToXml(description), deviceId, start.Ticks, end.Ticks, highPriority);
            // videoInputs must not be null or this throws before any request is sent. An empty
            // dictionary sends a scheduleddownload element with no videoinput children.
            foreach (String name in videoInputs.Keys)
            {
                String friendlyname = videoInputs[name];
                // Both key and value go inside attributes, so both are escaped.
                requestBody.AppendFormat("<videoinput name='{0}' friendlyname='{1}' />", StringUtility.ToXml(name), StringUtility.ToXml(friendlyname));
            }
            // The closing tags must match the opening tags written above, or the body is not
            // well-formed XML.
            requestBody.Append("</scheduleddownload></addscheduleddownload></solronix.ion>");
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, requestBody.ToString(), "text/xml", true, client_AddScheduledDownloadCompleted, null);
        }

        /// <summary>
        /// Private event handler function defined by the SendIonAPICommand method above. Home to private objects if needed
        /// </summary>
        /// <param name="response">Web response after client connected to URI</param>
        /// <param name="statusResult">Call status and error code </param>
        /// <param name="privateObj">REQUIRED else there's no guarantee that the data will be passed to UI thread if required</param>
        private void client_AddScheduledDownloadCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_AddScheduledDownload result = new IonAPIResult_AddScheduledDownload();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;
             try
            {
                Stream stream = webResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string responsebody = streamReader.ReadToEnd();
                    XDocument xmlresult = XDocument.Parse(responsebody);
                    result.ResultStatus = result.ParseXML(xmlresult);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request AddScheduledDownload - Result received and ready to dispatch");
            UIThread.Post(PostAddScheduledDownloadResult, result);
        }

        /// <summary>
        /// Callback to post the results of the method on the UI thread. It is a wrapper around the event to ensure it is _called on the UI thread
        /// so the end users code can be guaranteed it is in the UI context.
        /// </summary>
        /// <param name="obj">Result data to post</param>
        private void PostAddScheduledDownloadResult(Object obj)
        {
            if (AddScheduledDownloadResult != null)
            {
                AddScheduledDownloadResult(obj as IonAPIResult_AddScheduledDownload);
            }
        }

        /// <summary>
        /// Definition of UpdateScheduledDownloadResult event handler (invoked when API call is complete)
        /// </summary>
        public event IonAPIDispatcher_UpdateScheduledDownloadResultHandler UpdateScheduledDownloadResult;

        /// <summary>
        /// Update scheduled download
        /// </summary>
        /// <param name="uniqueId">Unique ID of the request</param>
        /// <param name="deviceId">Device to schedule download for</param>
        /// <param name="start">Scheduled start time</param>
        /// <param name="end">Scheduled end time</param>
        /// <param name="description">Description for download</param>
        /// <param name="highPriority">High priority request</param>
        /// <param name="videoInputs">Video inputs to download. Key is name of video input, Value is friendly name of video input</param>
        public void UpdateScheduledDownload(Int64 uniqueId, Int64 deviceId, DateTime start, DateTime end, String description, Boolean highPriority, Dictionary<String, String> videoInputs)
        {
            Uri uri = new Uri(this.m_BaseUrl, "/services/solronix.ion?action=updatescheduleddownload&unused=" + DateTime.Now.Ticks);
            StringBuilder requestBody = new StringBuilder();
            // The unique ID comes first to pick the record to replace. The other fields are sent
            // in full, just as in AddScheduledDownload.
            requestBody.AppendFormat("<solronix.ion><updatescheduleddownload><scheduleddownload uniqueid='{0}' description='{1}' deviceid='{2}' start='{3}' end='{4}' highpriority='{5}'>", uniqueId, StringUtility.ToXml(description), deviceId, start.Ticks, end.Ticks, highPriority);
            // The same rules apply as when adding: a null dictionary throws, and an empty one
            // sends no inputs.
            foreach (String name in videoInputs.Keys)
            {
                String friendlyname = videoInputs[name];
                requestBody.AppendFormat("<videoinput name='{0}' friendlyname='{1}' />", StringUtility.ToXml(name), StringUtility.ToXml(friendlyname));
            }
            requestBody.Append("</scheduleddownload></updatescheduleddownload></solronix.ion>");
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, requestBody.ToString(), "text/xml", true, client_UpdateScheduledDownloadCompleted, null);
        }

        /// <summary>
        /// Private event handler function defined by the SendIonAPICommand method above. Home to private objects if needed
        /// </summary>
        /// <param name="response">Web response after client connected to URI</param>
        /// <param name="statusResult">Call status and error code </param>
        /// <param name="privateObj">REQUIRED else there's no guarantee that the data will be passed to UI thread if required</param>
        private void client_UpdateScheduledDownloadCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_UpdateScheduledDownload result = new IonAPIResult_UpdateScheduledDownload();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;
             try
            {
                Stream stream = webResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string responsebody = streamReader.ReadToEnd();
                    XDocument xmlresult = XDocument.Parse(responsebody);
                    result.ResultStatus = result.ParseXML(xmlresult);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request UpdateScheduledDownload - Result received and ready to dispatch");
            UIThread.Post(PostUpdateScheduledDownloadResult, result);
        }

        /// <summary>
        /// Callback to post the results of the method on the UI thread. It is a wrapper around the event to ensure it is _called on the UI thread
        /// so the end users code can be guaranteed it is in the UI context.
        /// </summary>
        /// <param name="obj">Result data to post</param>
        private void PostUpdateScheduledDownloadResult(Object obj)
        {
            if (UpdateScheduledDownloadResult != null)
            {
                UpdateScheduledDownloadResult(obj as IonAPIResult_UpdateScheduledDownload);
            }
        }

        /// <summary>
        /// Definition of RemoveScheduledDownloadResult event handler (invoked when API call is complete)
        /// </summary>
        public event IonAPIDispatcher_RemoveScheduledDownloadResultHandler RemoveScheduledDownloadResult;

        /// <summary>
        /// Remove scheduled download
        /// </summary>
        /// <param name="uniqueId">Unique ID of request to remove</param>
        public void RemoveScheduledDownload(Int64 uniqueId)
        {
            Uri uri = new Uri(this.m_BaseUrl, "/services/solronix.ion?action=removescheduleddownload&unused=" + DateTime.Now.Ticks);
            // Only the unique ID is sent; the server looks up the rest of the record from it.
            String requestBody = String.Format("<solronix.ion><removescheduleddownload><scheduleddownload uniqueid='{0}' /></removescheduleddownload></solronix.ion>", uniqueId);
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, requestBody, "text/xml", true, client_RemoveScheduledDownloadCompleted, null);
        }

        /// <summary>
        /// Private event handler function defined by the SendIonAPICommand method above. Home to private objects if needed
        /// </summary>
        /// <param name="response">Web response after client connected to URI</param>
        /// <param name="statusResult">Call status and error code </param>
        /// <param name="privateObj">REQUIRED else there's no guarantee that the data will be passed to UI thread if required</param>
        private void client_RemoveScheduledDownloadCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_RemoveScheduledDownload result = new IonAPIResult_RemoveScheduledDownload();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;
             try
            {
                Stream stream = webResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string responsebody = streamReader.ReadToEnd();
                    XDocument xmlresult = XDocument.Parse(responsebody);
                    result.ResultStatus = result.ParseXML(xmlresult);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request RemoveScheduledDownload - Result received and ready to dispatch");
            UIThread.Post(PostRemoveScheduledDownloadResult, result);
        }

        /// <summary>
        /// Callback to post the results of the method on the UI thread. It is a wrapper around the event to ensure it is _called on the UI thread
        /// so the end users code can be guaranteed it is in the UI context.
        /// </summary>
        /// <param name="obj">Result data to post</param>
        private void PostRemoveScheduledDownloadResult(Object obj)
        {
            if (RemoveScheduledDownloadResult != null)
            {
                RemoveScheduledDownloadResult(obj as IonAPIResult_RemoveScheduledDownload);
            }
        }

        /// <summary>
        /// Definition of QueryUnitVideoInputResult event handler (invoked when API call is complete)
        /// </summary>
        public event IonAPIDispatcher_QueryUnitVideoInputResultHandler QueryUnitVideoInputResult;

        /// <summary>
        /// Query unit for its video inputs
        /// </summary>
        /// <param name="deviceId">Device to query for video inputs</param>
        public void QueryUnitVideoInput(Int64 deviceId)
        {
            // The device's video inputs are what a caller can later pass as the videoInputs
            // dictionary when scheduling a download.
            Uri uri = new Uri(m_BaseUrl, "/services/solronix.ion?sel=queryunitvideoinput&deviceid=" + deviceId + "&unused=" + DateTime.Now.Ticks);
            SendIonAPICommand(IonAPIHttpMethod.Get, uri, null, null, true, client_QueryUnitVideoInputCompleted, null);
        }

        /// <summary>
        /// Private event handler function defined by the SendIonAPICommand method above. Home to private objects if needed
        /// </summary>
        /// <param name="response">Web response after client connected to URI</param>
        /// <param name="statusResult">Call status and error code </param>
        /// <param name="privateObj">REQUIRED else there's no guarantee that the data will be passed to UI thread if required</param>
        private void client_QueryUnitVideoInputCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_QueryUnitVideoInput result = new IonAPIResult_QueryUnitVideoInput();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;
             try
            {
                Stream stream = webResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    string responsebody = streamReader.ReadToEnd();
                    XDocument xmlresult = XDocument.Parse(responsebody);
                    result.ResultStatus = result.ParseXML(xmlresult);
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request QueryUnitVideoInput - Result received and ready to dispatch");
            UIThread.Post(PostQueryUnitVideoInputResult, result);
        }

        /// <summary>
        /// Callback to post the results of the method on the UI thread. It is a wrapper around the event to ensure it is _called on the UI thread
        /// so the end users code can be guaranteed it is in the UI context.
        /// </summary>
        /// <param name="obj">Result data to post</param>
        private void PostQueryUnitVideoInputResult(Object obj)
        {
            if (QueryUnitVideoInputResult != null)
            {
                QueryUnitVideoInputResult(obj as IonAPIResult_QueryUnitVideoInput);
            }
        }
    }
}
