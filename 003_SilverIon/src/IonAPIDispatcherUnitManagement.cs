/*
 * Wraps the unit-management service calls. Each public method builds a request URL relative to
 * m_BaseUrl, and for add, update and remove an XML body as well, then hands it to
 * SendIonAPICommand with a matching completion handler. When the reply arrives, that handler
 * parses the body into a result object and marks it FAIL if reading or parsing throws. It then
 * posts the result through UIThread, so the matching public event fires on that context. Query and
 * discovery results use subclasses that keep the parsed document in XmlPayload, and callers pull
 * units or a session number from it on demand.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

namespace SilverIon
{
    /// <summary>
    /// Declares no fields, so the events are its only state. Each of the seven operations follows
    /// the same sequence: request, completion handler, post to UIThread, event.
    /// </summary>
    public class IonAPIDispatcherUnitManagement : IonAPIDispatcherBase
    {
        #region Query_Unit_Public_Interface

        /// <summary>
        /// Raised on the UIThread context with an IonAPIResult_QueryUnit passed as its base type.
        /// Subscribers cast it back to call Unit(), which returns null when the reply could not be
        /// read.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler QueryUnitResult;

        public void QueryUnit(UInt32 uniqueId)
        {
            // The unused parameter carries DateTime.Now.Ticks, so calls made at different ticks
            // get different URLs and an HTTP cache keyed on the URL cannot hand back an earlier
            // reply. Every request in this class appends it the same way.
            string api = string.Format("{0}{1}?sel=QueryUnit&uniqueid={2}&unused={3}",
                             IonAPIConstants.ION_API_URL_PART_SERVICES,
                             IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT,
                             uniqueId,
                             DateTime.Now.Ticks.ToString());

            // The path is resolved against m_BaseUrl, so the relative services path lands on whatever host
            // m_BaseUrl names.
            Uri callUri = new Uri(m_BaseUrl, api);

            // Make the API call
            SendIonAPICommand(IonAPIHttpMethod.Get, callUri, null, null, true, new IonAPICommandCallback(client_QueryUnitCompleted), null);
        }

        /// <summary>
        /// Completion path shared by every operation here: build the result object, copy the
        /// transport status and token, parse the body, then post the result to UIThread. Only the
        /// result type, the log text and the posted method differ between the seven handlers.
        /// </summary>
        private void client_QueryUnitCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // parse results from web response
            IonAPIResult_QueryUnit apiResult = new IonAPIResult_QueryUnit();
            // CallStatus and PrivateToken are set before the try, so they are kept even when the
            // body fails to parse.
            apiResult.CallStatus = callStatus;
            apiResult.PrivateToken = privateToken;

            try
            {
                // Any exception in this block lands in the catch and forces ResultStatus to FAIL
                // instead of reaching the caller. That includes a null webResponse and a body that
                // is not well-formed XML.
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument results = XDocument.Parse(reader.ReadToEnd());
                        // ParseXML derives ResultStatus from the reply. The subclass overrides
                        // below also keep the whole document in XmlPayload for the later accessor
                        // calls.
                        apiResult.ResultStatus = apiResult.ParseXML(results);
                    }
                }
            }
            catch(Exception )
            {
                apiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            //now switch thread and post results
            App.Log("Request QueryUnit - Result received and ready to dispatch");
            // Post queues PostQueryUnitResult on the UIThread context and returns at once, so the
            // event handlers run there rather than on the thread that completed the request.
            UIThread.Post(new SendOrPostCallback(PostQueryUnitResult), apiResult);
        }

        void PostQueryUnitResult(object obj)
        {
            // With no subscribers the result is dropped silently. The as cast cannot yield null
            // here, because the posted object derives from IonAPIResult.
            if (QueryUnitResult != null)
                QueryUnitResult(obj as IonAPIResult);
        }

        #endregion

        #region QueryAllUnits_Public_Interface

        /// <summary>
        /// Carries an IonAPIResult_QueryAllUnits; calling UnitList() on it returns groups before
        /// units.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler QueryAllUnitsResult;

        public void QueryAllUnits(Boolean includeGroups )
        {
            // Boolean.ToString gives True or False, so the query reads includegroups=True or
            // includegroups=False.
            string api = String.Format("{0}{1}?sel=QueryAllUnits&includegroups={2}&unused={3}",
                         IonAPIConstants.ION_API_URL_PART_SERVICES,
                         IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT,
                         includeGroups.ToString(),
                         DateTime.Now.Ticks.ToString());

            Uri callUri = new Uri(m_BaseUrl, api);

            // Make the API call
            SendIonAPICommand(IonAPIHttpMethod.Get, callUri, null, null, true, new IonAPICommandCallback(client_QueryAllUnitsCompleted), null);
        }

        /// <summary>
        /// Same pattern as client_QueryUnitCompleted, but the result object is
        /// IonAPIResult_QueryAllUnits so that UnitList() can read the stored document.
        /// </summary>
        private void client_QueryAllUnitsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // parse results from web response
            IonAPIResult_QueryAllUnits apiResult = new IonAPIResult_QueryAllUnits();
            apiResult.CallStatus = callStatus;
            apiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument results = XDocument.Parse(reader.ReadToEnd());
                        apiResult.ResultStatus = apiResult.ParseXML(results);
                    }
                }
            }
            catch (Exception)
            {
                apiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            //now switch thread and post results
            App.Log("Request QueryAllUnits - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostQueryAllUnitsResult), apiResult);
        }

        void PostQueryAllUnitsResult(object obj)
        {
            if (QueryAllUnitsResult != null)
                QueryAllUnitsResult(obj as IonAPIResult);
        }

        #endregion

        #region AddUnit_Public_Interface

        /// <summary>
        /// Carries a plain IonAPIResult, so subscribers get the status fields but no accessor for
        /// reply content.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler AddUnitResult;

        /// <summary>
        /// Every string argument must be non-null, because the XAttribute constructor throws
        /// ArgumentNullException on a null value. That exception reaches the caller before any
        /// request is sent.
        /// </summary>
        public void AddUnit(int parentId, UnitType type, string displayName, string productName, string serial, string macAddress, string ipAddress, int ionapiPort, int ionapiPortSecure, string ionapiUsername, string ionapiPassword)
        {
            string api = IonAPIConstants.ION_API_URL_PART_SERVICES + IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT + "?action=AddUnit&unused=" + DateTime.Now.Ticks.ToString();

            Uri callUri = new Uri(m_BaseUrl, api);

            // Builds root, then addunit, then one unit element holding every value as an
            // attribute. The root element is named by the same constant that forms the service
            // path.
            XDocument xmlDoc = new XDocument();
            XElement xmlUnitmgmtRoot = new XElement(IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT);
            XElement xmlAddunit = new XElement("addunit");
            XElement xmlUnit = new XElement("unit");

            xmlDoc.Add(xmlUnitmgmtRoot);
            xmlUnitmgmtRoot.Add(xmlAddunit);

            xmlUnit.Add(new XAttribute("parentid", parentId));
            // XAttribute stores an enum value as its name text, so UnitType.Group is sent as
            // Group.
            xmlUnit.Add(new XAttribute("type", type));
            xmlUnit.Add(new XAttribute("displayname", displayName));
            xmlUnit.Add(new XAttribute("productname", productName));
            xmlUnit.Add(new XAttribute("serialnumber", serial));
            xmlUnit.Add(new XAttribute("macaddress", macAddress));
            xmlUnit.Add(new XAttribute("ipaddress", ipAddress));
            xmlUnit.Add(new XAttribute("ionapiport", ionapiPort));
            xmlUnit.Add(new XAttribute("ionapiportsecure", ionapiPortSecure));
            xmlUnit.Add(new XAttribute("ionapiusername", ionapiUsername));
            xmlUnit.Add(new XAttribute("ionapipassword", ionapiPassword));

            xmlAddunit.Add(xmlUnit);

            // XDocument.ToString omits the XML declaration, so it is prepended by hand to match
            // the utf-8 text/xml body.
            string xmlPayload = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + "\r\n" + xmlDoc.ToString();

            // Make the API call
            SendIonAPICommand(IonAPIHttpMethod.Post, callUri, xmlPayload, "text/xml", true, new IonAPICommandCallback(client_AddUnitCompleted), null);
        }

        private void client_AddUnitCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // parse results from web response
            IonAPIResult apiResult = new IonAPIResult();
            apiResult.CallStatus = callStatus;
            apiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument results = XDocument.Parse(reader.ReadToEnd());
                        apiResult.ResultStatus = apiResult.ParseXML(results);
                    }
                }
            }
            catch (Exception)
            {
                apiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            //now switch thread and post results
            App.Log("Request AddUnit - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostAddUnitResult), apiResult);
        }

        void PostAddUnitResult(object obj)
        {
            if (AddUnitResult != null)
                AddUnitResult(obj as IonAPIResult);
        }

        #endregion

        #region UpdateUnit_Public_Interface

        /// <summary>
        /// Raised once per UpdateUnits call, with a single plain IonAPIResult for the whole batch
        /// rather than one per unit.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler UpdateUnitsResult;

        /// <summary>
        /// Modification is a dictionary of attribute names and values for a unit whose key is its unique id (should be the only attribute)
        /// </summary>
        /// <param name="Modifications"></param>
        public void UpdateUnits(Dictionary<string, Dictionary<string, string>> Modifications)
        {
            string api = IonAPIConstants.ION_API_URL_PART_SERVICES + IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT + "?action=UpdateUnit&unused=" + DateTime.Now.Ticks.ToString();

            Uri callUri = new Uri(m_BaseUrl, api);

            XDocument xmlDoc = new XDocument();
            XElement xmlUnitmgmtRoot = new XElement(IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT);
            XElement xmlUpdateunit = new XElement("updateunit");

            xmlDoc.Add(xmlUnitmgmtRoot);
            xmlUnitmgmtRoot.Add(xmlUpdateunit);

            // Each outer key becomes one unit element whose uniqueid is that key. The keys are
            // copied into a list so they can be indexed, and their order follows the dictionary's
            // enumeration. An empty dictionary still posts an updateunit element with no units.
            List<string> units = new List<string>(Modifications.Keys);
            for (int i = 0; i < units.Count; i++)
            {
                XElement xmlUnit = new XElement("unit");
                xmlUnit.Add(new XAttribute("uniqueid", units[i]));
                // Each inner pair becomes one attribute. For example, key 17 with displayname
                // mapped to Lab gives a unit element with uniqueid 17 and displayname Lab. An
                // inner key named uniqueid collides with the attribute already added and makes Add
                // throw, as does any key that is not a valid XML name.
                foreach (KeyValuePair<string,string> kv in Modifications[units[i]])
                {
                    xmlUnit.Add(new XAttribute(kv.Key, kv.Value));
                }

                xmlUpdateunit.Add(xmlUnit);
            }

            string xmlPayload = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + "\r\n" + xmlDoc.ToString();

            // Make the API call
            SendIonAPICommand(IonAPIHttpMethod.Post, callUri, xmlPayload, "text/xml", true, new IonAPICommandCallback(client_UpdateUnitsCompleted), null);
        }

        private void client_UpdateUnitsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // parse results from web response
            IonAPIResult apiResult = new IonAPIResult();
            apiResult.CallStatus = callStatus;
            apiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument results = XDocument.Parse(reader.ReadToEnd());
                        apiResult.ResultStatus = apiResult.ParseXML(results);
                    }
                }
            }
            catch (Exception)
            {
                apiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            //now switch thread and post results
            App.Log("Request UpdateUnit - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostUpdateUnitsResult ), apiResult);
        }

        void PostUpdateUnitsResult(object obj)
        {
            if (UpdateUnitsResult != null)
                UpdateUnitsResult(obj as IonAPIResult);
        }

        #endregion

        #region RemoveUnit_Public_Interface

        /// <summary>
        /// Raised once per RemoveUnits batch, with a plain IonAPIResult.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler RemoveUnitsResult;

        /// <summary>
        /// Takes in list of unique ids to remove
        /// </summary>
        /// <param name="toDelete"></param>
        public void RemoveUnits(List<string> toDelete)
        {
            string api = IonAPIConstants.ION_API_URL_PART_SERVICES + IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT + "?action=RemoveUnit&unused=" + DateTime.Now.Ticks.ToString();

            Uri callUri = new Uri(m_BaseUrl, api);

            XDocument xmlDoc = new XDocument();
            XElement xmlUnitmgmtRoot = new XElement(IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT);
            XElement xmlRemoveunit = new XElement("removeunit");

            xmlDoc.Add(xmlUnitmgmtRoot);
            xmlUnitmgmtRoot.Add(xmlRemoveunit);

            // Produces one unit element per id, in list order. Duplicates are sent as written, and
            // an empty list posts a removeunit element with no children.
            for (int i = 0; i < toDelete.Count; i++)
            {
                XElement xmlUnit = new XElement("unit");
                xmlUnit.Add(new XAttribute("uniqueid", toDelete[i]));

                xmlRemoveunit.Add(xmlUnit);
            }

            string xmlPayload = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + "\r\n" + xmlDoc.ToString();

            // Make the API call
            SendIonAPICommand(IonAPIHttpMethod.Post, callUri, xmlPayload, "text/xml", true, new IonAPICommandCallback(client_RemoveUnitsCompleted), null);
        }

        private void client_RemoveUnitsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // parse results from web response
            IonAPIResult apiResult = new IonAPIResult();
            apiResult.CallStatus = callStatus;
            apiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument results = XDocument.Parse(reader.ReadToEnd());
                        apiResult.ResultStatus = apiResult.ParseXML(results);
                    }
                }
            }
            catch (Exception)
            {
                apiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            //now switch thread and post results
            App.Log("Request RemoveUnit - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostRemoveUnitsResult), apiResult);
        }

        void PostRemoveUnitsResult(object obj)
        {
            if (RemoveUnitsResult != null)
                RemoveUnitsResult(obj as IonAPIResult);
        }

        #endregion

        #region StartUnitDiscovery_Public_Interface

        public event IonAPIDispatcher_ResultHandler StartUnitDiscoverySessionResult;

        /// <summary>
        /// Sends a POST with an empty text/xml body; every parameter travels in the query string.
        /// </summary>
        public void StartUnitDiscoverySession(string proto, string ipRangeStart, string ipRangeEnd, int port)
        {
            Uri callUri = null;
            // The comparison is exact and case-sensitive, so only the lower-case string mdns takes
            // this branch, and here ipRangeStart, ipRangeEnd and port are ignored.
            if (proto == "mdns")
            {
                //make an mdns call so it can get the port distribution correctly
                callUri = new Uri(m_BaseUrl, IonAPIConstants.ION_API_URL_PART_SERVICES + IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT + "?action=startunitdiscoverysession&proto=mdns&unused=" + DateTime.Now.Ticks.ToString());
            }
            else
            {
                // Values are inserted as given. For example, proto p, start a, end b and port 80
                // yield proto=p&start=a&end=b&port=80, followed by the unused ticks.
                callUri = new Uri(m_BaseUrl, IonAPIConstants.ION_API_URL_PART_SERVICES + IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT + "?action=startunitdiscoverysession&proto=" + 
                    proto + "&start=" + ipRangeStart + "&end=" + ipRangeEnd + "&port=" + port.ToString() + "&unused=" + DateTime.Now.Ticks.ToString());
            }

            // Make the API call
            SendIonAPICommand(IonAPIHttpMethod.Post, callUri, String.Empty, "text/xml", true, new IonAPICommandCallback(client_StartUnitDiscoverySessionCompleted), null);
        }

        /// <summary>
        /// Uses IonAPIResult_StartUnitDiscoverySession so the subscriber can call Session() to read
        /// the session number from the reply.
        /// </summary>
        private void client_StartUnitDiscoverySessionCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // parse results from web response
            IonAPIResult_StartUnitDiscoverySession apiResult = new IonAPIResult_StartUnitDiscoverySession();
            apiResult.CallStatus = callStatus;
            apiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument results = XDocument.Parse(reader.ReadToEnd());
                        apiResult.ResultStatus = apiResult.ParseXML(results);
                    }
                }
            }
            catch (Exception)
            {
                apiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            //now switch thread and post results
            App.Log("Request StartUnitDiscoverySession - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostStartUnitDiscoverySessionResult), apiResult);
        }

        void PostStartUnitDiscoverySessionResult(object obj)
        {
            if (StartUnitDiscoverySessionResult != null)
                StartUnitDiscoverySessionResult(obj as IonAPIResult);
        }

        #endregion

        #region StopUnitDiscovery_Public_Interface

        public event IonAPIDispatcher_ResultHandler StopUnitDiscoverySessionResult;

        public void StopUnitDiscoverySession(int session)
        {
            // Only the session number is sent. The -1 that Session() returns when it reads no
            // number would be sent as it stands.
            Uri callUri = new Uri(m_BaseUrl, IonAPIConstants.ION_API_URL_PART_SERVICES + IonAPIConstants.ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT + "?action=stopunitdiscoverysession&session=" + session.ToString() + "&unused=" + DateTime.Now.Ticks.ToString());

            // Make the API call
            SendIonAPICommand(IonAPIHttpMethod.Post, callUri, String.Empty, "text/xml", true, new IonAPICommandCallback(client_StopUnitDiscoverySessionCompleted), null);
        }

        private void client_StopUnitDiscoverySessionCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            // parse results from web response
            IonAPIResult apiResult = new IonAPIResult();
            apiResult.CallStatus = callStatus;
            apiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        XDocument results = XDocument.Parse(reader.ReadToEnd());
                        apiResult.ResultStatus = apiResult.ParseXML(results);
                    }
                }
            }
            catch (Exception)
            {
                apiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            //now switch thread and post results
            App.Log("Request StopUnitDiscoverySession - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostStopUnitDiscoverySessionResult), apiResult);
        }

        void PostStopUnitDiscoverySessionResult(object obj)
        {
            if (StopUnitDiscoverySessionResult != null)
                StopUnitDiscoverySessionResult(obj as IonAPIResult);
        }

        #endregion

        /// <summary>
        /// Nothing to initialise: the class holds no fields, and the events start with no
        /// subscribers.
        /// </summary>
        public IonAPIDispatcherUnitManagement()
        {
        }
    }

    /// <summary>
    /// Result of QueryUnit. It keeps the reply document so that Unit() can build an IonAPIUnit on
    /// demand.
    /// </summary>
    public class IonAPIResult_QueryUnit : IonAPIResult
    {
        /// <summary>
        /// Stores the document before asking the base class for the status, so XmlPayload is set
        /// whatever status the base parse reports.
        /// </summary>
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            // save xml to store for debug
            XmlPayload = xmlResult;

            return base.ParseXML(xmlResult);
        } 

        /// <summary>
        /// Returns the first group element if the reply has any, otherwise the first unit element,
        /// otherwise null, so a group wins over a unit in the same reply. Any parse failure also
        /// returns null.
        /// </summary>
        public IonAPIUnit Unit()
        {
            try
            {
                // The query is deferred, so Enum.Parse in the where clause runs, ignoring case, on
                // every unit element once the query is enumerated. An element whose type attribute
                // is missing or unrecognised throws, and Unit() then returns null.
                IEnumerable<IonAPIUnit> groups =
                    from unit in XmlPayload.Descendants("unit")
                    where (UnitType)Enum.Parse(typeof(UnitType), (string)unit.Attribute("type"), true) == UnitType.Group
                    select new IonAPIUnit
                    {
                        // Groups fill only Id, Name, Type and ParentId; the other properties keep
                        // their defaults, with Faulty null.
                        Id = UInt32.Parse((string)unit.Attribute("uniqueid")),
                        Name = (string)unit.Attribute("displayname"),
                        Type = (UnitType)Enum.Parse(typeof(UnitType), (string)unit.Attribute("type"), true),
                        ParentId = UInt32.Parse((string)unit.Attribute("parentid"))
                    };

                // Count() runs the whole query, so a bad uniqueid or parentid on any group element
                // throws even when the first group is fine. First() then runs the query again.
                if (groups != null && groups.Count() > 0)
                    return groups.First<IonAPIUnit>();

                IEnumerable<IonAPIUnit> units =
                    from unit in XmlPayload.Descendants("unit")
                    where (UnitType)Enum.Parse(typeof(UnitType), (string)unit.Attribute("type"), true) == UnitType.Unit
                    select new IonAPIUnit
                    {
                        // Numeric, enum and date attributes are required, while missing string
                        // attributes simply become null. Ports must fit UInt16, so 70000 throws
                        // OverflowException. The last-changed time is parsed with the invariant
                        // culture and converted to local time, and a value without an offset is
                        // treated as UTC.
                        Id = UInt32.Parse((string)unit.Attribute("uniqueid")),
                        Name = (string)unit.Attribute("displayname"),
                        Type = (UnitType)Enum.Parse(typeof(UnitType), (string)unit.Attribute("type"), true),
                        ParentId = UInt32.Parse((string)unit.Attribute("parentid")),
                        ProductType = (string)unit.Attribute("producttype"),
                        ProductName = (string)unit.Attribute("productname"),
                        SerialNumber = (string)unit.Attribute("serialnumber"),
                        FirwareVersion = (string)unit.Attribute("firmwareversion"),
                        MacAddress = (string)unit.Attribute("macaddress"),
                        IpAddress = (string)unit.Attribute("ipaddress"),
                        IonAPIPort = UInt16.Parse((string)unit.Attribute("ionapiport")),
                        IonAPIPortSecure = UInt16.Parse((string)unit.Attribute("ionapiportsecure")),
                        IonAPIUsername = (string)unit.Attribute("ionapiusername"),
                        IonAPIPassword = (string)unit.Attribute("ionapipassword"),
                        DiscoveryState = (UnitDiscoveryState)Enum.Parse(typeof(UnitDiscoveryState), (string)unit.Attribute("discoverystate"), true),
                        DiscoveryStateLastChanged = DateTime.Parse((string)unit.Attribute("discoverystatelastchanged"), System.Globalization.CultureInfo.InvariantCulture).ToLocalTime()
                    };

                // Reached only when the reply had no group elements. If there are no unit elements
                // either, the method returns null.
                if (units != null && units.Count() > 0)
                    return units.First<IonAPIUnit>();
            }
            catch (Exception )
            {
            }

            // null covers both a reply with no matching elements and a failed parse, so callers
            // cannot tell these apart from the return value alone.
            return null;
        }
    }

    /// <summary>
    /// Result of QueryAllUnits; UnitList() turns the stored document into an array.
    /// </summary>
    public class IonAPIResult_QueryAllUnits : IonAPIResult
    {
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            // save xml to store for debug
            XmlPayload = xmlResult;

            return base.ParseXML(xmlResult);
        }

        /// <summary>
        /// Returns groups first, then units, each in document order, and leaves out elements whose
        /// type is neither Group nor Unit. A reply with no unit elements gives an empty array,
        /// while any parse failure gives null.
        /// </summary>
        public IonAPIUnit[] UnitList()
        {
            try
            {
                // Groups fill only Id, Name, Type and ParentId, as in IonAPIResult_QueryUnit.Unit.
                IEnumerable<IonAPIUnit> GroupList =
                    from unit in XmlPayload.Descendants("unit")
                    where (UnitType)Enum.Parse(typeof(UnitType), (string)unit.Attribute("type"), true) == UnitType.Group
                    select new IonAPIUnit
                    {
                        Id = UInt32.Parse((string)unit.Attribute("uniqueid")),
                        Name = (string)unit.Attribute("displayname"),
                        Type = (UnitType)Enum.Parse(typeof(UnitType), (string)unit.Attribute("type"), true),
                        ParentId = UInt32.Parse((string)unit.Attribute("parentid"))
                    };

                // Same attribute rules as in Unit(): a missing numeric, enum or date attribute, or
                // an out-of-range port, throws.
                IEnumerable<IonAPIUnit> UnitList =
                    from unit in XmlPayload.Descendants("unit")
                    where (UnitType)Enum.Parse(typeof(UnitType), (string)unit.Attribute("type"), true) == UnitType.Unit
                    select new IonAPIUnit
                    {
                        Id = UInt32.Parse((string)unit.Attribute("uniqueid")),
                        Name = (string)unit.Attribute("displayname"),
                        Type = (UnitType)Enum.Parse(typeof(UnitType), (string)unit.Attribute("type"), true),
                        ParentId = UInt32.Parse((string)unit.Attribute("parentid")),
                        ProductType = (string)unit.Attribute("producttype"),
                        ProductName = (string)unit.Attribute("productname"),
                        SerialNumber = (string)unit.Attribute("serialnumber"),
                        FirwareVersion = (string)unit.Attribute("firmwareversion"),
                        MacAddress = (string)unit.Attribute("macaddress"),
                        IpAddress = (string)unit.Attribute("ipaddress"),
                        IonAPIPort = UInt16.Parse((string)unit.Attribute("ionapiport")),
                        IonAPIPortSecure = UInt16.Parse((string)unit.Attribute("ionapiportsecure")),
                        IonAPIUsername = (string)unit.Attribute("ionapiusername"),
                        IonAPIPassword = (string)unit.Attribute("ionapipassword"),
                        DiscoveryState = (UnitDiscoveryState)Enum.Parse(typeof(UnitDiscoveryState), (string)unit.Attribute("discoverystate"), true),
                        DiscoveryStateLastChanged = DateTime.Parse((string)unit.Attribute("discoverystatelastchanged"), System.Globalization.CultureInfo.InvariantCulture).ToLocalTime()
                    };

                    // ToArray runs both deferred queries, so any parse exception is thrown at this
                    // point and caught below.
                    return GroupList.Concat(UnitList).ToArray<IonAPIUnit>();
             }
            catch (Exception)
            {
            }

            return null;
        }
    }

    /// <summary>
    /// Plain data holder for a group or a unit as read from the server; the parsers set only the
    /// first four properties for groups.
    /// </summary>
    public class IonAPIUnit
    {
        public IonAPIUnit()
        {
            // null marks the fault state as unknown. Neither parser in this file sets it, so
            // parsed units keep null.
            Faulty = null;
        }

        /// <summary>
        /// Copies all seventeen properties. Each is a value type or a string, so the copy shares no
        /// mutable state with other. A null other throws NullReferenceException.
        /// </summary>
        public IonAPIUnit(IonAPIUnit other)
        {
            Id = other.Id;
            Name = other.Name;
            Type = other.Type;
            ParentId = other.ParentId;
            ProductType = other.ProductType;
            ProductName = other.ProductName;
            SerialNumber = other.SerialNumber;
            FirwareVersion = other.FirwareVersion;
            MacAddress = other.MacAddress;
            IpAddress = other.IpAddress;
            IonAPIPort = other.IonAPIPort;
            IonAPIPortSecure = other.IonAPIPortSecure;
            IonAPIUsername = other.IonAPIUsername;
            IonAPIPassword = other.IonAPIPassword;
            DiscoveryState = other.DiscoveryState;
            DiscoveryStateLastChanged = other.DiscoveryStateLastChanged;
            Faulty = other.Faulty;
        }

        public UInt32 Id { get; set; }
        public string Name { get; set; }
        public UnitType Type { get; set;}
        public UInt32 ParentId {get; set;}
        public string ProductType {get; set;}
        public string ProductName {get; set;}
        public string SerialNumber {get; set;}
        /// <summary>
        /// Filled by the parsers from the firmwareversion attribute.
        /// </summary>
        public string FirwareVersion {get; set;}
        public string MacAddress {get; set;}
        public string IpAddress {get; set;}
        public UInt16 IonAPIPort {get; set;}
        public UInt16 IonAPIPortSecure {get; set;}
        public string IonAPIUsername {get; set;}
        public string IonAPIPassword {get; set;}
        public UnitDiscoveryState DiscoveryState {get; set;}
        public DateTime DiscoveryStateLastChanged {get; set;}        
        public bool? Faulty { get; set; }
    }

    /// <summary>
    /// Result of StartUnitDiscoverySession; Session() reads the session number from the stored
    /// reply.
    /// </summary>
    public class IonAPIResult_StartUnitDiscoverySession : IonAPIResult
    {
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            // save xml to store for debug
            XmlPayload = xmlResult;

            return base.ParseXML(xmlResult);
        }

        /// <summary>
        /// Returns the number in the first session element, or -1 when there is no such element or
        /// its text is not an int.
        /// </summary>
        public int Session()
        {
            try
            {
                int session = -1;
                // First throws InvalidOperationException when no session element exists, and the
                // catch turns that into -1.
                XElement sessionDetail = XmlPayload.Descendants("session").First<XElement>();
                if (sessionDetail != null)
                {
                    // Convert.ToInt32 accepts text such as 42 but throws on 4.2 or on a value
                    // beyond the int range, and both cases end in -1.
                    session = Convert.ToInt32(sessionDetail.Value);
                }

                return session;
            }
            catch (Exception )
            {
            }

            return -1;
        }
    }
}
