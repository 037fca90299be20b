/*
 * Draws a horizontal progress bar with SkiaSharp: a rounded outline frame plus a rounded filled
 * bar whose width follows Progress divided by MaxProgress. Five bindable properties hold the
 * settings, and all of them share one change callback that invalidates the surface, so any change
 * leads to a fresh paint pass. Each paint clears the canvas, then draws the outline before the
 * fill. Both shapes use ProgressColor and start StrokeWidth in from the view's left edge.
 */
using System;
using Xamarin.Forms;
using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace XFormsNextGeneration.CustomComponents
{
    public class CustomProgress : SKCanvasView
    {
        /// <summary>
        /// Current value, turned into the fill fraction by dividing by MaxProgress; it is not
        /// clamped, so values above the maximum push the fill past the full fraction.
        /// </summary>
        public static readonly BindableProperty ProgressProperty =
          BindableProperty.Create
          (
              propertyName: "Progress",
              returnType: typeof(float),
              declaringType: typeof(CustomProgress),
              defaultValue: 0.0f,
              propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Denominator of the fill fraction; a value of zero makes the float division yield
        /// infinity or NaN.
        /// </summary>
        public static readonly BindableProperty MaxProgressProperty =
            BindableProperty.Create
            (
                propertyName: "MaxProgress",
                returnType: typeof(float),
                declaringType: typeof(CustomProgress),
                defaultValue: 100f,
                propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Serves both as the outline pen width and as the horizontal margin left on each side of
        /// the bar.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create
            (
                propertyName: "StrokeWidth",
                returnType: typeof(float),
                declaringType: typeof(CustomProgress),
                defaultValue: 24.0f,
                propertyChanged: OnPropertyChanged);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create
            (
                propertyName: "CornerRadius",
                returnType: typeof(float),
                declaringType: typeof(CustomProgress),
                defaultValue: 24.0f,
                propertyChanged: OnPropertyChanged);

        public static readonly BindableProperty ProgressColorProperty =
            BindableProperty.Create
            (
                propertyName: "ProgressColor",
                returnType: typeof(Color),
                declaringType: typeof(CustomProgress),
                defaultValue: Color.Black,
                propertyChanged: OnPropertyChanged);

        #region Properties

        public float Progress
        {
            get => (float)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public float MaxProgress
        {
            get => (float)GetValue(MaxProgressProperty);
            set => SetValue(MaxProgressProperty, value);
        }

        public float CornerRadius
        {
            get => (float)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public float StrokeWidth
        {
            get => (float)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }

        public Color ProgressColor
        {
            get => (Color)GetValue(ProgressColorProperty);
            set => SetValue(ProgressColorProperty, value);
        }

        #endregion

        /// <summary>
        /// All five properties use this callback; the as cast gives null for any other object, so
        /// those are ignored, and InvalidateSurface schedules a new OnPaintSurface call.
        /// </summary>
        static void OnPropertyChanged(BindableObject bindable, object oldVal, object newVal)
        {
            (bindable as CustomProgress)?.InvalidateSurface();
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
        {
            base.OnPaintSurface(args);

            var info = args.Info;
            var canvas = args.Surface.Canvas;

            // Clear with no color wipes the previous frame to transparent before redrawing.
            canvas.Clear();

            canvas.Save();

            DrawProgressOutlineFrame(info, canvas);

            DrawProgress(info, canvas);

            canvas.Restore();
        }

        void DrawProgressOutlineFrame(SKImageInfo info, SKCanvas canvas)
        {
            using (var paint = new SKPaint())
            {
                paint.StrokeWidth = StrokeWidth;
                paint.IsStroke = true;
                paint.IsAntialias = true;
                paint.StrokeCap = SKStrokeCap.Round;
                paint.Style = SKPaintStyle.Stroke;
                paint.Color = ProgressColor.ToSKColor();

                float startX = StrokeWidth;
                // The bar spans the view width minus StrokeWidth on both sides; for example, a
                // width of 300 and a stroke of 24 give x from 24 to 276.
                float widthProgress = info.Width - StrokeWidth * 2.0f;
                int heightProgress = info.Height;

                SKRect rect =
                    SKRect.Create(startX, 0, startX + widthProgress * 1.0f, heightProgress);

                SKSize sKSize = new SKSize(this.CornerRadius, this.CornerRadius);
                float widthOffsetHalf = (paint.StrokeWidth) / 2.0f;
                // Shrinks the rectangle by half the stroke on every side so the stroke, which is
                // centred on the path, stays inside it; with a stroke of 24 the 24..276 rectangle
                // becomes 36..264, and its height runs from 12 to the height minus 12.
                rect.Inflate(-widthOffsetHalf, -widthOffsetHalf);

                canvas.DrawRoundRect(rect, sKSize, paint);
            }
        }

        void DrawProgress(SKImageInfo info, SKCanvas canvas)
        {
            using (var paint = new SKPaint())
            {
                paint.Style = SKPaintStyle.Fill;
                paint.Color = ProgressColor.ToSKColor();
                paint.IsAntialias = true;

                // Fraction of the bar to fill; for example, 50 of 100 gives 0.5.
                float progress = Progress / MaxProgress;

                float startX = StrokeWidth;
                float widthProgress = info.Width - StrokeWidth * 2.0f;
                int heightProgress = info.Height;

                SKRect rect = SKRect.Create(startX, 0, startX + widthProgress * 1.0f, heightProgress);
                // Sets the right edge to the full bar width times the fraction, measured from x 0
                // and not from startX; with a width of 252 and a fraction of 0.5, the fill spans x
                // 24 to 126.
                rect.Right = rect.Width * progress;

                // The fill uses the same CornerRadius as the outline but has no inset, so it
                // reaches the full view height.
                SKSize sKSize = new SKSize(this.CornerRadius, this.CornerRadius);
                canvas.DrawRoundRect(rect, sKSize, paint);
            }
        }
    }
}
