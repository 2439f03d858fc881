// Stands in for Silverlight-only members of WPF types: Application.RootVisual (the page shown as the
// application's window), StartupEventArgs.InitParams (the "key=value,key=value" start parameters, here taken
// from the command line), BitmapSource.SetSource, XamlReader.Load(string) and InlineCollection.RemoveAt.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

namespace System.Windows
{
    public static class SilverlightExtensions
    {
        extension(Application application)
        {
            public UIElement RootVisual
            {
                get { return application.MainWindow == null ? null : application.MainWindow.Content as UIElement; }
                set
                {
                    Window window = application.MainWindow ?? new Window { Title = Convert.ToString(Browser.HtmlPage.Document.GetProperty("title")) };
                    window.Content = value;
                    application.MainWindow = window;
                    window.Show();
                }
            }
        }

        extension(StartupEventArgs e)
        {
            public IDictionary<string, string> InitParams
            {
                get
                {
                    var initParams = new Dictionary<string, string>();
                    foreach (string pair in string.Join(",", e.Args).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int equals = pair.IndexOf('=');
                        if (equals > 0)
                            initParams[pair.Substring(0, equals).Trim()] = pair.Substring(equals + 1).Trim();
                    }
                    return initParams;
                }
            }
        }

        extension(BitmapSource source)
        {
            /// <summary>Decodes the image from the stream at once, so the stream may be closed afterwards.</summary>
            public void SetSource(Stream streamSource)
            {
                // This stub accepts only a BitmapImage and throws NotSupportedException for any
                // other BitmapSource, unlike Silverlight, where SetSource also loads a
                // WriteableBitmap.
                BitmapImage image = source as BitmapImage;
                if (image == null)
                    throw new NotSupportedException("SetSource needs a BitmapImage.");
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = streamSource;
                image.EndInit();
            }
        }

        extension(XamlReader)
        {
            public static object Load(string xaml)
            {
                return XamlReader.Parse(xaml);
            }
        }

        extension(InlineCollection inlines)
        {
            public void RemoveAt(int index)
            {
                inlines.Remove(inlines.ElementAt(index));
            }
        }
    }
}
