/*
 * Code-behind for a reusable view that stores its display settings as bindable properties: an
 * image resource id, a rotation angle, a tint colour, four header/content text pairs and an
 * optional details view. Each CLR property only reads or writes its BindableProperty, so bindings,
 * styles and markup all share one value store. The tap handler flips DetailsVisible, which is how
 * the details section gets shown or hidden. The constructor only loads the markup.
 */
using System;

using Xamarin.Forms;

using XFormsNextGeneration.CustomRenderers;

namespace XFormsNextGeneration.CustomComponents {
	public partial class InfoGroup : ContentView {

		public static readonly BindableProperty ImageResourceIdProperty =
			BindableProperty.Create (nameof (ImageResourceId), typeof (string), typeof (InfoGroup), default (string));

		public static readonly BindableProperty RotateAngleProperty =
			BindableProperty.Create (nameof (RotateAngle), typeof (double), typeof (InfoGroup), null);

		/// <summary>
		/// Header and content texts come in four numbered pairs; all default to null, so a pair
		/// that is never set has no text.
		/// </summary>
		public static readonly BindableProperty HeaderText1Property =
			BindableProperty.Create (nameof (HeaderText1), typeof (string), typeof (InfoGroup), default (string));

		public static readonly BindableProperty ContentText1Property =
			BindableProperty.Create (nameof (ContentText1), typeof (string), typeof (InfoGroup), default (string));

		public static readonly BindableProperty HeaderText2Property =
			BindableProperty.Create (nameof (HeaderText2), typeof (string), typeof (InfoGroup), default (string));

		public static readonly BindableProperty ContentText2Property =
			BindableProperty.Create (nameof (ContentText2), typeof (string), typeof (InfoGroup), default (string));

		public static readonly BindableProperty HeaderText3Property =
			BindableProperty.Create (nameof (HeaderText3), typeof (string), typeof (InfoGroup), default (string));

		public static readonly BindableProperty ContentText3Property =
			BindableProperty.Create (nameof (ContentText3), typeof (string), typeof (InfoGroup), default (string));

		public static readonly BindableProperty HeaderText4Property =
			BindableProperty.Create (nameof (HeaderText4), typeof (string), typeof (InfoGroup), default (string));

		public static readonly BindableProperty ContentText4Property =
			BindableProperty.Create (nameof (ContentText4), typeof (string), typeof (InfoGroup), default (string));

		/// <summary>
		/// The default tint has equal red, green and blue parts, so it is a grey; it applies until
		/// a value is set or bound.
		/// </summary>
		public static readonly BindableProperty TintColorProperty =
			BindableProperty.Create (nameof (TintColor), typeof (Color), typeof (InfoGroup), new Color (0.62109375, 0.62109375, 0.62109375));

		/// <summary>
		/// No default value is given, so Details is null until a view is assigned.
		/// </summary>
		public static readonly BindableProperty DetailsProperty =
			BindableProperty.Create (nameof (Details), typeof (ContentView), typeof (InfoGroup));

		/// <summary>
		/// With no default given, DetailsVisible starts as false, so the details start hidden until
		/// the first tap.
		/// </summary>
		public static readonly BindableProperty DetailsVisibleProperty =
			BindableProperty.Create (nameof (DetailsVisible), typeof (bool), typeof (InfoGroup));


		/// <summary>
		/// Setting Details assigns a view; whether it shows is controlled separately by
		/// DetailsVisible.
		/// </summary>
		public ContentView Details {
			get { return (ContentView)GetValue (DetailsProperty); }
			set { SetValue (DetailsProperty, value); }
		}

		public Color TintColor {
			get { return (Color)GetValue (TintColorProperty); }
			set { SetValue (TintColorProperty, value); }
		}

		public string ImageResourceId{ 
			get { return (string)GetValue (ImageResourceIdProperty); }
			set { SetValue (ImageResourceIdProperty, value); }
		}

		public double RotateAngle{ 
			get { return (double)GetValue (RotateAngleProperty); }
			set { SetValue (RotateAngleProperty, value); }
		}

		public string HeaderText1 {
			get { return (string)GetValue (HeaderText1Property); }
			set { SetValue (HeaderText1Property, value); }
		}

		public string ContentText1 {
			get { return (string)GetValue (ContentText1Property); }
			set { SetValue (ContentText1Property, value); }
		}

		public string HeaderText2 {
			get { return (string)GetValue (HeaderText2Property); }
			set { SetValue (HeaderText2Property, value); }
		}

		public string ContentText2 {
			get { return (string)GetValue (ContentText2Property); }
			set { SetValue (ContentText2Property, value); }
		}

		public string HeaderText3 {
			get { return (string)GetValue (HeaderText3Property); }
			set { SetValue (HeaderText3Property, value); }
		}

		public string ContentText3 {
			get { return (string)GetValue (ContentText3Property); }
			set { SetValue (ContentText3Property, value); }
		}

		public string HeaderText4 {
			get { return (string)GetValue (HeaderText4Property); }
			set { SetValue (HeaderText4Property, value); }
		}

		public string ContentText4 {
			get { return (string)GetValue (ContentText4Property); }
			set { SetValue (ContentText4Property, value); }
		}

		public bool DetailsVisible {
			get { return (bool)GetValue (DetailsVisibleProperty); }
			set { SetValue (DetailsVisibleProperty, value); }
		}

		/// <summary>
		/// InitializeComponent builds the view tree from the paired markup file.
		/// </summary>
		public InfoGroup ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Tap gesture handler; each tap inverts the current visibility, so two taps return to the
		/// starting state.
		/// </summary>
		private void TapGestureRecognizer_OnTapped (object sender, EventArgs e)
		{
			// Writing through the property calls SetValue, so bindings on DetailsVisible see the
			// new value.
			DetailsVisible = !DetailsVisible;
			// Raises PropertyChanged for DetailsVisible once more, after the SetValue call in the
			// setter.
			OnPropertyChanged (nameof (DetailsVisible));
		}
	}
}
