/*
 * Shapes the beacon content response: RootObject holds a list of Content items, and each item has
 * a title, body, media type and its own list of media URLs.
 */
using System.Collections.Generic;

namespace DaltaRen.Restful_API
{
    public class BeaconContentMedia
    {
        public class ContentMedia
        {
            public int id { get; set; }
            public int content_id { get; set; }
            public string content_media_url { get; set; }
        }

        public class Content
        {
            public int id { get; set; }
            public string content_title { get; set; }
            public string content_body { get; set; }
            public int content_media_type { get; set; }
            public List<ContentMedia> content_media { get; set; }

            /// <summary>
            /// Both constructors start with empty lists, so a loop over content or content_media
            /// runs zero times instead of failing when nothing has filled them.
            /// </summary>
            public Content()
            {
                content_media = new List<ContentMedia>();
            }
        }

        public class RootObject
        {
            public List<Content> content { get; set; }

            public RootObject()
            {
                content = new List<Content>();

            }
        }


    }
}
