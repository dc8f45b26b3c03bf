using System.Collections.Generic;

namespace DaltaRen.Restful_API
{
    /// <summary>
    /// Shapes of one content item as the content request returns it.
    /// </summary>
    public class ViewSpecificBeaconContent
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
        /// Category and media are pre-created, so a reply without those keys gives empty objects
        /// rather than null.
        /// </summary>
        public class RootObject
        {
            public int id { get; set; }
            public string content_title { get; set; }
            public string content_body { get; set; }
            public int content_media_type { get; set; }
            public ContentCategory content_category { get; set; }
            public List<ContentMedia> content_media { get; set; }

            public RootObject()
            {
                content_category = new ContentCategory();
                content_media = new List<ContentMedia>();
            }
        }
    }
}
