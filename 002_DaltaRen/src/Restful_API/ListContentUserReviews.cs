/*
 * Shapes one user review of a content item: rating, like count, body and creation time, with the
 * reviewer's id, name and image nested in User.
 */
namespace DaltaRen.Restful_API
{
    public class ListContentUserReviews
    {
        public class User
        {
            public int id { get; set; }
            public string name { get; set; }
            public object profile_image_url { get; set; }
        }

        public class RootObject
        {
            public int id { get; set; }
            public int user_id { get; set; }
            public int consumer_review_rating { get; set; }
            public int consumer_review_likes { get; set; }
            public string consumer_review_body { get; set; }
            public string created_at { get; set; }
            public User user { get; set; }

            /// <summary>
            /// user starts as an empty User, so its fields can be read even if nothing filled them.
            /// </summary>
            public RootObject()

            {
                user = new User();
            }
        }
    }
}
