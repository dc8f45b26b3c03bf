// Stand-in of ZXing.Net.Mobile's Android scanner (MobileBarcodeScanner and its scanning options).
// A scan reads the camera stand-in's frame (Device.CameraFrame: the text of a QR code held in front
// of the camera), renders that QR code to pixels and decodes the pixels with the ZXing.Net package;
// with no frame nothing is found and the scan ends cancelled (a null result).
using System.Threading.Tasks;
using Android.Host;
using ZXing.QrCode;

namespace ZXing.Mobile
{
    public partial class MobileBarcodeScanningOptions
    {
        public bool? AutoRotate { get; set; }
    }

    public partial class MobileBarcodeScanner
    {
        const int FrameSize = 300;

        static Android.App.Application application;

        /// <summary>Must be called with the application before a scanner is made.</summary>
        public static void Initialize(Android.App.Application app) { application = app; }

        public bool UseCustomOverlay { get; set; }
        public string TopText { get; set; }
        public string BottomText { get; set; }
        public Android.Views.View CustomOverlay { get; set; }
        public bool IsTorchOn { get; private set; }

        public void ToggleTorch() { IsTorchOn = !IsTorchOn; }

        /// <summary>The code in the camera's frame, or null when the scan ends without one. The
        /// scanner is modal, so the scan is over when the task is returned.</summary>
        public Task<Result> Scan(MobileBarcodeScanningOptions options)
            => Task.FromResult(Decode(Device.CameraFrame, options ?? new MobileBarcodeScanningOptions()));

        static Result Decode(string frame, MobileBarcodeScanningOptions options)
        {
            if (string.IsNullOrEmpty(frame)) return null;
            var writer = new BarcodeWriterPixelData
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions { Width = FrameSize, Height = FrameSize, Margin = 2, CharacterSet = "UTF-8" }
            };
            var image = writer.Write(frame);
            var source = new RGBLuminanceSource(image.Pixels, image.Width, image.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
            var reader = new BarcodeReaderGeneric { AutoRotate = options.AutoRotate ?? false };
            return reader.Decode(source);
        }
    }
}
