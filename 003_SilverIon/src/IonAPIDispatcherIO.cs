/*
 * Sends camera pan-tilt-zoom requests to the device's "/services/io.ion" HTTP endpoint and turns
 * each XML reply into a result object that is raised as an event. Each public request method
 * builds a URL from m_BaseUrl, hands it to SendIonAPICommand with a completion method, and that
 * method parses the body, logs, and posts the result through UIThread to a Post* method that fires
 * the matching event. PtzControl does not send directly: it queues the command for one background
 * thread that sends queued commands one by one. PtzControl, PtzPreset and PayloadParameters share
 * a static semaphore, taken before sending and released in their completion methods. The result
 * classes at the end index the reply XML into commands, queries and values grouped by category.
 */
using System;
using System.Windows;
using System.Threading;
using System.Net;
using System.IO;
using System.Linq;
using System.Text;

using System.Xml.Linq;
using System.Xml.Schema;

using System.Collections;
using System.Collections.Generic;

using SilverIon.Helpers;
using Semaphore = SilverIon.Helpers.Semaphore;

using System.Windows.Threading;

namespace SilverIon
{
    /// <summary>
    /// Every request here appends "&amp;unused=" plus the current DateTime ticks, so two identical
    /// requests made at different moments still have different URLs.
    /// </summary>
    public class IonAPIDispatcherIO : IonAPIDispatcherBase
    {
        /// <summary>
        /// Holds PTZ control commands between PtzControl, which adds them on the caller's thread,
        /// and PtzControlSendThread, which takes them off on its own thread.
        /// </summary>
        private PtzControlItemQueue m_PtzCommandQueue = new PtzControlItemQueue();
        /// <summary>
        /// Created on the first call to PtzControl and never replaced, so one send thread per
        /// dispatcher instance serves every later PtzControl call.
        /// </summary>
        private Thread m_PtzSendThread;

        /// <summary>
        /// Raised for PtzControl, PtzPreset and PayloadParameters results alike, so a handler
        /// cannot tell which request a result came from by the event alone.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler PtzResult;

        #region PTZ Control - Speed, Stop, Preset, TypePan, TiltRate...
        /// <summary>
        /// Starts the send thread on first use, then only queues the command and returns; the
        /// request itself is sent later from PtzControlSendThread.
        /// </summary>
        public void PtzControl(string commandType, string source, string queryString)
        {
            lock (s_LockObject)
            {
                // The check runs under s_LockObject so that two callers racing on the first call
                // cannot each create and start a thread.
                if (null == m_PtzSendThread)
                {
                    m_PtzSendThread = new System.Threading.Thread(PtzControlSendThread);
                    // A background thread does not keep the process alive, which matters because
                    // PtzControlSendThread loops forever and has no exit condition.
                    m_PtzSendThread.IsBackground = true;
                    m_PtzSendThread.Name = "PtzControlSend";
                    m_PtzSendThread.Start();
                }
            }

            // Queuing happens outside the lock, after the thread exists, so the thread is running
            // before the first command can be waiting.
            m_PtzCommandQueue.EnqueueCommand(commandType, source, queryString);
        }

        /// <summary>
        /// Runs for the life of the process on the thread started by PtzControl, sending queued
        /// commands in the order the queue hands them out.
        /// </summary>
        private void PtzControlSendThread()
        {
            while (true)
            {
                // A null return means nothing was taken this time, and the loop simply asks again;
                // 250 is passed to the queue on every attempt.
                string ptzControlParams = m_PtzCommandQueue.DequeueCommand(250);
                if (ptzControlParams != null)
                {
                    // Taken here on the send thread, not in PtzControl, and given back in
                    // client_PtzControlCompleted, so the next queued command waits on the shared
                    // semaphore until the previous reply has been handled.
                    s_PtzSemaphore.Acquire(5000);

                    Uri url = new Uri(m_BaseUrl, "/services/io.ion?action=ptz" + ptzControlParams + "&unused=" + DateTime.Now.Ticks.ToString());
                    SendIonAPICommand(IonAPIHttpMethod.Post, url, "", "text/xml", true, new IonAPICommandCallback(client_PtzControlCompleted), null);
                }
            }
        }

