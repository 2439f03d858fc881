/*
 * Builds a localized "state since" text for an IonAPIUnit. It maps the unit's discovery state to a
 * label and combines it with the time that state last changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Windows.Resources;
using SilverIon.Resources;

namespace SilverIon.Converters
{
    public class UnitDiscoveryStateToStateSinceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be the whole IonAPIUnit, because both the state and its change time
            // are read from it.
            IonAPIUnit unit = (IonAPIUnit)value;
            string state;

            switch (unit.DiscoveryState)
            {
                case UnitDiscoveryState.Online:
                    state = Strings.DISCOVERY_STATE_ONLINE;
                    break;

                // Unresponsive is shown with the same online text as Online.
                case UnitDiscoveryState.Unresponsive:
                    state = Strings.DISCOVERY_STATE_ONLINE;
                    break;

                case UnitDiscoveryState.Offline:
                    state = Strings.DISCOVERY_STATE_OFFLINE;
                    break;

                case UnitDiscoveryState.Disabled:
                    state = Strings.DISCOVERY_STATE_DISABLED;
                    break;

                // Unlike the other converters, an unlisted state throws here instead of falling
                // back to a default.
                default:
                    throw new Exception("Invalid unit discovery state.");
            }

            // The format resource receives the state label as argument 0 and
            // DiscoveryStateLastChanged as argument 1.
            return String.Format(Strings.DEVICE_CFG_CURRENTDISCOVERYSTATE, state, unit.DiscoveryStateLastChanged);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
