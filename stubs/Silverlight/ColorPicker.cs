// Stands in for the third-party colour picker control of the OSD page: Color is edited as "#AARRGGBB" text
// and every change of Color raises PropertyChanged.
using System.ComponentModel;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class ColorPicker : TextBox, INotifyPropertyChanged
    {
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color),
            typeof(ColorPicker), new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnColorChanged));

        public ColorPicker()
        {
            Text = Color.ToString();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        private static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (ColorPicker)d;
            picker.Text = picker.Color.ToString();
            if (picker.PropertyChanged != null)
                picker.PropertyChanged(picker, new PropertyChangedEventArgs("Color"));
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            try
            {
                Color = (Color)ColorConverter.ConvertFromString(Text);
            }
            catch (FormatException)
            {
                Text = Color.ToString();
            }
        }
    }
}
