/*
 * Wraps an inner editor named EntryEditor in a ContentView that exposes text, title, placeholder,
 * colours, border thickness and height as two-way bindable properties. Focus changes swap the
 * border colour and thickness, and the inner editor's text-changed and completed events are
 * re-raised on this control. A password show/hide effect can be attached to or removed from the
 * inner editor at run time.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFormsNextGeneration.CustomComponents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaterialEditorControl : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(MaterialEditorControl), null, BindingMode.TwoWay);
        public static readonly BindableProperty BorderUnfocusedColorProperty = BindableProperty.Create("BorderUnfocusedColor", typeof(Color), typeof(MaterialEditorControl), null, BindingMode.TwoWay);
        public static readonly BindableProperty BorderFocusedColorProperty = BindableProperty.Create("BorderFocusedColor", typeof(Color), typeof(MaterialEditorControl), null, BindingMode.TwoWay);
        /// <summary>
        /// Unless set, the border starts in a grey with equal red, green and blue channels; the
        /// focus handlers overwrite it with the focused or unfocused colour.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(MaterialEditorControl), new Color(0.62109375, 0.62109375, 0.62109375), BindingMode.TwoWay);
        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create("Background", typeof(Color), typeof(MaterialEditorControl), new Color(1, 1, 1), BindingMode.TwoWay);
        /// <summary>
        /// The field is named TextColor but registers the property under "TextColour", which is the
        /// name the TextColour wrapper and bindings resolve against.
        /// </summary>
        public static readonly BindableProperty TextColor = BindableProperty.Create("TextColour", typeof(Color), typeof(MaterialEditorControl), new Color(0, 0, 0), BindingMode.TwoWay);
        /// <summary>
        /// Starts as a uniform 1-unit border, which matches the thickness the focus handlers set
        /// when the control is not focused.
        /// </summary>
        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create("BorderThickness", typeof(Thickness), typeof(MaterialEditorControl), new Thickness(1), BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create("Placeholder", typeof(string), typeof(MaterialEditorControl), null, BindingMode.TwoWay);
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(MaterialEditorControl), null, BindingMode.TwoWay);
        public static readonly BindableProperty EditorHeightRequestProperty = BindableProperty.Create("EditorHeightRequest", typeof(double), typeof(MaterialEditorControl), null, BindingMode.TwoWay);
        public static readonly BindableProperty EnabledProperty = BindableProperty.Create("Enabled", typeof(bool), typeof(MaterialEditorControl), null, BindingMode.TwoWay);

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler Completed;

        public MaterialEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing before adding keeps at most one ShowHidePassEffect on the editor when this is
        /// called with true several times. Clearing in either branch also drops any other effect
        /// attached to EntryEditor.
        /// </summary>
        public void EnablePasswordEffect(bool isEnabled)
        {
            if (isEnabled)
            {
                EntryEditor.Effects.Clear();
                EntryEditor.Effects.Add(new ShowHidePassEffect());
            }
            else
            {
                EntryEditor.Effects.Clear();
            }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }
        public bool Enabled
        {
            get { return (bool)GetValue(EnabledProperty); }
            set { SetValue(EnabledProperty, value); }
        }
        public Color Background
        {
            get { return (Color)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }
        public Color TextColour
        {
            get { return (Color)GetValue(TextColor); }
            set { SetValue(TextColor, value); }
        }

        public Color BorderUnfocusedColor
        {
            get { return (Color)GetValue(BorderUnfocusedColorProperty); }
            set { SetValue(BorderUnfocusedColorProperty, value); }
        }

        public Color BorderFocusedColor
        {
            get { return (Color)GetValue(BorderFocusedColorProperty); }
            set { SetValue(BorderFocusedColorProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public Thickness BorderThickness
        {
            get { return (Thickness)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }
        public double EditorHeightRequest
        {
            get { return (double)GetValue(EditorHeightRequestProperty); }
            set { SetValue(EditorHeightRequestProperty, value); }
        }

        public void SetFocus()
        {
            // Moves input focus to the inner editor rather than this ContentView, so the focus
            // handlers below then see IsFocused as true.
            EntryEditor.Focus();
        }
        /// <summary>
        /// Chooses the border from e.IsFocused, not from which event fired. For example, IsFocused
        /// true gives BorderFocusedColor and thickness 2, while false gives BorderUnfocusedColor
        /// and thickness 1.
        /// </summary>
        void VisualElement_OnFocused(object sender, FocusEventArgs e)
        {
            this.BorderColor = e.IsFocused ? BorderFocusedColor : BorderUnfocusedColor;
            // The double is converted implicitly to a Thickness that is uniform on all four sides.
            this.BorderThickness = (Double)(e.IsFocused ? 2 : 1);
        }
        /// <summary>
        /// Runs the same logic as the focused handler, so a blur event with IsFocused false
        /// restores the unfocused colour and a thickness of 1.
        /// </summary>
        void VisualElement_OnUnfocused(object sender, FocusEventArgs e)
        {
            this.BorderColor = e.IsFocused ? BorderFocusedColor : BorderUnfocusedColor;
            this.BorderThickness = (Double)(e.IsFocused ? 2 : 1);
        }
        void EntryEdit_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Passes on the original sender, so subscribers receive the inner editor as sender
            // rather than this control. Nothing is raised if no handler is attached.
            TextChanged?.Invoke(sender, e);


        }

        void EntryEdit_OnCompleted(object sender, EventArgs e)
        {
            // Also forwards the inner sender unchanged, and does nothing when no handler is
            // attached.
            Completed?.Invoke(sender, e);
        }
    }
}
