/*
 * Shows the text overlay settings of one video input. The enable check box and colour combo are
 * registered directly. The two overlay strings are separate sub-controls, created once, and the
 * selector places one of them at a time in m_ctlString. NeedToDisplay depends only on whether the
 * cache holds the enable key. It is recomputed at construction and on every parameter-list result,
 * after which the host delegate is called.
 */
using System.Windows.Controls;
using SilverIon.Resources;

namespace SilverIon
{
    /// <summary>
    /// Text overlay of one video input: "&lt;input&gt;.text.enabled", ".text.stringcolor" and the two
    /// overlay strings, one shown at a time through the string selector.
    /// </summary>
    public partial class ConfigVideoInputTextOverlay : UserControl
    {
        /// <summary>
        /// Host callback type, called after each parameter-list refresh so the host can re-read
        /// NeedToDisplay.
        /// </summary>
        public delegate void UpdateTextVisibility();

        private string m_Component;
        private bool m_NeedToDisplay;
        private UpdateTextVisibility m_Delegate;
        /// <summary>
        /// Index 0 holds string 1 and index 1 holds string 2, matching the selector's item order.
        /// It stays null in design mode.
        /// </summary>
        private ConfigVideoInputTextOverlayString[] m_Strings;

        private ConfigVideoInputTextOverlay()
        {
        }

        public ConfigVideoInputTextOverlay(string input)
        {
            InitializeComponent();
            m_Component = input + "." + IonAPIConstants.COMPONENT_NAME_TEXT_OVERLAY;

            if (!UIController.InDesignMode(this))
            {
                m_chkEnabled.Content = Strings.CFG_SECTION_VIDEOIN_TEXT_ENABLE;
                m_lblColor.Text = Strings.CFG_SECTION_VIDEOIN_TEXT_SELECT_COLOR;
                m_lblSelect.Text = Strings.CFG_SECTION_VIDEOIN_TEXT_SELECT;

                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, m_Component + IonAPIConstants.ATTRIBUTE_NAME_VINTEXT_ENABLE, "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboColor, m_Component + IonAPIConstants.ATTRIBUTE_NAME_VINTEXT_STRING_COLOR, IonAPIConstants.POSSIBLE_VID_VINTEXT_COLOR);

                // The strings build their own ".text.stringN" keys from the input name.
                m_Strings = new ConfigVideoInputTextOverlayString[] { new ConfigVideoInputTextOverlayString(input, 1), new ConfigVideoInputTextOverlayString(input, 2) };
                // The two selector items are added in the same order as the array, so
                // SelectedIndex maps directly onto m_Strings.
                m_cboSelect.Items.Add(Strings.CFG_SECTION_VIDEOIN_TEXT_SELECT_LABEL + " 1");
                m_cboSelect.Items.Add(Strings.CFG_SECTION_VIDEOIN_TEXT_SELECT_LABEL + " 2");
                // Moving the selection from -1 to 0 raises SelectionChanged, which puts string 1
                // into the content host. m_Strings is assigned just before this, so the handler
                // finds it non-null.
                m_cboSelect.SelectedIndex = 0;

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);

                // Sets NeedToDisplay from the cache as it is now, before any retrieval event.
                InternalInitialize();
            }
        }

        public bool NeedToDisplay()
        {
            return m_NeedToDisplay;
        }

        public UpdateTextVisibility VisibilityUpdateDelegate
        {
            get { return m_Delegate; }
            set { m_Delegate = value; }
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Results that are not parameter lists are ignored.
            if (result is IonAPIResult_Paramlist)
            {
                InternalInitialize();
                if (m_Delegate != null)
                {
                    // Called only when a delegate has been set, and only after the flag has been
                    // updated.
                    m_Delegate();
                }
            }
        }

        /// <summary>
        /// The device supports the overlay when it reports the enabled key, whatever its value.
        /// </summary>
        private void InternalInitialize()
        {
            // The value of the enable key is not examined; any reported value counts as supported.
            m_NeedToDisplay = IonAPIResult_Paramlist.AttributeFromCache(m_Component + IonAPIConstants.ATTRIBUTE_NAME_VINTEXT_ENABLE) != null;
        }

        private void m_cboSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Guards the designer case, where m_Strings is never created, and a cleared selection,
            // where SelectedIndex is -1 and would index out of range.
            if (m_Strings != null && m_cboSelect.SelectedIndex >= 0)
            {
                m_ctlString.Content = m_Strings[m_cboSelect.SelectedIndex];
            }
        }
    }
}
