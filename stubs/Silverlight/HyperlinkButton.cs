// Stands in for Silverlight's System.Windows.Controls.HyperlinkButton: a button that, when clicked,
// opens NavigateUri in the browser window or frame named by TargetName.
using System.Windows.Browser;

namespace System.Windows.Controls
{
    public class HyperlinkButton : Button
    {
        public Uri NavigateUri { get; set; }
        public string TargetName { get; set; }

        protected override void OnClick()
        {
            base.OnClick();
            if (NavigateUri != null)
                HtmlPage.Window.Navigate(NavigateUri, string.IsNullOrEmpty(TargetName) ? "_self" : TargetName);
        }
    }
}
