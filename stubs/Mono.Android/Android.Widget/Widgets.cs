// Stand-in of Android.Widget: the plain widgets hold their text, images and checked state; a
// Toast shows its text on the host's screen for its length.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Views;

namespace Android.Widget
{
    public partial class TextView : View
    {
        string text = "";
        public TextView(Context context) : base(context) { }

        public virtual string Text
        {
            get => text;
            set { text = value ?? ""; TextChanged?.Invoke(this, EventArgs.Empty); }
        }

        public event EventHandler TextChanged;
        /// <summary>
        /// The buffer type is ignored here, unlike Android, which keeps the text as a spannable or
        /// editable buffer when asked.
        /// </summary>
        public void SetText(string value, BufferType type) => Text = value;
        public void SetText(int resid) => Text = AppResources.String(resid);
        public string Hint { get; set; }
        public Typeface Typeface { get; set; }
        public string Error { get; private set; }
        /// <summary>
        /// The icon is ignored here, while Android draws it at the end of the field next to the
        /// error message.
        /// </summary>
        public void SetError(string error, Android.Graphics.Drawables.Drawable icon) => Error = error;

        internal override void Inflated(XElement e)
        {
            var t = (string)e.Attribute(AppResources.AndroidNs + "text");
            if (t != null) Text = AppResources.Text(t);
            var h = (string)e.Attribute(AppResources.AndroidNs + "hint");
            if (h != null) Hint = AppResources.Text(h);
        }

        internal override string ScreenText => Text.Length == 0 ? null : Text;

        internal override IEnumerable<string> Marks
        {
            get
            {
                if (Text.Length == 0 && Hint != null) yield return "hint " + Hint;
                if (Error != null) yield return "error " + Error;
                foreach (var m in base.Marks) yield return m;
            }
        }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
    }

    public partial class EditText : TextView { public EditText(Context context) : base(context) { } }
    public partial class Button : TextView { public Button(Context context) : base(context) { } }

    public partial class CompoundButton : Button
    {
        bool isChecked;
        public CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>A tap toggles the state, then the click handlers run.</summary>
        public override bool PerformClick()
        {
            // A disabled button does nothing here and an enabled one always returns true, while
            // Android toggles and runs the click handlers even when disabled and returns whether a
            // click listener ran.
            if (!Enabled) return false;
            Checked = !Checked;
            base.PerformClick();
            return true;
        }

        internal override IEnumerable<string> Marks
        {
            get { yield return Checked ? "checked" : "unchecked"; foreach (var m in base.Marks) yield return m; }
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public partial class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        /// <summary>What the image shows: a drawable's name, a colour, a URL or a bitmap.</summary>
        public string Image { get; set; }

        public virtual void SetImageResource(int resId) => Image = "@drawable/" + (AppResources.Name("Drawable", resId) ?? resId.ToString());
        public virtual void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable) => Image = drawable?.ToString();

        internal override void Inflated(XElement e)
        {
            var src = (string)e.Attribute(AppResources.AndroidNs + "src");
            if (src != null) Image = src;
        }

        internal override IEnumerable<string> Marks
        {
            get { if (Image != null) yield return "image " + Image; foreach (var m in base.Marks) yield return m; }
        }
    }

    public partial class ImageButton : ImageView { public ImageButton(Context context) : base(context) { } }

    public partial class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }
    public partial class RelativeLayout : ViewGroup { public RelativeLayout(Context context) : base(context) { } }
    public partial class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }
    public partial class ScrollView : FrameLayout { public ScrollView(Context context) : base(context) { } }
    public partial class ProgressBar : View { public ProgressBar(Context context) : base(context) { } }

    public enum ToastLength { Short = 0, Long = 1 }

    public partial class Toast : Java.Lang.Object
    {
        string text;
        ToastLength length;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text, length = duration };

        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, AppResources.String(resId), duration);

        public void Show() => Device.Toast(text, length == ToastLength.Long ? 3500 : 2000);
    }
}
