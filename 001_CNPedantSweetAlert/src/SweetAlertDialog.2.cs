/*
 * Exposes the Java dialog class registered as cn/pedant/SweetAlert/SweetAlertDialog to managed
 * code by forwarding each constructor, property getter and method through JNI calls on the wrapped
 * Java instance. Each member looks up its JNI method ID on first use and caches it in a static
 * field. It then calls either virtually or, for managed subclasses, non-virtually on
 * ThresholdClass, so an override that calls base does not loop back into itself. Paired static n_*
 * callbacks, handed to the runtime by the Get*Handler methods named in each Register attribute,
 * let Java reach managed overrides. The setters return the dialog that the Java call returns, so
 * calls can be chained.
 */
using System;
using System.Text;
using Android.Runtime;

namespace CN.Pedant.SweetAlert {
	// Metadata.xml XPath class reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']"
	[global::Android.Runtime.Register ("cn/pedant/SweetAlert/SweetAlertDialog", DoNotGenerateAcw=true)]
	public partial class SweetAlertDialog : global::Android.App.Dialog, global::Android.Views.View.IOnClickListener {
		/// <summary>
		/// Holds the JNI class reference for the dialog; JNIEnv.FindClass fills it through the ref
		/// argument on the first read of class_ref and returns the stored value on later reads.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Java class that every static method-ID and constructor-ID lookup in this file is made
		/// against; the new modifier hides the base Dialog's class_ref, so lookups resolve on the
		/// dialog class and not on android.app.Dialog.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// Passing java_class_handle by ref is what makes the lookup happen once instead of
				// on every property access.
				return JNIEnv.FindClass ("cn/pedant/SweetAlert/SweetAlertDialog", ref java_class_handle);
			}
		}

		/// <summary>
		/// Java class for the non-virtual calls below; CallNonvirtual* with this class runs the
		/// dialog class's own Java implementation, even when the object is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member: equality means the object is exactly this type,
		/// so a plain virtual JNI call is enough; any managed subclass takes the non-virtual
		/// branch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SweetAlertDialog); }
		}

		/// <summary>
		/// Lets the runtime wrap a Java instance that already exists, such as one returned from a
		/// JNI call; transfer says whether this object takes over the passed reference and must
		/// release it.
		/// </summary>
		protected SweetAlertDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// JNI method ID of the one-argument Java constructor, looked up on the first construction
		/// of an exact SweetAlertDialog and reused for every later one.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/constructor[@name='SweetAlertDialog' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SweetAlertDialog (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor is given a zero handle, so a non-zero Handle here means the
			// peer is already bound to a Java object, and the constructor must not create a second
			// one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Arguments are packed into a stack-allocated JValue array that lives only until
				// this constructor returns; the Context is passed as its Java handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A managed subclass needs a Java instance of its own registered Java type rather
				// than of the dialog class, so Java-side virtual calls can reach its overrides;
				// that path creates the object from the managed type and a signature string.
				if (GetType () != typeof (SweetAlertDialog)) {
					// StartCreateInstance allocates the Java object and returns a local reference,
					// which SetHandle takes over with TransferLocalRef; FinishCreateInstance then
					// runs the Java constructor with the same arguments, so Handle is already set
					// when that constructor runs.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", __args);
					return;
				}

				// An exact SweetAlertDialog goes straight to the dialog class with the cached
				// constructor ID; the lookup runs only while the field is still zero.
				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				// Same two-step creation as the subclass branch, but keyed by class and method ID
				// instead of a managed type and signature string.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Constructor ID for the (Context, int) overload, stored apart from the one-argument ID
		/// because each JNI signature has its own method ID.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/constructor[@name='SweetAlertDialog' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;I)V", "")]
		public unsafe SweetAlertDialog (global::Android.Content.Context p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already bound handle again ends construction here, before any argument is
			// marshalled or any Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots in Java parameter order: the Context handle in [0] and the int in [1];
				// the order must match the (Landroid/content/Context;I)V signature used below.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// A managed subclass is created through its own Java type with the signature
				// string and returns before the cached ID below is consulted.
				if (GetType () != typeof (SweetAlertDialog)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;I)V", __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;I)V", __args);
					return;
				}

				if (id_ctor_Landroid_content_Context_I == IntPtr.Zero)
					id_ctor_Landroid_content_Context_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;I)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_I, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_I, __args);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/field[@name='CUSTOM_IMAGE_TYPE']"
		[Register ("CUSTOM_IMAGE_TYPE")]
		public const int CustomImageType = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/field[@name='ERROR_TYPE']"
		[Register ("ERROR_TYPE")]
		public const int ErrorType = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/field[@name='NORMAL_TYPE']"
		[Register ("NORMAL_TYPE")]
		public const int NormalType = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/field[@name='PROGRESS_TYPE']"
		[Register ("PROGRESS_TYPE")]
		public const int ProgressType = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/field[@name='SUCCESS_TYPE']"
		[Register ("SUCCESS_TYPE")]
		public const int SuccessType = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/field[@name='WARNING_TYPE']"
		[Register ("WARNING_TYPE")]
		public const int WarningType = (int) 3;
		/// <summary>
		/// Delegate given to the runtime when a managed subclass overrides AlerType, so that Java
		/// calls to getAlerType reach the override; it is built once and reused from this static
		/// field.
		/// </summary>
		static Delegate cb_getAlerType;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the getAlerType Register attribute; the runtime calls it
		/// to obtain the native callback, and JNINativeWrapper.CreateDelegate wraps n_GetAlerType
		/// for invocation from Java.
		/// </summary>
		static Delegate GetGetAlerTypeHandler ()
		{
			if (cb_getAlerType == null)
				cb_getAlerType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAlerType);
			return cb_getAlerType;
		}

		/// <summary>
		/// Java-to-managed entry point: native__this is the Java object, mapped to its managed
		/// peer, and the result comes from the AlerType property, which a subclass may override.
		/// </summary>
		static int n_GetAlerType (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the JNI call frame; the callback only
			// borrows it.
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AlerType;
		}
