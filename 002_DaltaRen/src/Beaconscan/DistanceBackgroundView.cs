/*
 * Paints the cardboard drawable as a background scaled to the view's height with its aspect ratio
 * kept, centred horizontally and cropped at the sides when wider than the view. All three
 * constructors load the drawable through Initialize, so each inflation path has it before the
 * first draw.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace DaltaRen.Beaconscan
{
    public class DistanceBackgroundView : View
    {
        Drawable _drawable;

        public DistanceBackgroundView(Context context) : base(context)
        {
            Initialize(context);
        }

        public DistanceBackgroundView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        public DistanceBackgroundView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context);
        }

        private void Initialize(Context context)
        {
            _drawable = context.Resources.GetDrawable(Resource.Drawable.cardboard);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // Width is scaled to the canvas height: a 400×200 drawable on a 300×100 canvas gets
            // width 200 and offset (200−300)/2 = −50, which gives bounds 50 to 250, centred. On a
            // 100×100 canvas the width is 200, offset 50 and bounds −50 to 150, cropped evenly on
            // both sides.
            int width = _drawable.IntrinsicWidth * canvas.Height / _drawable.IntrinsicHeight;
            int offset = (width - canvas.Width) / 2;
            _drawable.SetBounds(-offset, 0, width - offset, canvas.Height);
            _drawable.Draw(canvas);
        }
    }
}
