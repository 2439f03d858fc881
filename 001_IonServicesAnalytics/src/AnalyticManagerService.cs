using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ion.Framework;
using Ion.Framework.Core;
using Ion.Framework.CoreEx;
using Ion.Framework.Helpers;
using Ion.Framework.Logging;
using Ion.Framework.Service;
using Ion.Services.Analytics.Common;
using Ion.Services.Analytics.Engines;
using Ion.Services.Analytics.Rules;
using Ion.Services.Web;

namespace Ion.Services.Analytics
{
    /// <summary>
    /// Analytic manager service.
    /// </summary>   
    [DisplayName("Analytic Manager Service")]
    [Description("Analytic Manager Service")]
    [ServiceIdentifier("AnalyticManagerService")]
    [ServiceCategory("E8E8B70F-1F4E-41D3-BA9A-5BC243833E10")]
    [ServiceVersion("1.0")]
    [HealthCheck("AnalyticManagerService", "Analytic Manager", "internalservice", "Internal Services", HealthCheckState.Unknown)]
    public class AnalyticManagerService : BaseService, IEventSubscribers, IAnalyticManager
    {     
        #region Members
        
        /// <summary>
        /// Lock object.
        /// </summary>
        private object m_LockObject = new object();

        /// <summary>
        /// Analytic Engine list.
        /// </summary>
        private List<IAnalyticEngine> m_EngineList = new List<IAnalyticEngine>();

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor.
        /// </summary>        
        public AnalyticManagerService()
            : base("analytics", true)
        {
        }

        #endregion

