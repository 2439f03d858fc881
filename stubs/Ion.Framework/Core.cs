// Stand-in for the Ion server's Ion.Framework.Core: event bus, event topics and product features.
using System;
using System.Collections.Generic;
using System.Linq;
using Ion.Framework.Service;

namespace Ion.Framework.Core
{
    /// <summary>Arguments of an event fired through the EventManager.</summary>
    public class EventManagerArgs : EventArgs
    {
        public EventManagerArgs(string source)
        {
            Source = source;
        }

        public string Source { get; private set; }

        public Dictionary<string, object> Args { get; } = new Dictionary<string, object>();

        public object this[string key]
        {
            get { object value; return Args.TryGetValue(key, out value) ? value : null; }
            set { Args[key] = value; }
        }
    }

    public static class EventTopics
    {
        public const string Configuration_ConfigurationChanged = "Configuration/ConfigurationChanged";
        public const string System_CriticalLog = "System/CriticalLog";
        public const string System_ActivateLog = "System/ActivateLog";
    }

    /// <summary>Delivers each fired topic to the subscriptions made for it.</summary>
    public class EventManager
    {
        private static readonly EventManager s_Instance = new EventManager();
        private readonly List<EventSubscriberAttribute> m_Subscriptions = new List<EventSubscriberAttribute>();

        public static EventManager GetInstance()
        {
            return s_Instance;
        }

        public void Subscribe(IEventSubscribers subscriber)
        {
            IEnumerator<EventSubscriberAttribute> e = subscriber.GetEventSubscribers();
            lock (m_Subscriptions)
            {
                while (e.MoveNext())
                {
                    m_Subscriptions.Add(e.Current);
                }
            }
        }

        public void Clear()
        {
            lock (m_Subscriptions)
            {
                m_Subscriptions.Clear();
            }
        }

        public void Fire(object sender, string topic, EventArgs args)
        {
            List<EventSubscriberAttribute> targets;
            lock (m_Subscriptions)
            {
                targets = m_Subscriptions.Where(s => string.Equals(s.Topic, topic, StringComparison.OrdinalIgnoreCase)).ToList();
            }
            foreach (EventSubscriberAttribute subscription in targets)
            {
                subscription.Behavior(sender, topic, args);
            }
            // A service's own events also reach the listeners of its OnEventFired.
            (sender as BaseService)?.RaiseEventFired(topic, args);
        }
    }

    /// <summary>Product features, from the setting ION_FEATURES (comma-separated); no licence is ever granted.</summary>
    public class ProductManager
    {
        private static readonly ProductManager s_Instance = new ProductManager();

        public static ProductManager GetInstance()
        {
            return s_Instance;
        }

        public bool IsFeatureSupported(string feature)
        {
            string features = Environment.GetEnvironmentVariable("ION_FEATURES") ?? string.Empty;
            return features.Split(',').Any(f => string.Equals(f.Trim(), feature, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Licence check: this stand-in never grants a licence and answers why.</summary>
        public string FeatureLicensed(string feature)
        {
            return string.Format("Feature '{0}' is not licensed", feature);
        }
    }
}
