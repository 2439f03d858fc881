/*
 * Shows one license option as a name and value pair, and translates known option names into
 * localized text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class LicenseOptionEntry : UserControl
    {
        public LicenseOptionEntry()
        {
            InitializeComponent();
        }

        public string OptionName
        {
            get { return m_LicOptionNameTextBlock.Text; }
            set
            {
                // Matching ignores case, so "Camera" and "GPS" both map to localized strings. Any
                // other name is shown as given. The getter returns the displayed text, so after
                // setting "gps" it returns the localized string, not "gps".
                if (String.Compare(value, "camera", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    m_LicOptionNameTextBlock.Text = Strings.LICENSE_OPTION_CAMERA;
                }
                else if (String.Compare(value, "gps", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    m_LicOptionNameTextBlock.Text = Strings.LICENSE_OPTION_GPS;
                }
                else
                {
                    m_LicOptionNameTextBlock.Text = value;
                }
            }
        }

        public string Value
        {
            get { return m_LicOptionValueTextBlock.Text; }
            set { m_LicOptionValueTextBlock.Text = value; }
        }
    }
}
