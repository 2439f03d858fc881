// Stands in for Silverlight's System.Windows.Browser.HtmlDocument: the hosting page. DocumentUri comes from
// the setting SILVERLIGHT_DOCUMENT_URI (environment); without it, the page is a file: URI beside the program.
// Setting "title" titles the application's main window, as the browser titles its window; a title set before
// the window exists is kept and given to the window when Application.RootVisual makes it.
using System.IO;

namespace System.Windows.Browser
{
    public class HtmlDocument : ScriptObject
    {
        internal HtmlDocument()
        {
            string setting = Environment.GetEnvironmentVariable("SILVERLIGHT_DOCUMENT_URI");
            DocumentUri = string.IsNullOrEmpty(setting)
                ? new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "index.html"))
                : new Uri(setting);
        }

        public Uri DocumentUri { get; set; }

        public override void SetProperty(string name, object value)
        {
            base.SetProperty(name, value);
            if (name == "title" && Application.Current != null && Application.Current.MainWindow != null)
                Application.Current.MainWindow.Title = Convert.ToString(value);
        }
    }
}
