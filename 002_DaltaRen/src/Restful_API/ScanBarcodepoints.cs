/*
 * Result of a barcode scan: success and points, both held as strings.
 */
namespace DaltaRen.Restful_API
{
   public class ScanBarcodepoints
    {
        public class RootObject
        {
            public string success { get; set; }
            public string points { get; set; }
        }
    }
}
