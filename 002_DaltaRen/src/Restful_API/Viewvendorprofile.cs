using System.Collections.Generic;

namespace DaltaRen.Restful_API.Viewvendorprofile
{
    public class ContentCategory
    {
        public int id { get; set; }
        public string content_category_name { get; set; }
        public string content_category_description { get; set; }
    }

    public class ContentMedia
    {
        public int id { get; set; }
        public int content_id { get; set; }
        public string content_media_url { get; set; }
    }

    /// <summary>
    /// One content item of a vendor. The points are null when the vendor offers none of that kind.
    /// </summary>
    public class Content
    {
        public int id { get; set; }
        public string content_title { get; set; }
        public int content_media_type { get; set; }
        public ContentCategory content_category { get; set; }
        public List<ContentMedia> content_media { get; set; }
        public int? vendor_barcode_points { get; set; }
        public int? vendor_receipt_points { get; set; }

        public Content()
        {
            content_category = new ContentCategory();
            content_media = new List<ContentMedia>();
        }
    }

    /// <summary>
    /// A vendor's profile: name, logo, where it is on the map and its content.
    /// </summary>
    public class RootObject
    {
        public int id { get; set; }
        public string vendor_name { get; set; }
        public string vendor_description { get; set; }
        public string vendor_logo { get; set; }
        public string vendor_physical_address { get; set; }
        public double vendor_latitude { get; set; }
        public double vendor_longitude { get; set; }
        public List<Content> content { get; set; }

        public RootObject()
        {
            content = new List<Content>();
        }
    }
}
