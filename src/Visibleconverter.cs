using System;
using System.Globalization;
using Xamarin.Forms;

namespace FinalCutPro
{
    /// <summary>
    /// The card and list pages declare this as a resource, but no binding uses it, so it passes
    /// values through unchanged.
    /// </summary>
    public class Visibleconverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
