// Stand-in of Android.Content.ActivityFlags and the flags an Intent carries.
using System;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { NewDocument = 524288, ClearTop = 67108864, SingleTop = 536870912, NewTask = 268435456 }

    public partial class Intent
    {
        public ActivityFlags Flags { get; private set; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
    }

    public abstract partial class Context
    {
        /// <summary>A colour of values/colors.xml (API 23).</summary>
        public Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(Android.Host.AppResources.Color(id));
    }
}
