/*
 * Lets XAML bindings turn a bool into the embedded SVG resource ID of a radio button icon, and
 * back again. ProvideValue returns the instance itself, so the converter can be written inline as
 * a markup extension.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Converters
{
    /// <summary>
    /// Gives the checked radio button icon for true and the unchecked one otherwise.
    /// </summary>
    public class BoolRadioButtonResourceIDConverter : IValueConverter, IMarkupExtension
    {
        private const string CHECKED_RESOURCE_ID = "XFormsNextGeneration.Resources.radio_button_checked.svg";
        private const string UNCHECKED_RESOURCE_ID = "XFormsNextGeneration.Resources.radio_button_unchecked.svg";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or any value that is not a bool reads as unchecked.
            return value is bool b && b ? CHECKED_RESOURCE_ID : UNCHECKED_RESOURCE_ID;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the exact checked ID string converts back to true; any other value, null
            // included, gives false.
            return CHECKED_RESOURCE_ID.Equals(value);
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
