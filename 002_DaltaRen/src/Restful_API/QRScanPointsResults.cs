/*
 * Result of a QR scan request: success and points, both held as strings.
 */
namespace DaltaRen.Restful_API
{
   public class QRScanPointsResults
    {
        public class RootObject
        {
            public string success { get; set; }
            public string points { get; set; }
        }
    }
}
