/*
 * A composite entry control that exposes bindable text, title, placeholder, colour and border
 * properties and forwards the inner EntryEdit's text-changed and completed events to its own
 * subscribers. Setting IsPassword attaches or removes a ShowHidePassEffect on EntryEdit through a
 * property-changed callback. The focus handlers restyle the border: a focused entry gets
 * BorderFocusedColor at thickness 2, and an unfocused one gets BorderUnfocusedColor at thickness
 * 1.
 */
using System;
using Xamarin.Forms;

namespace XFormsNextGeneration.CustomComponents
{
  public partial class MaterialEntryControl
  {
    public static readonly BindableProperty TextProperty  = BindableProperty.Create(nameof(Text),  typeof(string), typeof(MaterialEntryControl));
    /// <summary>
    /// Bindable properties call this callback only when the value actually changes. Since the
    /// default is false, setting false first does nothing, and EntryEdit keeps whatever effects the
    /// XAML gave it.
    /// </summary>
    public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(MaterialEntryControl), propertyChanged:(bindable, value, newValue) =>
    {
      if (bindable is MaterialEntryControl materialEntry)
      {
        materialEntry.EnablePasswordEffect((bool)newValue);
      }
    });

    /// <summary>
    /// Both branches clear every effect on EntryEdit, so any other effect attached to it is dropped
    /// too. Enabling twice leaves exactly one ShowHidePassEffect rather than stacking two.
    /// </summary>
    public void EnablePasswordEffect(bool isEnabled)
    {
      if (isEnabled)
      {
        EntryEdit.Effects.Clear();
        EntryEdit.Effects.Add(new ShowHidePassEffect());
      }
      else
      {
        EntryEdit.Effects.Clear();
      }
    }

    /// <summary>
    /// These are raised with EntryEdit as the sender, not this control.
    /// </summary>
    public event EventHandler<TextChangedEventArgs> TextChanged;
    public event EventHandler                       Completed;

    public bool IsPassword
    {
      get => (bool)GetValue(IsPasswordProperty);
      set => SetValue(IsPasswordProperty, value);
    }

    public string Text
    {
      get => (string)GetValue(TextProperty);
      set => SetValue(TextProperty, value);
    }

    public string Title
    {
      get => (string) GetValue(TitleProperty);
      set => SetValue(TitleProperty, value);
    }

    public string Placeholder
    {
      get => (string) GetValue(PlaceholderProperty);
      set => SetValue(PlaceholderProperty, value);
    }

    public Color Background
    {
      get => (Color) GetValue(BackgroundProperty);
      set => SetValue(BackgroundProperty, value);
    }

    public Color TextColour
    {
      // The backing field is TextColor, but it is registered under the name TextColour, so
      // bindings and styles must use TextColour.
      get => (Color) GetValue(TextColor);
      set => SetValue(TextColor, value);
    }
    public Color BorderUnfocusedColor
    {
      get => (Color) GetValue(BorderUnfocusedColorProperty);
      set => SetValue(BorderUnfocusedColorProperty, value);
    }
    public Color BorderFocusedColor
    {
      get => (Color) GetValue(BorderFocusedColorProperty);
      set => SetValue(BorderFocusedColorProperty, value);
    }
    public Color BorderColor
    {
      get => (Color) GetValue(BorderColorProperty);
      set => SetValue(BorderColorProperty, value);
    }
    public Thickness BorderThickness
    {
      get => (Thickness) GetValue(BorderThicknessProperty);
      set => SetValue(BorderThicknessProperty, value);
    }

    /// <summary>
    /// All three border colours start as the same grey, so focus changes only the thickness until
    /// BorderFocusedColor or BorderUnfocusedColor is given another value.
    /// </summary>
    public static readonly BindableProperty BorderUnfocusedColorProperty  = BindableProperty.Create(nameof(BorderUnfocusedColor),  typeof(Color),     typeof(MaterialEntryControl), defaultValue: new Color(0.62109375, 0.62109375, 0.62109375));
    public static readonly BindableProperty BorderFocusedColorProperty    = BindableProperty.Create(nameof(BorderFocusedColor),    typeof(Color),     typeof(MaterialEntryControl), defaultValue: new Color(0.62109375, 0.62109375, 0.62109375));
    public static readonly BindableProperty BorderColorProperty           = BindableProperty.Create(nameof(BorderColor),           typeof(Color),     typeof(MaterialEntryControl), defaultValue: new Color(0.62109375, 0.62109375, 0.62109375));
    public static readonly BindableProperty BackgroundProperty            = BindableProperty.Create(nameof(Background),            typeof(Color),     typeof(MaterialEntryControl), defaultValue: new Color(1, 1, 1));
    public static readonly BindableProperty TextColor                     = BindableProperty.Create(nameof(TextColour),            typeof(Color),     typeof(MaterialEntryControl), defaultValue: new Color(0, 0, 0));
    /// <summary>
    /// The default of 1 matches the unfocused thickness the focus handlers set.
    /// </summary>
    public static readonly BindableProperty BorderThicknessProperty       = BindableProperty.Create(nameof(BorderThickness),       typeof(Thickness), typeof(MaterialEntryControl), defaultValue: new Thickness(1));
    public static readonly BindableProperty PlaceholderProperty           = BindableProperty.Create(nameof(Placeholder),           typeof(string),    typeof(MaterialEntryControl));
    public static readonly BindableProperty TitleProperty                 = BindableProperty.Create(nameof(Title),                 typeof(string),    typeof(MaterialEntryControl));
    
    /// <summary>
    /// InitializeComponent creates EntryEdit. SetFocus and EnablePasswordEffect dereference
    /// EntryEdit, so they need it to have run first.
    /// </summary>
    public MaterialEntryControl() { InitializeComponent(); }
    
    public void SetFocus() { EntryEdit.Focus(); }

    void VisualElement_OnFocused(object sender, FocusEventArgs e)
    {
      // If BorderFocusedColor or BorderUnfocusedColor was never set, its default is assigned here,
      // which is the same grey as the BorderColor default.
      BorderColor = e.IsFocused ? BorderFocusedColor : BorderUnfocusedColor;
      // The int becomes a double, which converts to a uniform Thickness. Focused gives 2 on all
      // four sides, and unfocused gives 1.
      BorderThickness = (Thickness)(e.IsFocused ? 2 : 1);
    }

    void VisualElement_OnUnfocused(object sender, FocusEventArgs e)
    {
      // On unfocus, e.IsFocused is false, so this takes BorderUnfocusedColor and thickness 1. The
      // check lets both handlers share the same logic.
      BorderColor = e.IsFocused ? BorderFocusedColor : BorderUnfocusedColor;
      BorderThickness = (Thickness)(e.IsFocused ? 2 : 1);
    }

    /// <summary>
    /// Null-conditional invoke skips raising the event when nothing has subscribed.
    /// </summary>
    void EntryEdit_OnTextChanged(object sender, TextChangedEventArgs e) =>  TextChanged?.Invoke(sender, e);
    void EntryEdit_OnCompleted(object sender, EventArgs e) => Completed?.Invoke(sender, e);
  }
}
