/*
 * Shows one package from the shared package cache, with a control to download it, download
 * progress, and a ready state once an installer exists. A download click sends the request and
 * starts a 2-second timer. Each timer tick queues a status request on the dispatcher. Status
 * replies reach every subscribed control: the one whose id was polled updates its progress, and a
 * final status stops the timer and runs DownloadDone. AppPackageCache.DownloadingPackageId is
 * shared by all controls and limits the app to one download at a time: while it names another
 * package, this control's download link is disabled.
 */
namespace SilverIon
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using SilverIon.Resources;
    using System.Xml.Linq;
    using System.Threading;

    public partial class PackageInfoControl : UserControl
    {
        /// <summary>
        /// Reset when a download starts or is first seen in progress; ToString measures elapsed
        /// time from here to estimate the time left.
        /// </summary>
        DateTime m_StartDownload = DateTime.Now;
        string m_PackageId;

        /// <summary>
        /// Fires every 2000 ms on a thread-pool thread while a download is tracked. A null value
        /// means no poll loop is running, which Pelreria_DownloadPackageStatusResult uses to decide
        /// whether to start or finish one.
        /// </summary>
        Timer m_PollDownloadDone;
        /// <summary>
        /// Last reported progress in percent (0 to 100), taken from the status reply; reset to 0 by
        /// DownloadDone.
        /// </summary>
        double m_DownloadProgress;
        /// <summary>
        /// Only a selected control enables its download link, so a download can only start from the
        /// selected package.
        /// </summary>
        bool m_IsSelected;

        /// <summary>
        /// The value must be a key in AppPackageCache, because the setter looks the package up at
        /// once and reads its first installer for the size shown on the link.
        /// </summary>
        public string PackageId
        {
            get
            {
                return m_PackageId;
            }
            set
            {
                m_PackageId = value;
                Package package = AppPackageCache.GetInstance()[m_PackageId];
                x_PackageTextBlock.Text = package.Name;
                x_PackageVersionTextBlock.Text = package.PackageVersion;

                x_ToolTipPackageInfo.Content = ToString();
                // The link text shows the first installer's size rounded to two decimals, for
                // example 12.3456 becomes 12.35.
                x_DownloadHyperlink.Content = String.Format(Strings.DOWNLOAD_PACKAGE, Math.Round(package.Installers[0].Size, 2));
                x_DownloadHyperlink.Visibility = Visibility.Collapsed; // Initially collapsed, show it on first polling result.

                // download status
                IonAPIController.GetInstance().Pelreria.DownloadPackageStatusResult += new IonAPIDispatcher_ResultHandler(Pelreria_DownloadPackageStatusResult);
                // Sends a status request right away, so a download already running for this
                // package is found without waiting for a click.
                PollDownloadDone(null);
            }
        } // end of PackageId


        public PackageInfoControl()
        {
            // Required to initialize variables
            InitializeComponent();

            x_ReadyHyperlink.Content = Strings.STATUS_READY;
            x_CancelToolTip.Content = Strings.CANCEL_DOWNLOAD;
        } // end of PackageInfoControl

        /// <summary>
        /// Also sets the cache's shared SelectedPackage, so other code can see which package this
        /// control represents.
        /// </summary>
        public void Select()
        {
            m_IsSelected = true;
            AppPackageCache.GetInstance().SelectedPackage = AppPackageCache.GetInstance()[m_PackageId];

            AdjustVisibility();
        } // end of Select

        public void Unselect()
        {
            m_IsSelected = false;

            AdjustVisibility();
        } // end of Unselect


        /// <summary>
        /// Gives one of two texts for the tooltip: progress and time left while this package is the
        /// one downloading, otherwise its type, version, installer location and estimated install
        /// time.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            
            // show percentage if package is being downloaded
            if (!String.IsNullOrEmpty(AppPackageCache.GetInstance().DownloadingPackageId) &&
                (String.Compare(m_PackageId, AppPackageCache.GetInstance().DownloadingPackageId) == 0))
            {
                TimeSpan elaspsedSinceDownloadStarted = DateTime.Now.Subtract(m_StartDownload);
                double estimateTimeLeftInSeconds = 0;
                if (m_DownloadProgress > 0)
                {
                    // Time left is the elapsed time scaled up to 100 percent, minus the time
                    // already spent. For example, 30 s elapsed at 25 percent gives 30 * 100 / 25 -
                    // 30 = 90 s. At 0 percent the estimate stays 0.
                    estimateTimeLeftInSeconds = elaspsedSinceDownloadStarted.TotalSeconds * 100 / m_DownloadProgress - elaspsedSinceDownloadStarted.TotalSeconds;
                }

                TimeSpan temp = new TimeSpan(0, 0, Convert.ToInt32(Math.Round(estimateTimeLeftInSeconds)));
                sb.AppendFormat(Strings.PROGRESS_DOWNLOAD, 
                    Math.Round(m_DownloadProgress),
                    temp);
            }
            else
            {

                // Any application type other than these three leaves this null, which formats as
                // an empty field.
                string applicationType = null;
                Package package = AppPackageCache.GetInstance()[m_PackageId];
                if (package.ApplicationType == "vms")
                {
                    applicationType = Strings.VMS;
                }
                else if (package.ApplicationType == "vmsclient")
                {
                    applicationType = Strings.VMSCLIENT;
                }
                else if (package.ApplicationType == "access")
                {
                    applicationType = Strings.ACCESSCONTROL;
                }

                TimeSpan estimatedInstall = new TimeSpan(0, 0, 0);
                if (package.Installers.Count > 0)
                {
                    // Estimated seconds are the installer's base time times its installation
                    // factor, rounded. For example, 100 * 1.5 gives 150 s, shown as 2 min 30 s.
                    estimatedInstall = new TimeSpan(0, 0, (int) Math.Round(package.Installers[0].EstimatedInstallationTime*package.Installers[0].InstallationFactor));
                }

                // Hours are folded into minutes, so 3900 s shows as 65 minutes 0 seconds, not 5
                // minutes.
                string estimatedInstallationTime = String.Format(Strings.ESTIMATED_INSTALL_TIME, estimatedInstall.Minutes + estimatedInstall.Hours*60, estimatedInstall.Seconds);

                sb.AppendFormat("Type: {0},  Version: {1}{2}{3}\r\n{4} {5},  {6} {7}\r\n{8}",
                    applicationType,
                    package.ApplicationDetail1,
                    !String.IsNullOrEmpty(package.ApplicationDetail2) ? "," : "",
                    !String.IsNullOrEmpty(package.ApplicationDetail2) ? package.ApplicationDetail2 : "",
                    Strings.PACKAGE_VERSION,
                    package.PackageVersion,
                    Strings.INSTALLER_LOCATION,
                    package.Installers[0].InstallerLocation,
                    estimatedInstallationTime);
            }

            return sb.ToString();
        } // end of ToString

        /// <summary>
        /// Runs on the dispatcher after polling stops. It clears the shared downloading id and the
        /// progress, so other controls can enable their download links and ToString falls back to
        /// package details.
        /// </summary>
        void DownloadDone(DownloadStatus downloadStatus)
        {
            x_Wait.Visibility = Visibility.Collapsed;
            x_Wait.StopSpin();
            AppPackageCache.GetInstance().DownloadingPackageId = null;
            m_DownloadProgress = 0;

            if (downloadStatus == DownloadStatus.done)
            {
                x_DownloadHyperlink.Visibility = Visibility.Collapsed;
                x_CancelDownloadButton.Visibility = Visibility.Collapsed;

                if (IonAPIController.GetInstance().Pelreria.BaseUrl.Host.StartsWith("127.0.0.1"))
                {
                    x_ReadyHyperlink.Visibility = Visibility.Visible;
                    x_StatusTextBlock.Visibility = Visibility.Collapsed;
                }
                else
                {
                    x_StatusTextBlock.Visibility = Visibility.Visible;
                    x_StatusTextBlock.Text = Strings.STATUS_READY;
                }
            }
            else if (downloadStatus == DownloadStatus.failed)
            {
                x_StatusTextBlock.Visibility = Visibility.Collapsed;
                x_DownloadHyperlink.Visibility= Visibility.Visible;
                x_DownloadHyperlink.IsEnabled = true;
                x_CancelDownloadButton.Visibility = Visibility.Collapsed;
            }
            else if (downloadStatus == DownloadStatus.cancelled)
            {
                x_StatusTextBlock.Visibility = Visibility.Collapsed;
                x_DownloadHyperlink.Visibility= Visibility.Visible;
                x_DownloadHyperlink.IsEnabled = true;
                x_CancelDownloadButton.Visibility = Visibility.Collapsed;
            }

            x_ToolTipPackageInfo.Content = ToString();
        } // end of DownloadDone


        /// <summary>
        /// Marks this package as the one downloading before sending the request, so other controls
        /// disable their links. The timer first fires 2000 ms later and then every 2000 ms.
        /// </summary>
        private void x_DownloadHyperlink_Click(object sender, RoutedEventArgs e)
        {
            x_DownloadHyperlink.Visibility = Visibility.Collapsed;
            x_StatusTextBlock.Visibility = Visibility.Visible;
            x_CancelDownloadButton.Visibility = Visibility.Visible;
            string downloading = Strings.DOWNLOADING;
            x_StatusTextBlock.Text = String.Format(downloading, 0);
            x_Wait.Visibility = Visibility.Visible;
            x_Wait.StartSpin();
            AppPackageCache.GetInstance().DownloadingPackageId = m_PackageId ;

            IonAPIController.GetInstance().Pelreria.DownloadPackage(m_PackageId);
            m_StartDownload = DateTime.Now;
            m_PollDownloadDone = new Timer(PollDownloadDone, null, 2000, 2000);
        }

        /// <summary>
        /// Replies whose stat attribute is not "ok" are ignored entirely. An in-progress reply
        /// counts only for the control whose id was polled. Any other status ends this control's
        /// poll loop, but only if a timer is running. This keeps a control that never polled from
        /// running DownloadDone.
        /// </summary>
        void Pelreria_DownloadPackageStatusResult(IonAPIResult result)
        {
            if (result.XmlPayload.Element("ionrsp").Attribute("stat").Value == "ok")
            {
                x_DownloadHyperlink.Visibility = Visibility.Collapsed;
                XElement downloadPackageStatus = result.XmlPayload.Element("ionrsp").Element("pelreria.ion").Element("downloadinstallerstatus");
                DownloadStatus status = (DownloadStatus)Enum.Parse(typeof(DownloadStatus), downloadPackageStatus.Element("status").Value, true);
                // Every control gets every status result; only the one whose id was polled
                // (carried as the private token) takes an in-progress status as its own.
                if (status == DownloadStatus.inprogress && String.Compare(m_PackageId, result.PrivateToken as string) == 0)
                {
                    AppPackageCache.GetInstance().DownloadingPackageId = m_PackageId;
                    // Progress is parsed with the invariant culture, so "42.5" reads as 42.5
                    // whatever the user's locale; the status text then shows 42.
                    m_DownloadProgress = Convert.ToDouble(downloadPackageStatus.Element("progress").Value, System.Globalization.CultureInfo.InvariantCulture);
                    string downloading = Strings.DOWNLOADING;
                    x_StatusTextBlock.Text = String.Format(downloading, Math.Round(m_DownloadProgress));

                    // A download found in progress with no timer running, as after the initial
                    // poll from PackageId, gets its own poll loop. Its timing starts from now.
                    if (m_PollDownloadDone == null)
                    {
                        m_PollDownloadDone = new Timer(PollDownloadDone, null, 2000, 2000);
                        m_StartDownload = DateTime.Now;
                    }
                }
                else if (status != DownloadStatus.inprogress)
                {
                    if (m_PollDownloadDone != null)
                    {
                        // Stopping the timer before disposing it stops further ticks. Clearing the
                        // field marks the loop as finished for the null checks above.
                        m_PollDownloadDone.Change(Timeout.Infinite, Timeout.Infinite);
                        m_PollDownloadDone.Dispose();
                        m_PollDownloadDone = null;
                        // DownloadDone is queued on the dispatcher rather than run inline, so it
                        // runs after the current dispatcher work item finishes.
                        Deployment.Current.Dispatcher.BeginInvoke(() =>
                        {
                            DownloadDone(status);
                        });
                    }
                }
                x_ToolTipPackageInfo.Content = ToString();

                AdjustVisibility();
            }
        } // end of Pelreria_DownloadPackageStatusResult

        /// <summary>
        /// Used as the timer callback and called once directly from the PackageId setter. The
        /// status request is always sent through the dispatcher, whatever thread the call comes
        /// from.
        /// </summary>
        void PollDownloadDone(object obj)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                IonAPIController.GetInstance().Pelreria.DownloadPackageStatus(m_PackageId);
            });
        } // end of PollDownloadDone

        /// <summary>
        /// First hides the status text and disables the link, then shows exactly one state. If any
        /// installer is found, the package is ready. If nothing is downloading, the link is shown
        /// and enabled only when this control is selected. If another package is downloading, the
        /// link is shown disabled. If this package is downloading, the status text and cancel
        /// button are shown.
        /// </summary>
        void AdjustVisibility()
        {
            x_StatusTextBlock.Visibility = Visibility.Collapsed;
            x_DownloadHyperlink.Visibility = Visibility.Collapsed;
            x_DownloadHyperlink.IsEnabled = false;

            if ((from x in AppPackageCache.GetInstance()[m_PackageId].Installers
                where x.InstallerFound == true
                 select x).Count() > 0)
            {
                if (IonAPIController.GetInstance().Pelreria.BaseUrl.Host.StartsWith("127.0.0.1"))
                {
                    x_ReadyHyperlink.Visibility = Visibility.Visible;
                    x_StatusTextBlock.Visibility = Visibility.Collapsed;
                }
                else
                {
                    x_StatusTextBlock.Visibility = Visibility.Visible;
                    x_StatusTextBlock.Text = Strings.STATUS_READY;
                }
            }
            else
            {
                if (String.IsNullOrEmpty(AppPackageCache.GetInstance().DownloadingPackageId))
                {
                    x_DownloadHyperlink.Visibility = Visibility.Visible;
                    if (m_IsSelected)
                    {
                        x_DownloadHyperlink.IsEnabled = true;
                    }
                    else
                    {
                        x_DownloadHyperlink.IsEnabled = false;
                    }
                }
                else
                {
                    if (String.Compare(m_PackageId, AppPackageCache.GetInstance().DownloadingPackageId) != 0)
                    {
                        x_DownloadHyperlink.Visibility = Visibility.Visible;
                        x_DownloadHyperlink.IsEnabled = false;
                    }
                    else
                    {
                        x_StatusTextBlock.Visibility = Visibility.Visible;
                        x_CancelDownloadButton.Visibility = Visibility.Visible;
                    }
                }
            }
        } // end of AdjustVisibility

        /// <summary>
        /// Only changes the text and sends the abort request. The final cancelled state arrives
        /// through the next status poll, which runs DownloadDone.
        /// </summary>
        private void m_CancelDownloadButton_Click(object sender, RoutedEventArgs e)
        {
            x_StatusTextBlock.Text = Strings.CANCELLING_DOWNLOAD;
            IonAPIController.GetInstance().Pelreria.AbortDownloadInstallerResult += new IonAPIDispatcher_ResultHandler(Pelreria_AbortDownloadInstallerResult);
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                IonAPIController.GetInstance().Pelreria.AbortDownloadInstaller(m_PackageId);
            });
        } // end of m_CancelDownloadButton_Click

        void Pelreria_AbortDownloadInstallerResult(IonAPIResult result)
        {
            // Removing a new delegate still detaches the handler added earlier, because delegates
            // with the same target and method are equal. The handler therefore runs once per
            // cancel click.
            IonAPIController.GetInstance().Pelreria.AbortDownloadInstallerResult -= new IonAPIDispatcher_ResultHandler(Pelreria_AbortDownloadInstallerResult);
        } // end of Pelreria_AbortDownloadInstallerResult

        /// <summary>
        /// Rebuilt every time the tooltip opens, so the progress and time left are current rather
        /// than from the last poll.
        /// </summary>
        private void ToolTip_Opened(object sender, RoutedEventArgs e)
        {
            x_ToolTipPackageInfo.Content = ToString();
        } // end of ToolTip_Opened

        private void x_ReadyHyperlink_Click(object sender, RoutedEventArgs e)
        {
            IonAPIController.GetInstance().Pelreria.NotifyDownloadedInstaller();
        } // end of x_ReadyHyperlink_Click
    } // end of class
} // end of namespace
