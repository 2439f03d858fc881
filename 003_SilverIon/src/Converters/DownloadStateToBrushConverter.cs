/*
 * Maps a bound ScheduledDownloadState to a SolidColorBrush, grouping states by color: finished or
 * cancelled states are blue, a running download is green, and waiting or blocked states are black.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Data;

namespace SilverIon.Converters
{
    public class DownloadStateToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing requires a boxed ScheduledDownloadState; null or another type throws
            // instead of reaching the switch.
            ScheduledDownloadState state = (ScheduledDownloadState)value;
            Color color;

            switch (state)
            {
                case ScheduledDownloadState.Complete:
                case ScheduledDownloadState.Cancelled:
                    color = System.Windows.Media.Colors.Blue;
                    break;

                case ScheduledDownloadState.InProgress:
                    color = System.Windows.Media.Colors.Green;
                    break;
                                                            
                case ScheduledDownloadState.Pending:
                case ScheduledDownloadState.Blocked_Offline:
                case ScheduledDownloadState.Blocked_StorageFull:
                    color = System.Windows.Media.Colors.Black;
                    break;

                // Any state not listed above, such as New, is shown in red.
                default:
                    color = System.Windows.Media.Colors.Red;
                    break;
            }

            // A new brush is created on every call, so nothing is shared between bound elements.
            return new SolidColorBrush(color);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}
