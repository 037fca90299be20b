// A stand-in for ZXing.Net.Mobile(.Forms) (ZXingScannerView, MobileBarcodeScanningOptions, CameraResolution), written for this project.
// The "camera" is an image file: AnalyzeImageFile decodes it with ZXing.Net and raises OnScanResult.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SkiaSharp;
using Xamarin.Forms;
using ZXing.Mobile;

namespace ZXing.Mobile
{
    public class CameraResolution
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public delegate CameraResolution CameraResolutionSelectorDelegate(List<CameraResolution> availableResolutions);

    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();
        public CameraResolutionSelectorDelegate CameraResolutionSelector { get; set; }
        public int DelayBetweenAnalyzingFrames { get; set; }
        public int DelayBetweenContinuousScans { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public delegate void ScanResultDelegate(Result result);

        public event ScanResultDelegate OnScanResult;

        public bool IsScanning { get; set; }
        public bool IsAnalyzing { get; set; }
        public MobileBarcodeScanningOptions Options { get; set; } = new MobileBarcodeScanningOptions();

        /// <summary>
        /// Takes one frame from an image file: the frame's size is offered to the options'
        /// resolution selector as the camera's only resolution, and while the view scans and
        /// analyses, a code found in the frame is raised through OnScanResult. Returns the result,
        /// or null when nothing was decoded.
        /// </summary>
        public Result AnalyzeImageFile(string path)
        {
            if (!IsScanning || !IsAnalyzing)
                return null;

            using (var bitmap = SKBitmap.Decode(path))
            {
                if (bitmap == null)
                    return null;
                using (var bgra = bitmap.Copy(SKColorType.Bgra8888))
                {
                    Options?.CameraResolutionSelector?.Invoke(new List<CameraResolution> { new CameraResolution { Width = bgra.Width, Height = bgra.Height } });

                    var pixels = new byte[bgra.ByteCount];
                    Marshal.Copy(bgra.GetPixels(), pixels, 0, pixels.Length);
                    var source = new RGBLuminanceSource(pixels, bgra.Width, bgra.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
                    var reader = new BarcodeReaderGeneric();
                    if (Options?.PossibleFormats != null && Options.PossibleFormats.Count > 0)
                        reader.Options.PossibleFormats = Options.PossibleFormats;
                    reader.Options.TryHarder = true;
                    var result = reader.Decode(source);
                    if (result != null)
                        OnScanResult?.Invoke(result);
                    return result;
                }
            }
        }
    }
}
