namespace DaltaRen.Restful_API
{
    public class UserDetails
    {
        /// <summary>
        /// The signed-in user's details. points is the user's current points balance.
        /// </summary>
        public class RootObject
        {
            public string name { get; set; }
            public string referral_code { get; set; }
            public int points { get; set; }
        }
    }
}
