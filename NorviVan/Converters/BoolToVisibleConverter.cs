/*
 * Boolean-to-visibility converter for WPF bindings: true shows the element, and false collapses it
 * so that it takes no layout space.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;


namespace NorviVan.Converters
{
    public class BoolToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Direct cast, so a null source value, such as an unset nullable bool, throws.
            bool input = (bool)value;

            if (input == true)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility input = (Visibility)value;

            // Hidden maps back to false, the same as Collapsed.
            if (input == Visibility.Visible)
            {
                return true;
            }

            return false;
        }
    }
}
