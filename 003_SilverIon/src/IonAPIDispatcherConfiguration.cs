using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using System.IO;


namespace SilverIon
{
    public class IonAPIDispatcherConfiguration : IonAPIDispatcherBase
    {
        public bool IsComponentRetreived(string componentName, bool isWildcard)
        {
            return IonAPIConfiguration.IsComponentRetreived(componentName, isWildcard);
        }
        /// <summary>
        /// The two-argument overload restricts the check to the given security role.
        /// </summary>
        public bool IsComponentRetreived(string componentName, bool isWildcard, IonAPIConstants.SECURITY_ROLE accessLevel)
        {
            return IonAPIConfiguration.IsComponentRetreived(componentName, isWildcard, accessLevel);
        }
        public bool IsComponentAttributeRetreived(string componentAttributeName, bool isWildcard)
        {
            return IonAPIConfiguration.IsComponentAttributeRetreived(componentAttributeName, isWildcard);
        }

        public bool IsSchemaComponentExist(string componentName)
        {
            return IonAPISchemaConfiguration.HasComponent(componentName);
        }

        /// <summary>
        /// Goes through a throwaway schema result, which reads the shared schema cache.
        /// </summary>
        public bool IsSchemaComponentExist(string componentName, string subcomponentName)
        {
            IonAPIResult_Schema result = new IonAPIResult_Schema();
            return result.HasComponent(componentName, subcomponentName);
        }

        /// <summary>
        /// Raised when Paramlist service call is completed.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler ParamlistResult;

        /// <summary>
        /// Current Paramlist get call.
        /// </summary>
        public void Paramlist(string paramsQuery, object privateToken)
        {
            // The unused parameter carries the current tick count so each URL is unique and no
            // cached response is reused. paramsQuery is inserted without URL encoding.
            Uri paramsUri = new Uri(m_BaseUrl, @"/services/configuration.ion?sel=paramlist" + 
                                             "&params=" + paramsQuery + 
                                             "&possiblevalues=true" + 
                                             "&measuringunits=true" + 
                                             "&unused=" + DateTime.Now.Ticks);
            SendIonAPICommand(IonAPIHttpMethod.Get,
                              paramsUri,
                              null,
                              null,
                              true,
                              new IonAPICommandCallback(client_ParamlistCompleted),
                              privateToken);
        }

        /// <summary>
        /// Runs on the completion thread. A null response, a missing body or invalid XML all end as
        /// FAIL, and the result is still posted to the UI thread.
        /// </summary>
        private void client_ParamlistCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_Paramlist result = new IonAPIResult_Paramlist();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream stream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request ParamList - Result received and ready to dispatch");
            // Post is asynchronous, so ParamlistResult subscribers always run on the UI thread
            // after this method has returned.
            m_UIThread.Post(PostParamlistResult, result);
        }

        public void PostParamlistResult(object obj) 
        {
            if (ParamlistResult != null)
            {
                ParamlistResult(obj as IonAPIResult_Paramlist);
            }
        }


        /// <summary>
        /// Raised when Setparams service call is completed.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler SetparamsResult;

        /// <summary>
        /// Current Setparams post call.
        /// </summary>
        public void Setparams(string paramsSet, object privateToken) 
        {
            // paramsSet must be XML fragments that fit inside setparams. A null paramsSet throws
            // at the first Insert.
            Uri paramsUri = new Uri(m_BaseUrl, @"/services/configuration.ion?action=setparams&format=text" + 
                                                        "&unused=" + DateTime.Now.Ticks);
            // The tag <configuration.ion> needs to tag onto header to indicate that this XML
            // is coming from browser, otherwise this is will reject as "param list" which has nothing to do with
            // setting parameters.
            paramsSet = paramsSet.Insert(0, "<configuration.ion><setparams>");
            // The declaration is inserted at position 0 after the wrapper, so it ends up first.
            // Swapping these two lines would put it after the root tag and produce invalid XML.
            paramsSet = paramsSet.Insert(0, "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
            paramsSet = paramsSet.Insert(paramsSet.Length, "</setparams></configuration.ion>");

            SendIonAPICommand(IonAPIHttpMethod.Post,
                              paramsUri,
                              paramsSet,
                              "text/xml",
                              true,
                              new IonAPICommandCallback(client_SetparamsCompleted),
                              privateToken);
        }

        void client_SetparamsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_Setparams result = new IonAPIResult_Setparams();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream stream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request SetParam - Result received and ready to dispatch");
            m_UIThread.Post(PostSetparamsResult, result);
        }

        private void PostSetparamsResult(object obj)
        {
            if (SetparamsResult != null)
            {
                SetparamsResult(obj as IonAPIResult_Setparams);
            }
        }



        /// <summary>
        /// Raised when Reset Params service call is completed.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler ResetResult;

