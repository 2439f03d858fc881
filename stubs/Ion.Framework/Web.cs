// Stand-in for the Ion server's HTTP service layer (Ion.Services.Web, Ion.Services.Web.Core):
// the registry of /services/<name>.ion handlers, configuration transactions and HTTP events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Ion.Framework.CoreEx;
using Ion.Framework.Service;
using Ion.Services.Web.Core;

namespace Ion.Services.Web.Core
{
    /// <summary>The HTTP request being served.</summary>
    public class HttpContext
    {
    }
}

namespace Ion.Services.Web
{
    public static class HttpConfigurationTargetConstants
    {
        public const string ParamList = "paramlist";
        public const string SetParams = "setparams";
        public const string ReloadParams = "reloadparams";
        public const string SaveParams = "saveparams";
    }

    public static class HttpConstants
    {
        public const string HttpAnalyticMotionEvent = "analyticmotion";
    }

    /// <summary>A component (or "component.attribute") named by a request, with the value to set.</summary>
    public class HttpComponent
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class HttpRequestArgs
    {
        public List<HttpComponent> HttpComponentList { get; } = new List<HttpComponent>();
    }

    public class HttpTransaction
    {
        public HttpTransaction(HttpRequestArgs args)
        {
        }

        public List<HttpComponent> Components { get; } = new List<HttpComponent>();

        public void Enlist(HttpComponent component)
        {
            Components.Add(component);
        }
    }

    public abstract class HttpService
    {
        protected GenericEventHandler m_GenericEventHandler;

        protected HttpService()
        {
            m_GenericEventHandler = new GenericEventHandler(OnEventFired);
        }

        public virtual bool IsConfigurationComponentSupported(string name) { return true; }
        public virtual string ParamList(HttpContext context, HttpRequestArgs args) { return string.Empty; }
        public virtual string SetParams(HttpContext context, HttpRequestArgs args) { return string.Empty; }
        public virtual string ReloadParams(HttpContext context, HttpRequestArgs args) { return string.Empty; }
        public virtual string SaveParams(HttpContext context, HttpRequestArgs args) { return string.Empty; }
        public virtual void ProcessEventRegistration(bool register) { }
        public virtual void OnEventFired(string sender, string topic, EventArgs e) { }

        /// <summary>Refuses a request for a service that is not there.</summary>
        protected void ValidateService(object service)
        {
            if (service == null)
            {
                throw new InvalidOperationException("Service not available");
            }
        }

        /// <summary>Runs the action for the enlisted components against the service: paramlist answers its
        /// published properties as "name=value" lines, setparams applies the values and answers the names set;
        /// saveparams writes its configuration to its file and reloadparams reads the file again, each answering
        /// the enlisted names.</summary>
        protected string ExecuteTransactionalConfigurationAction(HttpTransaction transaction, string action, object service)
        {
            List<PropertyDescription> properties = ((BaseService)service).Properties.ToList();
            StringBuilder result = new StringBuilder();
            if (action == HttpConfigurationTargetConstants.ParamList)
            {
                foreach (HttpComponent component in transaction.Components)
                {
                    foreach (PropertyDescription property in properties.Where(p => p.AlternateName.StartsWith(component.Name, StringComparison.OrdinalIgnoreCase)))
                    {
                        result.AppendLine(property.AlternateName + "=" + property.Value);
                    }
                }
            }
            else if (action == HttpConfigurationTargetConstants.SetParams)
            {
                List<PropertyDescription> toSet = new List<PropertyDescription>();
                foreach (HttpComponent component in transaction.Components)
                {
                    PropertyDescription property = properties.FirstOrDefault(p => string.Equals(p.AlternateName, component.Name, StringComparison.OrdinalIgnoreCase));
                    if (property != null)
                    {
                        property.NewValue = component.Value;
                        property.Status = AttributeStatus.Pending;
                        toSet.Add(property);
                    }
                }
                foreach (PropertyDescription property in ((IService)service).SetProperties(toSet).Where(p => p.Status == AttributeStatus.Applied))
                {
                    result.AppendLine(property.AlternateName);
                }
            }
            else if (action == HttpConfigurationTargetConstants.SaveParams || action == HttpConfigurationTargetConstants.ReloadParams)
            {
                Configuration configuration = ((BaseService)service).ServiceConfiguration;
                if (action == HttpConfigurationTargetConstants.SaveParams)
                {
                    configuration.Save();
                }
                else
                {
                    configuration.Reload();
                }
                foreach (HttpComponent component in transaction.Components)
                {
                    result.AppendLine(component.Name);
                }
            }
            return result.ToString();
        }
    }

    /// <summary>Keeps the HTTP services registered by name.</summary>
    public class HttpServicesManager
    {
        private static readonly HttpServicesManager s_Instance = new HttpServicesManager();
        private readonly Dictionary<string, HttpService> m_Services = new Dictionary<string, HttpService>(StringComparer.OrdinalIgnoreCase);

        public static HttpServicesManager GetInstance()
        {
            return s_Instance;
        }

        /// <summary>Creates the service named "assembly, type" and registers it under the name;
        /// a service with events is registered for them at once.</summary>
        public void RegisterHttpService(string typeName, string name, bool configurable, bool withEvents)
        {
            string[] parts = typeName.Split(new[] { ',' }, 2);
            Type type = Assembly.Load(parts[0].Trim()).GetType(parts[1].Trim(), true);
            HttpService service = (HttpService)Activator.CreateInstance(type);
            if (withEvents)
            {
                service.ProcessEventRegistration(true);
            }
            lock (m_Services)
            {
                m_Services[name] = service;
            }
        }

        public HttpService GetHttpService(string name)
        {
            lock (m_Services)
            {
                HttpService service;
                return m_Services.TryGetValue(name, out service) ? service : null;
            }
        }
    }

    /// <summary>Hands events on to the HTTP event listeners.</summary>
    public class HttpEventManager
    {
        private static readonly HttpEventManager s_Instance = new HttpEventManager();

        public static HttpEventManager GetInstance()
        {
            return s_Instance;
        }

        public event Action<string, string, EventArgs> EventSent;

        public void SendEvent(string topic, string eventType, object target, EventArgs e)
        {
            EventSent?.Invoke(topic, eventType, e);
        }
    }
}
