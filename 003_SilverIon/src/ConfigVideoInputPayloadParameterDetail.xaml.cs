/*
 * Editor for one payload parameter that binds its value text box to the "<component>.value"
 * attribute through the shared configuration. Standard view also binds a name text box to
 * "<component>.name", while other views hide the name row and value label and make the value box
 * compact.
 */
using System.Windows;
using System.Windows.Controls;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigVideoInputPayloadParameterDetail : UserControl
    {
        string m_ComponentName;
        public ConfigVideoInputPayloadParameterDetail()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                x_PayloadParameterNameTextBlock.Text = Strings.CFG_SECTION_PTZ_PAYLOAD_PARAMETER_NAME;
                x_PayloadParameterValueTextBlock.Text = Strings.CFG_SECTION_PTZ_PAYLOAD_PARAMETER_VALUE;
            }
        }

        public void Initialize(string componentName, bool standardView)
        {
            // Kept only to build the attribute names registered below.
            m_ComponentName = componentName;
            if (standardView)
            {
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(x_PayloadParameterNameTextBox, string.Format("{0}.name", m_ComponentName), IonAPIConfigUIElement.ParameterType.TEXT);
            }
            else
            {
                // Hide the Parameter Name Entry
                x_PayloadParameterNameGrid.Visibility = Visibility.Collapsed;
                x_PayloadParameterValueTextBlock.Visibility = Visibility.Collapsed;
                x_PayloadParameterValueTextBox.Width = 135;
                x_PayloadParameterValueTextBox.Margin = new Thickness(30, 3, 3, 3);
            }
            // The value box is registered in every view; only the name binding depends on
            // standardView.
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(x_PayloadParameterValueTextBox, string.Format("{0}.value", m_ComponentName), IonAPIConfigUIElement.ParameterType.TEXT);
        }

    }
}
