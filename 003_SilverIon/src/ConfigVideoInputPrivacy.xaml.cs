/*
 * Shows the privacy mask settings of one video input and tells its host when the panel is worth
 * showing. The constructor registers the enable check box and the zone text box under keys built
 * from the input name and the privacy component. It subscribes to ConfigParamsRetrieved. Each
 * parameter-list result recomputes NeedToDisplay and then calls the host's delegate. A helper
 * label is visible only while the zone box has focus.
 */
using System.Windows;
using System.Windows.Controls;
using SilverIon.Resources;

namespace SilverIon
{
    /// <summary>
    /// Privacy mask of a fixed video input: "&lt;input&gt;.privacy.enabled" and the masked box
    /// "&lt;input&gt;.privacy.zone".
    /// </summary>
    public partial class ConfigVideoInputPrivacy : UserControl
    {
        /// <summary>
        /// Signature of the callback the host supplies so it can re-read NeedToDisplay after each
        /// refresh.
        /// </summary>
        public delegate void UpdatePrivacyVisibility();

        private string m_Component;
        /// <summary>
        /// Cached answer for NeedToDisplay. It is recomputed only by InternalInitialize and stays
        /// false in design mode.
        /// </summary>
        private bool m_NeedToDisplay;
        private UpdatePrivacyVisibility m_Delegate;

        private ConfigVideoInputPrivacy()
        {
        }

        public ConfigVideoInputPrivacy(string input)
        {
            InitializeComponent();
            // The component path is the input name, a dot, then the privacy component name. Each
            // attribute constant is appended to it directly.
            m_Component = input + "." + IonAPIConstants.COMPONENT_NAME_PRIVACY;

            if (!UIController.InDesignMode(this))
            {
                m_chkEnabled.Content = Strings.CFG_SECTION_VIDEOIN_TEXT_ENABLE;
                m_lblZone.Text = Strings.CFG_SECTION_VIDEOIN_PRIVACY_POSITION;
                m_lblZoneHelper.Text = Strings.CFG_SECTION_VIDEOIN_REC_POSITION_HELP;

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, m_Component + IonAPIConstants.ATTRIBUTE_NAME_PRIVACY_ENABLE, "True", "False");
                // BOXPOSITION is the parameter type for the zone box. The helper text beside it is
                // shown on focus.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtZone, m_Component + IonAPIConstants.ATTRIBUTE_NAME_PRIVACY_ZONE, IonAPIConfigUIElement.ParameterType.BOXPOSITION);

                // The handler receives every result the configuration raises and filters for
                // parameter lists itself.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);

                // Gives NeedToDisplay a value from whatever is already cached, before any
                // retrieval event arrives.
                InternalInitialize();
            }
        }

        public bool NeedToDisplay()
        {
            return m_NeedToDisplay;
        }

        public UpdatePrivacyVisibility VisibilityUpdateDelegate
        {
            get { return m_Delegate; }
            set { m_Delegate = value; }
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Results that are not parameter lists leave the flag and the host untouched.
            if (result is IonAPIResult_Paramlist)
            {
                InternalInitialize();
                // Runs after the flag is updated, so a host that calls NeedToDisplay inside the
                // delegate sees the new value. With no delegate set, only the flag changes.
                if (m_Delegate != null)
                {
                    m_Delegate();
                }
            }
        }

        /// <summary>
        /// The device supports the mask when it reports the enabled key, whatever its value.
        /// </summary>
        private void InternalInitialize()
        {
            m_NeedToDisplay = IonAPIResult_Paramlist.AttributeFromCache(m_Component + IonAPIConstants.ATTRIBUTE_NAME_PRIVACY_ENABLE) != null;
        }

        private void m_txtZone_GotFocus(object sender, RoutedEventArgs e)
        {
            // Shows the position help only while the zone text is being edited.
            m_lblZoneHelper.Visibility = Visibility.Visible;
        }

        private void m_txtZone_LostFocus(object sender, RoutedEventArgs e)
        {
            m_lblZoneHelper.Visibility = Visibility.Collapsed;
        }
    }
}
