/*
 * Builds add-device and remove-device requests for the Ion service, sends them through the base
 * dispatcher, and raises each reply as a typed result event. Each public call is paired with a
 * completion callback. The callback reads the response body as XML and lets the result object
 * parse it, falling back to FAIL on any exception. It then posts the result so that a private Post
 * method raises AddDeviceResult or RemoveDeviceResult. A reply that arrives with no subscriber is
 * dropped, so subscribe before calling.
 */
using System;
using System.Net;
using System.Windows;
using System.IO;
using System.Xml.Linq;

namespace SilverIon
{
    public class IonAPIDispatcherDevice : IonAPIDispatcherBase
    {
        public event IonAPIDispatcher_AddDeviceResultHandler AddDeviceResult;
        public event IonAPIDispatcher_RemoveDeviceResultHandler RemoveDeviceResult;

        public void AddDevice(string name, string host, int httpPort, string username, string password, string protocol, string streamUri)
        {
            // Every value except the port goes through EscapeQueryValue, so a host of "cam one" is
            // sent as "cam%20one" and an ampersand inside a password can't split the query. The
            // leading slash makes this path replace any path already on m_BaseUrl. The unused
            // parameter takes the current tick count, so each request URL differs from the last.
            Uri uri = new Uri(m_BaseUrl, "/services/device.ion?action=adddevice" +
                        "&host=" + EscapeQueryValue(host) +
                        "&port=" + httpPort.ToString() +
                        "&username=" + EscapeQueryValue(username) +
                        "&password=" + EscapeQueryValue(password) +
                        "&protocol=" + EscapeQueryValue(protocol) +
                        "&name=" + EscapeQueryValue(name) +
                        "&streamuri=" + EscapeQueryValue(streamUri) +
                        "&unused=" + DateTime.Now.Ticks.ToString());

            // Send the command
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, " ", "text/xml", true, client_AddDeviceCompleted, null);
        }

        private static string EscapeQueryValue(string value)
        {
            // Null and empty both become an empty value, because Uri.EscapeDataString throws on
            // null. Anything else is percent-encoded, so "a&b" becomes "a%26b".
            return string.IsNullOrEmpty(value) ? string.Empty : Uri.EscapeDataString(value);
        }

        private void client_AddDeviceCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_AddDevice apiResult = new IonAPIResult_AddDevice();
            // CallStatus and PrivateToken are set before the try, so subscribers get them even
            // when reading or parsing fails.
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
                // Reached on any exception in reading or parsing, such as a null response or a
                // body that isn't XML.
                apiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request AddDevice - Result received and ready to dispatch");
            // The event is not raised here; PostAddDeviceResult raises it once UIThread.Post hands
            // the result over.
            UIThread.Post(PostAddDeviceResult, apiResult);
        }

        private void PostAddDeviceResult(object obj)
        {
            if (AddDeviceResult != null)
            {
                AddDeviceResult(obj as IonAPIResult_AddDevice);
            }
        }

        public void RemoveDevice(int board)
        {
            // The board number goes in as the id without escaping, so board 7 gives "&id=7". The
            // reply then follows the same parse-and-post path as AddDevice.
            Uri uri = new Uri(m_BaseUrl, "/services/device.ion?action=removedevice" +
                        "&id=" + board.ToString() +
                        "&unused=" + DateTime.Now.Ticks.ToString());

            // Send the command
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, " ", "text/xml", true, client_RemoveDeviceCompleted, null);
        }

        private void client_RemoveDeviceCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_RemoveDevice apiResult = new IonAPIResult_RemoveDevice();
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

            App.Log("Request RemoveDevice - Result received and ready to dispatch");
            UIThread.Post(PostRemoveDeviceResult, apiResult);
        }

        private void PostRemoveDeviceResult(object obj)
        {
            if (RemoveDeviceResult != null)
            {
                RemoveDeviceResult(obj as IonAPIResult_RemoveDevice);
            }
        }
    }
}
