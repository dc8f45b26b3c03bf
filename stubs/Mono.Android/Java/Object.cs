// Stand-in of Xamarin's Java.Lang.Object: the base of every Android type. An object gets a JNI
// handle when it is made (its own entry in the stand-in JNIEnv's table); a binding's peer gets
// the handle of the Java object it wraps through SetHandle.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Object : IJavaObject, IDisposable
    {
        IntPtr handle;

        public Object()
        {
            handle = JNIEnv.NewPeerHandle(this);
        }

        public Object(IntPtr javaReference, JniHandleOwnership transfer)
        {
            if (javaReference != IntPtr.Zero)
                SetHandle(javaReference, transfer);
        }

        public IntPtr Handle => handle;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
            JNIEnv.RegisterPeer(value, this);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => (T)JNIEnv.GetObject(handle, typeof(T));

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T>(handle, transfer);

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Disposing releases nothing and leaves the handle set in this stub, unlike Xamarin, where
        /// Dispose deletes the object's JNI reference and Handle becomes zero.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        /// <summary>
        /// ToString gives the .NET type name in this stub, unlike Xamarin, which returns what the
        /// Java object's toString() returns.
        /// </summary>
        public override string ToString() => base.ToString();

        public static implicit operator Object(string s) => s == null ? null : new String(s);
    }

    /// <summary>A Java string: a managed string with a handle.</summary>
    public sealed partial class String : Object
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public override string ToString() => value;
    }
}

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }
}
