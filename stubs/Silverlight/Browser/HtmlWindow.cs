// Stands in for Silverlight's System.Windows.Browser.HtmlWindow: the browser window hosting the page.
// Navigate opens the address in the system's browser, except that navigating the page to itself ("_self", the
// same page whatever its query) reloads the client. There is no script engine, so Eval writes the script to
// the trace output (the browser's console) instead of running it.
using System.Diagnostics;
using System.Linq;
using System.Reflection;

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
            Uri uri = navigateToUri.IsAbsoluteUri ? navigateToUri : new Uri(HtmlPage.Document.DocumentUri, navigateToUri);
            if (target != "_self" || uri.GetLeftPart(UriPartial.Path) != HtmlPage.Document.DocumentUri.GetLeftPart(UriPartial.Path))
            {
                Process.Start(uri.AbsoluteUri);
                return;
            }
            ProcessStartInfo reload = new ProcessStartInfo(Assembly.GetEntryAssembly().Location,
                string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(arg => "\"" + arg + "\"")));
            reload.UseShellExecute = false;
            reload.EnvironmentVariables["SILVERLIGHT_DOCUMENT_URI"] = uri.AbsoluteUri;
            Process.Start(reload);
            Application.Current.Shutdown();
        }

        public object Eval(string code)
        {
            Trace.WriteLine(code, "script");
            return null;
        }
    }
}
