// Stand-in of java.lang.CharSequence as Xamarin binds it (ICharSequence); a Java string is one.
namespace Java.Lang
{
    public partial interface ICharSequence : Android.Runtime.IJavaObject { }

    public sealed partial class String : ICharSequence { }
}
