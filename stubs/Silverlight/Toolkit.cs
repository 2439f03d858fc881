// Stands in for the Silverlight toolkit's System.Windows.Controls.TimePicker (with CustomTimeFormat) and
// NumericUpDown. The time picker edits the time of day of Value as text in Format; the up/down shows Value
// in a text box and edits it there, or between Minimum and Maximum by the arrow keys and the mouse wheel.
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace System.Windows.Controls
{
    public class CustomTimeFormat
    {
        public CustomTimeFormat(string format)
        {
            Format = format;
        }

        public string Format { get; private set; }
    }

    public class TimePicker : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?),
            typeof(TimePicker), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged",
            RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<DateTime?>), typeof(TimePicker));

        private CustomTimeFormat m_Format;

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public CustomTimeFormat Format
        {
            get { return m_Format; }
            set { m_Format = value; ShowValue(); }
        }

        public event RoutedPropertyChangedEventHandler<DateTime?> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (TimePicker)d;
            picker.ShowValue();
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<DateTime?>((DateTime?)e.OldValue, (DateTime?)e.NewValue, ValueChangedEvent));
        }

        private void ShowValue()
        {
            Text = Value.HasValue ? Value.Value.ToString(m_Format != null ? m_Format.Format : "t") : string.Empty;
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            DateTime time;
            if (DateTime.TryParse(Text, out time))
                Value = (Value.HasValue ? Value.Value.Date : DateTime.Today) + time.TimeOfDay;
            else
                ShowValue();
        }
    }

    public class NumericUpDown : RangeBase
    {
        private static readonly ControlTemplate s_Template = CreateTemplate();

        public NumericUpDown()
        {
            // Maximum keeps the WPF RangeBase default of 1, while the toolkit control defaults to
            // 100, so Value stays within 0 to 1 unless Maximum is set.
            SmallChange = 1;
            Focusable = true;
            Template = s_Template;
        }

        private static ControlTemplate CreateTemplate()
        {
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBox));
            text.SetBinding(TextBox.TextProperty, new Binding("Value") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            return new ControlTemplate(typeof(NumericUpDown)) { VisualTree = text };
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Value += e.Key == Key.Up ? SmallChange : -SmallChange;
                e.Handled = true;
            }
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            Value += e.Delta > 0 ? SmallChange : -SmallChange;
            e.Handled = true;
        }
    }
}
