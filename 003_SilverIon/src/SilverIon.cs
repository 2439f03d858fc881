/*
 * Sends requests to two server endpoints, /services/pelreria.ion and /services/cloud.ion, turns
 * each XML reply into an IonAPIResult and raises a matching event on the UI thread. Each public
 * request method is paired with a private Completed callback that parses the reply, and that
 * callback hands the result to a Post method through UIThread.Post. Subscribers must attach to an
 * event before calling its request method, or the result is dropped. A static schema cache, filled
 * by UpdateSchema, answers which components, subcomponents and attributes exist and which
 * attributes a security role may see. Two small popups follow: a timed countdown dialog driven by
 * a worker thread, and a help panel that closes its owner.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Xml.Linq;
using System.Threading;
using SilverIon.Resources;

namespace SilverIon
{
    /////////////////////////////////////////////////
    public class IonAPIAttribute
    {
        /// <summary>
        /// Auto-properties start as null, and nothing here checks Value against PossibleVals or
        /// MeasuringUnit.
        /// </summary>
        public string ComponentName { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string PossibleVals { get; set; }
        public string PossibleValSeparator { get; set; }
        public string MeasuringUnit { get; set; }
        /// <summary>
        /// Changed starts false and FromServer starts true for every new instance, so an attribute
        /// built locally keeps FromServer true unless code clears it.
        /// </summary>
        public bool Changed;
        public bool FromServer = true;
    }

    /////////////////////////////////////////////////
    public class LicOption
    {
        //r option name="Enable live stitching" value="Yes"
        public string OptionName;
        /// <summary>
        /// Both fields are public with no initializer, so a new LicOption holds null in each until
        /// assigned.
        /// </summary>
        public string OptionValue;
    }

    /////////////////////////////////////////////////
    public class IonAPIDispatcherPelreria : IonAPIDispatcherBase
    {
        //------------------------------------------------------------------------
        public event IonAPIDispatcher_ResultHandler GetPackagesResult;
        //------------------------------------------------------------------------
        // /services/pelreria.ion?action=packages
        public void GetPackages()
        {
            // String.Format with no placeholders returns the text unchanged, so the query names
            // only the action.
            string xPathQuery = String.Format("?action=packages");
            // The tick count makes each URL differ from the previous one, so a reply cached for an
            // earlier identical request cannot match by URL. Because the relative part starts with
            // '/', Uri replaces any path in m_BaseUrl and keeps only its scheme, host and port.
            Uri absoluteURI = new Uri(m_BaseUrl, ("/services/pelreria.ion" + xPathQuery + "&unused=" + System.DateTime.Now.Ticks.ToString()));
            // The body is a single space sent as text/xml, and the reply reaches
            // GetPackagesCompleted with a null private token.
            SendIonAPICommand(IonAPIHttpMethod.Post, absoluteURI, " ", "text/xml", true, new IonAPICommandCallback(GetPackagesCompleted), null);
        }
        //------------------------------------------------------------------------
        private void GetPackagesCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // The transport call status is copied before any parsing, so a handler can tell a
            // transport failure from a FAIL set during parsing.
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            // Any exception inside ends with ResultStatus set to FAIL instead of escaping the
            // callback. This covers a null webResponse, a body that is not XML, and an error
            // thrown by ParseXML.
            try
            {
                // The nested using blocks dispose the reader and the stream even when parsing
                // throws.
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        // ReadToEnd loads the whole body into memory before parsing; an empty body
                        // makes XDocument.Parse throw, which lands in the catch.
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        // ParseXML, not this method, decides the result status from the document
                        // contents.
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (System.Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            // Marsahl to UI thread
            UIThread.Post(PostGetPackagesResult, result);
        }
        //------------------------------------------------------------------------
        private void PostGetPackagesResult(Object obj)
        {
            // This check runs on the UI thread. With no subscriber at that moment, the result is
            // discarded silently.
            if (GetPackagesResult != null)
            {
                // The cast does not yield null here, because the only post to this method passes
                // the IonAPIResult built in GetPackagesCompleted.
                GetPackagesResult(obj as IonAPIResult);
            }
        }

        //------------------------------------------------------------------------
        public event IonAPIDispatcher_ResultHandler DownloadPackageResult;
        //------------------------------------------------------------------------
        // /services/pelreria.ion?action=downloadinstaller&id=ion-5.0-installer
        public void DownloadPackage(string id)
        {
            // Randomizing the request string to fix the case when previously(after few retries) it goes through while trying to download the same file
            string xPathQuery = String.Format("?action=downloadinstaller&id={0}", id);
            // The id goes into the query exactly as given. For id ion-5.0-installer the query
            // becomes ?action=downloadinstaller&id=ion-5.0-installer&unused= followed by the
            // current tick count.
            Uri absoluteURI = new Uri(m_BaseUrl, ("/services/pelreria.ion" + xPathQuery + "&unused=" + System.DateTime.Now.Ticks.ToString()));
            // No token is passed, so a DownloadPackageResult handler cannot read the id back from
            // PrivateToken.
            SendIonAPICommand(IonAPIHttpMethod.Post, absoluteURI, " ", "text/xml", true, new IonAPICommandCallback(DownloadPackageCompleted), null);
        }
        //------------------------------------------------------------------------
        private void DownloadPackageCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // This callback touches no UI state; handing the result over through UIThread.Post is
            // what lets handlers update controls.
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        // An HTML error page or a truncated body fails here as malformed XML and
                        // is reported as FAIL.
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (System.Exception)
            {
                // A parsing failure leaves the transport's CallStatus untouched, so a handler may
                // see a successful call paired with a FAIL result.
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            // Marsahl to UI thread
            UIThread.Post(PostDownloadPackageResult, result);
        }
        //------------------------------------------------------------------------
        private void PostDownloadPackageResult(Object obj)
        {
            // The event is read only when the posted call runs, so a handler attached after the
            // post was queued but before it runs still receives the result.
            if (DownloadPackageResult != null)
            {
                DownloadPackageResult(obj as IonAPIResult);
            }
        }

        //------------------------------------------------------------------------
        public event IonAPIDispatcher_ResultHandler DownloadPackageStatusResult;
        //------------------------------------------------------------------------
        // /services/pelreria.ion?action=downloadinstallerstatus&id=ion-5.0-installer
        public void DownloadPackageStatus(string id)
        {
            // Randomizing the request string to fix the case when previously(after few retries) it goesmthrough while trying to download the same file
            string xPathQuery = String.Format("?action=downloadinstallerstatus&id={0}", id);
            // This has the same URL shape as DownloadPackage, with the status action. Each poll
            // gets a fresh tick value, so repeated polls for one id are distinct requests.
            Uri absoluteURI = new Uri(m_BaseUrl, "/services/pelreria.ion" + xPathQuery + "&unused=" + System.DateTime.Now.Ticks.ToString());
            // The id is passed as the private token, so it comes back in result.PrivateToken. That
            // lets a handler polling several packages tell which one a reply concerns.
            SendIonAPICommand(IonAPIHttpMethod.Post, absoluteURI, " ", "text/xml", true, new IonAPICommandCallback(DownloadPackageStatusCompleted), id);
        }
        //------------------------------------------------------------------------
        private void DownloadPackageStatusCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            // Here PrivateToken is the id string given to DownloadPackageStatus, so it is present
            // even when parsing fails.
            result.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        // When the body is well-formed XML, ParseXML alone decides ResultStatus.
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (System.Exception)
            {
                // Even on failure the result still carries the id, so the status handler knows
                // which package failed.
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            // Marsahl to UI thread
            UIThread.Post(PostDownloadPackageStatusCompletedResult, result);
        }
        //------------------------------------------------------------------------
        private void PostDownloadPackageStatusCompletedResult(Object obj)
        {
            // With no subscriber, status replies are dropped, so polling without a handler
            // attached has no visible effect.
            if (DownloadPackageStatusResult != null)
            {
                DownloadPackageStatusResult(obj as IonAPIResult);
            }
        }

        //------------------------------------------------------------------------
        public event IonAPIDispatcher_ResultHandler AbortDownloadInstallerResult;
        //------------------------------------------------------------------------
        // /services/pelreria.ion?action=abortdownloadinstaller&id=ion-5.0-installer
        public void AbortDownloadInstaller(string id)
        {
            // Randomizing the request string to fix the case when previously(after few retries) it goesmthrough while trying to download the same file
            string xPathQuery = String.Format("?action=abortdownloadinstaller&id={0}", id);
            // The abort request uses the same id format as the download and status requests.
            Uri absoluteURI = new Uri(m_BaseUrl, "/services/pelreria.ion" + xPathQuery + "&unused=" + System.DateTime.Now.Ticks.ToString());
            // The token is null, so an AbortDownloadInstallerResult handler gets no id back with
            // the reply.
            SendIonAPICommand(IonAPIHttpMethod.Post, absoluteURI, " ", "text/xml", true, new IonAPICommandCallback(AbortDownloadInstallerCompleted), null);
        }
        //------------------------------------------------------------------------
        private void AbortDownloadInstallerCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // The result starts with the transport status and token, and only ResultStatus depends
            // on the reply body.
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (System.Exception)
            {
                // Exceptions from a missing or malformed reply end here with FAIL.
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            // Marsahl to UI thread
            UIThread.Post(PostAbortDownloadInstallerCompletedResult, result);
        }
        //------------------------------------------------------------------------
        private void PostAbortDownloadInstallerCompletedResult(Object obj)
        {
            // Runs on the UI thread after the abort reply has been parsed.
            if (AbortDownloadInstallerResult != null)
            {
                AbortDownloadInstallerResult(obj as IonAPIResult);
            }
        }
        //------------------------------------------------------------------------
        // /services/pelreria.ion?action=notifydownloadedinstaller
        public void NotifyDownloadedInstaller()
        {
            // No id is sent; the query holds only the action and the tick value.
            string xPathQuery = String.Format("?action=notifydownloadedinstaller");
            Uri absoluteURI = new Uri(m_BaseUrl, ("/services/pelreria.ion" + xPathQuery + "&unused=" + System.DateTime.Now.Ticks.ToString()));
            // The reply is routed to NotifyDownloadedInstallerCompleted with a null token.
            SendIonAPICommand(IonAPIHttpMethod.Post, absoluteURI, " ", "text/xml", true, new IonAPICommandCallback(NotifyDownloadedInstallerCompleted), null);
        }
        //------------------------------------------------------------------------
        private void NotifyDownloadedInstallerCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            // The reply is parsed the same way as in the other callbacks, and any exception sets
            // FAIL.
            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (System.Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
        }
    }

    /////////////////////////////////////////////////
    public class IonAPIDispatcherCloud : IonAPIDispatcherBase
    {
        //------------------------------------------------------------------------
        public event IonAPIDispatcher_ResultHandler TestCloudConnectionResult;
        //------------------------------------------------------------------------
        public void TestCloudConnection()
        {
            // The action name goes in through the {0} placeholder, giving ?action=testconnection
            // before the tick value is appended.
            string xPathQuery = String.Format("?action={0}", "testconnection");
            // The leading '/' makes the cloud path replace any path in m_BaseUrl, just as the
            // pelreria requests do.
            Uri absoluteURI = new Uri(m_BaseUrl, ("/services/cloud.ion" + xPathQuery + "&unused=" + System.DateTime.Now.Ticks.ToString()));
            // The reply is routed to TestCloudConnectionCompleted with a null token.
            SendIonAPICommand(IonAPIHttpMethod.Post, absoluteURI, " ", "text/xml", true, new IonAPICommandCallback(TestCloudConnectionCompleted), null);
        }
        //------------------------------------------------------------------------
        private void TestCloudConnectionCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // Same parse-then-post flow as the pelreria callbacks, with a log line added before
            // the handoff.
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (System.Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            // The log line is written before the handoff to the UI thread. The same text appears
            // in the start and stop streaming callbacks, so the log alone does not show which
            // request finished.
            App.Log("Request Identify - Result received and ready to dispatch");
            // Marsahl to UI thread
            UIThread.Post(PostTestCloudConnectionResult, result);
        }
        //------------------------------------------------------------------------
        private void PostTestCloudConnectionResult(Object obj)
        {
            // With no subscriber, the connection test result is discarded.
            if (TestCloudConnectionResult != null)
            {
                TestCloudConnectionResult(obj as IonAPIResult);
            }
        }
        //------------------------------------------------------------------------
        public event IonAPIDispatcher_ResultHandler CloudStartLiveStreamingResult;
        //------------------------------------------------------------------------
        public void CloudStartLiveStreaming()
        {
            // The action text here is startstreaming; the rest of the URL is built as in
            // TestCloudConnection.
            string xPathQuery = String.Format("?action={0}", "startstreaming");
            Uri absoluteURI = new Uri(m_BaseUrl, ("/services/cloud.ion" + xPathQuery + "&unused=" + System.DateTime.Now.Ticks.ToString()));
            // The reply is routed to CloudStartLiveStreamingCompleted.
            SendIonAPICommand(IonAPIHttpMethod.Post, absoluteURI, " ", "text/xml", true, new IonAPICommandCallback(CloudStartLiveStreamingCompleted), null);
        }
        //------------------------------------------------------------------------
        private void CloudStartLiveStreamingCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // The transport status is kept whether or not the body parses.
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (System.Exception)
            {
                // A reply that cannot be parsed is reported as FAIL rather than thrown.
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request Identify - Result received and ready to dispatch");
            // Marsahl to UI thread
            UIThread.Post(PostCloudStartLiveStreamingResult, result);
        }
        //------------------------------------------------------------------------
        private void PostCloudStartLiveStreamingResult(Object obj)
        {
            // Runs on the UI thread, so handlers may update controls directly.
            if (CloudStartLiveStreamingResult != null)
            {
                CloudStartLiveStreamingResult(obj as IonAPIResult);
            }
        }
        //------------------------------------------------------------------------
        public event IonAPIDispatcher_ResultHandler CloudStopLiveStreamingResult;
        //------------------------------------------------------------------------
        public void CloudStopLiveStreaming()
        {
            // The action text here is stopstreaming; the rest of the URL matches the other cloud
            // requests.
            string xPathQuery = String.Format("?action={0}", "stopstreaming");
            Uri absoluteURI = new Uri(m_BaseUrl, ("/services/cloud.ion" + xPathQuery + "&unused=" + System.DateTime.Now.Ticks.ToString()));
            // The reply is routed to CloudStopLiveStreamingCompleted with a null token.
            SendIonAPICommand(IonAPIHttpMethod.Post, absoluteURI, " ", "text/xml", true, new IonAPICommandCallback(CloudStopLiveStreamingCompleted), null);
        }
        //------------------------------------------------------------------------
        private void CloudStopLiveStreamingCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // The result keeps the transport status even if the body is missing.
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (System.Exception)
            {
                // Parsing errors become FAIL here.
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            // This is the same log text as the other cloud callbacks.
            App.Log("Request Identify - Result received and ready to dispatch");
            // Marsahl to UI thread
            UIThread.Post(PostCloudStopLiveStreamingResult, result);
        }
        //------------------------------------------------------------------------
        private void PostCloudStopLiveStreamingResult(Object obj)
        {
            // With no subscriber, the stop result is dropped.
            if (CloudStopLiveStreamingResult != null)
            {
                // Handlers receive the result on the UI thread.
                CloudStopLiveStreamingResult(obj as IonAPIResult);
            }
        }
    }


    /////////////////////////////////////////////////
    public class IonAPISchemaConfiguration
    {
        /// <summary>
        /// One cache is shared by every caller. It is null until UpdateSchema runs, and while it is
        /// null every query below returns false or an empty list.
        /// </summary>
        private static XElement s_SchemaElement = null;

        public static void UpdateSchema(XDocument xmlResult)
        {
            // The expected path is ionrsp, then configuration.ion, then schema. If ionrsp or
            // configuration.ion is missing, Element returns null and the next Element call throws
            // NullReferenceException. If only schema is missing, the cache becomes null. A later
            // call fully replaces the earlier schema.
            s_SchemaElement = xmlResult.Element("ionrsp").Element("configuration.ion").Element("schema");
        }

        // Returns true if schema exisit and contains component
        public static bool HasComponent(string componentName)
        {
            // Starts false, so a null cache or an empty name returns false without querying.
            bool ret = false;

            if ((s_SchemaElement != null) && (!string.IsNullOrEmpty(componentName)))
            {
                // Descendants searches at any depth, so a component nested anywhere under the
                // schema counts. The (string) cast turns a missing name attribute into null, which
                // never equals a non-empty componentName. For example, a schema holding component
                // name="video" gives a count of 1 for "video", so the method returns true.
                if ((from component in s_SchemaElement.Descendants("component")
                     where (string)component.Attribute("name") == componentName
                     select component.Name).Count() >0)
                {
                    ret = true;;
                }
            }

            return ret;
        }

        // Returns true if schema exisit and contains sub-component in component
        public static bool HasComponent(string componentName, string subcomponentName)
        {
            bool ret = false;

            // must specify subcomponentName
            if ((s_SchemaElement != null) && (!string.IsNullOrEmpty(componentName)) && (!string.IsNullOrEmpty(subcomponentName)))
            {
                // Only the direct parent of each subcomponent is compared with componentName. For
                // example, ("video","encoder") is true when a subcomponent named encoder sits
                // directly inside the component named video.
                if ((from component in s_SchemaElement.Descendants("subcomponent")
                     where component.Attribute("name").Value == subcomponentName && component.Parent.Attribute("name").Value == componentName
                     select component.Name).Count() > 0)
                {
                    ret = true;;
                }
            }

            return ret;
        }

        // Returns true if schema exisit and contains attribute in component
        //  if(includeSubComponent) then attribute is located either in component or in sub-component
        //  otherwise it is located just in component       
        public static bool HasAttribute(string componentName, string attributeName, bool includeSubComponent)
        {
            bool ret = false;

            // must specify attributeName
            if ((s_SchemaElement != null) && (!string.IsNullOrEmpty(attributeName)))
            {
                // The flag decides whether attributes are read from subcomponent elements or from
                // component elements.
                if (includeSubComponent == true)
                {
                    // This branch walks attribute elements that are direct children of
                    // subcomponents and matches on the grandparent component's name. A
                    // subcomponent encoder holding attribute bitrate inside component video makes
                    // ("video","bitrate",true) true.
                    if ((from component in s_SchemaElement.Descendants("subcomponent").Elements("attribute")
                         where (string)component.Parent.Parent.Attribute("name") == componentName && (string)component.Attribute("name") == attributeName
                         select component.Parent.Attribute("name")).Count() > 0)
                    {
                        ret = true;;
                    }
                }
                else
                {
                    // This branch looks only at attributes directly under a component.
                    // componentName is not checked for empty here, and a null componentName
                    // matches only components that have no name attribute.
                    if ((from component in s_SchemaElement.Descendants("component").Elements("attribute")
                         where (string)component.Parent.Attribute("name") == componentName && (string)component.Attribute("name") == attributeName
                         select component.Name).Count() > 0)
                    {   
                        ret = true;;
                    }
                }
            }

            return ret;
        }

        // Get list of attributes names from component
        public static List<string> GetAttributesFromComponent(string componentName)
        {
            // Starts as an empty list, so a missing schema or an empty name yields an empty list
            // and never null.
            List<string> output = new List<string>();

            // must specify componentName
            if ((s_SchemaElement != null) && (!string.IsNullOrEmpty(componentName)))
            {
                // Attributes come out in document order. If two components share the name, their
                // attributes are concatenated and a name may appear twice. An attribute element
                // without a name attribute throws NullReferenceException during ToList.
                output = (from attributes in s_SchemaElement.Descendants("component").Elements("attribute")
                                 where (string)attributes.Parent.Attribute("name") == componentName
                                 select (attributes.Attribute("name").Value).ToString()).ToList<string>();
            }

            return output;
        }

        // Get list of attributes names from sub-component
        public static List<string> GetAttributesFromComponent(string componentName, string subcomponentName)
        {
            // Starts empty, so the caller always gets a list.
            List<string> output = new List<string>();

            // must specify subcomponentName
            if ((s_SchemaElement != null) && (!string.IsNullOrEmpty(componentName)) && (!string.IsNullOrEmpty(subcomponentName)))
            {
                // Both names must match: the subcomponent's own name and the name of its parent
                // component.
                output = (from attributes in s_SchemaElement.Descendants("subcomponent").Elements("attribute")
                          where (string)attributes.Parent.Parent.Attribute("name") == componentName && (string)attributes.Parent.Attribute("name") == subcomponentName
                          select (attributes.Attribute("name").Value).ToString()).ToList<string>();
            }
            return output;
        }

        // Get list of attributes names from component filtered by accessLevel
        public static List<string> GetAttributesFromComponent(string componentName, IonAPIConstants.SECURITY_ROLE accessLevel)
        {
            // Starts empty, so a missing schema or an empty name returns no attributes regardless
            // of role.
            List<string> output = new List<string>();

            // must specify componentName
            if ((s_SchemaElement != null) && (!string.IsNullOrEmpty(componentName)))
            {
                // The access.role text is split at '/', and only the first part is converted with
                // Convert.ToInt16. An attribute is kept when that number is not greater than the
                // numeric value of accessLevel. For example, "2/5" gives 2, so it is kept for a
                // level of 2 or more and dropped for 1. A missing access.role throws
                // NullReferenceException, and a non-numeric first part throws FormatException;
                // ToList makes these surface inside this method.
                output = (from attributes in s_SchemaElement.Descendants("component").Elements("attribute")
                          where (string)attributes.Parent.Attribute("name") == componentName && !((System.Convert.ToInt16((attributes.Attribute("access.role").Value).ToString().Split('/')[0]) > (int)accessLevel))
                          select (attributes.Attribute("name").Value).ToString()).ToList<string>();
            }
            return output;
        }

        // Get list of attributes names from sub-component filtered by accessLevel
        public static List<string> GetAttributesFromComponent(string componentName, string subcomponentName, IonAPIConstants.SECURITY_ROLE accessLevel)
        {
            // Starts empty, so the caller always gets a list.
            List<string> output = new List<string>();

            // must specify subcomponentName
            if ((s_SchemaElement != null) && (!string.IsNullOrEmpty(componentName)) && (!string.IsNullOrEmpty(subcomponentName)))
            {
                // The same role filter is applied to subcomponent attributes, combined with the
                // two-name match of the earlier subcomponent overload.
                output = (from attributes in s_SchemaElement.Descendants("subcomponent").Elements("attribute")
                          where (string)attributes.Parent.Parent.Attribute("name") == componentName && (string)attributes.Parent.Attribute("name") == subcomponentName && !((System.Convert.ToInt16((attributes.Attribute("access.role").Value).ToString().Split('/')[0]) > (int)accessLevel))
                          select (attributes.Attribute("name").Value).ToString()).ToList<string>();
            }
            return output;
        }
    }

    /////////////////////////////////////////////////
    public partial class LogoutPopup : UserControl
    {
        /// <summary>
        /// A single ModalPopup is created per LogoutPopup and is reused for both showing and
        /// hiding.
        /// </summary>
        private ModalPopup m_ModalControl = new ModalPopup();
        /// <summary>
        /// Counts the seconds left. The worker thread writes it, and the UI thread reads it through
        /// WaitTimeString.
        /// </summary>
        private int m_TimeRemaing;
        //----------------------------------------------------------------------------
        public LogoutPopup(int Duration)
        {
            // Duration is taken as whole seconds, because the countdown sleeps 1000 ms per unit.
            m_TimeRemaing = Duration;
            
            // Setting DataContext before InitializeComponent lets any bindings in the markup
            // resolve against this control from the start.
            this.DataContext = this;
            InitializeComponent();

            // The title comes from the localized Strings resources.
            m_lblTitle.Text = Strings.CONFIG_LOGOUT_HELP;
        }
        //----------------------------------------------------------------------------
        public void Show()
        {
            // The countdown runs on its own thread so its one-second sleeps never block the UI
            // thread, and Show returns at once. A new Thread is a foreground thread by default, so
            // it keeps the process alive until the countdown ends.
            Thread m = new Thread(ProcessLogOut);
            m.Start();
        }
        //----------------------------------------------------------------------------
        private void ProcessLogOut()
        {
            // All control work is posted rather than done on this thread, because controls may
            // only be touched from the UI thread. The label is set before the dialog is shown.
            UIController.GetInstance().UIThread.Post(UpdateWaitString, null);
            UIController.GetInstance().UIThread.Post(ShowDialog, null);
            // With Duration 3 the label shows 3, 2 and 1 at one-second intervals, then 0 just
            // before hiding, about three seconds in all. With Duration 0 or less the loop is
            // skipped, and the dialog is shown and hidden straight away.
            while (m_TimeRemaing > 0)
            {
                UIController.GetInstance().UIThread.Post(UpdateWaitString, null);
                System.Threading.Thread.Sleep(1000);
                // The count drops only after each sleep, so every value stays on screen for about
                // one second.
                m_TimeRemaing--;
            }

            // This final update shows 0 before the dialog hides.
            UIController.GetInstance().UIThread.Post(UpdateWaitString, null);
            UIController.GetInstance().UIThread.Post(HideDialog, null);
        }
         //----------------------------------------------------------------------------
        private void ShowDialog(object obj)
        {
            // Runs on the UI thread through the post made by the worker.
            m_ModalControl.ShowModal(this);            
        }
        //----------------------------------------------------------------------------
        private void HideDialog(object obj)
        {
            // Runs on the UI thread after the last label update has been queued.
            m_ModalControl.HideModal();
        }
        //----------------------------------------------------------------------------
        private void UpdateWaitString(object obj)
        {
            // must update logout time
            m_lblWaitTime.Text = this.WaitTimeString;
        }
        //----------------------------------------------------------------------------
        public String WaitTimeString
        {
            get 
            {
                // The current count is the single argument to the localized format string, so the
                // text reflects the value at the moment the label is refreshed.
                return string.Format(Strings.CONFIG_LOGOUT_WAIT_TIME, m_TimeRemaing);
            }
        }
    }

    public partial class OsdCustomFormatHelp : UserControl
    {
        /// <summary>
        /// May be null, in which case the close handler does nothing.
        /// </summary>
        private ModalPopup m_Owner;

        //----------------------------------------------------------------------------
        public OsdCustomFormatHelp(ModalPopup owner)
        {
            // InitializeComponent must run first so that x_Title exists before its text is set.
            InitializeComponent();
            m_Owner = owner;
            // The title comes from the localized Strings resources.
            x_Title.Text = Strings.CFG_SECTION_OSD_FORMATS;
        }

        //----------------------------------------------------------------------------
        private void OnCloseButtonClick(object sender, RoutedEventArgs e)
        {
            // Guards against a popup created without an owner.
            if (m_Owner != null)
            {
                // Hides the ModalPopup that hosts this panel.
                m_Owner.HideModal();
            }
        }
    }
}