#pragma warning restore 0169

		static IntPtr id_getAlerType;
		/// <summary>
		/// Nothing is stored on the managed side; every read makes a JNI call to the Java getter on
		/// the wrapped instance and returns its int.
		/// </summary>
		public virtual int AlerType {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='getAlerType' and count(parameter)=0]"
			[Register ("getAlerType", "()I", "GetGetAlerTypeHandler")]
			get {
				if (id_getAlerType == IntPtr.Zero)
					id_getAlerType = JNIEnv.GetMethodID (class_ref, "getAlerType", "()I");
				// Example: for new SweetAlertDialog(ctx), GetType() equals ThresholdType and
				// CallIntMethod dispatches normally. For a class MyDialog : SweetAlertDialog that
				// overrides AlerType and calls base.AlerType, a virtual call would land back in
				// the override through n_GetAlerType; the non-virtual call runs the dialog class's
				// Java method instead. The ID for that branch is looked up on each call rather
				// than cached.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getAlerType);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAlerType", "()I"));
			}
		}

		/// <summary>
		/// Cached callback through which Java reads cancel text from a managed subclass; created on
		/// demand by GetGetCancelTextHandler.
		/// </summary>
		static Delegate cb_getCancelText;
#pragma warning disable 0169
		static Delegate GetGetCancelTextHandler ()
		{
			if (cb_getCancelText == null)
				cb_getCancelText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCancelText);
			return cb_getCancelText;
		}

		/// <summary>
		/// Returns the managed string to Java as a new Java string reference, which becomes the
		/// return value of the Java getCancelText call.
		/// </summary>
		static IntPtr n_GetCancelText (IntPtr jnienv, IntPtr native__this)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewString copies the managed text into a Java string; the copy is made on
			// each call, so later managed changes are not reflected in an earlier result.
			return JNIEnv.NewString (__this.CancelText);
		}
#pragma warning restore 0169

		static IntPtr id_getCancelText;
		/// <summary>
		/// Each read calls Java getCancelText and converts the returned java.lang.String to a
		/// managed string.
		/// </summary>
		public virtual string CancelText {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='getCancelText' and count(parameter)=0]"
			[Register ("getCancelText", "()Ljava/lang/String;", "GetGetCancelTextHandler")]
			get {
				if (id_getCancelText == IntPtr.Zero)
					id_getCancelText = JNIEnv.GetMethodID (class_ref, "getCancelText", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCancelText), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCancelText", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getConfirmText, created once by GetGetConfirmTextHandler and
		/// reused after that.
		/// </summary>
		static Delegate cb_getConfirmText;
#pragma warning disable 0169
		static Delegate GetGetConfirmTextHandler ()
		{
			if (cb_getConfirmText == null)
				cb_getConfirmText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConfirmText);
			return cb_getConfirmText;
		}

		/// <summary>
		/// Called when Java reads confirm text from a managed subclass; it marshals ConfirmText
		/// back as a Java string.
		/// </summary>
		static IntPtr n_GetConfirmText (IntPtr jnienv, IntPtr native__this)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ConfirmText);
		}
