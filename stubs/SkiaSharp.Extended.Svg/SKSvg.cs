// A stand-in for SkiaSharp.Extended.Svg's SKSvg, written for this project: loading and drawing are handed to Svg.Skia.
using System.IO;

namespace SkiaSharp.Extended.Svg
{
    public class SKSvg
    {
        private readonly global::Svg.Skia.SKSvg _svg = new global::Svg.Skia.SKSvg();

        /// <summary>The drawing of the last loaded document.</summary>
        public SKPicture Picture { get; private set; }

        /// <summary>The document's view box (its width and height when it names none).</summary>
        public SKRect ViewBox { get; private set; }

        public SKPicture Load(Stream stream)
        {
            var document = global::Svg.SvgDocument.Open<global::Svg.SvgDocument>(stream);
            Picture = _svg.FromSvgDocument(document);
            var box = document.ViewBox;
            ViewBox = box.Width > 0 && box.Height > 0
                ? SKRect.Create(box.MinX, box.MinY, box.Width, box.Height)
                : SKRect.Create(0, 0, document.Width.Value, document.Height.Value);
            return Picture;
        }
    }
}
