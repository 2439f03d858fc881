/*
 * Applications window listing one PackageInfoControl for each package in the AppPackageCache
 * singleton. Loading the window and clicking Refresh both ask the cache to update. The cache's
 * update event then adds controls for any package ids not yet listed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class WindowApplications : UserControl
    {
        /// <summary>
        /// Keyed by package id so repeated cache updates add each package only once. Entries are
        /// not removed here, so a package that leaves the cache stays listed.
        /// </summary>
        private Dictionary<string, PackageInfoControl> m_ItemsIndex = new Dictionary<string, PackageInfoControl>();
        
        public WindowApplications()
        {
            InitializeComponent();

            AppPackageCache.GetInstance().ApplicationPackageCacheUpdated += new ApplicationPackageCacheUpdatedHandler(ApplicationsView_ApplicationPackageCacheUpdated);
            Loaded += new RoutedEventHandler(WindowUpdate_Loaded);

            x_WindowTitle.WindowTitle = SilverIon.Resources.Strings.APPLICATIONS;
            x_RefreshHyperlink.Content = SilverIon.Resources.Strings.BTN_REFRESH;
        }

        private void WindowUpdate_Loaded(object sender, RoutedEventArgs e)
        {
            AppPackageCache.GetInstance().UpdatePackages();
        }

        private void x_ApplicationList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The controls hold their own selection state: the newly added item is told to select
            // and the removed one to unselect.
            if (e.AddedItems.Count > 0)
                (e.AddedItems[0] as PackageInfoControl).Select();
            if (e.RemovedItems.Count > 0)
                (e.RemovedItems[0] as PackageInfoControl).Unselect();
        }

        void ApplicationsView_ApplicationPackageCacheUpdated()
        {
            foreach (Package p in AppPackageCache.GetInstance().PackageList)
            {
                if (!m_ItemsIndex.ContainsKey(p.Id))
                {
                    PackageInfoControl info = new PackageInfoControl();
                    info.PackageId = p.Id;
                    info.Tag = p.Id;
                    x_ApplicationList.Items.Add(info);
                    m_ItemsIndex[p.Id] = info;
                }
            }
        }

        private void x_RefreshHyperlink_Click(object sender, RoutedEventArgs e)
        {
            AppPackageCache.GetInstance().UpdatePackages();
        }
    }
}
