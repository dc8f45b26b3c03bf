/*
 * Request body for a receipt scan: content id, product name and the receipt image as a string.
 */
namespace DaltaRen.Restful_API
{
    public class ReceiptScan
    {
        public class RootObject
        {
            public string content_id { get; set; }
            public string product_name { get; set; }
            public string receipt_image { get; set; }
        }
    }
}
