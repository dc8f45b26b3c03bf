/*
 * Calls the SweetAlertDialog binding from C# and checks the results: property and setter round
 * trips, listener callbacks from its buttons, and a C# subclass whose OnClick override is reached
 * by button taps. Dialogs are built and shown on the UI thread through Ui. Taps and screen checks
 * then run through User and app.Screen.
 */
using Android.Host;
using Android.Views;
using Android.Widget;
using CN.Pedant.SweetAlert;
using Xunit;

namespace DaltaRen.Tests
{
    /// <summary>The binding's members through the JNI stand-in to the Java side of the library.</summary>
    public class SweetAlertBindingTests
    {
        /// <summary>
        /// Records the last dialog passed to OnClick and how many calls came in, so a test can
        /// check that the callback got the right dialog.
        /// </summary>
        sealed class Listener : Java.Lang.Object, SweetAlertDialog.IOnSweetClickListener
        {
            public SweetAlertDialog Got;
            public int Calls;
            public void OnClick(SweetAlertDialog dialog) { Got = dialog; Calls++; }
        }

        /// <summary>
        /// Counts each button click that reaches the managed override, then hands the click to the
        /// base class so dismissing still works.
        /// </summary>
        sealed class CountingDialog : SweetAlertDialog
        {
            public int Clicks;
            public CountingDialog(Android.Content.Context context) : base(context, SuccessType) { }
            public override void OnClick(View view) { Clicks++; base.OnClick(view); }
        }

        /// <summary>
        /// Runs work on the UI thread and returns its value; callers with nothing to return give
        /// back 0.
        /// </summary>
        static T Ui<T>(System.Func<T> work) => Device.Ui.Invoke(work);

        [Fact]
        public void EachBoundMemberReachesTheJavaSideAndComesBack()
        {
            using var app = new AppSession();
            Ui(() =>
            {
                var dialog = new SweetAlertDialog(Device.Application, SweetAlertDialog.ProgressType);
                // unchecked is needed because 0xFF2196F3 is above int.MaxValue, and the same
                // colour must come back from the getter.
                dialog.ProgressHelper.BarColor = unchecked((int)0xFF2196F3);
                Assert.Equal(unchecked((int)0xFF2196F3), dialog.ProgressHelper.BarColor);
                // Each setter returns the same dialog, which is what lets the calls chain.
                Assert.Same(dialog, dialog.SetTitleText("Loading").SetContentText("Please wait").SetConfirmText("Yes").SetCancelText("No"));
                Assert.Equal(("Loading", "Please wait", "Yes", "No"), (dialog.TitleText, dialog.ContentText, dialog.ConfirmText, dialog.CancelText));
                Assert.Equal(SweetAlertDialog.ProgressType, dialog.AlerType);
                Assert.False(dialog.IsShowCancelButton);
                // ShowContentText(false) hides Please wait, which the screen check below relies
                // on.
                dialog.ShowCancelButton(true).ShowContentText(false);
                Assert.True(dialog.IsShowCancelButton);
                Assert.False(dialog.IsShowContentText);
                // The type changes to CustomImageType before SetCustomImage, and the custom image
                // view then shows Zalnolia.
                dialog.ChangeAlertType(SweetAlertDialog.CustomImageType);
                dialog.SetCustomImage(Resource.Drawable.Zalnolia);
                Assert.Equal(SweetAlertDialog.CustomImageType, dialog.AlerType);
                dialog.Show();
                return 0;
            });
            var screen = app.Screen;
            Assert.Contains("[title_text] TextView \"Loading\"", screen);
            Assert.Contains("[custom_image] ImageView (image @drawable/Zalnolia)", screen);
            Assert.Contains("[cancel_button] Button \"No\"", screen);
            Assert.DoesNotContain("Please wait", screen);
        }

        [Fact]
        public void ConfirmCallsTheListenerWithTheDialogAndWithoutOneDismisses()
        {
            using var app = new AppSession();
            var listener = new Listener();
            var dialog = Ui(() =>
            {
                var d = new SweetAlertDialog(Device.Application, SweetAlertDialog.WarningType);
                d.SetTitleText("Sure?").SetConfirmClickListener(listener);
                d.Show();
                return d;
            });
            User.Tap("confirm_button");
            Assert.Equal(1, listener.Calls);
            Assert.Same(dialog, listener.Got);
            // A confirm listener takes the place of the default dismissal, so the dialog is still
            // showing after the tap.
            Assert.True(dialog.IsShowing);

            // With the listener cleared, the button labelled OK dismisses the dialog and its title
            // leaves the screen.
            Ui(() => dialog.SetConfirmClickListener(null));
            User.Button("OK");
            Assert.False(dialog.IsShowing);
            Assert.DoesNotContain("Sure?", app.Screen);
        }

        [Fact]
        public void CancelCallsItsListenerAndAManagedOverrideOfOnClickRuns()
        {
            using var app = new AppSession();
            var cancel = new Listener();
            var dialog = Ui(() =>
            {
                var d = new CountingDialog(Device.Application);
                d.SetCancelText("Not now").ShowCancelButton(true).SetCancelClickListener(cancel);
                d.Show();
                return d;
            });
            // CountingDialog passes SuccessType to the base constructor.
            Assert.Equal(SweetAlertDialog.SuccessType, Ui(() => dialog.AlerType));
            User.Button("Not now");
            Assert.Equal(1, cancel.Calls);
            // The one tap reached both the cancel listener and the managed override.
            Assert.Equal(1, dialog.Clicks);
            User.Button("OK");
            // OK is the second click through the override, and with no confirm listener set it
            // dismisses the dialog.
            Assert.Equal(2, dialog.Clicks);
            Assert.False(dialog.IsShowing);
        }
    }
}
