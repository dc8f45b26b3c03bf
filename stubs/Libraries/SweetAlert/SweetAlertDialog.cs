// Stands in for the Java library cn.pedant.SweetAlert: its SweetAlertDialog and OnSweetClickListener.
// This is the Java side that the binding in 001_CNPedantSweetAlert calls through JNIEnv; each
// member it calls carries [Register(javaName, signature)], by which JNIEnv finds it. The Android
// dialog this dialog is, is its managed peer (found through the handle table): the dialog builds
// its content as stand-in views with the app's designer ids, sets them as the peer's content and
// keeps them up to date. Button clicks go through JNI into the peer's OnClick(View), which calls
// back onClick here: confirm and cancel call their listener with the dialog, or dismiss it.
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace cn.pedant.SweetAlert
{
    public class SweetAlertDialog
    {
        public const int NORMAL_TYPE = 0;
        public const int ERROR_TYPE = 1;
        public const int SUCCESS_TYPE = 2;
        public const int WARNING_TYPE = 3;
        public const int CUSTOM_IMAGE_TYPE = 4;
        public const int PROGRESS_TYPE = 5;

        public interface OnSweetClickListener
        {
            [Register("onClick", "(Lcn/pedant/SweetAlert/SweetAlertDialog;)V", "")]
            void onClick(SweetAlertDialog sweetAlertDialog);
        }

        readonly LinearLayout content;
        readonly ImageView errorFrame, successFrame, warningFrame, customImage;
        readonly TextView progressWheel, titleView, contentView;
        readonly Button confirmButton, cancelButton;
        readonly ProgressHelper progressHelper;
        int alertType;
        string titleText, contentText, confirmText = "OK", cancelText = "Cancel";
        bool showCancel, showContent;
        // Handles of the listeners: Java objects (a managed one's too) that the dialog calls through JNI.
        IntPtr confirmListener, cancelListener;

        [Register("<init>", "(Landroid/content/Context;)V", "")]
        public SweetAlertDialog(Context context) : this(context, NORMAL_TYPE) { }

        [Register("<init>", "(Landroid/content/Context;I)V", "")]
        public SweetAlertDialog(Context context, int alertType)
        {
            this.alertType = alertType;
            content = new LinearLayout(context);
            content.AddView(errorFrame = WithId(new ImageView(context) { Image = "error" }, "error_frame"));
            content.AddView(successFrame = WithId(new ImageView(context) { Image = "success" }, "success_frame"));
            content.AddView(warningFrame = WithId(new ImageView(context) { Image = "warning" }, "warning_frame"));
            content.AddView(customImage = WithId(new ImageView(context), "custom_image"));
            content.AddView(progressWheel = WithId(new TextView(context), "progressWheel"));
            content.AddView(titleView = WithId(new TextView(context), "title_text"));
            content.AddView(contentView = WithId(new TextView(context), "content_text"));
            content.AddView(cancelButton = WithId(new Button(context), "cancel_button"));
            content.AddView(confirmButton = WithId(new Button(context), "confirm_button"));
            progressHelper = new ProgressHelper(progressWheel);
            confirmButton.Click += (s, e) => Clicked(confirmButton);
            cancelButton.Click += (s, e) => Clicked(cancelButton);
            var window = Window;
            if (window != null)
            {
                window.Context = context;
                window.SetContentView(content);
            }
            Update();
        }

        /// <summary>The view with the app's designer id of that name.</summary>
        static T WithId<T>(T view, string idName) where T : View
        {
            view.Id = AppResources.Id("Id", idName);
            return view;
        }

        /// <summary>The Android dialog this dialog is: its managed peer.</summary>
        Dialog Window => JNIEnv.Peer(JNIEnv.HandleOf(this)) as Dialog;

        /// <summary>The views after a change: what the type, texts and flags say is shown.</summary>
        void Update()
        {
            Show(errorFrame, alertType == ERROR_TYPE);
            Show(successFrame, alertType == SUCCESS_TYPE);
            Show(warningFrame, alertType == WARNING_TYPE);
            Show(customImage, alertType == CUSTOM_IMAGE_TYPE);
            Show(progressWheel, alertType == PROGRESS_TYPE);
            titleView.Text = titleText;
            Show(titleView, titleText != null);
            contentView.Text = contentText;
            Show(contentView, showContent);
            confirmButton.Text = confirmText;
            Show(confirmButton, alertType != PROGRESS_TYPE);
            cancelButton.Text = cancelText;
            Show(cancelButton, showCancel);
        }

        static void Show(View view, bool shown) => view.Visibility = shown ? ViewStates.Visible : ViewStates.Gone;

        [Register("getAlerType", "()I", "")]
        public int getAlerType() => alertType;

        [Register("changeAlertType", "(I)V", "")]
        public void changeAlertType(int alertType)
        {
            this.alertType = alertType;
            Update();
        }

        [Register("getTitleText", "()Ljava/lang/String;", "")]
        public string getTitleText() => titleText;

        [Register("setTitleText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "")]
        public SweetAlertDialog setTitleText(string text)
        {
            titleText = text;
            Update();
            return this;
        }

        [Register("getContentText", "()Ljava/lang/String;", "")]
        public string getContentText() => contentText;

        /// <summary>Sets the text and shows it (hides it when null).</summary>
        [Register("setContentText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "")]
        public SweetAlertDialog setContentText(string text)
        {
            contentText = text;
            showContent = text != null;
            Update();
            return this;
        }

        [Register("isShowContentText", "()Z", "")]
        public bool isShowContentText() => showContent;

        [Register("showContentText", "(Z)Lcn/pedant/SweetAlert/SweetAlertDialog;", "")]
        public SweetAlertDialog showContentText(bool isShow)
        {
            showContent = isShow;
            Update();
            return this;
        }

        [Register("getConfirmText", "()Ljava/lang/String;", "")]
        public string getConfirmText() => confirmText;

        [Register("setConfirmText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "")]
        public SweetAlertDialog setConfirmText(string text)
        {
            confirmText = text;
            Update();
            return this;
        }

        [Register("getCancelText", "()Ljava/lang/String;", "")]
        public string getCancelText() => cancelText;

        [Register("setCancelText", "(Ljava/lang/String;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "")]
        public SweetAlertDialog setCancelText(string text)
        {
            cancelText = text;
            Update();
            return this;
        }

        [Register("isShowCancelButton", "()Z", "")]
        public bool isShowCancelButton() => showCancel;

        [Register("showCancelButton", "(Z)Lcn/pedant/SweetAlert/SweetAlertDialog;", "")]
        public SweetAlertDialog showCancelButton(bool isShow)
        {
            showCancel = isShow;
            Update();
            return this;
        }

        /// <summary>The image shown for the custom image type.</summary>
        [Register("setCustomImage", "(Landroid/graphics/drawable/Drawable;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "")]
        public SweetAlertDialog setCustomImage(Drawable drawable)
        {
            customImage.SetImageDrawable(drawable);
            return this;
        }

        [Register("setCustomImage", "(I)Lcn/pedant/SweetAlert/SweetAlertDialog;", "")]
        public SweetAlertDialog setCustomImage(int resourceId)
        {
            customImage.SetImageResource(resourceId);
            return this;
        }

        [Register("getProgressHelper", "()Lcn/pedant/SweetAlert/ProgressHelper;", "")]
        public ProgressHelper getProgressHelper() => progressHelper;

        [Register("setConfirmClickListener", "(Lcn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "")]
        public SweetAlertDialog setConfirmClickListener(IntPtr listener)
        {
            confirmListener = listener;
            return this;
        }

        [Register("setCancelClickListener", "(Lcn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener;)Lcn/pedant/SweetAlert/SweetAlertDialog;", "")]
        public SweetAlertDialog setCancelClickListener(IntPtr listener)
        {
            cancelListener = listener;
            return this;
        }

        /// <summary>A button's click: into the managed peer's OnClick(View), which calls onClick here.</summary>
        void Clicked(View button)
        {
            JNIEnv.CallManagedMethod(JNIEnv.HandleOf(this), "onClick", "(Landroid/view/View;)V", new JValue(button));
        }

        [Register("onClick", "(Landroid/view/View;)V", "")]
        public void onClick(View v)
        {
            if (v == confirmButton) Confirmed(confirmListener);
            else if (v == cancelButton) Confirmed(cancelListener);
        }

        /// <summary>Calls the listener's onClick with this dialog, or dismisses the dialog when there is none.</summary>
        unsafe void Confirmed(IntPtr listener)
        {
            if (listener == IntPtr.Zero)
            {
                dismissWithAnimation();
                return;
            }
            var onClick = JNIEnv.GetMethodID(JNIEnv.FindClass("cn/pedant/SweetAlert/SweetAlertDialog$OnSweetClickListener"),
                "onClick", "(Lcn/pedant/SweetAlert/SweetAlertDialog;)V");
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(JNIEnv.HandleOf(this));
            JNIEnv.CallVoidMethod(listener, onClick, args);
        }

        [Register("dismissWithAnimation", "()V", "")]
        public void dismissWithAnimation() => Window?.Dismiss();
    }
}
