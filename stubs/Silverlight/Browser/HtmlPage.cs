// Stands in for Silverlight's System.Windows.Browser.HtmlPage: the page's document and window, and the
// managed objects registered for the page's script under a name.
using System.Collections.Generic;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        private static readonly HtmlDocument s_Document = new HtmlDocument();
        private static readonly HtmlWindow s_Window = new HtmlWindow();

        public static HtmlDocument Document { get { return s_Document; } }
        public static HtmlWindow Window { get { return s_Window; } }

        public static Dictionary<string, object> ScriptableObjects { get; } = new Dictionary<string, object>();

        public static void RegisterScriptableObject(string scriptKey, object instance)
        {
            if (string.IsNullOrEmpty(scriptKey))
                throw new ArgumentException("scriptKey");
            if (instance == null)
                throw new ArgumentNullException("instance");
            ScriptableObjects[scriptKey] = instance;
        }
    }

    /// <summary>Marks a member the page's script may call on a registered object.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public sealed class ScriptableMemberAttribute : Attribute
    {
    }
}
