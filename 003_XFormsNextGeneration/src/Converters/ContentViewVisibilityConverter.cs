/*
 * Lets a binding show an element only while its source holds a ContentView, and can be written
 * inline as a markup extension.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Converters
{
    /// <summary>
    /// Visible (true) only when a content view is set.
    /// </summary>
    public class ContentViewVisibilityConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A subclass of ContentView also gives true; null or any other type gives false.
            return value is ContentView;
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
