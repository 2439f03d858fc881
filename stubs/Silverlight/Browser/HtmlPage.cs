// Stands in for Silverlight's System.Windows.Browser.HtmlPage: the page's document and window. There is no
// script engine, so a managed object registered for the page's script is not kept.
namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        private static readonly HtmlDocument s_Document = new HtmlDocument();
        private static readonly HtmlWindow s_Window = new HtmlWindow();

        public static HtmlDocument Document { get { return s_Document; } }
        public static HtmlWindow Window { get { return s_Window; } }

        public static void RegisterScriptableObject(string scriptKey, object instance)
        {
        }
    }

    /// <summary>Marks a member the page's script may call on a registered object.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public sealed class ScriptableMemberAttribute : Attribute
    {
    }
}
