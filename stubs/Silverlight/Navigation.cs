// Stands in for Silverlight's navigation framework: the Frame (with UriMapper, mapping the addresses it
// navigates to, and CacheSize, keeping visited pages to show them again), the Page (with NavigationCacheMode
// and OnNavigatedTo), UriMapper, UriMapping and NavigationCacheMode. They are built on WPF's Frame and Page.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows.Markup;
using System.Windows.Navigation;

namespace System.Windows.Navigation
{
    public enum NavigationCacheMode
    {
        Disabled,
        Required,
        Enabled,
    }

    public class UriMapping
    {
        public Uri Uri { get; set; }
        public Uri MappedUri { get; set; }

        /// <summary>The mapped address when uri matches Uri ({name} matching any text), else null.</summary>
        public Uri MapUri(Uri uri)
        {
            string pattern = "^" + Regex.Replace(Regex.Escape(Uri.OriginalString), @"\\\{(\w+)}", "(?<$1>.*)") + "$";
            Match match = Regex.Match(uri.OriginalString, pattern, RegexOptions.IgnoreCase);
            if (!match.Success)
                return null;
            string mapped = Regex.Replace(MappedUri.OriginalString, @"\{(\w+)}", m => match.Groups[m.Groups[1].Value].Value);
            return new Uri(mapped, UriKind.RelativeOrAbsolute);
        }
    }

    [ContentProperty("UriMappings")]
    public class UriMapper
    {
        public Collection<UriMapping> UriMappings { get; } = new Collection<UriMapping>();

        public Uri MapUri(Uri uri)
        {
            foreach (UriMapping mapping in UriMappings)
            {
                Uri mapped = mapping.MapUri(uri);
                if (mapped != null)
                    return mapped;
            }
            return uri;
        }
    }
}

namespace System.Windows.Controls.Navigation
{
    public class Frame : System.Windows.Controls.Frame
    {
        private readonly Dictionary<string, Page> m_Cache = new Dictionary<string, Page>();
        private string m_MappedUri;

        public Frame()
        {
            CacheSize = 10;
            NavigationUIVisibility = NavigationUIVisibility.Hidden;
            Navigating += Frame_Navigating;
            Navigated += Frame_Navigated;
        }

        public UriMapper UriMapper { get; set; }

        public int CacheSize { get; set; }

        /// <summary>WPF gives addresses relative to the application ("Discovery/X"); Silverlight's were rooted ("/Discovery/X").</summary>
        private static string Rooted(Uri uri)
        {
            return uri.IsAbsoluteUri ? uri.OriginalString : "/" + uri.OriginalString.TrimStart('/');
        }

        private void Frame_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            if (e.Uri == null || Rooted(e.Uri) == m_MappedUri)
                return;
            // Mapped when the queued navigation runs, so a UriMapper set after Source in XAML is in place.
            Uri uri = new Uri(Rooted(e.Uri), UriKind.RelativeOrAbsolute);
            e.Cancel = true;
            Dispatcher.BeginInvoke((Action)(() =>
            {
                Uri mapped = UriMapper != null ? UriMapper.MapUri(uri) : uri;
                Page cached;
                if (m_Cache.TryGetValue(mapped.OriginalString, out cached))
                    Navigate(cached);
                else
                {
                    m_MappedUri = mapped.OriginalString;
                    Navigate(mapped);
                }
            }));
        }

        private void Frame_Navigated(object sender, NavigationEventArgs e)
        {
            Page page = e.Content as Page;
            if (page == null)
                return;
            if (e.Uri != null && (page.NavigationCacheMode == NavigationCacheMode.Required
                || (page.NavigationCacheMode == NavigationCacheMode.Enabled && m_Cache.Count < CacheSize)))
                m_Cache[Rooted(e.Uri)] = page;
            page.OnNavigatedTo(e);
        }
    }

    public class Page : System.Windows.Controls.Page
    {
        private NavigationCacheMode m_NavigationCacheMode;

        public NavigationCacheMode NavigationCacheMode
        {
            get { return m_NavigationCacheMode; }
            set { m_NavigationCacheMode = value; KeepAlive = value != NavigationCacheMode.Disabled; }
        }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
