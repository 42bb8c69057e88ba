/*
 * Inverted boolean-to-visibility converter for WPF bindings: false shows the element, true
 * collapses it, and ConvertBack maps Collapsed back to true.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;


namespace NorviVan.Converters
{
    public class BoolToCollapsedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Direct cast, so a null or non-bool source value throws instead of yielding a
            // visibility.
            bool input = (bool)value;

            if (input == false)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility input = (Visibility)value;

            // Visible and Hidden both map back to false.
            if (input == Visibility.Collapsed)
            {
                return true;
            }
            
            return false;
        }
    }
}
