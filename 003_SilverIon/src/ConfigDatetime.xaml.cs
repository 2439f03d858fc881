/*
 * Holds the general and date-update sections of the date settings, and hides both at startup. The
 * general section appears once configuration parameters arrive as a parameter list. Both sections
 * appear after discovery unless the product category is "Ion Server".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
	public partial class ConfigDatetime : UserControl
	{
		public ConfigDatetime()
		{
			// Required to initialize variables
			InitializeComponent();

	        if (!UIController.InDesignMode(this))
	        {
                // Set control strings here
				m_ConfigGeneral.SectionTitle = Strings.CFG_SECTION_DATE_GENERAL;
				m_ConfigDateUpdate.SectionTitle = Strings.CFG_SECTION_DATE_UPDATE;

                m_ConfigGeneral.Visibility = Visibility.Collapsed;
                m_ConfigDateUpdate.Visibility = Visibility.Collapsed;

				UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);

				UIController.GetInstance().System.OnDiscovered += new DiscoverHandler(OnDiscovered);
	        }
		}

		private void OnDiscovered()
		{
			// String.Compare returns 0 only for an equal, case-sensitive match. Both sections are
			// shown for every other category, and nothing here hides them again.
			if (System.String.Compare(IonAPIConfiguration.GetDiscoveryInfo("productcategory"), "Ion Server") != 0)
			{
				m_ConfigGeneral.Visibility = Visibility.Visible;
				m_ConfigDateUpdate.Visibility = Visibility.Visible;
			}
		}

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Any parameter-list result shows the general section, even one without date fields.
            // The update section waits for OnDiscovered.
            if (result is IonAPIResult_Paramlist)
            {
                m_ConfigGeneral.Visibility = Visibility.Visible;
            }
        }
	}
}
