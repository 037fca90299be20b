/*
 * Turns a bound value into a bool for IsVisible-style bindings, serving as its own markup
 * extension so it can be used inline in XAML.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Converters
{
    /// <summary>
    /// Visible (true) only for a string that is not null or empty.
    /// </summary>
    public class StringVisibilityConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The as cast makes any non-string value act like null, so an int 5 gives false; an
            // empty string gives false and "a" gives true.
            return !string.IsNullOrEmpty(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