        /// <summary>
        /// Runs when the control request finishes; if webResponse is null or its body is not
        /// well-formed XML, the exception is caught and ResultStatus becomes FAIL instead of
        /// propagating.
        /// </summary>
        private void client_PtzControlCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult ionApiResult = new IonAPIResult();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(streamReader.ReadToEnd());
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            finally
            {
                // In finally, so the semaphore taken in PtzControlSendThread is given back whether
                // parsing succeeded or threw, letting the next queued command go out.
                s_PtzSemaphore.ReleaseAll();
            }

            App.Log("Request PtzControl - Result received and ready to dispatch");
            // The result is not raised here on the response thread; PostPtzControlResult raises
            // PtzResult later through the UIThread context.
            UIThread.Post(new SendOrPostCallback(PostPtzControlResult), ionApiResult);
        }

        /// <summary>
        /// Does nothing if no handler is attached, so results that arrive before anyone subscribes
        /// are dropped.
        /// </summary>
        private void PostPtzControlResult(object obj)
        {
            if (this.PtzResult != null)
            {
                this.PtzResult(obj as IonAPIResult);
            }
        }

        private static ManualResetEvent s_ResetEvent = new ManualResetEvent(true);
        /// <summary>
        /// Static with an initial count of 1, so it is shared by every dispatcher instance, not
        /// just this one.
        /// </summary>
        private static Semaphore s_PtzSemaphore = new Semaphore(1);
        /// <summary>
        /// Static, so creating the send thread in one instance also locks out every other instance
        /// for that moment.
        /// </summary>
        private static object s_LockObject = new object();
        #endregion

        #region PTZ Preset
        /// <summary>
        /// Unlike PtzControl, this sends at once on the caller's thread, after taking the shared
        /// semaphore here.
        /// </summary>
        public void PtzPreset(string queryString)
        {
            // Acquired on the caller's thread with 1000 passed; the matching Release is in
            // client_PtzPresetCompleted.
            s_PtzSemaphore.Acquire(1000);

            // queryString is appended directly after "action=ptzpreset", so it must begin with
            // "&"; for example "&preset=2" gives "...?action=ptzpreset&preset=2&unused=<ticks>".
            Uri url = new Uri(m_BaseUrl, "/services/io.ion?action=ptzpreset" + queryString + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Post, url, "", "text/xml", true, new IonAPICommandCallback(client_PtzPresetCompleted), null);
        }

        /// <summary>
        /// Same parsing as client_PtzControlCompleted, but gives the semaphore back with Release
        /// rather than ReleaseAll.
        /// </summary>
        private void client_PtzPresetCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult ionApiResult = new IonAPIResult();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(streamReader.ReadToEnd());
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            finally
            {
                s_PtzSemaphore.Release();
            }

            App.Log("Request PtzControl - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostPtzPresetResult), ionApiResult);
        }

        private void PostPtzPresetResult(object obj)
        {
            if (this.PtzResult != null)
            {
                this.PtzResult(obj as IonAPIResult);
            }
        }
        #endregion

        #region PTZ version

    public event IonAPIDispatcher_ResultHandler QueryPtzVersionResult;

