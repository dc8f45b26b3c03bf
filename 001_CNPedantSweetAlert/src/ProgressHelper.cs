using System;
using Android.Runtime;

namespace CN.Pedant.SweetAlert {
	// Metadata.xml XPath class reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='ProgressHelper']"
	[global::Android.Runtime.Register ("cn/pedant/SweetAlert/ProgressHelper", DoNotGenerateAcw=true)]
	public partial class ProgressHelper : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every ID below is resolved on the ProgressHelper class. The ref overload stores the
		/// lookup in java_class_handle and reuses it afterwards.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("cn/pedant/SweetAlert/ProgressHelper", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ProgressHelper); }
		}

		/// <summary>
		/// Wraps the Java object that SweetAlertDialog.getProgressHelper returns. The library makes
		/// its helpers itself, so no constructor is bound.
		/// </summary>
		protected ProgressHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_getBarColor;
#pragma warning disable 0169
		static Delegate GetGetBarColorHandler ()
		{
			if (cb_getBarColor == null)
				cb_getBarColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBarColor);
			return cb_getBarColor;
		}

		static int n_GetBarColor (IntPtr jnienv, IntPtr native__this)
		{
			CN.Pedant.SweetAlert.ProgressHelper __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.ProgressHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BarColor;
		}
#pragma warning restore 0169

		static Delegate cb_setBarColor_I;
#pragma warning disable 0169
		static Delegate GetSetBarColor_IHandler ()
		{
			if (cb_setBarColor_I == null)
				cb_setBarColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetBarColor_I);
			return cb_setBarColor_I;
		}

		static void n_SetBarColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			CN.Pedant.SweetAlert.ProgressHelper __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.ProgressHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BarColor = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getBarColor;
		static IntPtr id_setBarColor_I;
		public virtual unsafe int BarColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='ProgressHelper']/method[@name='getBarColor' and count(parameter)=0]"
			[Register ("getBarColor", "()I", "GetGetBarColorHandler")]
			get {
				if (id_getBarColor == IntPtr.Zero)
					id_getBarColor = JNIEnv.GetMethodID (class_ref, "getBarColor", "()I");
				// Same virtual or nonvirtual choice as SweetAlertDialog.AlerType.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getBarColor);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBarColor", "()I"));
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='ProgressHelper']/method[@name='setBarColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setBarColor", "(I)V", "GetSetBarColor_IHandler")]
			set {
				if (id_setBarColor_I == IntPtr.Zero)
					id_setBarColor_I = JNIEnv.GetMethodID (class_ref, "setBarColor", "(I)V");
				JValue* __args = stackalloc JValue [1];
				// The colour is a plain ARGB int, so no reference is made.
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setBarColor_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBarColor", "(I)V"), __args);
			}
		}
	}
}