#pragma warning restore 0169

		static IntPtr id_getConfirmText;
		/// <summary>
		/// Same getter pattern as CancelText for the confirm label: Java string in, managed copy
		/// out, with the local reference released by GetString.
		/// </summary>
		public virtual string ConfirmText {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='getConfirmText' and count(parameter)=0]"
			[Register ("getConfirmText", "()Ljava/lang/String;", "GetGetConfirmTextHandler")]
			get {
				if (id_getConfirmText == IntPtr.Zero)
					id_getConfirmText = JNIEnv.GetMethodID (class_ref, "getConfirmText", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConfirmText), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConfirmText", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getContentText, created once and reused.
		/// </summary>
		static Delegate cb_getContentText;
#pragma warning disable 0169
		static Delegate GetGetContentTextHandler ()
		{
			if (cb_getContentText == null)
				cb_getContentText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContentText);
			return cb_getContentText;
		}

		/// <summary>
		/// Hands the managed ContentText to Java as a Java string for a subclass that overrides the
		/// property.
		/// </summary>
		static IntPtr n_GetContentText (IntPtr jnienv, IntPtr native__this)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ContentText);
		}
#pragma warning restore 0169

		static IntPtr id_getContentText;
		/// <summary>
		/// Reads the content text from Java on every access; nothing is cached here, so a value set
		/// through SetContentText or by Java code is visible on the next read.
		/// </summary>
		public virtual string ContentText {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='getContentText' and count(parameter)=0]"
			[Register ("getContentText", "()Ljava/lang/String;", "GetGetContentTextHandler")]
			get {
				if (id_getContentText == IntPtr.Zero)
					id_getContentText = JNIEnv.GetMethodID (class_ref, "getContentText", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getContentText), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContentText", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for isShowCancelButton, created once and reused.
		/// </summary>
		static Delegate cb_isShowCancelButton;
#pragma warning disable 0169
		static Delegate GetIsShowCancelButtonHandler ()
		{
			if (cb_isShowCancelButton == null)
				cb_isShowCancelButton = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsShowCancelButton);
			return cb_isShowCancelButton;
		}

		/// <summary>
		/// Boolean callback: the managed bool returned here becomes the Java boolean result of
		/// isShowCancelButton.
		/// </summary>
		static bool n_IsShowCancelButton (IntPtr jnienv, IntPtr native__this)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsShowCancelButton;
		}
#pragma warning restore 0169

		static IntPtr id_isShowCancelButton;
		/// <summary>
		/// The ()Z signature marks a Java boolean return, which is why CallBooleanMethod is used
		/// instead of an int or object call.
		/// </summary>
		public virtual bool IsShowCancelButton {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='isShowCancelButton' and count(parameter)=0]"
			[Register ("isShowCancelButton", "()Z", "GetIsShowCancelButtonHandler")]
			get {
				if (id_isShowCancelButton == IntPtr.Zero)
					id_isShowCancelButton = JNIEnv.GetMethodID (class_ref, "isShowCancelButton", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isShowCancelButton);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isShowCancelButton", "()Z"));
			}
		}

		/// <summary>
		/// Callback delegate for isShowContentText, created once and reused.
		/// </summary>
		static Delegate cb_isShowContentText;
#pragma warning disable 0169
		static Delegate GetIsShowContentTextHandler ()
		{
			if (cb_isShowContentText == null)
				cb_isShowContentText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsShowContentText);
			return cb_isShowContentText;
		}

		/// <summary>
		/// Returns the managed IsShowContentText value to Java as a boolean.
		/// </summary>
		static bool n_IsShowContentText (IntPtr jnienv, IntPtr native__this)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsShowContentText;
		}
#pragma warning restore 0169

		static IntPtr id_isShowContentText;
		/// <summary>
		/// Wraps Java isShowContentText; like IsShowCancelButton it queries Java on each access
		/// rather than keeping a managed copy.
		/// </summary>
		public virtual bool IsShowContentText {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='isShowContentText' and count(parameter)=0]"
			[Register ("isShowContentText", "()Z", "GetIsShowContentTextHandler")]
			get {
				if (id_isShowContentText == IntPtr.Zero)
					id_isShowContentText = JNIEnv.GetMethodID (class_ref, "isShowContentText", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isShowContentText);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isShowContentText", "()Z"));
			}
		}

		/// <summary>
		/// Callback delegate for getProgressHelper, created once and reused.
		/// </summary>
		static Delegate cb_getProgressHelper;
