/*
 * Shows a countdown dialog that lists up to four addresses and, when the countdown ends, navigates
 * the browser to a chosen default. The constructor normalizes each address, picks the default and
 * sets up one link per address. A null address hides its link, and an empty one shows a disabled
 * link with the DHCP-active text. Show starts a worker thread that posts the dialog, the
 * per-second countdown text and the final navigation to the UI thread through UIController.
 * Without a default, navigation happens only when forceRedirect is set, and NavigateToDefault then
 * reloads or blanks the page.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;
using System.Threading;

namespace SilverIon
{
    public partial class Redirect : UserControl
    {
        /// <summary>
        /// Number of seconds counted down before navigating.
        /// </summary>
        private const int c_REDIRECT_TIMEOUT = 30;
        private ModalPopup m_ModalControl = new ModalPopup();
        public int RedirectCountdown { get; set; }
        private string m_DefaultUri;
        private bool m_ForceRedirect;

        public Redirect(string uri1, string uri2, string uri3, string uri4, bool forceRedirect)
        {
            InitializeComponent();

            RedirectCountdown = c_REDIRECT_TIMEOUT;
            m_ForceRedirect = forceRedirect;

            if (!string.IsNullOrEmpty(uri1))
            {
                if (uri1.StartsWith("http:") && uri1.Contains(":80/"))
                    uri1 = uri1.Replace(":80", "");
                if (uri1.StartsWith("https:") && uri1.Contains(":443/"))
                    uri1 = uri1.Replace(":443", "");
            }

            if (!string.IsNullOrEmpty(uri2))
            {
                if (uri2.StartsWith("http:") && uri2.Contains(":80/"))
                    uri2 = uri2.Replace(":80", "");
                if (uri2.StartsWith("https:") && uri2.Contains(":443/"))
                    uri2 = uri2.Replace(":443", "");
            }

            if (!string.IsNullOrEmpty(uri3))
            {
                if (uri3.StartsWith("http:") && uri3.Contains(":80/"))
                    uri3 = uri3.Replace(":80", "");
                if (uri3.StartsWith("https:") && uri3.Contains(":443/"))
                    uri3 = uri3.Replace(":443", "");
            }

            if (!string.IsNullOrEmpty(uri4))
            {
                if (uri4.StartsWith("http:") && uri4.Contains(":80/"))
                    uri4 = uri4.Replace(":80", "");
                if (uri4.StartsWith("https:") && uri4.Contains(":443/"))
                    uri4 = uri4.Replace(":443", "");
            }

            // An address equal to the page's current URI becomes the default and is bolded. These
            // checks run in order, so a later match replaces the default set by an earlier one. A
            // null address never compares equal here.
            if (string.Compare(uri1, HtmlPage.Document.DocumentUri.ToString()) == 0)
            {
                m_DefaultUri = uri1;
                m_lnkRedirect1.FontWeight = FontWeights.SemiBold;
            }

            if (string.Compare(uri2, HtmlPage.Document.DocumentUri.ToString()) == 0)
            {
                m_DefaultUri = uri2;
                m_lnkRedirect2.FontWeight = FontWeights.SemiBold;
            }

            if (string.Compare(uri3, HtmlPage.Document.DocumentUri.ToString()) == 0)
            {
                m_DefaultUri = uri3;
                m_lnkRedirect3.FontWeight = FontWeights.SemiBold;
            }

            if (string.Compare(uri4, HtmlPage.Document.DocumentUri.ToString()) == 0)
            {
                m_DefaultUri = uri4;
                m_lnkRedirect4.FontWeight = FontWeights.SemiBold;
            }

            m_lblTitle.Text = SilverIon.Resources.Strings.CFG_REDIRECT_TITLE;
            m_lblFeedback.Text = SilverIon.Resources.Strings.CFG_REDIRECT_FEEDBACK;

            // When no address matched the page, the first address that is neither null nor empty,
            // checked from 1 to 4, becomes the default and is bolded. new Uri throws for a string
            // that is not an absolute URI, and that exception fails the constructor.
            if (uri1 == null)
            {
                m_lnkRedirect1.Visibility = Visibility.Collapsed;
            }
            else if (uri1 == string.Empty)
            {
                m_lnkRedirect1.Content = SilverIon.Resources.Strings.CFG_REDIRECT_DHCPACTIVE;
                m_lnkRedirect1.IsEnabled = false;
            }
            else
            {
                m_lnkRedirect1.Content = string.Format(SilverIon.Resources.Strings.CFG_REDIRECT_GOTO, uri1);
                m_lnkRedirect1.NavigateUri = new Uri(uri1);

                if (m_DefaultUri == null)
                {
                    m_DefaultUri = uri1;
                    m_lnkRedirect1.FontWeight = FontWeights.SemiBold;
                }
            }

            if (uri2 == null)
            {
                m_lnkRedirect2.Visibility = Visibility.Collapsed;
            }
            else if (uri2 == string.Empty)
            {
                m_lnkRedirect2.Content = SilverIon.Resources.Strings.CFG_REDIRECT_DHCPACTIVE;
                m_lnkRedirect2.IsEnabled = false;
            }
            else
            {
                m_lnkRedirect2.Content = string.Format(SilverIon.Resources.Strings.CFG_REDIRECT_GOTO, uri2);
                m_lnkRedirect2.NavigateUri = new Uri(uri2);

                if (m_DefaultUri == null)
                {
                    m_DefaultUri = uri2;
                    m_lnkRedirect2.FontWeight = FontWeights.SemiBold;
                }
            }

            if (uri3 == null)
            {
                m_lnkRedirect3.Visibility = Visibility.Collapsed;
            }
            else if (uri3 == string.Empty)
            {
                m_lnkRedirect3.Content = SilverIon.Resources.Strings.CFG_REDIRECT_DHCPACTIVE;
                m_lnkRedirect3.IsEnabled = false;
            }
            else
            {
                m_lnkRedirect3.Content = string.Format(SilverIon.Resources.Strings.CFG_REDIRECT_GOTO, uri3);
                m_lnkRedirect3.NavigateUri = new Uri(uri3);

                if (m_DefaultUri == null)
                {
                    m_DefaultUri = uri3;
                    m_lnkRedirect3.FontWeight = FontWeights.SemiBold;
                }
            }

            if (uri4 == null)
            {
                m_lnkRedirect4.Visibility = Visibility.Collapsed;
            }
            else if (uri4 == string.Empty)
            {
                m_lnkRedirect4.Content = SilverIon.Resources.Strings.CFG_REDIRECT_DHCPACTIVE;
                m_lnkRedirect4.IsEnabled = false;
            }
            else
            {
                m_lnkRedirect4.Content = string.Format(SilverIon.Resources.Strings.CFG_REDIRECT_GOTO, uri4);
                m_lnkRedirect4.NavigateUri = new Uri(uri4);

                if (m_DefaultUri == null)
                {
                    m_DefaultUri = uri4;
                    m_lnkRedirect4.FontWeight = FontWeights.SemiBold;
                }
            }

            // With no default and no forced redirect, nothing will navigate, so the countdown
            // label is hidden.
            if (m_DefaultUri == null && !m_ForceRedirect)
                m_lblCountdown.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The countdown runs on a separate thread so that Thread.Sleep does not block the UI
        /// thread.
        /// </summary>
        public void Show()
        {
            Thread t = new Thread(ProcessRedirect);
            t.Start();
        }

        private void ProcessRedirect()
        {
            // This method runs off the UI thread, so every control change is marshalled through
            // UIThread.
            UIController.GetInstance().UIThread.Post(ShowDialog, null);

            // RedirectCountdown is read once here. With the default of 30, the loop posts 30, 29 …
            // 1 at one-second intervals; a value of 0 or less skips straight to the final text.
            for (int i = RedirectCountdown; i > 0; i--)
            {
                UIController.GetInstance().UIThread.Post(ChangeProgressText, i);
                Thread.Sleep(1000);
            }

            // Zero makes ChangeProgressText show the redirecting text instead of a number.
            UIController.GetInstance().UIThread.Post(ChangeProgressText, 0);

            // m_DefaultUri is only ever null or non-empty, so this is the same condition the
            // constructor uses to keep the countdown label visible.
            if (!string.IsNullOrEmpty(m_DefaultUri) || m_ForceRedirect)
                UIController.GetInstance().UIThread.Send(NavigateToDefault, null);
        }

        private void ShowDialog(object obj)
        {
            m_ModalControl.ShowModal(this);
        }
        private void HideDialog(object obj)
        {
            m_ModalControl.HideModal();
        }
        private void ChangeProgressText(object obj)
        {
            string progressText;
            // obj is the boxed countdown value. Positive values fill the countdown format, and 0
            // gives the redirecting text.
            if ((int)obj > 0)
            {
                progressText = string.Format(SilverIon.Resources.Strings.CFG_REDIRECT_COUNTDOWN, (int)obj);
            }
            else
            {
                progressText = SilverIon.Resources.Strings.CFG_REDIRECT_REDIRECTING;
            }
            m_lblCountdown.Text = progressText;
        }
        private void NavigateToDefault(object obj)
        {
            if (!string.IsNullOrEmpty(m_DefaultUri))
            {
                HtmlPage.Window.Navigate(new Uri(m_DefaultUri));
            }
            else if (m_ForceRedirect)
            {
                // This is a forced redirect with no default. The board type attribute, parsed as
                // an integer and cast to BoardType, decides between a blank page and reloading the
                // current one. Convert.ToInt32 throws on a non-numeric value.
                IonAPIAttribute boardType = IonAPIConfiguration.Attribute("system.boardtype");
                if (boardType != null && !string.IsNullOrEmpty(boardType.Value))
                {
                    BoardType type = (BoardType)Convert.ToInt32(boardType.Value);

                    // The page counts as locally served when its host is "localhost" or starts
                    // with "127.0.0.".
                    bool isService = HtmlPage.Document.DocumentUri.Host == "localhost" | HtmlPage.Document.DocumentUri.Host.StartsWith("127.0.0.");
                    // For the four listed board types served locally, the browser goes to
                    // about:blank; every other case reloads the current page URI.
                    if ((type == BoardType.BOARDINFO_BOARDID_R200 || type == BoardType.BOARDINFO_BOARDID_R100S || type == BoardType.BOARDINFO_BOARDID_R150 || type == BoardType.BOARDINFO_BOARDID_R102) && isService == true)
                        HtmlPage.Window.Navigate(new Uri("about:blank"));
                    else
                        HtmlPage.Window.Navigate(HtmlPage.Document.DocumentUri);
                }
                else
                {
                    // When the board type attribute is missing or empty, the current page is
                    // reloaded.
                    HtmlPage.Window.Navigate(HtmlPage.Document.DocumentUri);
                }
            }
        }
    }
}
