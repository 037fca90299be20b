/*
 * Wraps a checkbox and its label text in a reusable ContentView whose look is set through bindable
 * properties, each with a plain CLR wrapper that calls GetValue and SetValue. Text, colour, font
 * size, alignment and checked state are stored values with defaults. CheckboxBindingContext is
 * different: its change callback sends each new value to SetCheckboxBinding, which makes it the
 * inner checkbox's BindingContext. The private handlers relay the checkbox's CheckedChanged event
 * outward and flip IsChecked on a tap.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.CustomComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaterialTextCheckbox : ContentView
    {
        /// <summary>
        /// InitializeComponent builds the XAML tree and assigns named elements such as
        /// CheckBoxControl, so it must run before anything touches them, including
        /// SetCheckboxBinding.
        /// </summary>
        public MaterialTextCheckbox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Raised with the inner control as sender, not this view, so a handler that needs the
        /// wrapper must keep its own reference to it.
        /// </summary>
        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text",
                returnType: typeof(string),
                declaringType: typeof(MaterialTextCheckbox),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay
            );
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create("TextColor",
                returnType: typeof(Color),
                declaringType: typeof(MaterialTextCheckbox),
                defaultValue: Color.Gray,
                defaultBindingMode: BindingMode.OneWay
            );

        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create("IsChecked",
                returnType: typeof(bool),
                declaringType: typeof(MaterialTextCheckbox),
                defaultValue: false,
                defaultBindingMode: BindingMode.OneWay
            );

        /// <summary>
        /// The default is written as 14.0 because BindableProperty.Create checks the default value
        /// against the double return type and rejects an int literal.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create("FontSize",
                returnType: typeof(double),
                declaringType: typeof(MaterialTextCheckbox),
                defaultValue: 14.0,
                defaultBindingMode: BindingMode.OneWay
            );

        public static readonly BindableProperty HorizontalTextAlignmentProperty =
            BindableProperty.Create("HorizontalTextAlignment",
                returnType: typeof(TextAlignment),
                declaringType: typeof(MaterialTextCheckbox),
                defaultValue: TextAlignment.Start,
                defaultBindingMode: BindingMode.OneWay
            );
        /// <summary>
        /// Only this property has a change callback, which lets the inner checkbox bind to a
        /// different source than the rest of the view.
        /// </summary>
        public static readonly BindableProperty CheckboxBindingContextProperty =
            BindableProperty.Create("CheckboxBindingContext",
                returnType: typeof(object),
                declaringType: typeof(MaterialTextCheckbox),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, value, newValue) =>
                {
                    // The callback is given a plain BindableObject, so the pattern match recovers
                    // the concrete view before forwarding the new value.
                    if (bindable is MaterialTextCheckbox matTextCheckbox)
                    {
                        matTextCheckbox.SetCheckboxBinding(newValue);
                    }
                });

        public object CheckboxBindingContext
        {
            get
            {
                var context = GetValue(CheckboxBindingContextProperty);
                return context;
            }

            set
            {
                SetValue(CheckboxBindingContextProperty, value);
            }
        }

        public TextAlignment HorizontalTextAlignment
        {
            get
            {
                var alignment = (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
                return alignment;
            }

            set
            {
                SetValue(HorizontalTextAlignmentProperty, value);
            }
        }

        public double FontSize
        {
            get
            {
                var fontSize = (double)GetValue(FontSizeProperty);
                return fontSize;
            }

            set
            {
                SetValue(FontSizeProperty, value);
            }
        }

        public string Text
        {
            get
            {
                var text = (string)GetValue(TextProperty);
                return text;
            }

            set
            {
                SetValue(TextProperty, value);
            }
        }

        public Color TextColor
        {
            get
            {
                var textColor = (Color)GetValue(TextColorProperty);
                return textColor;
            }

            set
            {
                SetValue(TextColorProperty, value);
            }
        }


        public bool IsChecked
        {
            get
            {
                var isChecked = (bool)GetValue(IsCheckedProperty);
                return isChecked;
            }

            set
            {
                SetValue(IsCheckedProperty, value);
            }
        }

        /// <summary>
        /// Passes the original sender and arguments through unchanged; nothing is raised when no
        /// one has subscribed.
        /// </summary>
        private void CheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            CheckedChanged?.Invoke(sender, e);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Goes through the property setter, so a false value becomes true and is stored in
            // IsCheckedProperty, where bindings on it see the change.
            IsChecked = !IsChecked;
        }

        /// <summary>
        /// Sets the context directly without updating CheckboxBindingContextProperty, so after a
        /// direct call the property may no longer match what the checkbox uses.
        /// </summary>
        public void SetCheckboxBinding(object binding)
        {
            CheckBoxControl.BindingContext = binding;
        }
    }
}