        /// <summary>
        /// Initializes configuration settings.
        /// </summary>
        public override bool InitializeDatabase(bool resetConfiguration, bool toDefault)
        {
            try
            {
                String[] configurationSchemas = 
                {
                    "AnalyticManagerServiceConfiguration.xml"
                };

                String[] configurationComponents = 
                {
                    "AnalyticManagerServiceConfiguration"
                };

                // Schema file and component names are paired by position; adding one requires
                // adding its partner at the same index.
                CreateDatabase(configurationSchemas, configurationComponents, Ion.Services.Analytics.Resources.ResourceManager, resetConfiguration);
                m_Configuration = Configuration.Retrieve("AnalyticManagerService", this.GetType().Name, typeof(AnalyticManagerServiceConfiguration),
                    false);
            }
            catch
            {
                // Any configuration failure marks health Bad with a configuration error code
                // instead of propagating the exception.
                HealthCheckManager.GetInstance()[this.Description.Identifier] = HealthCheckState.Bad;
                HealthCheckManager.GetInstance().AddErrorCode(this.Description.Identifier, HealthCheckErrorCode.BadConfigurationFile);

                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Initialize the service.
        /// </summary>
        /// <returns>True if initialized, false otherwise.</returns>
        public override bool Initialize()
        {
            try
            {
                // A false return and an exception from the base both mark health Bad, but only the
                // exception is logged.
                if (!base.Initialize())
                {
                    HealthCheckManager.GetInstance()[this.Description.Identifier] = HealthCheckState.Bad;
                    HealthCheckManager.GetInstance().AddErrorCode(this.Description.Identifier, HealthCheckErrorCode.BadInitialization);

                    return false;
                }
            }
            catch (Exception ex)
            {
                HealthCheckManager.GetInstance()[this.Description.Identifier] = HealthCheckState.Bad;
                HealthCheckManager.GetInstance().AddErrorCode(this.Description.Identifier, HealthCheckErrorCode.BadInitialization);

                m_Logger.Log(TraceModule.Analytics, "Initialization error", ex);
                return false;
            }

            // Health is set Good only after base initialization succeeded.
            HealthCheckManager.GetInstance()[this.Description.Identifier] = HealthCheckState.Good;
            return true;
        }
        
        /// <summary>
        /// Shut down the service.
        /// </summary>        
        public override void Shutdown()
        {
            // Acquiring the lock waits for any OnRegisterVideoInput still running before the base
            // shutdown proceeds.
            lock (m_LockObject)
            {
            }

            base.Shutdown();
        }

        /// <summary>
        /// Validates the service.
        /// </summary>
        /// <returns>True if validated, false otherwise.</returns>
        public override bool Validate()
        {
            return true;
        }        

        public override List<PropertyDescription> SetProperties(List<PropertyDescription> properties)
        {
            return base.SetProperties(properties);
        }        

        #region IAnalyticManager Implementation

        /// <summary>
        /// Retrieves the collection of analytic engine.
        /// </summary>
        IEnumerable<IAnalyticEngine> IAnalyticManager.AnalyticEngines
        {
            get
            {
                IEnumerable<IAnalyticEngine> result = m_EngineList;

                lock (m_LockObject)
                {
                    // A copy is returned, so callers can enumerate it outside the lock while new
                    // engines may still be added.
                    result = m_EngineList.ToList();
                }

                return result;
            }
        }

        /// <summary>
        /// Retrieves the analytic engine according to the uniqueId.
        /// </summary>
        /// <param name="uniqueId">unique identifier.</param>
        /// <returns>analytics engine instance</returns>
        public IAnalyticEngine GetAnalyticEngine(string uniqueId)
        {
            IAnalyticEngine result = null;

            lock (m_LockObject)
            {
                // Returns null when no engine has this exact identifier.
                result = m_EngineList.FirstOrDefault(x => x.UniqueId == uniqueId);
            }

            return result;
        }

        /// <summary>
        /// Indication of any of the supported analytic engine support of rules.
        /// </summary>
        public bool IsAnalyticRulesSupported
        {
            get 
            { 
                // Reads a copy taken under the lock, so a concurrent engine registration cannot
                // interrupt this enumeration.
                foreach (var engine in ((IAnalyticManager)this).AnalyticEngines)
                {
                    if (engine.AnalyticRules.Count() > 0)
                    {
                        return true;
                    }
                }
                return false; 
            }
        }

        /// <summary>
        /// Indication of any of the supported analytic engine support of modules.
        /// </summary>
        public bool IsAnalyticModulesSupported
        {
            get
            {
                foreach (var engine in ((IAnalyticManager)this).AnalyticEngines)
                {
                    if (engine.AnalyticModules.Count() > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion
        
        #region IEventSubscribers Interface Implementation
        
        /// <summary>
        /// Retrieves collection of event subscribers.
        /// </summary>
        /// <returns>collection of event subscribers.</returns>
        public IEnumerator<EventSubscriberAttribute> GetEventSubscribers()
        {
            return (new List<EventSubscriberAttribute>()
            { 
                new EventSubscriberAttribute(topic: @"System/PostOnAgentStarted", behavior: new Action<object, string, EventArgs>(this.OnPostAgentStarted)),
                new EventSubscriberAttribute(topic: @"VideoInput/RegisterVideoSource", behavior: new Action<object, string, EventArgs>(this.OnRegisterVideoInput))
            }).GetEnumerator();
        }

        /// <summary>
        /// Post agent started event.
        /// </summary>
        /// <param name="sender">the object that sends the event.</param>
        /// <param name="topicName">topic name of the event.</param>
        /// <param name="e">arguments passed with the event.</param>
        public void OnPostAgentStarted(object sender, string topicName, EventArgs e)
        {            
            ProfilerHelper.Start("PostOnAgentStarted", "AnalyticManager");

            // Register for Http Services
            HttpServicesManager.GetInstance().RegisterHttpService("Ion.Services.Analytics, Ion.Services.Analytics.HttpAnalyticService",
                "analytics", true, true);

            ProfilerHelper.Stop("PostOnAgentStarted", "AnalyticManager");
        }
        
        /// <summary>
        /// On register video input event.
        /// </summary>
        /// <param name="sender">the object that sends the event.</param>
        /// <param name="topicName">topic name of the event.</param>
        /// <param name="e">arguments passed with the event.</param>
        public void OnRegisterVideoInput(object sender, string topicName, EventArgs e)
        {
            lock (m_LockObject)
            {
                EventManagerArgs args = (EventManagerArgs)e;
                // Convert.ToString turns a missing or null entry into an empty string, which is
                // then used as the video input id.
                string vid = Convert.ToString(args["videoinput"]);

                // Engine ids have the form "vae_<input>"; matching on the "_<input>" suffix makes
                // a repeated registration of the same input a no-op.
                IAnalyticEngine engine = m_EngineList.FirstOrDefault(x => x.UniqueId.EndsWith("_" + vid));
                if (engine == null)
                {
                    engine = new VideoAnalyticEngine(vid);
                    m_EngineList.Add(engine);

                    EventManagerArgs eventManagerArgs = new EventManagerArgs(engine.UniqueId);                    
                    // The engine id is added to the incoming event's arguments, which are then
                    // refired, so RegisterEngine listeners receive the original entries plus
                    // "uniqueid".
                    args.Args.Add("uniqueid", engine.UniqueId);

                    // The event is fired while holding the lock, so RegisterEngine handlers run
                    // before another input can register.
                    Ion.Framework.Core.EventManager.GetInstance().Fire(this, "Analytics/RegisterEngine", args);
                }
            }
        }

        #endregion
    }
}