        /// <summary>
        /// Always asks about source "videoinput_1" with a GET that sends no body and no content
        /// type.
        /// </summary>
        public void QueryPtzVersion()
        {
            Uri url = new Uri(m_BaseUrl, "/services/io.ion?sel=ptzversion&source=videoinput_1&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, url, "", null, true, new IonAPICommandCallback(client_QueryPtzVersionCompleted), null);
        }

        /// <summary>
        /// Uses IonAPIResult_QueryPtzVersion so the pan and tilt values are read out of the reply;
        /// it touches no semaphore, so it never waits on PTZ commands.
        /// </summary>
        private void client_QueryPtzVersionCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_QueryPtzVersion ionApiResult = new IonAPIResult_QueryPtzVersion();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(streamReader.ReadToEnd());
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request QueryPtzVersion - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostQueryPtzVersionResult), ionApiResult);
        }

        private void PostQueryPtzVersionResult(object obj)
        {
            if (this.QueryPtzVersionResult != null)
            {
                this.QueryPtzVersionResult(obj as IonAPIResult_QueryPtzVersion);
            }
        }
        #endregion

        #region PTZ Custom commands queries
        /// <summary>
        /// Each custom request type has its own event, so handlers for one kind never see results
        /// of another.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler QueryPtzCustomCommandsResult;
        public event IonAPIDispatcher_ResultHandler QueryPtzCustomQueriesResult;
        public event IonAPIDispatcher_ResultHandler ExecutePtzCustomCommandResult;
        public event IonAPIDispatcher_ResultHandler ExecutePtzCustomQueryResult;

        // Query PTZ custom commands

        public void QueryPtzCustomCommands(string Source)
        {
            Uri url = new Uri(m_BaseUrl, string.Format("/services/io.ion?action=ptzquery&source={0}&query=customcommands&unused={1}", Source, DateTime.Now.Ticks.ToString()));
            SendIonAPICommand(IonAPIHttpMethod.Get, url, "", null, true, new IonAPICommandCallback(client_QueryPtzCustomCommandsCompleted), null);
        }

        // Query PTZ custom queries

        public void QueryPtzCustomQueries(string Source)
        {
            Uri url = new Uri(m_BaseUrl, string.Format("/services/io.ion?action=ptzquery&source={0}&query=customqueries&unused={1}", Source, DateTime.Now.Ticks.ToString()));
            SendIonAPICommand(IonAPIHttpMethod.Get, url, "", null, true, new IonAPICommandCallback(client_QueryPtzCustomQueriesCompleted), null);
        }

        /// <summary>
        /// Arguments go into the URL, while bodyElements, if any, go into an XML POST body; args
        /// must not be null, since enumerating it would throw NullReferenceException.
        /// </summary>
        public void ExecutePtzCustomCommand(string source, string command, Dictionary<string, string> args, Dictionary<string, string> bodyElements)
        {
            // An empty or null bodyElements dictionary counts as no body, and the request is then
            // posted with no content type.
            bool hasBodyParms = (null != bodyElements && bodyElements.Count > 0);

            StringBuilder strArgs = new StringBuilder();
            // Keys and values are written as they are, with no URL encoding; for example {speed:
            // 5, dir: left} yields "&speed=5&dir=left".
            foreach (KeyValuePair<string, string> arg in args)
            {
                strArgs.AppendFormat("&{0}={1}", arg.Key, arg.Value);
            }

            // With source "videoinput_1", command "move" and the arguments above, the URL becomes
            // "/services/io.ion?action=ptz&source=videoinput_1&command=move&speed=5&dir=left&unused=<ticks>".
            Uri url = new Uri(m_BaseUrl, string.Format("/services/io.ion?action=ptz&source={0}&command={1}{2}&unused={3}",
                source, command, strArgs.ToString(), DateTime.Now.Ticks.ToString()));

            if (hasBodyParms)
            {
                XDocument xmldoc = new XDocument();
                XElement root = new XElement("io.ion");
                xmldoc.Add(root);
                // Each dictionary entry becomes one child element named by its key, so {preset:
                // "3"} becomes an "io.ion" root holding a "preset" element with text "3".
                root.Add(from x in bodyElements select new XElement(x.Key, x.Value));

                string xmlStr = string.Empty;
                // If serialization throws, the exception text is shown in a message box and xmlStr
                // stays empty, and the request below is still sent with that empty body.
                try 
                { 
                    using (StringWriter writer = new StringWriter())
                    {
                        xmldoc.Save(writer);
                        xmlStr = writer.ToString();
                    } 
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                SendIonAPICommand(IonAPIHttpMethod.Post, url, xmlStr, "text/xml", true, new IonAPICommandCallback(client_ExecutePtzCustomCommandCompleted), null);
            }
            else
                SendIonAPICommand(IonAPIHttpMethod.Post, url, "", null, true, new IonAPICommandCallback(client_ExecutePtzCustomCommandCompleted), null);
        }

        /// <summary>
        /// Query is placed in the URL unencoded; the reply is read by IonAPIResult_CustomQuery.
        /// </summary>
        public void ExecutePtzCustomQuery(string Source, string Query)
        {
            Uri url = new Uri(m_BaseUrl, string.Format("/services/io.ion?action=ptzquery&source={0}&query={1}&unused={2}", Source, Query, DateTime.Now.Ticks.ToString()));
            SendIonAPICommand(IonAPIHttpMethod.Get, url, "", null, true, new IonAPICommandCallback(client_ExecutePtzCustomQueryCompleted), null);
        }

        /// <summary>
        /// Parses the list of custom commands; an exception thrown while indexing, such as a
        /// missing attribute, is caught here and reported as FAIL.
        /// </summary>
        private void client_QueryPtzCustomCommandsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_QueryCommands ionApiResult = new IonAPIResult_QueryCommands();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(streamReader.ReadToEnd());
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request QueryPtzCustomCommands - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostQueryPtzCustomCommands), ionApiResult);
        }

        /// <summary>
        /// Same handling as client_QueryPtzCustomCommandsCompleted but with
        /// IonAPIResult_QueryQueries, which reads query definitions instead of commands.
        /// </summary>
        private void client_QueryPtzCustomQueriesCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_QueryQueries ionApiResult = new IonAPIResult_QueryQueries();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(streamReader.ReadToEnd());
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request QueryPtzCustomQueries - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostQueryPtzCustomQueries), ionApiResult);
        }

        /// <summary>
        /// Handles both the body and no-body forms of ExecutePtzCustomCommand, since both send
        /// through this method.
        /// </summary>
        private void client_ExecutePtzCustomCommandCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_CustomCommand ionApiResult = new IonAPIResult_CustomCommand();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(streamReader.ReadToEnd());
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request client_ExecutePtzCustomCommandsCompleted - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostExecutePtzCustomCommand), ionApiResult);
        }

        /// <summary>
        /// The result carries the query name, source and value when the reply has the
        /// single-element shape IonAPIResult_CustomQuery expects.
        /// </summary>
        private void client_ExecutePtzCustomQueryCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_CustomQuery ionApiResult = new IonAPIResult_CustomQuery();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(streamReader.ReadToEnd());
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request client_ExecutePtzCustomCommandsCompleted - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostExecutePtzCustomQuery), ionApiResult);
        }

        /// <summary>
        /// The result is passed as IonAPIResult; handlers cast it to IonAPIResult_QueryCommands to
        /// reach the grouped commands.
        /// </summary>
        private void PostQueryPtzCustomCommands(object obj)
        {
            if (this.QueryPtzCustomCommandsResult != null)
            {
                this.QueryPtzCustomCommandsResult(obj as IonAPIResult);
            }
        }

        private void PostQueryPtzCustomQueries(object obj)
        {
            if (this.QueryPtzCustomQueriesResult != null)
            {
                this.QueryPtzCustomQueriesResult(obj as IonAPIResult);
            }
        }

        private void PostExecutePtzCustomCommand(object obj)
        {
            if (this.ExecutePtzCustomCommandResult != null)
            {
                this.ExecutePtzCustomCommandResult(obj as IonAPIResult);
            }
        }

        private void PostExecutePtzCustomQuery(object obj)
        {
            if (this.ExecutePtzCustomQueryResult != null)
            {
                this.ExecutePtzCustomQueryResult(obj as IonAPIResult);
            }
        }

        #endregion

        #region PTZ Payload

        /// <summary>
        /// Sends at once on the caller's thread like PtzPreset; queryString should begin with
        /// "&amp;" because it follows "action=payload" directly.
        /// </summary>
        public void PayloadParameters(string queryString)
        {
            // Takes the same static semaphore as PTZ control and preset requests, so payload
            // requests and PTZ commands wait on each other.
            s_PtzSemaphore.Acquire(1000);

            Uri url = new Uri(m_BaseUrl, "/services/io.ion?action=payload" + queryString + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Post, url, "", "text/xml", true, new IonAPICommandCallback(client_PayloadCompleted), null);
        }

        /// <summary>
        /// Payload replies are parsed as a plain IonAPIResult and reported through PtzResult, the
        /// same event as PTZ commands.
        /// </summary>
        private void client_PayloadCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult ionApiResult = new IonAPIResult();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(responseStream))
                    {
                        XDocument xmlResult = XDocument.Parse(streamReader.ReadToEnd());
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            finally
            {
                // Gives back the semaphore taken in PayloadParameters even when parsing fails.
                s_PtzSemaphore.Release();
            }

            App.Log("Request Payload - Result received and ready to dispatch");
            UIThread.Post(new SendOrPostCallback(PostPayloadResult), ionApiResult);
        }

        private void PostPayloadResult(object obj)
        {
            if (this.PtzResult != null)
            {
                this.PtzResult(obj as IonAPIResult);
            }
        }

        #endregion

        // PTZ version result
        public class IonAPIResult_QueryPtzVersion : IonAPIResult
        {
            /// <summary>
            /// Stays empty when the reply has no "pan" element.
            /// </summary>
            private string m_Pan = string.Empty;
            private string m_Tilt = string.Empty;

            public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
            {
                base.XmlPayload = xmlResult;

                // ptzversion
                IEnumerable<XElement> subRootNodes = xmlResult.Descendants("pan");
                // Descendants searches every depth and each match overwrites the last, so with two
                // "pan" elements the second one's text is kept.
                foreach (XElement item in subRootNodes)
                {
                   m_Pan = item.Value;
                }

                // ptzversion
                IEnumerable<XElement> subRootNodes2 = xmlResult.Descendants("tilt");
                foreach (XElement item in subRootNodes2)
                {
                    m_Tilt = item.Value;
                }

                // Base parsing runs after pan and tilt are read, and its status is what the caller
                // stores as ResultStatus.
                return base.ParseXML(xmlResult);
            }

            public string Pan
            {
                get { return m_Pan; }
            }

            public string Tilt
            {
                get { return m_Tilt; }
            }
        }
    }

    #region PTZ Custom Commands and Queries

    /// <summary>
    /// Filled from one "argument" element's name, type and valueOpt attributes.
    /// </summary>
    public class PtzCustomCommandArgument
    {
        public string Name;
        public string Type;
        public string ValueOpt;
    }

    /// <summary>
    /// Filled from one "command" element of a customcommands reply; Arguments lists its nested
    /// "argument" elements in document order.
    /// </summary>
    public class PtzCustomCommand
    {
        public string Name;
        public string Category;
        public List<PtzCustomCommandArgument> Arguments;
        public bool NeedConfirmation;
        public bool HasUpdates;

        /// <summary>
        /// Returns Name, so a list control bound to these objects shows each command by name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Turns a customcommands reply into commands grouped by category, plus the source attribute of
    /// that element.
    /// </summary>
    public class IonAPIResult_QueryCommands : IonAPIResult
    {
        private string m_Source = string.Empty;
        private Dictionary<string, List<PtzCustomCommand>> m_Commands = new Dictionary<string, List<PtzCustomCommand>>();

        /// <summary>
        /// Indexing runs after base parsing whatever status base found, and anything IndexPayload
        /// throws propagates to the completion method, which reports FAIL.
        /// </summary>
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            base.XmlPayload = xmlResult;

            base.ParseXML(xmlResult);
            IndexPayload();

            return base.ResultStatus;
        }

        public string Source
        {
            get { return m_Source; }
        }

        /// <summary>
        /// Builds a new dictionary on every read, wrapping each list with AsReadOnly, so callers
        /// cannot change the stored lists; each read allocates again.
        /// </summary>
        public Dictionary<string, IList<PtzCustomCommand>> Commands
        {
            get
            {
                Dictionary<string, IList<PtzCustomCommand>> rv = new Dictionary<string, IList<PtzCustomCommand>>();
                foreach (string cat in m_Commands.Keys)
                {
                    rv.Add(cat, m_Commands[cat].AsReadOnly());
                }
                return rv;
            }
        }

        /// <summary>
        /// Fills m_Source and m_Commands from XmlPayload; with zero or several "customcommands"
        /// elements it does nothing, leaving Source empty and Commands empty.
        /// </summary>
        private void IndexPayload()
        {
            IEnumerable<XElement> xPtzCustomCommands = XmlPayload.Descendants("customcommands");
            if (xPtzCustomCommands.Count() == 1)
            {
                XElement xPtzCustomCommand = xPtzCustomCommands.First();
                // A missing source attribute gives null here through the string cast rather than
                // throwing.
                m_Source = (string)xPtzCustomCommand.Attribute("source");
                // Building the List runs the lazy query from GetCommands, so a missing attribute
                // on any command throws at this point.
                List<PtzCustomCommand> commands = new List<PtzCustomCommand>(GetCommands(xPtzCustomCommand));
                for (int i = 0; i < commands.Count; i++)
                {
                    List<PtzCustomCommand> pcc;
                    // Commands are grouped by category in the order they appear; for commands A
                    // (Zoom), B (Focus), C (Zoom) the result is Zoom: [A, C] and Focus: [B].
                    if (!m_Commands.TryGetValue(commands[i].Category, out pcc))
                    {
                        pcc = new List<PtzCustomCommand>();
                        m_Commands.Add(commands[i].Category, pcc);
                    }
                    pcc.Add(commands[i]);
                }
            }
        }

        /// <summary>
        /// A lazy query: nothing is read until it is enumerated, and every "command" below Root at
        /// any depth is included.
        /// </summary>
        private IEnumerable<PtzCustomCommand> GetCommands(XElement Root)
        {
            // A command or argument lacking any of the read attributes throws
            // NullReferenceException from ".Value"; confirmation and hasupdates go through
            // Convert.ToBoolean, which accepts "true" or "false" in any case and throws
            // FormatException for other text such as "1".
            return from cmd in Root.Descendants("command")
                   select new PtzCustomCommand
                   {
                       Name = cmd.Attribute("name").Value,
                       Category = cmd.Attribute("category").Value,
                       NeedConfirmation = Convert.ToBoolean(cmd.Attribute("confirmation").Value),
                       HasUpdates = Convert.ToBoolean(cmd.Attribute("hasupdates").Value),
                       Arguments = new List<PtzCustomCommandArgument>(
                           from arg in cmd.Descendants("argument")
                           select new PtzCustomCommandArgument
                           {
                               Name = arg.Attribute("name").Value,
                               Type = arg.Attribute("type").Value,
                               ValueOpt = arg.Attribute("valueOpt").Value,
                           })
                   };
        }
    }
    #endregion

    #region PTZ Custom Queries
    /// <summary>
    /// Filled from one "query" element's name, category and type attributes.
    /// </summary>
    public class PtzCustomQuery
    {
        public string Name;
        public string Category;
        public string Type;
    }

    /// <summary>
    /// Same layout as IonAPIResult_QueryCommands, but reads "customqueries" and "query" elements
    /// into PtzCustomQuery objects.
    /// </summary>
    public class IonAPIResult_QueryQueries : IonAPIResult
    {
        private string m_Source = string.Empty;
        private Dictionary<string, List<PtzCustomQuery>> m_Queries = new Dictionary<string, List<PtzCustomQuery>>();

        /// <summary>
        /// As with commands, an exception from IndexPayload reaches the completion method and
        /// becomes FAIL.
        /// </summary>
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            base.XmlPayload = xmlResult;

            base.ParseXML(xmlResult);
            IndexPayload();

            return base.ResultStatus;
        }

        public string Source
        {
            get { return m_Source; }
        }

        /// <summary>
        /// Returns a fresh dictionary of read-only list wrappers on every read, so callers cannot
        /// change the stored groups.
        /// </summary>
        public Dictionary<string, IList<PtzCustomQuery>> Queries
        {
            get
            {
                Dictionary<string, IList<PtzCustomQuery>> rv = new Dictionary<string, IList<PtzCustomQuery>>();
                foreach (string cat in m_Queries.Keys)
                {
                    rv.Add(cat, m_Queries[cat].AsReadOnly());
                }
                return rv;
            }
        }

        /// <summary>
        /// Only a reply with exactly one "customqueries" element is indexed; otherwise Source and
        /// Queries stay empty.
        /// </summary>
        private void IndexPayload()
        {
            IEnumerable<XElement> xPtzCustomQueries = XmlPayload.Descendants("customqueries");
            if (xPtzCustomQueries.Count() == 1)
            {
                XElement xPtzcustomquery = xPtzCustomQueries.First();
                m_Source = (string)xPtzcustomquery.Attribute("source");
                List<PtzCustomQuery> queries = new List<PtzCustomQuery>(GetQueries(xPtzcustomquery));

                for (int i = 0; i < queries.Count; i++)
                {
                    List<PtzCustomQuery> pcc;
                    // Groups by the category attribute in order of appearance, the same way
                    // commands are grouped.
                    if (!m_Queries.TryGetValue(queries[i].Category, out pcc))
                    {
                        pcc = new List<PtzCustomQuery>();
                        m_Queries.Add(queries[i].Category, pcc);
                    }

                    pcc.Add(queries[i]);
                }
            }
        }

        /// <summary>
        /// Lazy like GetCommands; a "query" element missing name, category or type throws when the
        /// list is built in IndexPayload.
        /// </summary>
        private IEnumerable<PtzCustomQuery> GetQueries(XElement Root)
        {
            return from cmd in Root.Descendants("query")
                   select new PtzCustomQuery
                   {
                       Name = cmd.Attribute("name").Value,
                       Category = cmd.Attribute("category").Value,
                       Type = cmd.Attribute("type").Value,
                   };
        }
    }

    #endregion

    #region QUERY Results - response ptzquery
    /// <summary>
    /// Reads the answer to a single custom query: the query's element name, its source, and the
    /// text of its value.
    /// </summary>
    public class IonAPIResult_CustomQuery : IonAPIResult
    {
        /// <summary>
        /// Source, Query and Value stay empty unless IndexPayload finds the exact shape it needs.
        /// </summary>
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            base.XmlPayload = xmlResult;

            base.ParseXML(xmlResult);
            IndexPayload();

            return base.ResultStatus;
        }

        public string Source
        {
            get { return m_Source; }
        }

        public string Query
        {
            get { return m_QueryName; }
        }

        public string Value
        {
            get { return m_Value; }
        }

        /// <summary>
        /// Fills the fields only when there is exactly one "ptzquery" element and it has exactly
        /// one child element; any other shape leaves all three empty.
        /// </summary>
        private void IndexPayload()
        {
            IEnumerable<XElement> xPtzqueries = XmlPayload.Descendants("ptzquery");
            if ((xPtzqueries.Count() == 1))
            {
                XElement xPtzquery = xPtzqueries.First();
                {
                    IEnumerable<XElement> xPtzquerycmds = xPtzquery.Elements();
                    if (xPtzquerycmds.Count() == 1)
                    {
                        XElement xPtzquerycmd = xPtzquerycmds.First();
                        // The child's own element name becomes the query name; for example a child
                        // "position" with source "videoinput_1" holding value "12" gives Query
                        // "position", Source "videoinput_1", Value "12".
                        m_QueryName = xPtzquerycmd.Name.LocalName;
                        m_Source = (string)xPtzquerycmd.Attribute("source");
                        // First throws InvalidOperationException when the child holds no "value"
                        // element, which the completion method turns into FAIL.
                        XElement xValue = xPtzquerycmd.Descendants("value").First();
                        m_Value = xValue.Value;
                    }
                }
            }
        }

        private string m_Source = string.Empty;
        private string m_Value = string.Empty;
        private string m_QueryName = string.Empty;
    }
    #endregion

    #region COMMAND Results - response ptz
    /// <summary>
    /// Reads the echo of an executed custom command: the command and source attributes of the
    /// single element inside "ptz".
    /// </summary>
    public class IonAPIResult_CustomCommand : IonAPIResult
    {
        /// <summary>
        /// Base parsing runs first, then IndexPayload, whose exceptions reach the completion method
        /// as FAIL.
        /// </summary>
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            base.XmlPayload = xmlResult;

            base.ParseXML(xmlResult);
            IndexPayload();

            return base.ResultStatus;
        }

        public string Source
        {
            get { return m_Source; }
        }

        public string Command
        {
            get { return m_Command; }
        }

        /// <summary>
        /// Sets Command and Source only for exactly one "ptz" element with exactly one child;
        /// otherwise both stay empty.
        /// </summary>
        private void IndexPayload()
        {
            IEnumerable<XElement> xPtzs = XmlPayload.Descendants("ptz");
            if ((xPtzs.Count() == 1))
            {
                XElement xPtz = xPtzs.First();
                {
                    IEnumerable<XElement> xPtzcmds = xPtz.Elements();
                    if (xPtzcmds.Count() == 1)
                    {
                        XElement xPtzcmd = xPtzcmds.First();
                        // The string casts return null instead of throwing when the command or
                        // source attribute is absent.
                        m_Command = (string)xPtzcmd.Attribute("command");
                        m_Source = (string)xPtzcmd.Attribute("source");
                    }
                }
            }
        }

        private string m_Source = string.Empty;
        private string m_Command = string.Empty;
    }
    #endregion


}
