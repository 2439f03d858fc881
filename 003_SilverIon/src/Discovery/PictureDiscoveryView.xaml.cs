/*
 * Discovery page with no code-side behaviour. Navigation caching keeps one instance across visits,
 * and OnNavigatedTo is overridden with an empty body.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using SilverIon.Helpers;
using SilverIon.Resources;

namespace SilverIon.Discovery
{
	public partial class PictureDiscoveryView : DiscoveryPage
	{
		public PictureDiscoveryView()
		{
            // Cache View
            this.NavigationCacheMode = System.Windows.Navigation.NavigationCacheMode.Enabled;
            
            // Required to initialize variables
			InitializeComponent();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
        }
    }
}
