using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Ion.Framework;
using Ion.Framework.Service;
using Ion.Framework.CoreEx;
using Ion.Framework.Core;
using Ion.Framework.Logging;
using Ion.Services.Web;
using Ion.Services.Web.Core;
using Ion.Framework.Helpers;
using Ion.Services.Analytics.Common;

namespace Ion.Services.Analytics
{
    /// <summary>
    /// Analytic configuration.
    /// </summary>
    [XmlDataProvider("AnalyticManagerServiceConfiguration.xml", "configuration.xsd")]
    public sealed class AnalyticManagerServiceConfiguration : Ion.Framework.Service.Configuration
    {
        /// <summary>
        /// AnalyticManagerServiceConfiguration constructor
        /// </summary>
        /// <param name="info">Configuration create information.</param>
        public AnalyticManagerServiceConfiguration(ConfigurationCreateInfo info)
            : base(info)
        {
        }
    }

    /// <summary>
    /// Provides the core http support for analytic.
    /// </summary>
    [DisplayName("Http Analytic Service")]
    [Description("Http Analytic Service")]
    [ServiceIdentifier("analytics")]
    public class HttpAnalyticService : HttpService
    {
        #region Members

        /// <summary>
        /// analytic manager
        /// </summary>
        private IAnalyticManager m_AnalyticManager = null;              

        /// <summary>
        /// Logger instance
        /// </summary>
        private ILogger m_Logger = IonLogger.GetInstance();

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>        
        public HttpAnalyticService() : base()
        {            
            // The manager is looked up once at construction; if the analytics manager service was
            // not registered (product not licensed), this stays null and every check below treats
            // the service as absent.
            m_AnalyticManager = ServiceManager.GetInstance().GetService("AnalyticManagerService") as IAnalyticManager;            
        }           
                
        #endregion        

        #region Public Methods

        /// <summary>
        /// Identifies if the specified configuration is supported
        /// </summary>
        /// <param name="name">name of the configuration</param>
        /// <returns>true if supported</returns>
        public override bool IsConfigurationComponentSupported(string name)
        {
            // Only the "analytic" component depends on the manager; any other name is reported as
            // supported regardless.
            if (string.Compare(name, "analytic", true) == 0)
            {
                // driving services are a must
                if (m_AnalyticManager == null)
                {
                    // Refusing the component here keeps the HTTP layer from routing analytic
                    // requests to a null manager.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Parameter list.
        /// </summary>
        /// <param name="context">Http contextual information.</param>
        /// <param name="args">arguments.</param>
        /// <returns>Generated result string.</returns>
        public override string ParamList(HttpContext context, HttpRequestArgs args)
        {
            // All four parameter actions share one path through Execute; only the action constant
            // differs.
            return Execute(context, args, HttpConfigurationTargetConstants.ParamList);
        }

        /// <summary>
        /// Sets all parameters.
        /// </summary>
        /// <param name="context">Http contextual information.</param>
        /// <param name="args">arguments.</param>
        /// <returns>Generated result string.</returns>
        public override string SetParams(HttpContext context, HttpRequestArgs args)
        {
            return Execute(context, args, HttpConfigurationTargetConstants.SetParams);
        }

        /// <summary>
        /// Reloads all parameters.
        /// </summary>
        /// <param name="context">Http contextual information.</param>
        /// <param name="args">arguments.</param>
        /// <returns>Generated result string.</returns>
        public override string ReloadParams(HttpContext context, HttpRequestArgs args)
        {
            return Execute(context, args, HttpConfigurationTargetConstants.ReloadParams);
        }

        /// <summary>
        /// Saves all parameters.
        /// </summary>
        /// <param name="context">Http contextual information.</param>
        /// <param name="args">arguments.</param>
        /// <returns>Generated result string.</returns>
        public override string SaveParams(HttpContext context, HttpRequestArgs args)
        {
            return Execute(context, args, HttpConfigurationTargetConstants.SaveParams);
        }

        /// <summary>
        /// Register or unregister (depending on the passed parameter) to events of interest
        /// </summary>
        /// <param name="register">true for registering and false for unregistering</param>
        public override void ProcessEventRegistration(bool register)
        {            
            // Without a manager there is nothing to subscribe to, so registration is silently
            // skipped rather than failing.
            if (m_AnalyticManager != null)
            {
                if (register)
                {
                    // Register and unregister must use the same handler instance, otherwise the
                    // removal leaves the subscription attached.
                    m_AnalyticManager.OnEventFired += this.m_GenericEventHandler;
                }
                else
                {
                    m_AnalyticManager.OnEventFired -= this.m_GenericEventHandler;
                }
            }
        }

        /// <summary>
        /// Called when an event has been trapped by a registered event subscriber. This gives the 
        /// implementing service an opportunity to distribute the event to its own subscribers (eg. over http)
        /// </summary>
        /// <param name="sender">object that sent the event</param>
        /// <param name="topic">topic of the event</param>
        /// <param name="e">event arguments</param>
        public override void OnEventFired(string sender, string topic, EventArgs e)
        {            
            // The cast throws InvalidCastException if a caller fires this topic with anything
            // other than EventManagerArgs.
            EventManagerArgs args = (EventManagerArgs) e;
                      
            // Only cell motion events are forwarded to HTTP listeners; the topic match ignores
            // case and every other topic is dropped.
            if (string.Compare(topic, "tns1:RuleEngine/CellMotionDetector/Motion", true) == 0)
            {
                HttpEventManager.GetInstance().SendEvent(topic, HttpConstants.HttpAnalyticMotionEvent, null, e);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Common execution command.
        /// </summary>
        private string Execute(HttpContext context, HttpRequestArgs args, string action)
        {
            // For example, an empty result from the analytic path yields an empty response string.
            StringBuilder builder = new StringBuilder();
            builder.Append(this.ExecuteForAnalytic(context, args, action));
            return builder.ToString();
        }

        /// <summary>
        /// Executes analytic operations.
        /// </summary>
        /// <param name="context">Http contextual information.</param>
        /// <param name="args">arguments.</param>
        /// <param name="action">action to perform.</param>
        private string ExecuteForAnalytic(HttpContext context, HttpRequestArgs args, string action)
        {
            List<HttpComponent> items = args.HttpComponentList;

            HttpTransaction transaction = null;

            // Components whose names do not start with "analytic" are ignored; if none match, no
            // transaction is created and an empty string is returned.
            foreach (HttpComponent item in items)
            {
                if (item.Name.StartsWith("analytic",
                    true,
                    System.Globalization.CultureInfo.InvariantCulture))
                {
                    // Validation runs per matching component, before anything is enlisted, so a
                    // missing manager stops the request before the transaction executes.
                    ValidateService(m_AnalyticManager);

                    // The transaction is created lazily so a request with no analytic components
                    // never builds one, and all matching components share a single transaction.
                    if (transaction == null)
                    {
                        transaction = new HttpTransaction(args);
                    }

                    transaction.Enlist(item);
                }
            }
            if (transaction != null)
            {
                // All enlisted components are applied together against the manager for the
                // requested action.
                return ExecuteTransactionalConfigurationAction(transaction, action, m_AnalyticManager);
            }
            return string.Empty;
        }

        #endregion
    }
}
