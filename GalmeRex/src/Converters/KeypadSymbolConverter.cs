/*
 * Turns a CaddyKeypadButtons value into the DrawingImage stored in the application resources under
 * that button's name, for one-way WPF bindings. Convert picks the key, and GetResource looks it
 * up, giving null when nothing matches.
 */
using System;
using System.Windows;
using System.Windows.Data;
using GalmeRex.Models.enums;

namespace GalmeRex.Converters
{
    public class KeypadSymbolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value must be a boxed CaddyKeypadButtons, and each case uses a resource
            // key spelled like its member.
            switch ((CaddyKeypadButtons)value)
            {
                case CaddyKeypadButtons.Up:
                    return GetResource("Up");
                case CaddyKeypadButtons.Down:
                    return GetResource("Down");
                case CaddyKeypadButtons.Left:
                    return GetResource("Left");
                case CaddyKeypadButtons.Right:
                    return GetResource("Right");
                case CaddyKeypadButtons.Mulligan:
                    return GetResource("Mulligan");
                case CaddyKeypadButtons.Ball:
                    return GetResource("Ball");

            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public System.Windows.Media.DrawingImage GetResource(string pName)
        {
            System.Windows.Media.DrawingImage rtnResult = null;
            try
            {
                // FindResource throws when the key is missing, and the catch turns that into null;
                // the as-cast also gives null for a non-DrawingImage resource.
                rtnResult = System.Windows.Application.Current.FindResource(pName) as System.Windows.Media.DrawingImage;
            }
            catch (Exception)
            {

            }
            return rtnResult;
        }
    }
}
