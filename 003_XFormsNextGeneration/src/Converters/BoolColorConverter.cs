using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Converters
{
    /// <summary>
    /// Gives the True colour for true and the False colour otherwise, e.g.
    /// {converters:BoolColorConverter True={StaticResource Dark70}, False=#47000000}.
    /// </summary>
    public class BoolColorConverter : IValueConverter, IMarkupExtension
    {
        public Color True { get; set; }

        public Color False { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? True : False;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Color c && c == True;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
