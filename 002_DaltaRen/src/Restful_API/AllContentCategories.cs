/*
 * Holds one content category's id, name and description as listed by the web API.
 */
namespace DaltaRen.Restful_API
{
    public class AllContentCategories
    {
        public int id { get; set; }
        public string content_category_name { get; set; }
        public string content_category_description { get; set; }
    }
}
