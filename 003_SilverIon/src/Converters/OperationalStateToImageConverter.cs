/*
 * Picks one of three shared status images from a nullable Boolean fault flag. Null gives the
 * unknown image, false the OK image, and true the faulty image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace SilverIon.Converters
{
    // This class converts the value of an operational status Boolean variable to an image.
    public class OperationalStateToImageConverter : IValueConverter
    {
        /// <summary>
        /// The images are static, so they are created once for the type and every converter
        /// instance returns the same three objects.
        /// </summary>
        private static BitmapImage ms_ImgOk = new BitmapImage(new Uri("Images/operationalstatus_ok.png", UriKind.Relative));
        private static BitmapImage ms_ImgFaulty = new BitmapImage(new Uri("Images/operationalstatus_faulty.png", UriKind.Relative));
        private static BitmapImage ms_ImgUnknown = new BitmapImage(new Uri("Images/operationalstatus_unknown.png", UriKind.Relative));


        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The named constant stands for true, so the case below matches a faulty flag.
            const bool ANTEAX_FAULTY = true;

            // Accepts a boxed bool or null; any other type throws on the cast.
            bool? state = (bool?)value;
            // This default is always replaced, because the switch covers both Boolean values and
            // the else branch covers null.
            BitmapImage image = ms_ImgOk;

            if (state.HasValue)
            {
                switch (state.Value)
                {
                    case false:
                        image = ms_ImgOk;
                        break;

                    case ANTEAX_FAULTY:
                        image = ms_ImgFaulty;
                        break;
                }
            }
            else
            {
                // A null flag means the state is not known yet.
                image = ms_ImgUnknown;
            }

            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
