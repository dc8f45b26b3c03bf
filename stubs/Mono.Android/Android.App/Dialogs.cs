// Stand-in of Android dialogs: a Dialog is a window the host keeps while it shows; an
// AlertDialog's buttons run their handler, then close it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
    public partial interface IDialogInterface : IJavaObject
    {
        void Dismiss();
        void Cancel();
    }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.App
{
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        bool created;

        public Dialog(Context context) { Context = context; }

        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The context the dialog was made for; a Java-side dialog sets it when made.</summary>
        public Context Context { get; set; }
        public View ContentView { get; private set; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public string TitleText { get; private set; }

        public event EventHandler DismissEvent;

        public virtual void SetContentView(View view) { ContentView = view; }
        public void SetCancelable(bool flag) { Cancelable = flag; }
        public virtual void SetTitle(string title) { TitleText = title; }

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }
        protected virtual void OnStart() { }

        public virtual void Show()
        {
            Device.Ui.Invoke(() =>
            {
                if (!created) { created = true; OnCreate(null); }
                if (IsShowing) return;
                IsShowing = true;
                Device.Windows.Add(this);
                OnStart();
            });
        }

        public virtual void Dismiss()
        {
            Device.Ui.Invoke(() =>
            {
                if (!IsShowing) return;
                IsShowing = false;
                Device.Windows.Remove(this);
                DismissEvent?.Invoke(this, EventArgs.Empty);
            });
        }

        public virtual void Cancel() => Dismiss();

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        /// <summary>The dialog on the screen text: its title, message, content and buttons.</summary>
        internal virtual void Describe(StringBuilder sb)
        {
            sb.AppendLine(TitleText == null ? "dialog:" : "dialog: " + TitleText);
            if (ContentView != null) ViewTree.Describe(ContentView, sb, 1);
        }

        /// <summary>The user pressing a dialog button with that label; false when there is none.</summary>
        public virtual bool PressButton(string label)
        {
            // This PressButton is not part of Android's Dialog. It finds a shown Button in the
            // content view whose text equals the label exactly, and returns false when there is
            // none.
            var button = ViewTree.Shown(ContentView).OfType<Android.Widget.Button>().FirstOrDefault(b => b.Text == label);
            return button != null && button.PerformClick();
        }
    }

    public partial class AlertDialog : Dialog
    {
        internal readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        protected internal AlertDialog(Context context) : base(context) { }

        public string Message { get; private set; }
        public int Icon { get; private set; }

        public void SetMessage(string message) => Message = message;
        public void SetIcon(int iconId) => Icon = iconId;

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => buttons[whichButton] = (text, handler);

        internal override void Describe(StringBuilder sb)
        {
            sb.AppendLine("dialog: " + TitleText);
            if (Message != null) sb.AppendLine("  " + Message);
            if (ContentView != null) ViewTree.Describe(ContentView, sb, 1);
            foreach (var which in new[] { (int)DialogButtonType.Negative, (int)DialogButtonType.Neutral, (int)DialogButtonType.Positive })
                if (buttons.TryGetValue(which, out var b)) sb.AppendLine("  <" + b.Text + ">");
        }

        public override bool PressButton(string label)
        {
            foreach (var b in buttons)
                if (string.Equals(b.Value.Text, label, StringComparison.OrdinalIgnoreCase))
                {
                    b.Value.Handler?.Invoke(this, new DialogClickEventArgs(b.Key));
                    Dismiss();
                    return true;
                }
            return base.PressButton(label);
        }

        public partial class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            protected Builder(AlertDialog dialog) { this.dialog = dialog; }
            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }
            public Builder SetIcon(int iconId) { dialog.SetIcon(iconId); return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }
            public Builder SetView(View view) { dialog.SetContentView(view); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)DialogButtonType.Positive, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)DialogButtonType.Negative, text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton((int)DialogButtonType.Neutral, text, handler); return this; }
            /// <summary>
            /// Create hands back the one dialog this builder has been filling in, so calling it
            /// twice gives the same object. Android's Builder.create makes a new AlertDialog on
            /// each call.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}
