/*
 * Binds the GPS metadata recorder settings to metarecorder configuration keys, and keeps the
 * settings panel hidden until those parameters have arrived. The constructor sets titles and
 * labels, collapses m_spConfigurations, registers each control, and subscribes to Loaded, two
 * parameter events and the mouse wheel. On Loaded the metarecorder parameters are requested if
 * missing. The pre-retrieval handler then reveals the panel once metarecorder.* is retrieved, and
 * the main handler records the board type whenever system.boardtype is present.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using SilverIon.Resources;


namespace SilverIon {
	public partial class ConfigMetaRecording : UserControl {
		#region Private Members
        /// <summary>
        /// Starts as BOARDINFO_BOARDID_INVALID and keeps that value until a parameter list contains
        /// system.boardtype.
        /// </summary>
        private BoardType m_BoardType = BoardType.BOARDINFO_BOARDID_INVALID;
        #endregion Private Members

        #region Public Methods
        public ConfigMetaRecording()
        {
            InitializeComponent();
            // Design mode returns before Loaded or any configuration event is subscribed.
            if ( UIController.InDesignMode( this ) )
            {
                return;
            }
            Loaded += ConfigEdgeRecording_Loaded;

            m_ConfigGpsRecorder.SectionTitle         = Strings.CFG_SECTION_METARECORDER_GPS;
            m_ConfigGpsRecorderGrooming.SectionTitle = Strings.CFG_SECTION_EDGEREC_GROOMING;
            
            m_chkEnabled.Content                     = Strings.CFG_SECTION_METARECORDER_GPS_ENABLED;
            m_lblGroomMode.Text                      = Strings.CFG_SECTION_METARECORDER_GPS_GROOMINGMETHOD;
            m_lblRetentionTime.Text                  = Strings.CFG_SECTION_METARECORDER_GPS_RETENTIONTIME;
            m_chkStrictRetentionTime.Content         = Strings.CFG_SECTION_METARECORDER_STRICTRETENTIONTIME;

            // Hidden until Configuration_PreParamlistResult sees metarecorder.* retrieved, so the
            // controls do not appear before their values are loaded.
            m_spConfigurations.Visibility = Visibility.Collapsed;
            
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox( m_cboGroomMode,
                                                                                 "metarecorder.groomingmethod",
                                                                                  IonAPIConstants.POSSIBLE_METADATA_GROOMINGMODE );
            
            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox( m_chkEnabled,
                                                                                 "metarecorder.gps.enabled",
                                                                                 "True",
                                                                                 "False" );

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox( m_txtRetentionTime,
                                                                                "metarecorder.gps.retention",
                                                                                IonAPIConfigUIElement.ParameterType.TEXT );

            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox( m_chkStrictRetentionTime,
                                                                                 "metarecorder.gps.strictretentiontime",
                                                                                 "True",
                                                                                 "False" );

            UIController.GetInstance().Configuration.ConfigParamsRetrieved      += Configuration_ParamlistResult;
            // Handle any preprocessing of the paramater results
            UIController.GetInstance().Configuration.PreConfigParamsRetrieved  += Configuration_PreParamlistResult;
            MouseWheel                                                          += Recording_MouseWheel;
        }

        /// <summary>
        /// If either pattern is not yet retrieved, both are sent together as one comma-joined
        /// request, "metarecorder.*,metarecorder.*.*". This covers top-level keys such as
        /// metarecorder.groomingmethod and nested ones such as metarecorder.gps.enabled.
        /// </summary>
        private void ConfigEdgeRecording_Loaded( Object sender, RoutedEventArgs e )
        {
            // Update the settings for metarecorder
            if( !IonAPIController.GetInstance().Configuration.IsComponentRetreived( "metarecorder.*", true ) ||
                !IonAPIController.GetInstance().Configuration.IsComponentRetreived( "metarecorder.*.*", true ) )
            {
                UIController.GetInstance().Configuration.GetConfigForComponent( "metarecorder.*" + "," + "metarecorder.*.*" );
            }
        }
        
        /// <summary>
        /// Only metarecorder.* is checked here, so the panel can appear before the nested
        /// metarecorder.*.* keys are reported retrieved. Being virtual, a subclass can change when
        /// the panel is revealed.
        /// </summary>
        protected virtual void Configuration_PreParamlistResult( IonAPIResult result )
        {
            // Show the configurations only after we update the data from the controller.
            if ( IonAPIController.GetInstance().Configuration.IsComponentRetreived( "metarecorder.*", true ) )
            {
                m_spConfigurations.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// A result that is not a parameter list, or that lacks system.boardtype, leaves
        /// m_BoardType unchanged. The value is parsed with Convert.ToInt32, which throws on
        /// non-numeric text. The cast to BoardType accepts any integer, whether or not it names a
        /// member.
        /// </summary>
        protected virtual void Configuration_ParamlistResult( IonAPIResult result )
        {
            // Get the board type
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if ( paramlist != null )
            {
                IonAPIAttribute attr = paramlist.Attribute( "system.boardtype" );
                if ( attr != null )
                {
                    m_BoardType = (BoardType)Convert.ToInt32( attr.Value );
                }
            }
        }
        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Moves the offset opposite to the wheel delta, so a positive delta scrolls up; for
        /// example, a delta of 120 takes the offset from 300 to 180.
        /// </summary>
        protected void Recording_MouseWheel( object sender, MouseWheelEventArgs e )
        {
            m_SVRecording.ScrollToVerticalOffset( m_SVRecording.VerticalOffset - e.Delta );
        }

        #endregion Protected Methods
    }
}
