/*
 * Gives the toolbar's title text the "opensansfontfamily" typeface. changetoolbarfont scans the
 * toolbar's direct children for a TextView whose text equals toolbar.Title, and applyFont creates
 * that typeface by family name and assigns it.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace DaltaRen.Fontclass
{
    public class Toolbarfont
    {
        public static void changetoolbarfont(Android.Support.V7.Widget.Toolbar toolbar, Activity context)
        {
            for (int i = 0; i < toolbar.ChildCount; i++)
            {
                View view = toolbar.GetChildAt(i);
                if (view is TextView)
                {
                    TextView tv = (TextView)view;
                    // Only the first TextView whose text equals the current toolbar title is
                    // changed; if none matches, nothing is.
                    if (tv.Text.Equals(toolbar.Title))
                    {
                        applyFont(tv, context);
                        break;
                    }
                }
            }
        }

        public static void applyFont(TextView textView, Activity context)
        {
            Typeface tf = Typeface.Create("opensansfontfamily", TypefaceStyle.Normal);
            textView.Typeface = tf;
        }
    }
}