#pragma warning disable 0169
		static Delegate GetGetProgressHelperHandler ()
		{
			if (cb_getProgressHelper == null)
				cb_getProgressHelper = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProgressHelper);
			return cb_getProgressHelper;
		}

		/// <summary>
		/// ToLocalJniHandle turns the managed ProgressHelper peer into a local JNI reference that
		/// Java receives as the return value.
		/// </summary>
		static IntPtr n_GetProgressHelper (IntPtr jnienv, IntPtr native__this)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ProgressHelper);
		}
#pragma warning restore 0169

		static IntPtr id_getProgressHelper;
		/// <summary>
		/// Returns the object Java getProgressHelper returns, as a ProgressHelper peer.
		/// </summary>
		public virtual global::CN.Pedant.SweetAlert.ProgressHelper ProgressHelper {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='getProgressHelper' and count(parameter)=0]"
			[Register ("getProgressHelper", "()Lcn/pedant/SweetAlert/ProgressHelper;", "GetGetProgressHelperHandler")]
			get {
				if (id_getProgressHelper == IntPtr.Zero)
					id_getProgressHelper = JNIEnv.GetMethodID (class_ref, "getProgressHelper", "()Lcn/pedant/SweetAlert/ProgressHelper;");
				// GetObject maps the returned Java object to a ProgressHelper peer and takes over
				// the local reference with TransferLocalRef.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.ProgressHelper> (JNIEnv.CallObjectMethod  (Handle, id_getProgressHelper), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.ProgressHelper> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getProgressHelper", "()Lcn/pedant/SweetAlert/ProgressHelper;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getTitleText, created once and reused.
		/// </summary>
		static Delegate cb_getTitleText;
#pragma warning disable 0169
		static Delegate GetGetTitleTextHandler ()
		{
			if (cb_getTitleText == null)
				cb_getTitleText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTitleText);
			return cb_getTitleText;
		}

		/// <summary>
		/// Returns the managed TitleText to Java as a new Java string.
		/// </summary>
		static IntPtr n_GetTitleText (IntPtr jnienv, IntPtr native__this)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TitleText);
		}
#pragma warning restore 0169

		static IntPtr id_getTitleText;
		/// <summary>
		/// Reads the title text from Java on each access and converts it to a managed string.
		/// </summary>
		public virtual string TitleText {
			// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='getTitleText' and count(parameter)=0]"
			[Register ("getTitleText", "()Ljava/lang/String;", "GetGetTitleTextHandler")]
			get {
				if (id_getTitleText == IntPtr.Zero)
					id_getTitleText = JNIEnv.GetMethodID (class_ref, "getTitleText", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTitleText), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTitleText", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for changeAlertType, created once and reused.
		/// </summary>
		static Delegate cb_changeAlertType_I;
#pragma warning disable 0169
		static Delegate GetChangeAlertType_IHandler ()
		{
			if (cb_changeAlertType_I == null)
				cb_changeAlertType_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_ChangeAlertType_I);
			return cb_changeAlertType_I;
		}

		/// <summary>
		/// Void callback: forwards the int from Java unchanged to the managed ChangeAlertType.
		/// </summary>
		static void n_ChangeAlertType_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ChangeAlertType (p0);
		}
#pragma warning restore 0169

		static IntPtr id_changeAlertType_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='changeAlertType' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("changeAlertType", "(I)V", "GetChangeAlertType_IHandler")]
		public virtual unsafe void ChangeAlertType (int p0)
		{
			// The method ID is resolved on the dialog class the first time ChangeAlertType runs.
			if (id_changeAlertType_I == IntPtr.Zero)
				id_changeAlertType_I = JNIEnv.GetMethodID (class_ref, "changeAlertType", "(I)V");
			// The int is passed by value in a single JValue slot matching the (I)V signature.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Void call, so nothing comes back; a subclass reaches Java changeAlertType directly
			// through the non-virtual branch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_changeAlertType_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "changeAlertType", "(I)V"), __args);
		}

		/// <summary>
		/// Callback delegate for dismissWithAnimation, created once and reused.
		/// </summary>
		static Delegate cb_dismissWithAnimation;
