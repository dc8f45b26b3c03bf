// Stand-in of Android.Widget.ToggleButton (a two-state button: a tap toggles it) and the drawables
// a TextView or CompoundButton is given; drawables are ids only here.
using Android.Content;

namespace Android.Widget
{
    public partial class ToggleButton : CompoundButton { public ToggleButton(Context context) : base(context) { } }

    public partial class CompoundButton
    {
        public int ButtonDrawable { get; private set; }
        public void SetButtonDrawable(int resId) => ButtonDrawable = resId;
    }

    public partial class TextView
    {
        public (int Left, int Top, int Right, int Bottom) CompoundDrawables { get; private set; }
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) => CompoundDrawables = (left, top, right, bottom);
    }
}
