/*
 * Binds the illuminator settings panel to configuration keys under the illuminator_1 prefix, and
 * switches between two vendor-specific panels once parameters arrive. The constructor sets
 * localized label text, registers each input control with the shared configuration object, and
 * subscribes to that object's parameter-retrieved event. From then on,
 * Configuration_ParamlistResult reads the reported type and chooses which vendor panel is visible.
 * Separately, the beam width check box handlers show or collapse the beam width grid as the box is
 * checked or unchecked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;


namespace SilverIon
{
	public partial class ConfigIlluminator : UserControl
	{
        /// <summary>
        /// Prefix for every configuration key this control registers or reads; for example
        /// m_Component + ".brightness" yields "illuminator_1.brightness".
        /// </summary>
        private readonly string     m_Component = "illuminator_1";

        #region Public Methods

        public ConfigIlluminator()
        {
            InitializeComponent();
            // In the designer the constructor stops here, so no label text is set, nothing is
            // registered and no event is subscribed.
            if ( UIController.InDesignMode( this ) )
            {
                return;
            }

            m_lblMode.Text                  = Strings.CFG_SECTION_ILLUMINATOR_MODE;
            m_lblIntensity.Text             = Strings.CFG_SECTION_ILLUMINATOR_INTENSITY;
            m_lblBeamWidthEnabled.Text      = Strings.CFG_SECTION_ILLUMINATOR_BEAMWIDTHENABLED;
            m_lblBeamWidth.Text             = Strings.CFG_SECTION_ILLUMINATOR_BEAMWIDTH;
            m_lblAssociatedVideoInput.Text  = Strings.CFG_SECTION_ILLUMINATOR_ASSOCIATEDVIDEOINPUT;
            m_lblLinkToSensor.Text          = Strings.CFG_SECTION_ILLUMINATOR_LINKTOSENSOR;
            m_lblFrequency.Text             = Strings.CFG_SECTION_ILLUMINATOR_FREQUENCY;
            m_lblLed1Intensity.Text         = Strings.CFG_SECTION_ILLUMINATOR_LED1_INTENSITY;
            m_lblLed2Intensity.Text         = Strings.CFG_SECTION_ILLUMINATOR_LED2_INTENSITY;

            // The mode and frequency combo boxes pass null where the associated video input combo
            // passes IonAPIConstants.POSSIBLE_ILLUMINATOR_ASSOCIATED_VIDEO_INPUT.
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox( m_cboMode, 
                                                                                 m_Component + ".mode",
                                                                                 null );

            // The intensity text box is bound to the key ending in .brightness, so the label name
            // and the key name differ; the LED 1 and LED 2 boxes follow the same pattern with
            // .led1brightness and .led2brightness.
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox( m_txtIntensity, 
                                                                                m_Component + ".brightness",
                                                                                IonAPIConfigUIElement.ParameterType.TEXT );

            // Check boxes are registered with the string pair "True" and "False" as the text tied
            // to the two check states for this key.
            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox( m_chkBeamWidthEnabled,
                                                                                 m_Component + ".beamwidthenabled", 
                                                                                 "True", 
                                                                                 "False" );

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox( m_txtBeamWidth, 
                                                                                m_Component + ".beamwidth",
                                                                                IonAPIConfigUIElement.ParameterType.TEXT );

            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox( m_cboAssociatedVideoInput, 
                                                                                 m_Component + ".associatedvideoinputid",
                                                                                 IonAPIConstants.POSSIBLE_ILLUMINATOR_ASSOCIATED_VIDEO_INPUT );

            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox( m_chkLinkToSensor,
                                                                                 m_Component + ".linktosensor",
                                                                                 "True",
                                                                                 "False" );

            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox( m_cboFrequency,
                                                                                   m_Component + ".frequency",
                                                                                   null );

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox( m_txtLed1Intensity, 
                                                                                 m_Component + ".led1brightness",
                                                                                 IonAPIConfigUIElement.ParameterType.TEXT );

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox( m_txtLed2Intensity, 
                                                                                 m_Component + ".led2brightness",
                                                                                 IonAPIConfigUIElement.ParameterType.TEXT );
            // Subscribed after all registrations; the handler runs for every parameter list the
            // shared configuration retrieves, not only illuminator ones.
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler( Configuration_ParamlistResult );
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Looks up illuminator_1.type in the result and picks the vendor panel. The comparison is
        /// case-sensitive: "Qinetiq" shows m_pnlQna and collapses m_pnlFlir, and "Flir" does the
        /// reverse. Any other value, or a missing attribute, leaves both panels as they were.
        /// </summary>
        private void Configuration_ParamlistResult( IonAPIResult result )
        {
            IonAPIAttribute typeAttr = (result as IonAPIResult_Paramlist).Attribute( m_Component + ".type" );

            if( typeAttr != null )
            {
                // Qinetiq
                String model = typeAttr.Value;

                if( string.Compare( model, "Qinetiq" ) == 0 )
                {
                    m_pnlQna.Visibility = Visibility.Visible;
                    m_pnlFlir.Visibility = Visibility.Collapsed;
                }
                // FLIR
                else if( string.Compare( model, "Flir" ) == 0 )
                {
                    m_pnlQna.Visibility = Visibility.Collapsed;
                    m_pnlFlir.Visibility = Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Shows the beam width grid when the beam width check box becomes checked; the Unchecked
        /// handler below collapses it again, so the grid tracks the box.
        /// </summary>
        private void OnBeamWidthEnabledChecked( object sender, RoutedEventArgs e )
        {
            x_grdBeamWidth.Visibility = Visibility.Visible;
        }

        private void OnBeamWidthEnabledUnchecked( object sender, RoutedEventArgs e )
        {
            x_grdBeamWidth.Visibility = Visibility.Collapsed;
        }
        #endregion Private Methods
    }
}
