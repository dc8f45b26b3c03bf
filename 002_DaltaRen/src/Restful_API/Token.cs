namespace DaltaRen.Restful_API
{
    /// <summary>
    /// The bearer token the sign-in reply carries. It is passed between screens as JSON.
    /// </summary>
    public class Token
    {
        public string access_token { get; set; }
    }
}
