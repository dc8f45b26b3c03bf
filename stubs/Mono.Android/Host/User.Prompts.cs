// Stand-in of the Android host: the user answering the system prompt on top of the screen.
using System;

namespace Android.Host
{
    public static partial class User
    {
        public static void Allow() => Answer(true);

        public static void Deny() => Answer(false);

        static void Answer(bool allowed)
        {
            var prompt = Device.Ui.Invoke(() => Prompt.Top) ?? throw new InvalidOperationException("no prompt on the screen");
            prompt.Answer(allowed);
        }
    }
}
