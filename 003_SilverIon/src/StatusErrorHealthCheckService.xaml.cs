/*
 * Shows a health-check error in m_lblError by making the label red and visible, with text built
 * from a format string looked up by errorID in IonAPIConstants.POSSIBLE_HEALTHCHECK_ERROR.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class StatusErrorHealthCheckService : UserControl
    {
        public StatusErrorHealthCheckService()
        {
            InitializeComponent();

            
        }

        public void SetUpErrorLabel(string errorID, string dateTime, string additionalInfo, string serviceName, string subCategory)
        {
            this.m_lblError.Foreground = new SolidColorBrush(Colors.Red);
            
            this.m_lblError.Visibility = Visibility.Visible;

            // Placeholders {0} to {3} receive errorID, dateTime, additionalInfo and serviceName in
            // that order. Ids absent from the table use a shared fallback entry from the same
            // table.
            if (SilverIon.IonAPIConstants.POSSIBLE_HEALTHCHECK_ERROR.ContainsKey(errorID))
            {
                this.m_lblError.Text = String.Format(SilverIon.IonAPIConstants.POSSIBLE_HEALTHCHECK_ERROR[errorID], errorID, dateTime, additionalInfo, serviceName);
            }
            else
            {
                this.m_lblError.Text = String.Format(SilverIon.IonAPIConstants.POSSIBLE_HEALTHCHECK_ERROR[""], errorID, dateTime, additionalInfo, serviceName);
            }
        }
    }
}
