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
            switch ((CaddyKeypadButtons)value)
            {
                case CaddyKeypadButtons.UP:
                    return GetResource("Up");
                case CaddyKeypadButtons.DOWN:
                    return GetResource("Down");
                case CaddyKeypadButtons.LEFT:
                    return GetResource("Left");
                case CaddyKeypadButtons.RIGHT:
                    return GetResource("Right");
                case CaddyKeypadButtons.MULLIGAN:
                    return GetResource("Mulligan");
                case CaddyKeypadButtons.BALL:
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
                rtnResult = System.Windows.Application.Current.FindResource(pName) as System.Windows.Media.DrawingImage;
            }
            catch (Exception ex)
            {

            }
            return rtnResult;
        }
    }
}
