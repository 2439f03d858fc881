// Stands in for the ToggleSwitch library's ToggleSwitch.HorizontalToggleSwitch: a two-state switch whose
// IsChecked is a plain bool, raising Checked and Unchecked as it turns on and off.
using System.Windows.Controls.Primitives;

namespace ToggleSwitch
{
    public class HorizontalToggleSwitch : ToggleButton
    {
        public new bool IsChecked
        {
            get { return base.IsChecked == true; }
            set { base.IsChecked = value; }
        }
    }
}
