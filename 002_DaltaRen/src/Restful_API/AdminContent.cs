/*
 * Data shapes for one content item from the web API. RootObject carries the title, body, media
 * type and category id, with its category, media records and campaign settings nested in the inner
 * classes. The snake_case property names carry no mapping attributes, so a JSON serializer binds
 * them by name, and renaming one stops it binding.
 */
using System.Collections.Generic;

namespace DaltaRen.Restful_API
{
    public class AdminContent
    {
        public class ContentCategory
        {
            public int id { get; set; }
            public string content_category_name { get; set; }
            public string content_category_description { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            /// <summary>
            /// Typed as object, so it accepts a JSON null or a value of any type.
            /// </summary>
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

        public class CampaignSetting
        {
            public int id { get; set; }
            public int user_id { get; set; }
            public int content_id { get; set; }
            public int beacon_setting_id { get; set; }
            public int age_min { get; set; }
            public int age_max { get; set; }
            public int gender { get; set; }
            public string campaign_start { get; set; }
            public string campaign_end { get; set; }
            public string created_at { get; set; }
            public string updated_at { get; set; }
            public object deleted_at { get; set; }
        }

        public class RootObject
        {
            public int id { get; set; }
            public int content_category_id { get; set; }
            public string content_title { get; set; }
            public string content_body { get; set; }
            public int content_media_type { get; set; }
            public ContentCategory content_category { get; set; }
            public List<ContentMedia> content_media { get; set; }
            public List<CampaignSetting> campaign_settings { get; set; }

            /// <summary>
            /// The category and media list start as empty objects, so callers can read them before
            /// or without a payload. campaign_settings gets no default and stays null unless
            /// something assigns it.
            /// </summary>
            public RootObject()

            {
                content_category = new ContentCategory();
                content_media = new List<ContentMedia>();
            }
        }
    }
}
