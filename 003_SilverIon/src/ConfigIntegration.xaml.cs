/*
 * Drives the integration settings page, binding OpenJAUS and ONVIF options to configuration keys
 * while keeping the JAUS mode and the raw OpenJAUS configuration from being edited together. The
 * constructor sets label text, collapses the OpenJAUS section, the mass list and shape list panels
 * and the ONVIF section, then registers each control and subscribes to Loaded and four
 * configuration events. OnLoaded shows a section only when the schema reports that component, and
 * requests its parameters if they are not yet retrieved. The modify, after-set and cancel handlers
 * share m_JausModeChanged and the enabled state of two controls. A change to one of those controls
 * locks the other until the set completes or is cancelled, and a completed mode change triggers a
 * fresh fetch of the OpenJAUS configuration.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using SilverIon.Resources;
using System.Collections.Generic;

namespace SilverIon {
	public partial class ConfigIntegration : UserControl
	{
        #region Private Members
        /// <summary>
        /// Set when openjaus.jausmode is modified, and cleared after a config set or cancel; when
        /// it is true at set time, the OpenJAUS configuration text is requested again.
        /// </summary>
        private bool m_JausModeChanged;
        #endregion Private Members

        #region Public Methods

        public ConfigIntegration()
        {
            InitializeComponent();
            if ( UIController.InDesignMode( this ) )
            {
                return;
            }

            m_ConfigOpenJausSection.SectionTitle             = Strings.CFG_SECTION_INTEGRATION_OPENJAUS;
            m_lblOpenJausConfig.Text                         = Strings.CFG_OPENJAUS_CONFIG;
            m_lblOpenJausConfigHint.Text                     = Strings.CFG_OPENJAUS_CONFIG_HINT;
            m_chkDeactivateInputEnable.Content               = Strings.CFG_OPENJAUS_CONFIG_DEACTIVE_INPUT_ENABLE;
            m_lblOpenJausFilterConfig.Text                   = Strings.CFG_OPENJAUS_FILTER_CONFIG;
            m_lblOpenJausFilterConfigHint.Text               = Strings.CFG_OPENJAUS_CONFIG_HINT;
            m_chkResetSensorOnInputDisable.Content           = Strings.CFG_OPENJAUS_CONFIG_RESET_SENSOR_ON_INPUT_DISABLE;
            m_lblJausMode.Text                               = Strings.CFG_OPENJAUS_MODE;
            m_chkInvertOnVifEncoderProfile.Content           = Strings.CFG_SECTION_VIDEOIN_INVERT_ONVIF_ENCODER_PROFILE;
            m_lblOpenJausMassListConfig.Text                 = Strings.CFG_OPENJAUS_MASSLIST_CONFIG;
            m_lblOpenJausMassListConfigHint.Text             = Strings.CFG_OPENJAUS_CONFIG_HINT;
            m_lblOpenJausShapeListConfig.Text                = Strings.CFG_OPENJAUS_SHAPELIST_CONFIG;
            m_lblOpenJausShapeListConfigHint.Text            = Strings.CFG_OPENJAUS_CONFIG_HINT;
            // These start collapsed. OnLoaded makes the sections visible only when the schema
            // contains the matching component, and only the JAUS mode selection shows the mass and
            // shape list panels.
            m_ConfigOpenJausSection.Visibility               = Visibility.Collapsed;
            m_pnlMassList.Visibility                         = Visibility.Collapsed;
            m_pnlShapeList.Visibility                        = Visibility.Collapsed;

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox( m_txtOpenJausConfig,
                                                                                "openjaus.openjausconfig",
                                                                                IonAPIConfigUIElement.ParameterType.TEXT );

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox( m_txtOpenJausFilterConfig,
                                                                                 "openjaus.openjausfilters",
                                                                                 IonAPIConfigUIElement.ParameterType.TEXT );

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox( m_txtOpenJausMassListConfig,
                                                                                 "openjaus.openjausmasslist",
                                                                                 IonAPIConfigUIElement.ParameterType.TEXT );

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox( m_txtOpenJausShapeListConfig,
                                                                                 "openjaus.openjausshapelist",
                                                                                 IonAPIConfigUIElement.ParameterType.TEXT );

            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox( m_chkDeactivateInputEnable,
                                                                                 "openjaus.deactivateinputenable",
                                                                                 "True",
                                                                                 "False" );

            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox( m_chkResetSensorOnInputDisable,
                                                                                 "openjaus.resetsensoroninputdisable",
                                                                                 "True",
                                                                                 "False" );

            // The JAUS mode combo takes its choices from IonAPIConstants.JAUS_MODES;
            // m_cboJausMode_SelectionChanged compares the selected item's Tag to decide whether
            // the list panels show.
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox( m_cboJausMode,
                                                                                 "openjaus.jausmode",
                                                                                 IonAPIConstants.JAUS_MODES );

            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox( m_chkInvertOnVifEncoderProfile,
                                                                                 "onvif.invertonvifh264profileencoders",
                                                                                 "True",
                                                                                 "False" );

            x_ConfigOnVifSection.SectionTitle               = Strings.FEATURE_TYPE_APIONVIF;
            x_chkEnabledHiKVisionIntegration.Content        = Strings.HIK_ONVIF_ANALYTICS;
            x_ConfigOnVifSection.Visibility                 = Visibility.Collapsed;

            // ONVIF HIK Analytics
            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox( x_chkEnabledHiKVisionIntegration,
                                                                                 "onvif.hikvideoanalytics",
                                                                                 "True",
                                                                                 "False" );
            // Schema checks and parameter requests wait for Loaded; see OnLoaded.
            Loaded              += OnLoaded;

            // These handlers run for every event raised by the shared configuration object,
            // whatever component caused it.
            UIController.GetInstance().Configuration.ConfigParamsRetrieved  += Configuration_ParamlistResult;
            UIController.GetInstance().Configuration.ConfigModified         += Configuration_ConfigModified;
            UIController.GetInstance().Configuration.AfterConfigSet         += Configuration_AfterConfigSet;
            UIController.GetInstance().Configuration.ConfigCancel          += Configuration_ConfigCancel;
        }


        #endregion Public Methods

        #region Private Methods

        private void OnLoaded( object sender, RoutedEventArgs e )
        {
            if ( IonAPISchemaConfiguration.HasComponent( "openjaus" ) )
            {
                m_ConfigOpenJausSection.Visibility = Visibility.Visible;

               // Update the info for OpenJAUS
               if( !IonAPIController.GetInstance().Configuration.IsComponentRetreived( "openjaus.*", true ) )
                {
                    // The request is skipped when IsComponentRetreived already reports openjaus.*
                    // as retrieved, so reopening the page does not request it again.
                    UIController.GetInstance().Configuration.GetConfigForComponent( "openjaus.*" );
                }
            }

            if ( IonAPISchemaConfiguration.HasComponent( "onvif" ) )
            {
                // Same pattern as OpenJAUS: the ONVIF section is shown, and ONVIF parameters
                // requested, only when the schema has an onvif component.
                x_ConfigOnVifSection.Visibility = Visibility.Visible;

                // Update the info for ONVIF
                if( !IonAPIController.GetInstance().Configuration.IsComponentRetreived( "onvif", true ) )
                {
                    UIController.GetInstance().Configuration.GetConfigForComponent( "onvif.*" );
                }
            }
        }

        /// <summary>
        /// Reads onvif.hikvideoanalytics from the static attribute cache rather than from the
        /// passed result. The HIK grid therefore shows whenever that attribute is in the cache,
        /// whichever retrieval put it there, and collapses while it is not.
        /// </summary>
        private void Configuration_ParamlistResult( IonAPIResult result )
        {
            IonAPIAttribute attr = IonAPIResult_Paramlist.AttributeFromCache( "onvif.hikvideoanalytics" );
            
            if ( attr != null )
            {
                x_OnVifHikGrid.Visibility = Visibility.Visible;
            }
            else
            {
                x_OnVifHikGrid.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shows the mass list and shape list panels only when the selected ComboBoxItem's Tag
        /// converts to the string "aeodrs". Both panels collapse in every other case: a sender that
        /// is not a ComboBox, no selection, a selection that is not a ComboBoxItem, or a null Tag
        /// (Convert.ToString gives an empty string).
        /// </summary>
        private void m_cboJausMode_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
           bool                 bEnable         = false;
           ComboBox             combo           = sender as ComboBox;

            if ( combo != null)
            {
               ComboBoxItem        selectedItem    = combo.SelectedItem as ComboBoxItem;
                if(    (selectedItem != null)
                    && (Convert.ToString( selectedItem.Tag ) == "aeodrs" ) )
                {
                    bEnable = true;
                }
            }
            if( bEnable == true )
            {
                m_pnlMassList.Visibility = Visibility.Visible;
                m_pnlShapeList.Visibility = Visibility.Visible;
            }
            else
            {
                m_pnlMassList.Visibility = Visibility.Collapsed;
                m_pnlShapeList.Visibility = Visibility.Collapsed;
            }

        }
        /// <summary>
        /// Locks the counterpart control when one OpenJAUS setting is edited. Modifying the JAUS
        /// mode flags the change and disables the configuration text box, while modifying the
        /// configuration text disables the mode combo. Other attribute names are ignored.
        /// </summary>
        private void Configuration_ConfigModified( String attributeName )
        {
             if( "openjaus.jausmode" == attributeName )
             {
                 // Flag the jaus mode changed for jaus configuration update.
                 m_JausModeChanged = true;
                 m_txtOpenJausConfig.IsEnabled = false;
            }
           else if( "openjaus.openjausconfig" == attributeName )
           {
                m_cboJausMode.IsEnabled = false;
            }
        }
            
        /// <summary>
        /// Runs after a configuration set. If the JAUS mode was changed, openjaus.openjausconfig is
        /// requested again to fetch the configuration for the new mode. Both controls are then
        /// re-enabled and the flag cleared, whatever the errors list holds, so the next edit starts
        /// unlocked.
        /// </summary>
        private void Configuration_AfterConfigSet( IonAPIResult result, List<bool> errors)
        {
            if( m_JausModeChanged == true )
            {
                // Attribute change for JAUS mode, get the new jaus configuration
                UIController.GetInstance().Configuration.GetConfigForComponent( "openjaus.openjausconfig" );
            }

            m_txtOpenJausConfig.IsEnabled = true;
            m_cboJausMode.IsEnabled = true;
            m_JausModeChanged = false;
        }

        /// <summary>
        /// Cancelling releases the lock set by Configuration_ConfigModified and clears the flag
        /// without any request, since no mode change was applied.
        /// </summary>
        private void Configuration_ConfigCancel()
        {
            m_txtOpenJausConfig.IsEnabled = true;
            m_cboJausMode.IsEnabled = true;
            m_JausModeChanged = false;
        }
         
        /// <summary>
        /// Scrolls opposite to the wheel delta: a delta of 120 (wheel turned away from the user)
        /// moves the vertical offset from, say, 300 to 180, scrolling up.
        /// </summary>
        private void Integration_MouseWheel( object sender, MouseWheelEventArgs e )
        {
            m_SVIntegration.ScrollToVerticalOffset( m_SVIntegration.VerticalOffset - e.Delta );
        } 
       #endregion Private Methods
    }
}
