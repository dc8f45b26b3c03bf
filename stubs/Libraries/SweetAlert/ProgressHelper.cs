// Stands in for the Java library cn.pedant.SweetAlert: its ProgressHelper, which draws the progress
// wheel of a SweetAlertDialog. Here the wheel is a TextView that shows the bar colour.
using Android.Runtime;
using Android.Widget;

namespace cn.pedant.SweetAlert
{
    public class ProgressHelper
    {
        readonly TextView wheel;
        int barColor = unchecked((int)0xFF000000);

        internal ProgressHelper(TextView wheel)
        {
            this.wheel = wheel;
            Update();
        }

        [Register("getBarColor", "()I", "")]
        public int getBarColor() => barColor;

        [Register("setBarColor", "(I)V", "")]
        public void setBarColor(int barColor)
        {
            this.barColor = barColor;
            Update();
        }

        void Update() => wheel.Text = "bar " + new Android.Graphics.Color(barColor);
    }
}
