/*
 * Formats a bound Guid as a MAC address string in upper case for display in XAML. Any other value
 * is shown through its ToString, and null stays null. ProvideValue returns the converter itself,
 * so XAML can use it inline in a binding without a resource entry.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.Models;

namespace XFormsNextGeneration.Converters
{
    /// <summary>
    /// Shows a hardware id as its MAC address, upper case with colons (as DeviceInfo.ShortId).
    /// </summary>
    public class FormattedSensorIDConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A Guid goes through MacAddressUtils with true as its second argument and is then
            // upper-cased; a string, for example, is returned as it is.
            return value is Guid id ? MacAddressUtils.MacAddressAsString(id, true).ToUpper() : value?.ToString();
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
