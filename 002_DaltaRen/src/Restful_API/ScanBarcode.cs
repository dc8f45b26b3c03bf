/*
 * Request body for a barcode scan: content id, barcode number and the user's latitude and
 * longitude, all held as strings.
 */
namespace DaltaRen.Restful_API
{
    public class ScanBarcode
    {
        public class RootObject
        {
            public string content_id { get; set; }
            public string barcode_number { get; set; }
            public string user_latitude { get; set; }
            public string user_longitude { get; set; }
        }
    }
}
