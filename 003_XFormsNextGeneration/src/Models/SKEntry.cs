/*
 * Extends Entry with bindable styling values for border colour, border width, corner radius,
 * rounded corners and a hidden underline. The class only stores these values, and nothing in it
 * draws them. The width and radius defaults depend on the runtime platform and come from the two
 * helpers at the bottom, which run when the static property fields are initialised.
 */
using Xamarin.Forms;

namespace XFormsNextGeneration.Models
{
    public class SKEntry : Entry
    {
        /// <summary>
        /// Android gets a thicker border and a larger radius, and any platform that is not Android
        /// takes the iOS values.
        /// </summary>
        private const int DEFAULT_BORDER_WIDTH_ANDROID = 2;
        private const int DEFAULT_BORDER_WIDTH_IOS = 1;
        private const double DEFAULT_CORNER_RADIUS_ANDROID = 7.0;
        private const double DEFAULT_CORNER_RADIUS_IOS = 6.0;

        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(
            propertyName: nameof(BorderColor),
            returnType: typeof(Color),
            declaringType: typeof(SKEntry),
            defaultValue: Color.Gray,
            defaultBindingMode: BindingMode.TwoWay);

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        /// <summary>
        /// defaultValue is evaluated once, when the static field initialises, so the platform check
        /// runs a single time and every instance shares its result.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(
                    propertyName: nameof(BorderWidth),
                    returnType: typeof(int),
                    declaringType: typeof(SKEntry),
                    defaultValue: GetBorderWidth(),
                    defaultBindingMode: BindingMode.TwoWay);

        public int BorderWidth
        {
            get => (int)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(
                propertyName: nameof(CornerRadius),
                returnType: typeof(double),
                declaringType: typeof(SKEntry),
                defaultValue: GetCornerRadius(),
                defaultBindingMode: BindingMode.TwoWay);

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public static readonly BindableProperty IsCurvedCornersEnabledProperty = BindableProperty.Create(
                    propertyName: nameof(IsCurvedCornersEnabled),
                    returnType: typeof(bool),
                    declaringType: typeof(SKEntry),
                    defaultValue: false,
                    defaultBindingMode: BindingMode.TwoWay);

        public bool IsCurvedCornersEnabled
        {
            get => (bool)GetValue(IsCurvedCornersEnabledProperty);
            set => SetValue(IsCurvedCornersEnabledProperty, value);
        }

        public static readonly BindableProperty HideUnderlineProperty = BindableProperty.Create(
            propertyName: nameof(HideUnderline),
            returnType: typeof(bool),
            declaringType: typeof(SKEntry),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay);

        public bool HideUnderline
        {
            get => (bool)GetValue(HideUnderlineProperty);
            set => SetValue(HideUnderlineProperty, value);
        }

        // Default values based on specific Pulse designs
        private static int GetBorderWidth()
        {
            // Returns 2 on Android and 1 on every other platform.
            return Device.RuntimePlatform == Device.Android ? DEFAULT_BORDER_WIDTH_ANDROID : DEFAULT_BORDER_WIDTH_IOS;
        }

        // Default values based on specific Pulse designs
        private static double GetCornerRadius()
        {
            // Returns 7.0 on Android and 6.0 elsewhere, as a double to match the CornerRadius
            // return type so that the default fits the property.
            return Device.RuntimePlatform == Device.Android ? DEFAULT_CORNER_RADIUS_ANDROID : DEFAULT_CORNER_RADIUS_IOS;
        }
    }
}
