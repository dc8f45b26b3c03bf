// Stand-in of the Android host: system prompts that wait for the user's answer (runtime
// permission dialogs and the like). An open prompt shows on the screen text as a system line; the
// user's allow or deny (the device's commands, User.Allow/User.Deny) answers the oldest open
// prompt, and its answer runs on the UI thread.
using System;
using System.Collections.Generic;

namespace Android.Host
{
    public static class Prompts
    {
        sealed class Prompt
        {
            public UiLooper Looper;
            public string Text;
            public Action<bool> Answer;
            public int Line;
        }

        static readonly List<Prompt> open = new List<Prompt>();

        /// <summary>Shows a prompt; answer gets true for allow, false for deny.</summary>
        public static void Open(string text, Action<bool> answer) => Device.Ui.Invoke(() =>
        {
            open.Add(new Prompt { Looper = Device.Ui, Text = text, Answer = answer, Line = Device.System.Count });
            Device.System.Add("prompt: " + text + " (allow/deny)");
        });

        /// <summary>Answers the oldest open prompt of this device; false when none is open.</summary>
        public static bool Answer(bool allow) => Device.Ui.Invoke(() =>
        {
            open.RemoveAll(p => p.Looper != Device.Ui);
            if (open.Count == 0) return false;
            var prompt = open[0];
            open.RemoveAt(0);
            Device.System[prompt.Line] = "prompt: " + prompt.Text + (allow ? " (allowed)" : " (denied)");
            prompt.Answer(allow);
            return true;
        });
    }

    public static partial class User
    {
        /// <summary>Allows the oldest open system prompt.</summary>
        public static void Allow() { if (!Prompts.Answer(true)) throw new InvalidOperationException("no prompt to allow"); }

        /// <summary>Denies the oldest open system prompt.</summary>
        public static void Deny() { if (!Prompts.Answer(false)) throw new InvalidOperationException("no prompt to deny"); }
    }
}
