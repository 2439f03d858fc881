// Stand-in for the Ion server's configuration changes (Ion.Framework.Service): service configuration types,
// apply contexts that gather the members to apply, and the changed-property records.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ion.Framework.Service
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceConfigurationAttribute : Attribute
    {
        public ServiceConfigurationAttribute(string typeName)
        {
        }
    }

    public interface IApplyContextMember
    {
        bool Apply(List<string> elementsToApply);
    }

    /// <summary>Gathers, on its thread, what its members ask to apply, and applies it on Apply.</summary>
    public class ApplyContext : IDisposable
    {
        [ThreadStatic]
        private static ApplyContext s_Current;
        private readonly ApplyContext m_Outer;
        private readonly Dictionary<IApplyContextMember, List<string>> m_Members = new Dictionary<IApplyContextMember, List<string>>();

        public ApplyContext()
        {
            m_Outer = s_Current;
            s_Current = this;
        }

        /// <summary>Adds the item for the member to the current context; false when there is none.</summary>
        public static bool AppendToContext(IApplyContextMember member, string item)
        {
            if (s_Current == null)
            {
                return false;
            }
            List<string> items;
            if (!s_Current.m_Members.TryGetValue(member, out items))
            {
                s_Current.m_Members[member] = items = new List<string>();
            }
            items.Add(item);
            return true;
        }

        public void Apply()
        {
            foreach (KeyValuePair<IApplyContextMember, List<string>> member in m_Members)
            {
                member.Key.Apply(member.Value);
            }
            m_Members.Clear();
        }

        public void Dispose()
        {
            s_Current = m_Outer;
        }
    }

    /// <summary>One changed property, as carried by the Configuration/ConfigurationChanged event ("ChangedList").</summary>
    public class ConfigurationChangedInfo
    {
        public object Instance { get; set; }
        public PropertyInfo PropInfo { get; set; }
        public string AttributeName { get; set; }
        public string PropertyName { get; set; }
    }

    /// <summary>Names of the properties to hand on to a device.</summary>
    public class PropertyNameList : List<string>
    {
        public void AddPropertyName(string name)
        {
            Add(name);
        }
    }
}
