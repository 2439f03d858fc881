/*
 * A content control that carries a bindable title string and takes its whole look from the default
 * style keyed to its own type, so a template can show the title through the BoxTitle dependency
 * property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public class IonControlSideBarBox : ContentControl
    {
        // Dependency properties
        public static readonly DependencyProperty BoxTitleProperty = 
            DependencyProperty.Register("BoxTitle", typeof(string), typeof(IonControlSideBarBox), null);

        // Public properties
        public string BoxTitle
        {
            get { return (string)GetValue(BoxTitleProperty); }
            set { SetValue(BoxTitleProperty, value); }
        }

        public IonControlSideBarBox()
        {
            DefaultStyleKey = typeof(IonControlSideBarBox);
        }
    }
}
