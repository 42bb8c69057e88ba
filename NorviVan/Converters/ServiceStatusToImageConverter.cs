/*
 * Maps an EServiceStatus value to a traffic-light checkmark image for WPF bindings: green when
 * connected, yellow when almost connected, red for every other status. Conversion only runs from
 * status to image.
 */
using System;
using System.Windows.Data;
using NorviVan.Communication;
using System.Windows.Media.Imaging;
using System.Globalization;


namespace NorviVan.Converters
{
    public class ServiceStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast, so a null or non-EServiceStatus value throws.
            EServiceStatus serviceStatus = (EServiceStatus)value;

            switch (serviceStatus)
            {
                case EServiceStatus.SERVICE_STATUS_CONNECTED:
                    // Pack URIs point to images compiled into the NorviVan assembly.
                    return new BitmapImage(new Uri(@"/NorviVan;component/Images/checkmark_green.png", UriKind.Relative));
                case EServiceStatus.SERVICE_STATUS_ALMOST_CONNECTED:
                    return new BitmapImage(new Uri(@"/NorviVan;component/Images/checkmark_yellow.png", UriKind.Relative));
                // Any other status falls through to the red image below.
                default:
                    break;
            }

            return new BitmapImage(new Uri(@"/NorviVan;component/Images/checkmark_red.png", UriKind.Relative));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning null means the binding never pushes an image back into a status.
            return null;
        }
    }
}
