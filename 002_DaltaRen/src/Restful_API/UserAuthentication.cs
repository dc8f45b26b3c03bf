namespace DaltaRen.Restful_API
{
    /// <summary>
    /// Credentials typed on the sign-in screen; names match the JSON keys of the sign-in request.
    /// </summary>
    public class UserAuthentication
    {
        public string email { get; set; }
        public string password { get; set; }
    }
}
