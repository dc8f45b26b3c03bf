/*
 * Defines the dialog's Java click-callback interface for managed code, plus two bridge classes
 * around it. IOnSweetClickListenerInvoker wraps a Java object that implements the interface,
 * checks its type and calls its onClick through JNI. IOnSweetClickListenerImplementor works in the
 * other direction: it creates a Java object of its registered Java type, and its managed OnClick
 * raises an EventHandler with SweetClickEventArgs carrying the dialog. Because both are
 * Java-backed, either can be passed to SetCancelClickListener or SetConfirmClickListener.
 */
using System;
using Android.Runtime;
using CN.Pedant.SweetAlert;

namespace CN.Pedant.SweetAlert
{
    public partial class SweetAlertDialog {

        // Metadata.xml XPath interface reference: path="/api/package[@name='cn.pedant.SweetAlert']/interface[@name='SweetAlertDialog.OnSweetClickListener']"
        [global::Android.Runtime.Register ("cn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener", "", "CN.Pedant.SweetAlert.SweetAlertDialog/IOnSweetClickListenerInvoker")]
        public partial interface IOnSweetClickListener : global::Android.Runtime.IJavaObject, global::System.IDisposable {
            
            // Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/interface[@name='SweetAlertDialog.OnSweetClickListener']/method[@name='onClick' and count(parameter)=1 and parameter[1][@type='cn.pedant.SweetAlert.SweetAlertDialog']]"
            [global::Android.Runtime.Register ("onClick", "(Lcn/pedant/SweetAlert/SweetAlertDialog;)V", "GetOnClick_Lcn_pedant_SweetAlert_SweetAlertDialog_Handler:CN.Pedant.SweetAlert.SweetAlertDialog/IOnSweetClickListenerInvoker, Binding_SweetAlertDialoglibrary-13")]
            void OnClick (global::CN.Pedant.SweetAlert.SweetAlertDialog p0);
            
        }
        
        [global::Android.Runtime.Register ("cn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener", DoNotGenerateAcw=true)]
        internal partial class IOnSweetClickListenerInvoker : global::Java.Lang.Object, global::CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener {
            
            /// <summary>
            /// Class reference of the listener interface, looked up when the type is initialised
            /// and used by Validate for the instance check.
            /// </summary>
            static IntPtr java_class_ref = JNIEnv.FindClass ("cn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener");
            
            /// <summary>
            /// Returns the wrapped object's own Java class, obtained in the constructor, rather
            /// than the interface.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }
            
            protected override global::System.Type ThresholdType {
                get { return typeof (IOnSweetClickListenerInvoker); }
            }
            
            /// <summary>
            /// Global reference to the wrapped object's runtime class; created in the constructor,
            /// released in Dispose, and used to look up onClick.
            /// </summary>
            IntPtr class_ref;
            
            public static CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener> (handle, transfer);
            }
            
            /// <summary>
            /// Throws InvalidCastException naming both types when the object does not implement the
            /// interface; otherwise returns the handle unchanged. It runs inside the
            /// base-constructor argument, so the check happens before the base object is
            /// initialised.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
                            JNIEnv.GetClassNameFromInstance (handle), "cn.pedant.SweetAlert.SweetAlertDialog.OnSweetClickListener"));
                return handle;
            }
            
            /// <summary>
            /// Releases the global class reference before base disposal; zeroing it afterwards
            /// makes a second Dispose skip DeleteGlobalRef.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }
            
            /// <summary>
            /// GetObjectClass returns a local reference, which is promoted to a global one so it
            /// outlives this call frame; the local one is then deleted.
            /// </summary>
            public IOnSweetClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }
            
            static Delegate cb_onClick_Lcn_pedant_SweetAlert_SweetAlertDialog_;
