/*
 * Builds the settings control for a video sensor text overlay, with an enable checkbox, a
 * horizontal offset and the text string. Outside the designer it loads localized captions and
 * binds each input to a parameter under the given component name through the shared configuration
 * object.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
	public partial class ConfigVideoSensorText : UserControl
	{
		private string m_Component;

		/// <summary>
		/// The parameterless constructor is private, so code outside the class must give a
		/// component name; it does not call InitializeComponent.
		/// </summary>
		private ConfigVideoSensorText()
		{
			
		}

		public ConfigVideoSensorText(string componentName)
		{
			InitializeComponent();

			m_Component = componentName;

			// In the designer, captions and bindings are skipped, so no configuration objects are
			// touched there.
			if (!UIController.InDesignMode(this))
			{
				m_chkEnabled.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT_ENABLE;
				m_lblHorizontalOffset.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_SENSOR_TEXT_HORIZONTAL_OFFSET;
				m_lblStringText.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT_STRING;
				m_lblStringTextHelp.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT_STRING_HELP;

				// A checked box maps to the string "True" and an unchecked box to "False", as
				// produced by bool.ToString.
				UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, m_Component + ".enabled", true.ToString(), false.ToString());

				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtHorizontalOffset, m_Component + ".horizontaloffset", IonAPIConfigUIElement.ParameterType.TEXT);
				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtStringText, m_Component + ".string", IonAPIConfigUIElement.ParameterType.TEXT);
			}
		}
	}
}
