/*
 * Runs a step-by-step data source discovery wizard inside a navigation frame. m_NavigationList
 * holds the ordered views and m_CurrentNavigationIndex the current step, and Previous or Next
 * navigates to "/Discovery/{view}". ContentFrame_Navigated then sets the buttons from the arriving
 * page's ViewType. With the default constructor only the source selection view is listed, and Next
 * from that view rebuilds the later steps from the configured discovery type; a custom list is
 * used as given. Next validates the current page first, and on the last view marks the wizard
 * terminated and raises OnNavigationCompleted. Both constructors store a new
 * DataSourceDiscoveryState in the shared ObjectCache, and Dispose disposes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SilverIon.Discovery;
using System.Collections.Generic;
using SilverIon.Helpers;
using SilverIon.Resources;
using System.Windows.Navigation;
using static SilverIon.IonAPIConstants;

namespace SilverIon
{
    public partial class DataSourceSelectionWizard : UserControl,IDisposable
    {
        private List<IonAPIConstants.DiscoveryViews> m_NavigationList = new List<IonAPIConstants.DiscoveryViews>();
        private int m_CurrentNavigationIndex = 0;
        private bool m_IsTerminated = false;
        private DiscoveryPage m_CurrentPage;
        /// <summary>
        /// False only after the default constructor; it decides whether Next rebuilds the list
        /// after the source selection view.
        /// </summary>
        private bool m_IsCustomNavigationList = true;

        public event NavigationCompletedHandler OnNavigationCompleted;

        public DataSourceSelectionWizard()
        {
            InitializeComponent();
            // Allows the frame to keep up to 20 pages cached, for pages that enable navigation
            // caching.
            ContentFrame.CacheSize = 20;
            m_WizardTitleTextBlock.Text = Strings.CFG_SECTION_DATASOURCE_DISCOVERY;
            m_PreviousButton.Content = Strings.WIZARD_PREVIOUS;
            m_NextButton.Content = Strings.WIZARD_NEXT;
            m_CancelButton.Content = Strings.WIZARD_CANCEL;
            // Replaces any earlier state under this key; Dispose finds it again by the same key.
            ObjectCache.GetInstance()["DataSourceDiscoveryState"] = new DataSourceDiscoveryState();
            m_NavigationList.Add(DiscoveryViews.SourceSelectionView);                
            m_ErrorMessageTextBlock.Text = String.Empty;
            // Unlike the list constructor, this one does not navigate the frame to the first view.
            m_IsCustomNavigationList = false;
        }

        public DataSourceSelectionWizard(List<DiscoveryViews> navigationList)
        {
            InitializeComponent();
            ContentFrame.CacheSize = 20;
            m_WizardTitleTextBlock.Text = Strings.CFG_SECTION_DATASOURCE_DISCOVERY;
            m_PreviousButton.Content = Strings.WIZARD_PREVIOUS;
            m_NextButton.Content = Strings.WIZARD_NEXT;
            m_CancelButton.Content = Strings.WIZARD_CANCEL;
            ObjectCache.GetInstance()["DataSourceDiscoveryState"] = new DataSourceDiscoveryState();                        
            m_IsCustomNavigationList = true;
            m_NavigationList.AddRange(navigationList);
            // Shows the first view at once; an empty list makes index 0 throw
            // ArgumentOutOfRangeException.
            ContentFrame.Navigate(new Uri(String.Format("/Discovery/{0}", m_NavigationList[m_CurrentNavigationIndex]), UriKind.Relative));
            if (m_NavigationList.Count == 1)
            {
                m_PreviousButton.Visibility = Visibility.Collapsed;
            }
            m_ErrorMessageTextBlock.Text = String.Empty;
        }

        public bool IsTerminated { get { return m_IsTerminated; } }
        
        /// <summary>
        /// Resets neither the index nor the displayed page, and switches to custom mode so Next no
        /// longer rebuilds the list.
        /// </summary>
        public void SetNavigationList(List<DiscoveryViews> navigationList)
        {
            m_NavigationList.Clear();
            m_NavigationList.AddRange(navigationList);
            m_IsCustomNavigationList = true;       
        }

        /// <summary>
        /// Button state follows the arriving page's ViewType compared with the first and last list
        /// entries, not the index. With [SourceSelection, PictureDiscovery, Final], arriving at
        /// Final shows Finish and enables Previous.
        /// </summary>
        private void ContentFrame_Navigated(object sender, NavigationEventArgs e)
        {
            m_CurrentPage = e.Content as DiscoveryPage;
            // A one-view list is both first and last, so it gets Finish with Previous disabled.
            if (m_NavigationList.Count == 1)
            {
                m_NextButton.Content = Strings.WIZARD_FINISH;
                m_PreviousButton.IsEnabled = false;
                m_NextButton.IsEnabled = true;
            }
            else if (m_CurrentPage.ViewType == m_NavigationList[0]) // SOURCE SELECTION, disable Previous
            {
                m_PreviousButton.IsEnabled = false;
                m_NextButton.IsEnabled = true;
                m_NextButton.Content = Strings.WIZARD_NEXT;
            }
            else if (m_CurrentPage.ViewType == m_NavigationList[m_NavigationList.Count - 1]) // FINAL VIEW
            {
                m_NextButton.Content = Strings.WIZARD_FINISH;
                m_PreviousButton.IsEnabled = true;
            }
            else // OTHERS, enable previous, default text for Next button
            {
                m_PreviousButton.IsEnabled = true;
                m_NextButton.Content = Strings.WIZARD_NEXT;
            }
        }

        private void ContentFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            
        }

        private void ContentFrame_Navigating(object sender, NavigatingCancelEventArgs e)
        {
           
        }

        private void Previous_Click(object sender, RoutedEventArgs e)
        {
            // Clamped at 0, so Previous on the first view just re-navigates to it.
            if (m_CurrentNavigationIndex > 0)
            {
                m_CurrentNavigationIndex--;
            }
            ContentFrame.Navigate(new Uri(String.Format("/Discovery/{0}", m_NavigationList[m_CurrentNavigationIndex]), UriKind.Relative));
            m_ErrorMessageTextBlock.Text = String.Empty;
        }

        private void Next_Click(object sender, RoutedEventArgs e)
        {
            //if we are on source selection view, next is either CameraDiscovery or PictureDiscovery
            if ((!m_IsCustomNavigationList)&&m_NavigationList[m_CurrentNavigationIndex] == IonAPIConstants.DiscoveryViews.SourceSelectionView)
            {
                // Drops every view after the current one before appending, so returning to source
                // selection and pressing Next again does not duplicate steps: [Source, Camera,
                // Profile, Final] at index 0 becomes [Source].
                m_NavigationList.RemoveRange(m_CurrentNavigationIndex + 1, m_NavigationList.Count - m_CurrentNavigationIndex - 1);
                // The type name comes from configuration and is matched case-insensitively; an
                // unknown name makes Enum.Parse throw, and a known type other than camera or
                // picture returns without validating or moving.
                IonAPIConstants.DataSourceType ds = (IonAPIConstants.DataSourceType)Enum.Parse(typeof(IonAPIConstants.DataSourceType), IonAPIConfiguration.Attribute("internal.datasourcediscoverytype").Value,true);
                if (ds == IonAPIConstants.DataSourceType.camera)
                {
                    m_NavigationList.Add(IonAPIConstants.DiscoveryViews.CameraDiscoveryView);
                    m_NavigationList.Add(IonAPIConstants.DiscoveryViews.CameraProfileSelectionView);
                    m_NavigationList.Add(IonAPIConstants.DiscoveryViews.FinalDiscoveryView);
                }
                else if (ds == IonAPIConstants.DataSourceType.picture)
                {
                    m_NavigationList.Add(IonAPIConstants.DiscoveryViews.PictureDiscoveryView);
                    m_NavigationList.Add(IonAPIConstants.DiscoveryViews.FinalDiscoveryView);
                }
                else
                {
                    return;
                }                
            }
            // On a failed validation the page's error text is shown and the index stays put.
            if ((m_CurrentPage != null) && (!m_CurrentPage.ValidateForErrors()))
            {
                m_ErrorMessageTextBlock.Text = m_CurrentPage.GetErrorDetails();
            }
            else
            {
                // After the event the index still moves past the end, so no navigation happens,
                // and a further Next never matches Count - 1 again, so the event fires only once.
                if (m_CurrentNavigationIndex == (m_NavigationList.Count - 1)) // final state, invoke the delegate
                {
                    m_IsTerminated = true;
                    if (OnNavigationCompleted != null)
                    {
                        OnNavigationCompleted();
                    }
                }
                m_CurrentNavigationIndex++;
                if (m_CurrentNavigationIndex < m_NavigationList.Count)
                {
                    ContentFrame.Navigate(new Uri(String.Format("/Discovery/{0}", m_NavigationList[m_CurrentNavigationIndex]), UriKind.Relative));
                }
                m_ErrorMessageTextBlock.Text = String.Empty;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes whatever DataSourceDiscoveryState is stored under the shared key when this
        /// runs.
        /// </summary>
        public void Dispose()
        {
            ((DataSourceDiscoveryState)ObjectCache.GetInstance()["DataSourceDiscoveryState"]).Dispose();
        }

        #endregion
    }
}
