/*
 * Carries an error message and a points count from a beacon content request.
 */
namespace DaltaRen.Restful_API
{
  public  class BeaconContentError
    {
        public class RootObject
        {
            public string error { get; set; }
            public int points { get; set; }
        }
    }
}
