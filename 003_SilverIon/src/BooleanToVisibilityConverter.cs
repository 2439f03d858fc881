using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows;

namespace SilverIon
{
    /// <summary>
    /// This converter takes a boolean value and converts it into a visibility value.
    /// </summary>
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is read with invariant culture. Null converts to false and gives
            // Collapsed, so the element takes no space.
            return System.Convert.ToBoolean(value, System.Globalization.CultureInfo.InvariantCulture) ? Visibility.Visible : Visibility.Collapsed;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (Visibility)value == Visibility.Visible;
        }
    }
}