#pragma warning disable 0169
		static Delegate GetDismissWithAnimationHandler ()
		{
			if (cb_dismissWithAnimation == null)
				cb_dismissWithAnimation = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DismissWithAnimation);
			return cb_dismissWithAnimation;
		}

		/// <summary>
		/// Runs when Java invokes dismissWithAnimation on a managed subclass instance and routes
		/// the call to the managed method.
		/// </summary>
		static void n_DismissWithAnimation (IntPtr jnienv, IntPtr native__this)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DismissWithAnimation ();
		}
#pragma warning restore 0169

		static IntPtr id_dismissWithAnimation;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='dismissWithAnimation' and count(parameter)=0]"
		[Register ("dismissWithAnimation", "()V", "GetDismissWithAnimationHandler")]
		public virtual void DismissWithAnimation ()
		{
			// There are no arguments, so no JValue array is built and the calls below use the ()V
			// signature.
			if (id_dismissWithAnimation == IntPtr.Zero)
				id_dismissWithAnimation = JNIEnv.GetMethodID (class_ref, "dismissWithAnimation", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_dismissWithAnimation);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dismissWithAnimation", "()V"));
		}

		/// <summary>
		/// Callback delegate for the View.OnClickListener onClick, created once and reused.
		/// </summary>
		static Delegate cb_onClick_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetOnClick_Landroid_view_View_Handler ()
		{
			if (cb_onClick_Landroid_view_View_ == null)
				cb_onClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClick_Landroid_view_View_);
			return cb_onClick_Landroid_view_View_;
		}

		/// <summary>
		/// Maps both the dialog and the clicked View from JNI references without taking ownership,
		/// then calls the managed OnClick.
		/// </summary>
		static void n_OnClick_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The View reference is borrowed from the JNI frame, so DoNotTransfer leaves the
			// caller's reference valid.
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnClick (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onClick_Landroid_view_View_;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='onClick' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("onClick", "(Landroid/view/View;)V", "GetOnClick_Landroid_view_View_Handler")]
		public virtual unsafe void OnClick (global::Android.Views.View p0)
		{
			if (id_onClick_Landroid_view_View_ == IntPtr.Zero)
				id_onClick_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onClick", "(Landroid/view/View;)V");
			// The View is passed by its Java handle; this member implements View.IOnClickListener
			// by forwarding the click to the Java onClick.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onClick_Landroid_view_View_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onClick", "(Landroid/view/View;)V"), __args);
		}

		/// <summary>
		/// Callback delegate for setCancelClickListener, created once and reused.
		/// </summary>
		static Delegate cb_setCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_;
