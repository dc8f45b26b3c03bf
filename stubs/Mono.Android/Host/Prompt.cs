// Stand-in of the Android host: a system prompt (the Bluetooth enable request, a permission
// request) shown over the activity that asked. Like the system's dialog activity it pauses that
// activity; it waits for the user's allow or deny (the back key denies), then answers the
// activity's OnActivityResult with the request code and resumes it.
using System;
using System.Linq;
using System.Text;
using Android.App;

namespace Android.Host
{
    public sealed class Prompt : Dialog
    {
        readonly Activity asker;
        readonly string question;
        readonly Func<bool, Result> answer;
        readonly int requestCode;

        public Prompt(Activity asker, string question, Func<bool, Result> answer, int requestCode) : base(asker)
        {
            this.asker = asker;
            this.question = question;
            this.answer = answer;
            this.requestCode = requestCode;
        }

        public override void Show()
        {
            base.Show();
            Device.Ui.Invoke(() => asker?.PerformPause());
        }

        /// <summary>The user's choice: the prompt closes, the asker gets its result and resumes.</summary>
        public void Answer(bool allowed) => Device.Ui.Invoke(() =>
        {
            if (!IsShowing) return;
            Dismiss();
            var result = answer(allowed);
            if (asker == null || !Device.Stack.Contains(asker)) return;
            if (requestCode >= 0) asker.DeliverResult(requestCode, result, null);
            asker.PerformResume();
        });

        public override void Cancel() => Answer(false);

        public override bool PressButton(string label)
        {
            if (string.Equals(label, "allow", StringComparison.OrdinalIgnoreCase)) { Answer(true); return true; }
            if (string.Equals(label, "deny", StringComparison.OrdinalIgnoreCase)) { Answer(false); return true; }
            return false;
        }

        internal override void Describe(StringBuilder sb)
        {
            sb.AppendLine("prompt: " + question);
            sb.AppendLine("  <DENY> <ALLOW>");
        }

        /// <summary>The prompt on top of the screen, or null.</summary>
        public static Prompt Top => Device.Shown.LastOrDefault() as Prompt;
    }
}

namespace Android.App
{
    public partial class Activity
    {
        /// <summary>Back on top after a window of the system covered it: OnResume only.</summary>
        internal void PerformResume() { OnResume(); DispatchResume(); }
    }
}
