// Stands in for Silverlight's System.Windows.Browser.HtmlWindow: the browser window hosting the page.
// Navigate opens the address in the system's browser; there is no script engine, so Eval writes the script
// to the trace output (the browser's console) instead of running it.
using System.Diagnostics;

namespace System.Windows.Browser
{
    public class HtmlWindow : ScriptObject
    {
        internal HtmlWindow() { }

        public void Navigate(Uri navigateToUri)
        {
            Navigate(navigateToUri, "_self");
        }

        public void Navigate(Uri navigateToUri, string target)
        {
            if (navigateToUri == null)
                throw new ArgumentNullException("navigateToUri");
            Process.Start(navigateToUri.IsAbsoluteUri ? navigateToUri.AbsoluteUri
                : new Uri(HtmlPage.Document.DocumentUri, navigateToUri).AbsoluteUri);
        }

        public object Eval(string code)
        {
            Trace.WriteLine(code, "script");
            return null;
        }
    }
}
