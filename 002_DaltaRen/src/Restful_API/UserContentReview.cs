namespace DaltaRen.Restful_API
{
    public class UserContentReview
    {
        /// <summary>
        /// A review the user submits. Every field, the id and rating included, is sent as a string.
        /// </summary>
        public class RootObject
        {
            public string content_id { get; set; }
            public string review_rating { get; set; }
            public string review_body { get; set; }
        }
    }
}
