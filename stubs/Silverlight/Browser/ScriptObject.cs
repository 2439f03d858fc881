// Stands in for Silverlight's System.Windows.Browser.ScriptObject: an object of the hosting page's script,
// holding named properties; Invoke calls a property that holds a function (a delegate).
using System.Collections.Generic;

namespace System.Windows.Browser
{
    public class ScriptObject
    {
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public virtual object GetProperty(string name)
        {
            object value;
            return m_Properties.TryGetValue(name, out value) ? value : null;
        }

        public virtual void SetProperty(string name, object value)
        {
            m_Properties[name] = value;
        }

        public virtual object Invoke(string name, params object[] args)
        {
            Delegate function = GetProperty(name) as Delegate;
            if (function == null)
                throw new InvalidOperationException("Failed to invoke: " + name);
            return function.DynamicInvoke(args);
        }
    }
}