#pragma warning disable 0169
		static Delegate GetSetCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_Handler ()
		{
			if (cb_setCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_ == null)
				cb_setCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_);
			return cb_setCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_;
		}

		/// <summary>
		/// Java-to-managed path for setCancelClickListener: the listener reference is mapped to a
		/// managed IOnSweetClickListener, and the dialog returned by the managed method goes back
		/// to Java as a local reference.
		/// </summary>
		static IntPtr n_SetCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// For a Java-only listener, the interface's Register attribute names
			// IOnSweetClickListenerInvoker as the type used to wrap it.
			CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener p0 = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCancelClickListener (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='setCancelClickListener' and count(parameter)=1 and parameter[1][@type='cn.pedant.SweetAlert.SweetAlertDialog.OnSweetClickListener']]"
		[Register ("setCancelClickListener", "(Lcn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "GetSetCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_Handler")]
		public virtual unsafe global::CN.Pedant.SweetAlert.SweetAlertDialog SetCancelClickListener (global::CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener p0)
		{
			// Method ID keyed by the full listener signature, since the Java method takes the
			// nested interface type.
			if (id_setCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_ == IntPtr.Zero)
				id_setCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_ = JNIEnv.GetMethodID (class_ref, "setCancelClickListener", "(Lcn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener;)Lcn/pedant/SweetAlert/SweetAlertDialog;");
			JValue* __args = stackalloc JValue [1];
			// The listener travels by its Java handle; IOnSweetClickListener derives from
			// IJavaObject, so any implementation has a Java object behind it.
			__args [0] = new JValue (p0);
			global::CN.Pedant.SweetAlert.SweetAlertDialog __ret;
			// The Java method returns a SweetAlertDialog, which is wrapped with TransferLocalRef
			// and returned so calls can be chained.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallObjectMethod  (Handle, id_setCancelClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCancelClickListener", "(Lcn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener;)Lcn/pedant/SweetAlert/SweetAlertDialog;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Callback delegate for setCancelText, created once and reused.
		/// </summary>
		static Delegate cb_setCancelText_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCancelText_Ljava_lang_String_Handler ()
		{
			if (cb_setCancelText_Ljava_lang_String_ == null)
				cb_setCancelText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCancelText_Ljava_lang_String_);
			return cb_setCancelText_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string argument into a managed string before calling SetCancelText; the
		/// Java reference stays owned by the caller.
		/// </summary>
		static IntPtr n_SetCancelText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCancelText (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setCancelText_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='setCancelText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCancelText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "GetSetCancelText_Ljava_lang_String_Handler")]
		public virtual unsafe global::CN.Pedant.SweetAlert.SweetAlertDialog SetCancelText (string p0)
		{
			if (id_setCancelText_Ljava_lang_String_ == IntPtr.Zero)
				id_setCancelText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCancelText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;");
			// Creates a Java string local reference for the argument; the finally block deletes it
			// whether the call returns or throws, so each call leaves no extra local reference
			// behind.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::CN.Pedant.SweetAlert.SweetAlertDialog __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallObjectMethod  (Handle, id_setCancelText_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCancelText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deleted only after the JNI call has returned, because Java reads the string
				// during the call.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate for setConfirmClickListener, created once and reused.
		/// </summary>
		static Delegate cb_setConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_;
#pragma warning disable 0169
		static Delegate GetSetConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_Handler ()
		{
			if (cb_setConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_ == null)
				cb_setConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_);
			return cb_setConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_;
		}

		/// <summary>
		/// Maps the Java listener to its managed form and returns the resulting dialog to Java, as
		/// for the cancel listener.
		/// </summary>
		static IntPtr n_SetConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener p0 = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetConfirmClickListener (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='setConfirmClickListener' and count(parameter)=1 and parameter[1][@type='cn.pedant.SweetAlert.SweetAlertDialog.OnSweetClickListener']]"
		[Register ("setConfirmClickListener", "(Lcn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "GetSetConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_Handler")]
		public virtual unsafe global::CN.Pedant.SweetAlert.SweetAlertDialog SetConfirmClickListener (global::CN.Pedant.SweetAlert.SweetAlertDialog.IOnSweetClickListener p0)
		{
			if (id_setConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_ == IntPtr.Zero)
				id_setConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_ = JNIEnv.GetMethodID (class_ref, "setConfirmClickListener", "(Lcn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener;)Lcn/pedant/SweetAlert/SweetAlertDialog;");
			JValue* __args = stackalloc JValue [1];
			// Same handle passing as SetCancelClickListener, but the listener is registered
			// through Java setConfirmClickListener.
			__args [0] = new JValue (p0);
			global::CN.Pedant.SweetAlert.SweetAlertDialog __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallObjectMethod  (Handle, id_setConfirmClickListener_Lcn_pedant_SweetAlert_SweetAlertDialog_OnSweetClickListener_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConfirmClickListener", "(Lcn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener;)Lcn/pedant/SweetAlert/SweetAlertDialog;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Callback delegate for setConfirmText, created once and reused.
		/// </summary>
		static Delegate cb_setConfirmText_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetConfirmText_Ljava_lang_String_Handler ()
		{
			if (cb_setConfirmText_Ljava_lang_String_ == null)
				cb_setConfirmText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetConfirmText_Ljava_lang_String_);
			return cb_setConfirmText_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java argument to a managed string and hands the returned dialog back as a
		/// local reference.
		/// </summary>
		static IntPtr n_SetConfirmText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetConfirmText (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setConfirmText_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='setConfirmText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setConfirmText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "GetSetConfirmText_Ljava_lang_String_Handler")]
		public virtual unsafe global::CN.Pedant.SweetAlert.SweetAlertDialog SetConfirmText (string p0)
		{
			if (id_setConfirmText_Ljava_lang_String_ == IntPtr.Zero)
				id_setConfirmText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setConfirmText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;");
			// Same local-reference lifetime as SetCancelText: created here, released in the
			// finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::CN.Pedant.SweetAlert.SweetAlertDialog __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallObjectMethod  (Handle, id_setConfirmText_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConfirmText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate for setContentText, created once and reused.
		/// </summary>
		static Delegate cb_setContentText_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetContentText_Ljava_lang_String_Handler ()
		{
			if (cb_setContentText_Ljava_lang_String_ == null)
				cb_setContentText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetContentText_Ljava_lang_String_);
			return cb_setContentText_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setContentText on a managed subclass; the string argument is
		/// copied, not owned.
		/// </summary>
		static IntPtr n_SetContentText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetContentText (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setContentText_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='setContentText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setContentText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "GetSetContentText_Ljava_lang_String_Handler")]
		public virtual unsafe global::CN.Pedant.SweetAlert.SweetAlertDialog SetContentText (string p0)
		{
			if (id_setContentText_Ljava_lang_String_ == IntPtr.Zero)
				id_setContentText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setContentText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;");
			// The Java string for the content text exists only for the duration of this call and
			// is deleted in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::CN.Pedant.SweetAlert.SweetAlertDialog __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallObjectMethod  (Handle, id_setContentText_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setContentText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate for the Drawable overload of setCustomImage.
		/// </summary>
		static Delegate cb_setCustomImage_Landroid_graphics_drawable_Drawable_;
#pragma warning disable 0169
		static Delegate GetSetCustomImage_Landroid_graphics_drawable_Drawable_Handler ()
		{
			if (cb_setCustomImage_Landroid_graphics_drawable_Drawable_ == null)
				cb_setCustomImage_Landroid_graphics_drawable_Drawable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCustomImage_Landroid_graphics_drawable_Drawable_);
			return cb_setCustomImage_Landroid_graphics_drawable_Drawable_;
		}

		/// <summary>
		/// One of two Java setCustomImage overloads; the Drawable and int versions have distinct
		/// JNI signatures, so each keeps its own delegate and method ID.
		/// </summary>
		static IntPtr n_SetCustomImage_Landroid_graphics_drawable_Drawable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Drawables.Drawable p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCustomImage (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setCustomImage_Landroid_graphics_drawable_Drawable_;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='setCustomImage' and count(parameter)=1 and parameter[1][@type='android.graphics.drawable.Drawable']]"
		[Register ("setCustomImage", "(Landroid/graphics/drawable/Drawable;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "GetSetCustomImage_Landroid_graphics_drawable_Drawable_Handler")]
		public virtual unsafe global::CN.Pedant.SweetAlert.SweetAlertDialog SetCustomImage (global::Android.Graphics.Drawables.Drawable p0)
		{
			if (id_setCustomImage_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_setCustomImage_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetMethodID (class_ref, "setCustomImage", "(Landroid/graphics/drawable/Drawable;)Lcn/pedant/SweetAlert/SweetAlertDialog;");
			JValue* __args = stackalloc JValue [1];
			// The Drawable is passed by its Java handle; no temporary reference is created, so
			// nothing needs releasing afterwards.
			__args [0] = new JValue (p0);
			global::CN.Pedant.SweetAlert.SweetAlertDialog __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallObjectMethod  (Handle, id_setCustomImage_Landroid_graphics_drawable_Drawable_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomImage", "(Landroid/graphics/drawable/Drawable;)Lcn/pedant/SweetAlert/SweetAlertDialog;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Callback delegate for the int overload of setCustomImage.
		/// </summary>
		static Delegate cb_setCustomImage_I;
#pragma warning disable 0169
		static Delegate GetSetCustomImage_IHandler ()
		{
			if (cb_setCustomImage_I == null)
				cb_setCustomImage_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetCustomImage_I);
			return cb_setCustomImage_I;
		}

		/// <summary>
		/// Handles the int overload; the int arrives by value, with no reference to map.
		/// </summary>
		static IntPtr n_SetCustomImage_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCustomImage (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setCustomImage_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='setCustomImage' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCustomImage", "(I)Lcn/pedant/SweetAlert/SweetAlertDialog;", "GetSetCustomImage_IHandler")]
		public virtual unsafe global::CN.Pedant.SweetAlert.SweetAlertDialog SetCustomImage (int p0)
		{
			if (id_setCustomImage_I == IntPtr.Zero)
				id_setCustomImage_I = JNIEnv.GetMethodID (class_ref, "setCustomImage", "(I)Lcn/pedant/SweetAlert/SweetAlertDialog;");
			// Unlike the string setters, no local reference is created for the argument, so each
			// branch returns its wrapped result directly without a finally block.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallObjectMethod  (Handle, id_setCustomImage_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCustomImage", "(I)Lcn/pedant/SweetAlert/SweetAlertDialog;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Callback delegate for setTitleText, created once and reused.
		/// </summary>
		static Delegate cb_setTitleText_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTitleText_Ljava_lang_String_Handler ()
		{
			if (cb_setTitleText_Ljava_lang_String_ == null)
				cb_setTitleText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTitleText_Ljava_lang_String_);
			return cb_setTitleText_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java title argument and returns the dialog from SetTitleText to Java.
		/// </summary>
		static IntPtr n_SetTitleText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetTitleText (p0));
		}
#pragma warning restore 0169

		static IntPtr id_setTitleText_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='setTitleText' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTitleText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "GetSetTitleText_Ljava_lang_String_Handler")]
		public virtual unsafe global::CN.Pedant.SweetAlert.SweetAlertDialog SetTitleText (string p0)
		{
			if (id_setTitleText_Ljava_lang_String_ == IntPtr.Zero)
				id_setTitleText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTitleText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;");
			// Converts the title to a Java string local reference that is deleted in the finally
			// block after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::CN.Pedant.SweetAlert.SweetAlertDialog __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallObjectMethod  (Handle, id_setTitleText_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTitleText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate for showCancelButton, created once and reused.
		/// </summary>
		static Delegate cb_showCancelButton_Z;
#pragma warning disable 0169
		static Delegate GetShowCancelButton_ZHandler ()
		{
			if (cb_showCancelButton_Z == null)
				cb_showCancelButton_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_ShowCancelButton_Z);
			return cb_showCancelButton_Z;
		}

		/// <summary>
		/// The bool arrives already converted from the Java boolean and is forwarded to
		/// ShowCancelButton.
		/// </summary>
		static IntPtr n_ShowCancelButton_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ShowCancelButton (p0));
		}
#pragma warning restore 0169

		static IntPtr id_showCancelButton_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='showCancelButton' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("showCancelButton", "(Z)Lcn/pedant/SweetAlert/SweetAlertDialog;", "GetShowCancelButton_ZHandler")]
		public virtual unsafe global::CN.Pedant.SweetAlert.SweetAlertDialog ShowCancelButton (bool p0)
		{
			if (id_showCancelButton_Z == IntPtr.Zero)
				id_showCancelButton_Z = JNIEnv.GetMethodID (class_ref, "showCancelButton", "(Z)Lcn/pedant/SweetAlert/SweetAlertDialog;");
			// The bool fills a JValue matching the Z in the (Z) signature; the Java method returns
			// the dialog, wrapped as in the other setters.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallObjectMethod  (Handle, id_showCancelButton_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showCancelButton", "(Z)Lcn/pedant/SweetAlert/SweetAlertDialog;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Callback delegate for showContentText, created once and reused.
		/// </summary>
		static Delegate cb_showContentText_Z;
#pragma warning disable 0169
		static Delegate GetShowContentText_ZHandler ()
		{
			if (cb_showContentText_Z == null)
				cb_showContentText_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_ShowContentText_Z);
			return cb_showContentText_Z;
		}

		/// <summary>
		/// Forwards the Java boolean to the managed ShowContentText and returns the dialog as a
		/// local reference.
		/// </summary>
		static IntPtr n_ShowContentText_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			CN.Pedant.SweetAlert.SweetAlertDialog __this = global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ShowContentText (p0));
		}
#pragma warning restore 0169

		static IntPtr id_showContentText_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='cn.pedant.SweetAlert']/class[@name='SweetAlertDialog']/method[@name='showContentText' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("showContentText", "(Z)Lcn/pedant/SweetAlert/SweetAlertDialog;", "GetShowContentText_ZHandler")]
		public virtual unsafe global::CN.Pedant.SweetAlert.SweetAlertDialog ShowContentText (bool p0)
		{
			if (id_showContentText_Z == IntPtr.Zero)
				id_showContentText_Z = JNIEnv.GetMethodID (class_ref, "showContentText", "(Z)Lcn/pedant/SweetAlert/SweetAlertDialog;");
			// Same single-boolean marshalling as ShowCancelButton, aimed at Java showContentText.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallObjectMethod  (Handle, id_showContentText_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<CN.Pedant.SweetAlert.SweetAlertDialog> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "showContentText", "(Z)Lcn/pedant/SweetAlert/SweetAlertDialog;"), __args), JniHandleOwnership.TransferLocalRef);
		}
	}
}
