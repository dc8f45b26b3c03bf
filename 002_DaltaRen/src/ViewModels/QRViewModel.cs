/*
 * Plain data holder with five string properties, text, type, format, time and metadata, each
 * readable and writable.
 */
namespace DaltaRen.ViewModels
{
    public class QRViewModel
    {
        public string text { get; set; }
        public string type { get; set; }
        public string format { get; set; }
        public string time { get; set; }
        public string metadata { get; set; }
    }
}
