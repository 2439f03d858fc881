using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    /// <summary>
    /// A text box used in the Ion UI that selects all of its text when it gets focus.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TextBoxEx()
        {
            this.GotFocus += new RoutedEventHandler(OnGotFocus);
        }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // All of the text is selected on every focus, so typing replaces the existing value.
            this.SelectAll();
        }
    }
}
