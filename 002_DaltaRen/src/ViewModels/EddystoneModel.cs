/*
 * Plain data holder with five string properties, mac, tx, rssi, proximity and url, each readable
 * and writable.
 */
namespace DaltaRen.ViewModels
{
    public class EddystoneModel
    {
        public string mac { get; set; }
        public string tx { get; set; }
        public string rssi { get; set; }
        public string proximity { get; set; }
        public string url { get; set; }
    }
}
