// Stand-in of java.lang.System (Xamarin's Java.Lang.JavaSystem), java.util.UUID and
// java.util.concurrent.TimeUnit, as far as the app calls them.
using System;

namespace Java.Lang
{
    public static partial class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}

namespace Java.Util
{
    /// <summary>A 128-bit id, written in Java's form: 8-4-4-4-12 lower-case hex digits.</summary>
    public sealed partial class UUID : Java.Lang.Object
    {
        readonly Guid value;
        UUID(Guid value) { this.value = value; }

        public static UUID FromString(string name) => new UUID(Guid.ParseExact(name.Trim(), "D"));

        public override string ToString() => value.ToString("D");
        public override bool Equals(object obj) => obj is UUID u && u.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }
}

namespace Java.Util.Concurrent
{
    public sealed partial class TimeUnit : Java.Lang.Object
    {
        readonly long millis;
        TimeUnit(long millis) { this.millis = millis; }

        public static TimeUnit Seconds { get; } = new TimeUnit(1000);

        public long ToMillis(long duration) => duration * millis;
    }
}
