using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.Converters
{
    /// <summary>
    /// Turns a signal strength in dBm into the embedded icon with 0 to 4 bars.
    /// </summary>
    public class RSSIResourceIDConverter : IValueConverter, IMarkupExtension
    {
        private const string RESOURCE_ID = "XFormsNextGeneration.Resources.rssi_{0}.svg";

        /// <summary>
        /// The weakest RSSI that still shows 4, 3, 2 and 1 bars; anything weaker shows none.
        /// </summary>
        private static readonly int[] BAR_THRESHOLDS = { -60, -70, -80, -90 };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int rssi = System.Convert.ToInt32(value);
            int bars = 0;
            for (int i = 0; i < BAR_THRESHOLDS.Length; i++)
            {
                if (rssi >= BAR_THRESHOLDS[i])
                {
                    bars = BAR_THRESHOLDS.Length - i;
                    break;
                }
            }
            return string.Format(RESOURCE_ID, bars);
        }

        /// <summary>The icon's ResourceId binds both ways; the signal strength is never written back.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
