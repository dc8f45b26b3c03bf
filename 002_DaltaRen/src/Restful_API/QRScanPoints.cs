/*
 * Request body naming an entity by id and role slug, with a walk-in points count.
 */
namespace DaltaRen.Restful_API
{
    public class QRScanPoints
    {
        public class RootObject
        {
            public int entity_id { get; set; }
            public string entity_role_slug { get; set; }
            public int walkin_points { get; set; }
        }
    }
}
