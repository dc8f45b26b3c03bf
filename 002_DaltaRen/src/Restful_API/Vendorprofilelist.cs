namespace DaltaRen.Restful_API.Vendorprofilelist
{
    /// <summary>
    /// One vendor of the store list: what a store row shows.
    /// </summary>
    public class RootObject
    {
        public int id { get; set; }
        public string vendor_name { get; set; }
        public string vendor_logo { get; set; }
        public string vendor_physical_address { get; set; }
    }
}
