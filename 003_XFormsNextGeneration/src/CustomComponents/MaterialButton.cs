/*
 * Gives a Button one of three looks, each with an enabled and a disabled Style taken from the
 * application's resources. Setting ButtonStyle stores the value, picks a disabled text color from
 * resources, then applies the matching Style. A change to IsEnabled applies the Style again. The
 * constructor applies a Style before any property is set, so Application.Current resources must
 * already hold these keys.
 */
using Xamarin.Forms;

namespace XFormsNextGeneration.CustomComponents
{
    public class MaterialButton : Button
    {
        public static readonly BindableProperty ButtonStyleProperty = BindableProperty.Create(nameof(ButtonStyle), typeof(MaterialButtonStyle), typeof(MaterialButton), default(MaterialButtonStyle), BindingMode.TwoWay, null, StyleChanged);

        /// <summary>
        /// Change callback for the bindable property: it routes values set by bindings or XAML
        /// through the ButtonStyle setter, so they also update the color and Style.
        /// </summary>
        protected static void StyleChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            MaterialButton button = bindable as MaterialButton;

            if (newvalue is MaterialButtonStyle style)
            {
                button.ButtonStyle = style;
            }
        }

        public MaterialButtonStyle ButtonStyle
        {
            get => (MaterialButtonStyle)GetValue(ButtonStyleProperty);
            set
            {
                SetValue(ButtonStyleProperty, value);
                switch (value)
                {
                    case MaterialButtonStyle.Primary:
                        // Each cast expects a Color stored under the key; a missing key makes the
                        // indexer throw.
                        DisabledTextColor = (Color)Application.Current.Resources["MaterialButtonDisabledTextColor"];
                        break;
                    case MaterialButtonStyle.Secondary:
                        DisabledTextColor = (Color)Application.Current.Resources["MaterialSecondaryButtonDisabledTextColor"];
                        break;
                    case MaterialButtonStyle.InvertedPrimary:
                        DisabledTextColor = (Color)Application.Current.Resources["InvertedMaterialButtonDisabledTextColor"];
                        break;
                }
                ApplyStyle();
            }
        }

        /// <summary>
        /// Stays white until ButtonStyle is assigned.
        /// </summary>
        public Color DisabledTextColor { get; set; } = Color.White;

        public MaterialButton()
        {
            // ButtonStyle still holds its default, Primary, so the Primary enabled or disabled
            // Style is applied here.
            ApplyStyle();
            PropertyChanged += MaterialButton_PropertyChanged;
        }

        private void MaterialButton_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Enabled and disabled states use separate Styles, so toggling IsEnabled must swap
            // them.
            if (e.PropertyName == nameof(Button.IsEnabled))
            {
                ApplyStyle();
            }
        }

        void ApplyStyle()
        {
            switch (ButtonStyle)
            {
                case MaterialButtonStyle.Primary:
                    Style = (Style)Application.Current.Resources[IsEnabled ? "MaterialButtonEnabled" : "MaterialButtonDisabled"];
                    break;
                case MaterialButtonStyle.Secondary:
                    Style = (Style)Application.Current.Resources[IsEnabled ? "MaterialSecondaryButtonEnabled" : "MaterialSecondaryButtonDisabled"];
                    break;
                case MaterialButtonStyle.InvertedPrimary:
                    Style = (Style)Application.Current.Resources[IsEnabled ? "InvertedMaterialButtonEnabled" : "InvertedMaterialButtonDisabled"];
                    break;
            }
        }

        public enum MaterialButtonStyle
        {
            Primary,
            Secondary,
            InvertedPrimary
        }
    }
}
