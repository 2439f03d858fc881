/*
 * Notification window whose code-behind only builds its XAML content and sets the title bar to the
 * localized notification section name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class WindowNotification : UserControl
    {
        public WindowNotification()
        {
            InitializeComponent();
            m_lblWindowTitle.WindowTitle = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION;
        }
    }
}
