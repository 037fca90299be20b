/*
 * Draws an embedded SVG resource inside a borderless, transparent frame whose only content is a
 * Skia canvas view. Changing any of the three bindable properties runs RedrawCanvas, which reloads
 * the picture from the assembly's manifest resources into _svg and then invalidates the canvas.
 * The canvas's paint event then renders the stored picture. Loading and painting are split this
 * way, with _svg as the state they share, and painting draws nothing until a load has produced a
 * picture.
 */
using SkiaSharp;
using SkiaSharp.Extended.Svg;
using SkiaSharp.Views.Forms;
using System;
using System.IO;
using Xamarin.Forms;

namespace XFormsNextGeneration.CustomRenderers
{
    public class SKIcon : Frame
    {
        /// <summary>
        /// Manifest resource name, looked up in the assembly of the runtime type, so a subclass
        /// declared in another assembly resolves against that assembly.
        /// </summary>
        public static readonly BindableProperty ResourceIdProperty =
                    BindableProperty.Create(
                        propertyName: "ResourceId",
                        returnType: typeof(string),
                        declaringType: typeof(SKIcon),
                        defaultValue: null,
                        defaultBindingMode: BindingMode.TwoWay,
                        propertyChanged: RedrawCanvas);

        public static readonly BindableProperty RotateSvgProperty =
                    BindableProperty.Create(
                        propertyName: "RotateSvg",
                        returnType: typeof(float),
                        declaringType: typeof(float),
                        defaultValue: 0f,
                        defaultBindingMode: BindingMode.TwoWay,
                        propertyChanged: RedrawCanvas);

        /// <summary>
        /// default(Color) means no tint, and any other value recolours the picture when it is
        /// painted.
        /// </summary>
        public static readonly BindableProperty TintColorProperty =
                    BindableProperty.Create(
                        propertyName: "TintColor",
                        returnType: typeof(Color),
                        declaringType: typeof(SKIcon),
                        defaultValue: default(Color),
                        defaultBindingMode: BindingMode.TwoWay,
                        propertyChanged: RedrawCanvas);

        public string ResourceId
        {
            get => (string)GetValue(ResourceIdProperty);
            set => SetValue(ResourceIdProperty, value);
        }

        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }

        public float RotateSvg
        {
            get => (float)GetValue(RotateSvgProperty);
            set => SetValue(RotateSvgProperty, value);
        }

        protected SKSvg _svg;
        protected readonly SKCanvasView _canvasView = new SKCanvasView();

        public SKIcon()
        {
            Padding = new Thickness(0);
            HasShadow = false;
            BackgroundColor = Color.Transparent;
            BorderColor = Color.Transparent;
            RotateSvg = 0f;
            Content = _canvasView;
            _canvasView.PaintSurface += CanvasViewOnPaintSurface;
        }

        /// <summary>
        /// Shared change callback, so a tint or rotation change also reloads the SVG stream before
        /// it asks for a repaint.
        /// </summary>
        protected static void RedrawCanvas(BindableObject bindable, object oldvalue, object newvalue)
        {
            var picanvasView = bindable as SKIcon;

            if (!(bindable is SKIcon icon)) return;
            icon.LoadSvgFromResources();
            picanvasView?._canvasView.InvalidateSurface();
        }

        private void LoadSvgFromResources()
        {
            // With no resource id the previous _svg stays in place, but painting skips it because
            // it checks ResourceId first.
            if (ResourceId == null) return;

            using (var stream = GetType().Assembly.GetManifestResourceStream(ResourceId))
            {
                var svg = new SKSvg();
                svg.Load(stream);
                _svg = svg;
            }
        }

        protected virtual void CanvasViewOnPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            SKCanvas canvas = args.Surface.Canvas;

            // Cleared before the early returns so that an icon with no resource leaves a blank
            // canvas instead of the last image.
            canvas.Clear();

            if (string.IsNullOrEmpty(ResourceId)) return;
            if (_svg == null) return;

            SKImageInfo info = args.Info;
            // Move the origin to the canvas centre, scale, then shift by the viewbox midpoint so
            // the viewbox centre lands on the canvas centre. Example: a 200x100 canvas and a 24x24
            // viewbox give ratios 8.33 and 4.17, and the smaller, 4.17, fits a 100x100 icon
            // without distortion.
            canvas.Translate(info.Width / 2f, info.Height / 2f);

            SKRect bounds = _svg.ViewBox;
            float xRatio = info.Width / bounds.Width;
            float yRatio = info.Height / bounds.Height;
            float ratio = Math.Min(xRatio, yRatio);
            canvas.Scale(ratio);
            canvas.Translate(-bounds.MidX, -bounds.MidY);

            // The pivot is half the viewbox size in viewbox units, which is its centre when the
            // viewbox starts at the origin; the angle is in degrees.
            canvas.RotateDegrees(RotateSvg, bounds.Width / 2, bounds.Height / 2);
            if (TintColor == default)
            {
                canvas.DrawPicture(_svg.Picture, null);
                return;
            }
            // SrcIn keeps the picture's alpha but replaces its colours with the tint, giving a
            // one-colour silhouette; the paint is disposed after the draw.
            using (var paint = new SKPaint
            {
                ColorFilter = SKColorFilter.CreateBlendMode(TintColor.ToSKColor(), SKBlendMode.SrcIn)
            })
            {
                canvas.DrawPicture(_svg.Picture, paint);
            }
        }
    }
}
