/*
 * Binds the IVE marking settings of one video component to the shared configuration: the
 * constructor sets localized labels, registers four controls under keys built from the component
 * name, and subscribes to parameter retrieval. Each retrieved parameter list decides whether this
 * section should be shown, stores that in a flag read by NeedToDisplay, and then calls the
 * visibility delegate. VisibilityUpdateDelegate should be set before parameters arrive, otherwise
 * that retrieval only updates the flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigVideoInputIveMarking : UserControl
    {
        #region Variables
        private string m_VideoComponent;
        private bool m_NeedToDisplay;
        private UpdateInputIveMarkingVisibility m_Delegate;
        #endregion // Variables

        #region View-creating and Config Param retrieve routines
        public ConfigVideoInputIveMarking(string componentName)
        {
            InitializeComponent();
            m_VideoComponent = componentName;
            
            // Registration and subscription are skipped at design time, so a designer instance
            // never touches the UIController singleton.
            if (!UIController.InDesignMode(this))
            {
                
                this.m_chkEnabled.Content = Strings.CFG_SECTION_VIDEOIN_IVE_ENABLE;
                this.m_lblDefaultOrientation.Text = Strings.CFG_SECTION_VIDEOIN_IVE_DEFAULT_ORIENTATION;
                this.m_lblLensRpl.Text = Strings.CFG_SECTION_VIDEOIN_IVE_LENS_RPL;
                this.m_lblAcs.Text = Strings.CFG_SECTION_VIDEOIN_IVE_ACS;

                // The checkbox stores "True" when checked and "False" when unchecked, under a key
                // such as componentName + ".ivemarking.enabled".
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, m_VideoComponent + ".ivemarking.enabled", true.ToString(), false.ToString());
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboDefaultOrientation, m_VideoComponent + ".ivemarking.defaultorientation", IonAPIConstants.IVE_MARKING_DEFAULT_ORIENTATION);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtLensRpl, m_VideoComponent + ".ivemarking.lensrpl", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtAcs, m_VideoComponent + ".ivemarking.acs", IonAPIConfigUIElement.ParameterType.TEXT);

                // The handler runs on every retrieval, so each refreshed parameter list
                // re-evaluates whether the section is shown.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
            }
        }

        /// <summary>
        /// Leaves m_VideoComponent null and registers nothing, so an instance built this way never
        /// updates NeedToDisplay.
        /// </summary>
        private ConfigVideoInputIveMarking()
        {
        } // default ctor
        #endregion // View-creating and Config Param retrieve routines

        /// <summary>
        /// Stays false until a parameter list result has been handled.
        /// </summary>
        public bool NeedToDisplay()
        {
            return this.m_NeedToDisplay;
        }

      #region Handlers, and Dispatch Handlers

        public delegate void UpdateInputIveMarkingVisibility();

        // set delegate handlers
        public UpdateInputIveMarkingVisibility VisibilityUpdateDelegate
        {
          get
          {
            return this.m_Delegate;
          }
          set
          {
            this.m_Delegate = value;
          }
        }

      /** 
        * Handler for configuration parameter list retrieval. 
        * On receipt, checks for IVE Marking */
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Other result types are ignored, leaving the flag and the delegate untouched.
            if (result is IonAPIResult_Paramlist)
            {
                IonAPIAttribute ive = IonAPIConfiguration.Attribute(m_VideoComponent + ".ivemarking.enabled");
                // Presence of the enabled attribute decides visibility, not its value, so a
                // component whose enabled value is "False" still shows the section.
                m_NeedToDisplay = (ive != null);
                if (m_Delegate != null)
                {
                    m_Delegate();
                }
            }
        }
      #endregion // Handlers, Dispatch Handlers        

    }
}
