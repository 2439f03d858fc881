/*
 * A content control with no behaviour of its own, drawn entirely by the default style keyed to its
 * type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public class IonControlTabItem : ContentControl
    {
        public IonControlTabItem()
        {
            DefaultStyleKey = typeof(IonControlTabItem);
        }
    }
}
