namespace DaltaRen.Restful_API
{
    /// <summary>
    /// One entry of the user's recently viewed content. Dates stay as raw strings.
    /// </summary>
    public class UserRecentViewContent
    {
        public string content_title { get; set; }
        public string vendor { get; set; }
        public string campaign_start { get; set; }
        public string campaign_end { get; set; }
        public string viewed_at { get; set; }
    }
}