#pragma warning disable 0169
            static Delegate GetOnClick_Lcn_pedant_SweetAlert_SweetAlertDialog_Handler ()
            {
                if (cb_onClick_Lcn_pedant_SweetAlert_SweetAlertDialog_ == null)
                    cb_onClick_Lcn_pedant_SweetAlert_SweetAlertDialog_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClick_Lcn_pedant_SweetAlert_SweetAlertDialog_);
                return cb_onClick_Lcn_pedant_SweetAlert_SweetAlertDialog_;
            }
            
            /// <summary>
            /// Java-to-managed dispatch of onClick: both references are borrowed with
            /// DoNotTransfer, and the call goes to the managed interface method.
            /// </summary>
            static void n_OnClick_Lcn_pedant_SweetAlert_SweetAlertDialog_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                CN.Pedant.SweetAlert.SweetAlertDialog p0 = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnClick (p0);
            }
#pragma warning restore 0169
            
            /// <summary>
            /// Instance field, not static, because the ID is looked up on class_ref, which can
            /// differ between wrapped objects.
            /// </summary>
            IntPtr id_onClick_Lcn_pedant_SweetAlert_SweetAlertDialog_;
            public unsafe void OnClick (global::CN.Pedant.SweetAlert.SweetAlertDialog p0)
            {
                if (id_onClick_Lcn_pedant_SweetAlert_SweetAlertDialog_ == IntPtr.Zero)
                    id_onClick_Lcn_pedant_SweetAlert_SweetAlertDialog_ = JNIEnv.GetMethodID (class_ref, "onClick", "(Lcn/pedant/SweetAlert/SweetAlertDialog;)V");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Plain virtual call, so Java picks the onClick implementation in the wrapped
                // object's class.
                JNIEnv.CallVoidMethod (  ((global::Java.Lang.Object) this).Handle, id_onClick_Lcn_pedant_SweetAlert_SweetAlertDialog_, __args);
            }
            
        }
        
        public partial class SweetClickEventArgs : global::System.EventArgs {
            /// <summary>
            /// Dialog passed to OnClick, exposed read-only through P0.
            /// </summary>
            private global::CN.Pedant.SweetAlert.SweetAlertDialog p0;
            
            public SweetClickEventArgs (global::CN.Pedant.SweetAlert.SweetAlertDialog p0)
            {
                this.p0 = p0;
            }
            
            public global::CN.Pedant.SweetAlert.SweetAlertDialog P0 {
                get { return this.p0; }
            }
        }
        
        [global::Android.Runtime.Register ("mono/cn/pedant/SweetAlert/SweetAlertDialog_OnSweetClickListenerImplementor")]
        internal sealed partial class IOnSweetClickListenerImplementor : global::Java.Lang.Object, global::CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener {
            
            object sender;
            
            /// <summary>
            /// Starts the Java object of the registered implementor type and takes over its local
            /// reference; FinishCreateInstance then runs its no-argument constructor before sender
            /// is stored.
            /// </summary>
            public IOnSweetClickListenerImplementor (object sender) :
                base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/cn/pedant/SweetAlert/SweetAlertDialog_OnSweetClickListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }
            
            #pragma warning disable 0169
            /// <summary>
            /// Reports whether no managed handler is attached; with a null Handler, OnClick does
            /// nothing.
            /// </summary>
            internal static bool __IsEmpty (CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListenerImplementor value)
            {
                return value.Handler == null;
            }
            #pragma warning restore 0169
            
            /// <summary>
            /// Invoked by OnClick with the stored sender and the clicked dialog; it may be null.
            /// </summary>
            public System.EventHandler<global::CN.Pedant.SweetAlert.SweetAlertDialog.SweetClickEventArgs> Handler;
            
            public void OnClick (global::CN.Pedant.SweetAlert.SweetAlertDialog p0)
            {
                // Reading Handler into a local once means a handler removed between the null check
                // and the call cannot cause a null invocation.
                var __h = Handler;
                if (__h != null)
                    __h (sender, new global::CN.Pedant.SweetAlert.SweetAlertDialog.SweetClickEventArgs (p0));
            }
        }
    }
}
