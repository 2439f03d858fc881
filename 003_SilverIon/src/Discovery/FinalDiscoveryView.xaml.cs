/*
 * Summary page shown at the end of discovery. On arrival it takes the shared
 * DataSourceDiscoveryState from ObjectCache and reads its CurrentDataSource. For a CameraInfo it
 * rebuilds formatted runs with the source details and, when a profile is selected, the chosen
 * stream settings. Any other source type shows its ToString text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using SilverIon.Discovery;
using SilverIon.Helpers;

namespace SilverIon.Discovery
{
	public partial class FinalDiscoveryView : DiscoveryPage
	{
		public FinalDiscoveryView()
		{
			// Required to initialize variables
			InitializeComponent();

            m_TitleTextBlock.Text = SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_RESUME_DISCOVERY;
		}
        public override IonAPIConstants.DiscoveryViews ViewType
        {
            get { return IonAPIConstants.DiscoveryViews.FinalDiscoveryView; }
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Expects a DataSourceDiscoveryState to have been stored under this key before
            // navigation, with CurrentDataSource already set.
            DataSourceDiscoveryState discoveryState = ObjectCache.GetInstance()["DataSourceDiscoveryState"] as DataSourceDiscoveryState;
            IDataSourceDiscoveryInfo info = discoveryState.CurrentDataSource;

            CameraInfo ci = info as CameraInfo;
            if (ci != null)
            {
                // Cleared first so that returning to the page does not add a second copy of the
                // summary.
                m_SummaryTextBlock.Inlines.Clear();

                // Header
                m_SummaryTextBlock.Inlines.Add(new Run() { FontSize = 14, FontWeight = FontWeights.Bold, TextDecorations = TextDecorations.Underline, Text = "Source" + Environment.NewLine + Environment.NewLine });
                
                // Source information
                m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Bold, Text = "\tName:\t\t\t\t\t\t\t" });
                m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Normal, Text = ci.Name + Environment.NewLine });

                m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Bold, Text = "\tModel:\t\t\t\t\t\t\t" });
                m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Normal, Text = ci.Model + Environment.NewLine });

                m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Bold, Text = "\tAddress:\t\t\t\t\t\t" });
                m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Normal, Text = ci.IpAddress + Environment.NewLine });

                // Unlike CameraInfo.ToString, this summary leaves out the port and adds the
                // streaming mode and the selected URI.
                m_SummaryTextBlock.Inlines.Add(new Run() { Text = Environment.NewLine });

                // Stream
                if (ci.SelectedProfileIndex >= 0)
                {
                    m_SummaryTextBlock.Inlines.Add(new Run() { FontSize = 14, FontWeight = FontWeights.Bold, TextDecorations = TextDecorations.Underline, Text = "Stream" + Environment.NewLine + Environment.NewLine });

                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Bold, Text = "\tEncoding:\t\t\t\t\t\t" });
                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Normal, Text = ci.Profiles[ci.SelectedProfileIndex].Encoding + Environment.NewLine });

                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Bold, Text = "\tResolution:\t\t\t\t\t" });
                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Normal, Text = ci.Profiles[ci.SelectedProfileIndex].Resolution + Environment.NewLine });
                    
                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Bold, Text = "\tBitrate:\t\t\t\t\t\t\t" });
                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Normal, Text = ci.Profiles[ci.SelectedProfileIndex].Bitrate + " kbps" + Environment.NewLine });

                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Bold, Text = "\tFramerate:\t\t\t\t\t" });
                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Normal, Text = ci.Profiles[ci.SelectedProfileIndex].Framerate + " fps" + Environment.NewLine });

                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Bold, Text = "\tStreaming Mode:\t\t" });
                    // Must run before the URI line. Reading SelectedTransport stores the default
                    // transport, so SelectedVideoStreamingUri then returns the URI for the mode
                    // shown here rather than the unicast fallback.
                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Normal, Text = ci.Profiles[ci.SelectedProfileIndex].SelectedTransport + Environment.NewLine });

                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Bold, Text = "\tStream Uri:\t\t\t\t\t" });
                    m_SummaryTextBlock.Inlines.Add(new Run() { FontWeight = FontWeights.Normal, Text = ci.Profiles[ci.SelectedProfileIndex].SelectedVideoStreamingUri + Environment.NewLine });
                }
            }
            else
            {
                // Setting Text replaces any runs left from an earlier visit.
                m_SummaryTextBlock.Text = info.ToString();
            }
        }
	}
}
