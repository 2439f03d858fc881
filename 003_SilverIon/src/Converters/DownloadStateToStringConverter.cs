/*
 * Turns a bound ScheduledDownloadState into its localized label from the Strings resources. Each
 * of the seven named states has its own resource text, and any other value gets the unknown-state
 * text. Only one-way binding is supported.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;
using SilverIon.Resources;

namespace SilverIon.Converters
{
    public class DownloadStateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Starts as null, but every switch branch, including the default, assigns a resource
            // string, so the method does not return null because of a missing branch.
            string res = null;

            // Unboxing throws if the value is null or is not a boxed ScheduledDownloadState.
            ScheduledDownloadState state = (ScheduledDownloadState)value;

            switch (state)
            {
                case ScheduledDownloadState.New:
                    res = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STATE_NEW;
                    break;

                case ScheduledDownloadState.Pending:
                    res = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STATE_PENDING;
                    break;

                case ScheduledDownloadState.InProgress:
                    res = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STATE_INPROGRESS;
                    break;

                case ScheduledDownloadState.Complete:
                    res = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STATE_COMPLETE;
                    break;

                case ScheduledDownloadState.Cancelled:
                    res = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STATE_CANCELLED;
                    break;

                case ScheduledDownloadState.Blocked_Offline:
                    res = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STATE_BLOCKED_OFFLINE;
                    break;

                case ScheduledDownloadState.Blocked_StorageFull:
                    res = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STATE_BLOCKED_FULL;
                    break;

                // Reached by a numeric value cast to the enum that matches none of the named
                // members.
                default:
                    res = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STATE_UNKNOWN;
                    break;
            }

            return res;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}
