/*
 * A configuration panel with one labelled text box for the event retention time, bound to the
 * "database.groomingdelay" parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigEventDatabase : UserControl
    {
        public ConfigEventDatabase()
        {
            InitializeComponent();

            // Strings 
            m_lblEventRetention.Text = SilverIon.Resources.Strings.CFG_SECTION_EVENTDB_RETENTION_TIME;
            // Registration links the box to that parameter as a TEXT value.
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtEventRetention, "database.groomingdelay", IonAPIConfigUIElement.ParameterType.TEXT);
        }
    }
}
