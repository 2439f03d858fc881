/*
 * Shows the PSIA and Genetec web API checkboxes, binding each one to its webserver parameter
 * through the shared configuration object. Both option grids start collapsed. When the
 * configuration raises ConfigParamsRetrieved, a grid is revealed only if the parameter list
 * carries that option's attribute, and the loaded value is remembered. The Checked and Unchecked
 * handlers use that remembered value as a gate, so a reboot-required notice is raised only for an
 * option that has already been loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using SilverIon.Resources;


namespace SilverIon
{
    public partial class ConfigNetworkApi : UserControl
    {
        /// <summary>
        /// Holds the value of webserver.enablepsia from the first parameter list that contained it.
        /// While this is empty, the grid stays collapsed and ticking the box raises no notice.
        /// </summary>
        private string m_LoadPsia = String.Empty;
        private string m_LoadGenetecApi = String.Empty;

        public ConfigNetworkApi()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_chkPsia.Content = Strings.CFG_SECTION_WEB_API_PSIA;
                m_chkGenetecApi.Content = Strings.CFG_SECTION_WEB_API_GENETEC;

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(
                                                        m_chkPsia, "webserver.enablepsia", "True", "False");

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(
                                                        m_chkGenetecApi, "webserver.enablegenetecapi", "True", "False");

                // default to hide (then show once we validate the hardware supports the feature
                m_grdPsia.Visibility = System.Windows.Visibility.Collapsed;
                m_grdGenetecApi.Visibility = System.Windows.Visibility.Collapsed;

                // attach to Checked and Unchecked on the checkbox
                m_chkPsia.Checked += new System.Windows.RoutedEventHandler(m_chkPsia_CheckChanged);
                m_chkPsia.Unchecked += new System.Windows.RoutedEventHandler(m_chkPsia_CheckChanged);

                m_chkGenetecApi.Checked += new System.Windows.RoutedEventHandler(m_chkGenetecApi_CheckChanged);
                m_chkGenetecApi.Unchecked += new System.Windows.RoutedEventHandler(m_chkGenetecApi_CheckChanged); 

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(
                                                        this.Configuration_ParamlistResult);
            }
        }

        /// <summary>
        /// Runs for each retrieved result and ignores any result that is not a parameter list. Each
        /// option is looked up only while its stored value is still empty, so later lists neither
        /// re-read it nor change its visibility. If the attribute's value is itself empty, the
        /// option stays unloaded and is looked up again on the next list.
        /// </summary>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (null != paramlist)
            {
                if (String.Empty == m_LoadPsia)
                {
                    IonAPIAttribute psia_attr = paramlist.Attribute("webserver.enablepsia");
                    if (null != psia_attr)
                    {
                        m_grdPsia.Visibility = System.Windows.Visibility.Visible;

                        m_LoadPsia = psia_attr.Value;
                    }
                }

                if (String.Empty == m_LoadGenetecApi)
                {
                    IonAPIAttribute genetec_attr = paramlist.Attribute("webserver.enablegenetecapi");
                    if (null != genetec_attr)
                    {
                        m_grdGenetecApi.Visibility = System.Windows.Visibility.Visible;

                        m_LoadGenetecApi = genetec_attr.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Both Checked and Unchecked land here. For example, once m_LoadPsia holds True, unticking
        /// the box raises the reboot-required notice, while before loading nothing is raised.
        /// </summary>
        public void m_chkPsia_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (String.Empty != m_LoadPsia)
                UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
        }

        public void m_chkGenetecApi_CheckChanged(object sender, RoutedEventArgs e)
        {
            if (String.Empty != m_LoadGenetecApi)
                UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
        }
    }
}
