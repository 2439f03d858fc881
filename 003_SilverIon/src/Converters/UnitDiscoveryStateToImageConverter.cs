/*
 * Picks an antenna image for a bound UnitDiscoveryState. Online and Unresponsive show the online
 * image, and Offline and Disabled show the offline image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace SilverIon.Converters
{
    public class UnitDiscoveryStateToImageConverter : IValueConverter
    {
        /// <summary>
        /// These are static, so one image object of each kind is shared by all converter instances.
        /// </summary>
        private static BitmapImage ms_ImgOnline = new BitmapImage(new Uri("Images/antenna_online.png", UriKind.Relative));
        private static BitmapImage ms_ImgOffline = new BitmapImage(new Uri("Images/antenna_offline.png", UriKind.Relative));


        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            UnitDiscoveryState state = (UnitDiscoveryState)value;
            // The offline image is the default, so any state not listed in the switch is shown as
            // offline.
            BitmapImage image = ms_ImgOffline;

            switch (state)
            {
                // An unresponsive unit still shows the online antenna.
                case UnitDiscoveryState.Online:
                case UnitDiscoveryState.Unresponsive:
                    image = ms_ImgOnline;
                    break;

                case UnitDiscoveryState.Offline:
                case UnitDiscoveryState.Disabled:
                    image = ms_ImgOffline;
                    break;
            }

            return image;
        }

       /// <summary>
       /// Only one-way bindings are supported.
       /// </summary>
       public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
