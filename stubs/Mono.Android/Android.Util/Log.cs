// Stand-in of Android.Util.Log: "what a terrible failure" reports go to the error log.
using System;

namespace Android.Util
{
    public static partial class Log
    {
        public static int Wtf(string tag, string msg) { Console.Error.WriteLine(tag + ": " + msg); return 0; }
    }
}
