/*
 * Builds one text overlay editor for a video component: a size choice, a position and the text
 * itself. Each is tied by parameter name to the shared Configuration. The names come from the
 * component name and the string number given to the constructor. A hint beside the position box
 * shows only while that box has focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigVideoInputTextOverlayString : UserControl
    {
        #region Private Variables

        private string m_VideoComponent;

        private int m_Id;

        #endregion

        /// <summary>
        /// Hidden so the control can only be built with a component and a string number.
        /// </summary>
        private ConfigVideoInputTextOverlayString()
        {
        }

        #region Public Methods
        public ConfigVideoInputTextOverlayString(string VideoComponent, int StringId)
        {
            m_Id = StringId;
            m_VideoComponent = VideoComponent;
            
            InitializeComponent();

            m_lblStringSize.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT_SIZE;
            m_lblStringPosition.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT_POSITION;
            m_lblStringPositionHelper.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT_POSITION_HELP;
            m_lblStringText.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT_STRING;
            m_lblStringTextHelp.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_TEXT_STRING_HELP;

            string sizeName = null;
            string posName = null;
            string strName = null;
            // Only 2 picks the second string; 1 and any other number fall to the first. For
            // component "C" and id 2 the names are "C.text.string2size", "C.text.string2position"
            // and "C.text.string2".
            switch (m_Id)
            {
                case 1:
                default:
                    sizeName = m_VideoComponent + ".text.string1size";
                    posName = m_VideoComponent + ".text.string1position";
                    strName = m_VideoComponent + ".text.string1";
                    break;
                case 2:
                    sizeName = m_VideoComponent + ".text.string2size";
                    posName = m_VideoComponent + ".text.string2position";
                    strName = m_VideoComponent + ".text.string2";
                    break;
            }
            // The size box is limited to the POSSIBLE_VID_VINTEXT_SIZE values, while position and
            // text are registered with the POINTPOSITION and TEXT types.
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboStringSize, sizeName, IonAPIConstants.POSSIBLE_VID_VINTEXT_SIZE);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtStringPosition, posName, IonAPIConfigUIElement.ParameterType.POINTPOSITION);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtStringText, strName, IonAPIConfigUIElement.ParameterType.TEXT);

            // Starts hidden; the focus handlers below toggle it.
            m_lblStringPositionHelper.Visibility = Visibility.Collapsed;
            m_txtStringPosition.GotFocus += new RoutedEventHandler(m_txtStringPosition_GotFocus);
            m_txtStringPosition.LostFocus += new RoutedEventHandler(m_txtStringPosition_LostFocus);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Lets outside code reach the position box directly.
        /// </summary>
        public TextBox GetPositionTextBox
        {
            get { return this.m_txtStringPosition; }
        }

        void m_txtStringPosition_GotFocus(object sender, RoutedEventArgs e)
        {
            m_lblStringPositionHelper.Visibility = Visibility.Visible;
        }

        void m_txtStringPosition_LostFocus(object sender, RoutedEventArgs e)
        {
            m_lblStringPositionHelper.Visibility = Visibility.Collapsed;
        }
        #endregion
    }
}
