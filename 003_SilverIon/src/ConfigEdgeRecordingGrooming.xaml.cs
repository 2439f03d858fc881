using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ToggleSwitch;
using SilverIon.Resources;

namespace SilverIon
{
	public partial class ConfigEdgeRecordingGrooming : UserControl
	{
        /// <summary>
        /// Grooming mode is bound to "recorder.groomingmethod", with choices limited to the
        /// predefined grooming modes.
        /// </summary>
        public ConfigEdgeRecordingGrooming()
		{
			InitializeComponent();

			// don't populate UI elements if in designer window
			if (!UIController.InDesignMode(this))
			{
                // Configure UI Elements
                m_lblGroomMode.Text = Strings.CFG_SECTION_EDGEREC_GROOMMODE;

                // Setup our configuration parameters for this ui element
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboGroomMode, "recorder.groomingmethod", IonAPIConstants.POSSIBLE_EDGEREC_GROOMINGMODE);
	        }
		}
	}
}
