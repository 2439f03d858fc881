/*
 * Hosts the dealer and site sections, shows a loading notice and makes sure the dealer parameters
 * are requested from the device. On Loaded, it picks the "pelreria.*" or "support.*" component by
 * board type and requests it only if it has not been retrieved yet. Every PreConfigParamsRetrieved
 * event checks that same component again and collapses the loading text once it is in. Mouse wheel
 * movement scrolls the view.
 */
namespace SilverIon
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Displays the Dealer and Site information
    /// </summary>
    public partial class ConfigDealerAndSiteInfos : UserControl
    {
        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigDealerAndSiteInfos()
        {
            InitializeComponent();

            // Debug stand alone
            if (!UIController.InDesignMode(this))
            {
                // Retrieve config when loaded
                Loaded += new RoutedEventHandler(ConfigDealerAndSiteInfos_Loaded);

                // Resources
                m_ConfigDealerInformation.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_DEALER;
                m_ConfigSiteInformation.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_SITE;
                // The loading text stays visible until Configuration_PreConfigParamsRetrieved
                // finds the board's component retrieved.
                m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;

                // Wait for config retrieved
                UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreConfigParamsRetrieved);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Request the dealer config if not yet retrieved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigDealerAndSiteInfos_Loaded(object sender, RoutedEventArgs e)
        {
            // This board list must match the one in ConfigDealerAndSiteInfoDeal, or the component
            // requested here would differ from the names the dealer boxes are bound to.
            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR21
             || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR25 // CR25
             || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR26 // CR26
             || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR22 // CR22
             || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR27 // CR27
             || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_ADV
             || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_CMP
             || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_MINI)
            {
                // The check stops a reload of this control from requesting the component again
                // once it is already there.
                if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("pelreria.*", true))
                {
                    UIController.GetInstance().Configuration.GetConfigForComponent("pelreria.*");
                }
            }
            else if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("support.*", true))
            {
                UIController.GetInstance().Configuration.GetConfigForComponent("support.*");
            }
        }

        /// <summary>
        /// Done, so remove Loading sign
        /// </summary>
        /// <param name="result"></param>
        private void Configuration_PreConfigParamsRetrieved(IonAPIResult result)
        {
            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR21
              || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR25 // CR25
              || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR26 // CR26
              || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR22 // CR22
              || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR27 // CR27
              || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_ADV
              || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_CMP
              || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_MINI)
            {
                // Only the retrieval state is tested, not the result itself. Any result event runs
                // the check, and the notice stays until the board's component counts as retrieved.
                if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("pelreria.*", true))
                {
                    m_Loading.Visibility = Visibility.Collapsed;
                }
            }
            else if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("support.*", true))
            {
                m_Loading.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Scroll the view with the mouse wheel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollViewer_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Subtracting Delta moves the view against the wheel. For example, with the offset at
            // 300 and a Delta of 120, the new offset is 180, which scrolls toward the top.
            m_SVDealNSite.ScrollToVerticalOffset(m_SVDealNSite.VerticalOffset - e.Delta);
        }

        #endregion
    }
}
