/*
 * Maps a LaunchTriggers enum value to a DrawingImage looked up by resource key in the running
 * application, for one-way WPF bindings. Values without a case, and keys that are not found, give
 * null, and converting back always throws.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;

namespace GalmeRex.UserControls.Converters
{
    public class LaunchMonitorLogoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
                              object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws here when it is unboxed to the enum.
            switch ((GalmeRex.Models.enums.LaunchTriggers)value)
            {
                case Models.enums.LaunchTriggers.Uneekor:
                    return GetResource("Uneekor");
                case Models.enums.LaunchTriggers.Microphone:
                    return GetResource("Mic");
                case Models.enums.LaunchTriggers.DrivingRange:
                    return GetResource("DrivingRange");
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public DrawingImage GetResource(string pName)
        {
            try
            {
                // FindResource throws when the key is absent, and the catch turns that into null.
                // The 'as' also gives null when the resource is not a DrawingImage.
                return Application.Current.FindResource(pName) as DrawingImage;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

}
