/*
 * Identifies one beacon by UUID, major and minor, each held as a string.
 */
namespace DaltaRen.Restful_API
{
    public class GetBeaconContent
    {
        public string beacon_uuid { get; set; }
        public string beacon_major { get; set; }
        public string beacon_minor { get; set; }
    }
}
