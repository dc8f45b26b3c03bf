// Stand-in of Android.OS.RemoteException: a call into another process failed.
namespace Android.OS
{
    public partial class RemoteException : Java.Lang.Throwable
    {
        public RemoteException() { }
        public RemoteException(string message) : base(message) { }
    }
}
