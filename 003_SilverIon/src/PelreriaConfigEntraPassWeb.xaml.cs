/*
 * Edits the EntraPassWeb web service port and network binding. Both values are held in text boxes
 * registered with the configuration service. The binding is shown as two radio buttons that mirror
 * the registered text box. When parameters are retrieved, the radios are set from the stored
 * value. Checking a radio writes "1" or "2" back into the text box, and on cancel the radios are
 * rebuilt from the text box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class PelreriaConfigEntraPassWeb : UserControl
    {
        private string m_OriginalHostname = String.Empty;

        public PelreriaConfigEntraPassWeb()
        {
            InitializeComponent();

            // Skips registration and event wiring in the designer, so design-time rendering does
            // not touch the UIController singleton.
            if (!UIController.InDesignMode(this))
            {
                m_lblEntrassWebNetBinding.Text   = Strings.CFG_PELRERIA_ENTRAPASSWEB_ENABLE;
                m_lblWebServicePort.Text   = Strings.CFG_PELRERIA_ENTRAPASSWEB_WEBSERVICE_PORT;

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtWebServicePort, "pelreria.entrapasswebwebserviceport", IonAPIConfigUIElement.ParameterType.TEXT);
                // This text box is the value sent to and from the parameter; the radio buttons
                // below only drive it.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtEntrassWebNetBinding, "pelreria.entrapasswebnetbinding", IonAPIConfigUIElement.ParameterType.TEXT);

                m_rbEth1.Checked += new RoutedEventHandler(OnEthChecked);
                m_rbEth2.Checked += new RoutedEventHandler(OnEthChecked);

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);
            }
        }

        void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist list = result as IonAPIResult_Paramlist;
            if (list != null)
            {
                IonAPIAttribute Attr = list.Attribute("pelreria.entrapasswebnetbinding");
                if (Attr != null)
                {
                    // Setting IsChecked raises OnEthChecked, which writes the same "1" or "2" back
                    // into the text box. Any other value leaves the radios as they were.
                    if (Attr.Value == "1")
                        m_rbEth1.IsChecked = true;
                    else if (Attr.Value == "2")
                        m_rbEth2.IsChecked = true;
                    // The second interface button is hidden only inside this branch, so it stays
                    // visible when the binding attribute is missing from the list.
                    if (!IonAPIConfiguration.IsComponentExist("system", "networkinterface_2"))
                    {
                       m_rbEth2.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
        /// <summary>
        /// Re-derives the radio state from the registered text box. Clearing both radios does not
        /// raise Checked, so the text box is not changed in that case.
        /// </summary>
        void Configuration_ConfigCancel()
        {
            if (m_txtEntrassWebNetBinding.Text == "1")
               m_rbEth1.IsChecked = true;
            else if (m_txtEntrassWebNetBinding.Text == "2")
                m_rbEth2.IsChecked = true;
            else
            {
                m_rbEth1.IsChecked = false;
                m_rbEth2.IsChecked = false;
            }
        }
        /// <summary>
        /// Runs only on Checked, never on unchecking. The radio that was just checked therefore
        /// decides the value, and the final empty case is reached only if neither radio reports
        /// checked.
        /// </summary>
        private void OnEthChecked(object sender, RoutedEventArgs e)
        {
            if (m_rbEth1.IsChecked == true)
            {
                m_txtEntrassWebNetBinding.Text = "1";
            }
            else  if (m_rbEth2.IsChecked == true)
            {
                m_txtEntrassWebNetBinding.Text = "2";
            }
            else
            {
                m_txtEntrassWebNetBinding.Text = "";
            }
        }
    }
}