        /// <summary>
        /// Current Reset Params post call.
        /// </summary>
        public void Reset(bool toFactory)
        {
            // toFactory becomes "True" or "False" through bool.ToString. Reset passes no private
            // token, so the result's PrivateToken is always null.
            Uri paramsUri = new Uri(m_BaseUrl, @"/services/configuration.ion?action=resetparams" +
                                                "&applytonetwork=" + toFactory.ToString() +
                                                "&unused=" + DateTime.Now.Ticks);
            // using a space for post data (payload), passing in null payload does not work with the generic use method.
            SendIonAPICommand(IonAPIHttpMethod.Post,
                              paramsUri,
                              " ",
                              null,
                              true,
                              new IonAPICommandCallback(client_ResetCompleted),
                              null);
        }

        void client_ResetCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream stream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request Reset - Result received and ready to dispatch");
            m_UIThread.Post(PostResetResult, result);
        }

        private void PostResetResult(object obj)
        {
            if (ResetResult != null)
            {
                ResetResult(obj as IonAPIResult);
            }
        }


        /// <summary>
        /// Raised when Save Params service call is completed.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler SaveparamsResult;

        /// <summary>
        /// Current Save Params post call.
        /// </summary>
        public void Saveparams()
        {
            // params=* asks for all parameters to be saved.
            Uri paramsUri = new Uri(m_BaseUrl, @"/services/configuration.ion?action=saveparams" +
                                                "&params=*" + 
                                                "&unused=" + DateTime.Now.Ticks);
            // using a space for post data (payload), passing in null payload does not work with the generic use method.
            SendIonAPICommand(IonAPIHttpMethod.Post,
                              paramsUri,
                              " ",
                              "text/xml",
                              true,
                              new IonAPICommandCallback(client_SaveparamsCompleted),
                              null);
        }

        void client_SaveparamsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream stream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request SaveParam - Result received and ready to dispatch");
            m_UIThread.Post(PostSaveparamsResult, result);
        }

        private void PostSaveparamsResult(object obj)
        {
            if (SaveparamsResult != null)
            {
                SaveparamsResult(obj as IonAPIResult);
            }
        }


        /// <summary>
        /// Raised when Schema service call is completed.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler SchemaResult;

        /// <summary>
        /// Current Schema get call.
        /// </summary>
        public void ConfigurationSchema()
        {
            // Both the OK and the FAIL results are posted; the shared schema cache is updated only
            // on OK inside ParseXML.
            Uri paramsUri = new Uri(m_BaseUrl, @"/services/configuration.ion?sel=schema" + 
                                                "&unused=" + DateTime.Now.Ticks);
            SendIonAPICommand(IonAPIHttpMethod.Get,
                              paramsUri,
                              null,
                              null,
                              true,
                              new IonAPICommandCallback(client_SchemaCompleted),
                              null);
        }

        void client_SchemaCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {
            IonAPIResult_Schema result = new IonAPIResult_Schema();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream stream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        XDocument xmlResult = XDocument.Parse(reader.ReadToEnd());
                        result.ResultStatus = result.ParseXML(xmlResult);
                    }
                }
            }
            catch (Exception )
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request ParamList - Result received and ready to dispatch");
            m_UIThread.Post(PostSchemaResult, result);
        }

        public void PostSchemaResult(object obj) 
        {
            if (SchemaResult != null)
            {
                SchemaResult(obj as IonAPIResult_Schema);
            }
        }

    }

    /// <summary>
    /// The result for Paramlist service call. This class will cache and store
    /// all the needed states of the request so the payload may be discarded. 
    /// </summary>
    public class IonAPIResult_Paramlist : IonAPIResult
    {
        /// <summary>
        /// Holds the attributes indexed from this response alone; the shared cache in
        /// IonAPIConfiguration is updated at the same moment.
        /// </summary>
        private Dictionary<string, IonAPIAttribute> m_CallAttributes = new Dictionary<string, IonAPIAttribute>();

        /// <summary>
        /// The payload is stored before base parsing so that IndexPayload can read it. Indexing
        /// runs even if the base check reports an error.
        /// </summary>
        public override ION_API_RESULT_STATUS ParseXML(System.Xml.Linq.XDocument xmlResult)
        {
            XmlPayload = xmlResult;

            // Let base do the standard checking first.
            base.ParseXML(xmlResult);

            // Index the payload only.
            IndexPayload();
            return ResultStatus;
        }

        /// <summary>
        /// Return all attribute names within a component.
        /// Calling this method does not refresh payload and can return RequestException.
        /// </summary>
        /// <param name="componentName">Component name.</param>
        /// <returns>List of component's attributes</returns>
        public static string[] ComponentNamesFromCache(string componentName, bool isWildcard)
        {
            return IonAPIConfiguration.ComponentNames(componentName, isWildcard);
        }

        /// <summary>
        /// Return specific attribute within a component.
        /// Calling this method does not refresh payload and can return RequestException.
        /// </summary>
        /// <param name="attributeName">Attribute name.</param>
        /// <returns>The attribute.</returns>
        public static IonAPIAttribute AttributeWildcardFromCache(string attributeName)
        {
            return IonAPIConfiguration.AttributeWildcard(attributeName);
        }

        public static IonAPIAttribute AttributeFromCache(string attributeName)
        {
            return IonAPIConfiguration.Attribute(attributeName);
        }
        public static bool IsComponentExistFromCache(string component)
        {
            return IonAPIConfiguration.IsComponentExist(component);
        }
        public static bool IsComponentExistFromCache(string component, string subcomponentName)
        {
            return IonAPIConfiguration.IsComponentExist(component, subcomponentName);
        }
        public bool HasComponent(string componentName)
        {
            return IonAPIConfiguration.HasComponent(componentName);
        }

        public bool HasComponent(string componentName, string subcomponentName)
        {
            return IonAPIConfiguration.HasComponent(componentName, subcomponentName);
        }

        public string[] ComponentNames(string componentName, bool isWildcard)
        {
            return IonAPIConfiguration.ComponentNames(componentName, isWildcard);
        }

        /// <summary>
        /// Return all attribute names within a subcomponent.
        /// Example: [component 1].[subcomponent a].[attribute i]
        /// Calling this method does not refresh payload and can return RequestException.
        /// </summary>
        /// <param name="componentName">[component 1]</param>
        /// <param name="subcomponentName">[subcomponent a]</param>
        /// <returns>List of [attribute i] in [component 1].[subcomponent a]</returns>
        public static string[] SubComponentNames(string componentName, string subComponentName, bool isWildcard)
        {
            return IonAPIConfiguration.SubComponentNames(componentName, subComponentName, isWildcard);
        }

        /// <summary>
        /// Return specific attribute within this result object.
        /// Calling this method does not refresh payload and can return RequestException.
        /// </summary>
        /// <param name="attributeName">Attribute name.</param>
        /// <returns>The attribute.</returns>
        public IonAPIAttribute AttributeFromCurrentResult(string attributeName)
        {
            // validate payload contain atrributeName
            if (m_CallAttributes.ContainsKey(attributeName))
            {
                return m_CallAttributes[attributeName];
            }
            return null;
        }

        public IonAPIAttribute Attribute(string attributeName)
        {
            return IonAPIConfiguration.Attribute(attributeName);
        }

        private void IndexPayload()
        {
            this.m_CallAttributes = IonAPIConfiguration.UpdateConfiguration(XmlPayload);
        }
    }

    /// <summary>
    /// The result for Setparams service call. This class will cache and store
    /// all the needed states of the request so the payload may be discarded. 
    /// </summary>
    public class IonAPIResult_Setparams : IonAPIResult
    {
        private Dictionary<string, string> m_ParamList = new Dictionary<string, string>();

        // Cached results.
        public Dictionary<string, string> ParamList
        {
            get { return m_ParamList; }
        }

        /// <summary>
        /// The ionrsp element holds plain text, one parameter per line, and empty lines are
        /// skipped. A repeated line is kept once as a key. A missing ionrsp element throws, which
        /// the caller turns into FAIL.
        /// </summary>
        public override ION_API_RESULT_STATUS ParseXML(System.Xml.Linq.XDocument xmlResult)
        {
            // Let base do the standard checking first.
            base.ParseXML(xmlResult);

            // Cache and index anything that we need here.
            string line;
            StringReader sr = new StringReader(xmlResult.Element("ionrsp").Value);
            while ((line = sr.ReadLine()) != null)
            {
                if (line.Length > 0)
                {
                    m_ParamList[line] = string.Empty;
                }
            }

            return ResultStatus;
        }
    }

    public class IonAPIResult_Schema : IonAPIResult
    {
        /// <summary>
        /// The shared schema cache is replaced only when the base check returns OK, so a failed
        /// call leaves the previous schema in place.
        /// </summary>
        public override ION_API_RESULT_STATUS ParseXML(System.Xml.Linq.XDocument xmlResult)
        {
            XmlPayload = xmlResult;

            // Let base do the standard checking first.
            base.ParseXML(xmlResult);

            if (ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                IonAPISchemaConfiguration.UpdateSchema(xmlResult);
            }

            return ResultStatus;
        }

        public bool HasComponent(string componentName)
        {
            return IonAPISchemaConfiguration.HasComponent(componentName);
        }

        public bool HasComponent(string componentName, string subcomponentName)
        {
            return IonAPISchemaConfiguration.HasComponent(componentName, subcomponentName);
        }

        public bool HasAttribute(string componentName, string attributeName, bool includeSubComponent)
        {
            return IonAPISchemaConfiguration.HasAttribute(componentName, attributeName, includeSubComponent);
        }

        public List<string> GetAttributesFromComponent(string componentName)
        {
            return IonAPISchemaConfiguration.GetAttributesFromComponent(componentName);
        }

        public List<string> GetAttributesFromComponent(string componentName, string subcomponentName)
        {
            return IonAPISchemaConfiguration.GetAttributesFromComponent(componentName, subcomponentName);
        }

        private static object s_LockObject = new object();
    }

}
