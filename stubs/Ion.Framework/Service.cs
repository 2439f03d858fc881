// Stand-in for the Ion server's service model (Ion.Framework.Service): services, providers,
// configuration files, property registry, event subscriptions and health.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using Ion.Framework.Core;
using Ion.Framework.CoreEx;
using Ion.Framework.Logging;

namespace Ion.Framework.Service
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceIdentifierAttribute : Attribute
    {
        public ServiceIdentifierAttribute(string id) { Id = id; }
        public string Id { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceCategoryAttribute : Attribute
    {
        public ServiceCategoryAttribute(string category) { Category = category; }
        public string Category { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceVersionAttribute : Attribute
    {
        public ServiceVersionAttribute(string version) { Version = version; }
        public string Version { get; private set; }
    }

    /// <summary>Names the XML file (in the database folder) a configuration type is loaded from.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class XmlDataProviderAttribute : Attribute
    {
        public XmlDataProviderAttribute(string fileName, string schemaFileName)
        {
            FileName = fileName;
        }
        public string FileName { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class HealthCheckAttribute : Attribute
    {
        public HealthCheckAttribute(string id, string displayName, string categoryId, string categoryName, HealthCheckState initialState)
        {
            Id = id;
            InitialState = initialState;
        }
        public string Id { get; private set; }
        public HealthCheckState InitialState { get; private set; }
    }

    /// <summary>Publishes a service property as the attribute "&lt;component&gt;.&lt;name&gt;" ('#' is the service's component name).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyAttribute : Attribute
    {
        public string ComponentAttributeName { get; set; }
        public bool IsCodeDefined { get; set; }
        public bool IsPublic { get; set; }
        public long ReadAccess { get; set; }
        public string HttpServiceName { get; set; }
        public string ServiceName { get; set; }
        public int MaxSize { get; set; }
        public int ExportOrder { get; set; }
        public string PossibleValues { get; set; }
    }

    /// <summary>One subscription of a handler to an event topic.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class EventSubscriberAttribute : Attribute
    {
        public EventSubscriberAttribute(string topic)
        {
            Topic = topic;
        }

        public EventSubscriberAttribute(string topic, Action<object, string, EventArgs> behavior)
        {
            Topic = topic;
            Behavior = behavior;
        }

        public string Topic { get; private set; }
        public Action<object, string, EventArgs> Behavior { get; private set; }
        public bool IsBackground { get; set; }
    }

    public interface IEventSubscribers
    {
        IEnumerator<EventSubscriberAttribute> GetEventSubscribers();
    }

    public enum AttributeStatus
    {
        Pending,
        Applied,
        Skipped,
    }

    /// <summary>A registered property of a service, addressed by its attribute name.</summary>
    public class PropertyDescription
    {
        public PropertyDescription(string alternateName, object instance, PropertyInfo propertyInfo)
        {
            AlternateName = alternateName;
            Instance = instance;
            PropertyInfo = propertyInfo;
        }

        public string AlternateName { get; private set; }
        public object Instance { get; private set; }
        public PropertyInfo PropertyInfo { get; private set; }
        public AttributeStatus Status { get; set; }
        public object NewValue { get; set; }

        /// <summary>The [Property] of a component's property under its attribute name, '#' being the component name.</summary>
        internal static PropertyDescription Published(string componentName, object instance, PropertyInfo info)
        {
            PropertyAttribute attribute = (PropertyAttribute)Attribute.GetCustomAttribute(info, typeof(PropertyAttribute));
            return new PropertyDescription(attribute.ComponentAttributeName.Replace("#", componentName), instance, info);
        }

        public object Value
        {
            get { return PropertyInfo.GetValue(Instance, null); }
        }
    }

    public class ServiceDescription
    {
        public string Identifier { get; set; }
    }

    public interface IService
    {
        ServiceDescription Description { get; }
        bool InitializeDatabase(bool resetConfiguration, bool toDefault);
        bool Initialize();
        void Shutdown();
        bool Validate();
        List<PropertyDescription> SetProperties(List<PropertyDescription> properties);
    }

    public abstract class BaseService : IService
    {
        protected Configuration m_Configuration;
        protected ILogger m_Logger = IonLogger.GetInstance();
        protected bool m_DatabaseAlreadyCreated;
        protected ICollection<string> m_MissingDatabaseFiles = new List<string>();
        private readonly List<PropertyDescription> m_Properties = new List<PropertyDescription>();

        protected BaseService(string componentName, bool publishProperties)
        {
            ComponentName = componentName;
            ServiceIdentifierAttribute id = (ServiceIdentifierAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ServiceIdentifierAttribute));
            Description = new ServiceDescription { Identifier = id != null ? id.Id : GetType().Name };
        }

        /// <summary>Events the service hands on to its listeners (see EventManager.Fire).</summary>
        public event GenericEventHandler OnEventFired;

        public string ComponentName { get; private set; }

        public ServiceDescription Description { get; private set; }

        public IEnumerable<PropertyDescription> Properties
        {
            get { return m_Properties; }
        }

        public virtual bool InitializeDatabase(bool resetConfiguration, bool toDefault)
        {
            return true;
        }

        public virtual bool Initialize()
        {
            return true;
        }

        public virtual void Shutdown()
        {
        }

        public virtual bool Validate()
        {
            return true;
        }

        /// <summary>Applies each property not marked Skipped to its service.</summary>
        public virtual List<PropertyDescription> SetProperties(List<PropertyDescription> properties)
        {
            foreach (PropertyDescription property in properties.Where(p => p.Status != AttributeStatus.Skipped))
            {
                Type type = property.PropertyInfo.PropertyType;
                object value = type.IsEnum ? Enum.Parse(type, Convert.ToString(property.NewValue), true) : Convert.ChangeType(property.NewValue, type);
                property.PropertyInfo.SetValue(property.Instance, value, null);
                property.Status = AttributeStatus.Applied;
            }
            return properties;
        }

        /// <summary>Writes each missing (or, on reset, every) file from its resource into the database folder.</summary>
        protected void CreateDatabase(string[] fileNames, string[] resourceNames, ResourceManager resources, bool reset)
        {
            DirectoryInfo database = EnvironmentInfo.GetDatabaseDirectory();
            m_DatabaseAlreadyCreated = true;
            for (int i = 0; i < fileNames.Length; i++)
            {
                string path = Path.Combine(database.FullName, fileNames[i]);
                if (!File.Exists(path))
                {
                    m_MissingDatabaseFiles.Add(fileNames[i]);
                    m_DatabaseAlreadyCreated = false;
                }
                else if (!reset)
                {
                    continue;
                }
                File.WriteAllText(path, resources.GetString(resourceNames[i]) ?? string.Empty);
            }
        }

        /// <summary>Registers the [Property] of the named C# property under its attribute name.</summary>
        protected void AddPropertyRegInfo(string propertyName)
        {
            m_Properties.Add(PropertyDescription.Published(ComponentName, this, GetType().GetProperty(propertyName)));
        }

        internal Configuration ServiceConfiguration
        {
            get { return m_Configuration; }
        }

        internal void RaiseEventFired(string topic, EventArgs e)
        {
            OnEventFired?.Invoke(Description.Identifier, topic, e);
        }
    }

    public abstract class BaseServiceProvider
    {
        protected BaseServiceProvider(string providerId)
        {
        }

        public virtual void RegisterServices()
        {
        }

        protected void RegisterServices(List<IService> services)
        {
            foreach (IService service in services)
            {
                ServiceManager.GetInstance().Register(service.Description.Identifier, service);
            }
        }
    }

    /// <summary>Keeps the registered services by identifier and their published properties.</summary>
    public class ServiceManager
    {
        private static readonly ServiceManager s_Instance = new ServiceManager();
        private readonly Dictionary<string, object> m_Services = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<PropertyDescription> m_DeviceProperties = new List<PropertyDescription>();

        public static ServiceManager GetInstance()
        {
            return s_Instance;
        }

        /// <summary>Registers a service: its health entry and its event subscriptions come with it.</summary>
        public void Register(string identifier, object service)
        {
            lock (m_Services)
            {
                m_Services[identifier] = service;
            }
            HealthCheckAttribute health = (HealthCheckAttribute)Attribute.GetCustomAttribute(service.GetType(), typeof(HealthCheckAttribute));
            if (health != null)
            {
                HealthCheckManager.GetInstance()[health.Id] = health.InitialState;
            }
            if (service is IEventSubscribers)
            {
                EventManager.GetInstance().Subscribe((IEventSubscribers)service);
            }
        }

        public void Clear()
        {
            lock (m_Services)
            {
                m_Services.Clear();
                m_DeviceProperties.Clear();
            }
            EventManager.GetInstance().Clear();
        }

        public object GetService(string identifier)
        {
            object service;
            lock (m_Services)
            {
                return m_Services.TryGetValue(identifier, out service) ? service : null;
            }
        }

        public IEnumerable<IService> Services
        {
            get { lock (m_Services) { return m_Services.Values.OfType<IService>().ToList(); } }
        }

        /// <summary>Publishes each [Property] of a device under its attribute name, '#' being the device's component name.</summary>
        public void AddProperties(string componentName, object device)
        {
            foreach (PropertyInfo info in device.GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(PropertyAttribute))))
            {
                lock (m_Services)
                {
                    m_DeviceProperties.Add(PropertyDescription.Published(componentName, device, info));
                }
            }
        }

        public PropertyDescription GetPropertyDescription(string attributeName)
        {
            List<PropertyDescription> devices;
            lock (m_Services) { devices = m_DeviceProperties.ToList(); }
            return Services.OfType<BaseService>().SelectMany(s => s.Properties).Concat(devices)
                .FirstOrDefault(p => string.Equals(p.AlternateName, attributeName, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class ConfigurationCreateInfo
    {
        public ConfigurationCreateInfo(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    /// <summary>A service's configuration: the key/value pairs of its XML file
    /// (&lt;configuration&gt;&lt;add key="..." value="..."/&gt;&lt;/configuration&gt;), each write saved at once.</summary>
    public class Configuration
    {
        private readonly string m_Path;
        private readonly XDocument m_Document;

        public Configuration(ConfigurationCreateInfo info)
        {
            m_Path = info.Path;
            m_Document = XDocument.Load(m_Path);
        }

        public object this[string key]
        {
            get
            {
                XElement entry = Find(key);
                return entry != null ? (string)entry.Attribute("value") : null;
            }
            set
            {
                lock (m_Document)
                {
                    XElement entry = Find(key);
                    if (entry == null)
                    {
                        entry = new XElement("add", new XAttribute("key", key));
                        m_Document.Root.Add(entry);
                    }
                    entry.SetAttributeValue("value", Convert.ToString(value));
                    Save();
                }
            }
        }

        public bool Enlist(bool forWrite)
        {
            return true;
        }

        /// <summary>Writes the configuration to its file.</summary>
        public void Save()
        {
            lock (m_Document)
            {
                m_Document.Save(m_Path);
            }
        }

        /// <summary>Reads the configuration's file again.</summary>
        public void Reload()
        {
            XDocument loaded = XDocument.Load(m_Path);
            lock (m_Document)
            {
                m_Document.Root.ReplaceWith(loaded.Root);
            }
        }

        /// <summary>Loads the configuration type from the file its [XmlDataProvider] names.</summary>
        public static Configuration Retrieve(string serviceId, string name, Type configurationType, bool reset)
        {
            XmlDataProviderAttribute provider = (XmlDataProviderAttribute)Attribute.GetCustomAttribute(configurationType, typeof(XmlDataProviderAttribute));
            string path = System.IO.Path.Combine(EnvironmentInfo.GetDatabaseDirectory().FullName, provider.FileName);
            try
            {
                return (Configuration)Activator.CreateInstance(configurationType, new ConfigurationCreateInfo(path));
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private XElement Find(string key)
        {
            return m_Document.Root.Elements("add").FirstOrDefault(e => (string)e.Attribute("key") == key);
        }
    }

    public enum HealthCheckState
    {
        Unknown,
        Good,
        Bad,
        Operational,
        Warning,
        Failed,
        Suspended,
    }

    public enum HealthCheckErrorCode
    {
        BadConfigurationFile,
        BadInitialization,
        FAULT_SIGNATURE_CHECK_FAILURE,
        COMPONENT_INITIALIZATION_FAILURE,
        DSS_WARN_FW_DEPRECATED,
        DSS_WARN_SUBSYSTEM_STATUS,
        FAULT_STK_BASE,
    }

    /// <summary>Keeps each health id's state and error codes.</summary>
    public class HealthCheckManager
    {
        private static readonly HealthCheckManager s_Instance = new HealthCheckManager();
        private readonly Dictionary<string, HealthCheckState> m_States = new Dictionary<string, HealthCheckState>();
        private readonly Dictionary<string, List<string>> m_ErrorCodes = new Dictionary<string, List<string>>();

        public static HealthCheckManager GetInstance()
        {
            return s_Instance;
        }

        public HealthCheckState this[string id]
        {
            get { lock (m_States) { HealthCheckState state; return m_States.TryGetValue(id, out state) ? state : HealthCheckState.Unknown; } }
            set { lock (m_States) { m_States[id] = value; } StateChanged?.Invoke(id, value); }
        }

        public event Action<string, HealthCheckState> StateChanged;

        public void AddErrorCode(string id, HealthCheckErrorCode code)
        {
            AddErrorCode(id, null, code);
        }

        public void AddErrorCode(string id, string detail, HealthCheckErrorCode code)
        {
            lock (m_States)
            {
                List<string> codes;
                if (!m_ErrorCodes.TryGetValue(id, out codes))
                {
                    m_ErrorCodes[id] = codes = new List<string>();
                }
                codes.Add(detail == null ? code.ToString() : code + ": " + detail);
            }
        }

        public void RemoveErrorCode(string id, HealthCheckErrorCode code)
        {
            lock (m_States)
            {
                List<string> codes;
                if (m_ErrorCodes.TryGetValue(id, out codes))
                {
                    codes.RemoveAll(c => c == code.ToString() || c.StartsWith(code + ": "));
                }
            }
        }

        public IList<string> GetErrorCodes(string id)
        {
            lock (m_States)
            {
                List<string> codes;
                return m_ErrorCodes.TryGetValue(id, out codes) ? codes.ToList() : new List<string>();
            }
        }
    }
}
