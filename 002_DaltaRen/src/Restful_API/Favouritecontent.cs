/*
 * Shapes one favourite content item. RootObject carries the title, body, media type and category
 * id, with the full category record and its media records nested. The inner classes repeat the
 * category and media shapes in AdminContent but are separate types, so a change to one does not
 * reach the other.
 */
using System.Collections.Generic;

namespace DaltaRen.Restful_API
{
    public class Favouritecontent
    {
        public class ContentCategory
        {
            public int id { get; set; }
            public string content_category_name { get; set; }
            public string content_category_description { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public object deleted_at { get; set; }
        }

        public class ContentMedia
        {
            public int id { get; set; }
            public int content_id { get; set; }
            public string content_media_url { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public object deleted_at { get; set; }
        }

        public class RootObject
        {
            public int id { get; set; }
            public string content_title { get; set; }
            public string content_body { get; set; }
            public int content_media_type { get; set; }
            public int content_category_id { get; set; }
            public ContentCategory content_category { get; set; }
            public List<ContentMedia> content_media { get; set; }

            /// <summary>
            /// The category and media list start empty, so reading
            /// content_category.content_category_name or looping over content_media works before
            /// deserialization fills them.
            /// </summary>
            public RootObject()

            {
                content_category = new ContentCategory();
                content_media = new List<ContentMedia>();
            }
        }
    }
}
