// Stand-in of Xamarin's JNIEnv: the table of handles. A handle stands for one object, a managed
// peer (a Java.Lang.Object) or an object of a library's Java side; the table also keeps which
// managed peer wraps a handle. An object's own handle stays while the program runs; a reference
// (NewString, NewGlobalRef) is a further handle to an object, and DeleteLocalRef/DeleteGlobalRef
// drop only those. The calls of the binding are in JNIEnv.Calls.cs.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.Runtime
{
    public static partial class JNIEnv
    {
        static readonly object gate = new object();
        static long next = 0x1000;
        static readonly Dictionary<IntPtr, object> targets = new Dictionary<IntPtr, object>();
        static readonly Dictionary<IntPtr, Java.Lang.Object> peers = new Dictionary<IntPtr, Java.Lang.Object>();
        static readonly Dictionary<object, IntPtr> own = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
        static readonly HashSet<IntPtr> references = new HashSet<IntPtr>();

        /// <summary>
        /// A new handle for an object: the object itself is what the handle stands for. Null: a
        /// handle whose object is the managed peer that later takes it (SetHandle).
        /// </summary>
        public static IntPtr NewHandle(object target)
        {
            var h = new IntPtr(Interlocked.Add(ref next, 8));
            lock (gate)
            {
                targets[h] = target;
                if (target != null) own.TryAdd(target, h);
            }
            return h;
        }

        /// <summary>The handle an object has (a Java.Lang.Object's Handle, else its own), or a new one.</summary>
        public static IntPtr HandleOf(object target)
        {
            if (target == null) return IntPtr.Zero;
            if (target is Java.Lang.Object o && o.Handle != IntPtr.Zero) return o.Handle;
            lock (gate)
                if (own.TryGetValue(target, out var h)) return h;
            return NewHandle(target);
        }

        /// <summary>A further handle to an object, which DeleteLocalRef/DeleteGlobalRef drop.</summary>
        static IntPtr NewReference(object target)
        {
            var h = new IntPtr(Interlocked.Add(ref next, 8));
            lock (gate) { targets[h] = target; references.Add(h); }
            return h;
        }

        static void DeleteReference(IntPtr handle)
        {
            lock (gate)
                if (references.Remove(handle)) targets.Remove(handle);
        }

        public static void DeleteLocalRef(IntPtr handle) => DeleteReference(handle);

        public static void DeleteGlobalRef(IntPtr handle) => DeleteReference(handle);

        public static IntPtr NewGlobalRef(IntPtr handle) => handle == IntPtr.Zero ? IntPtr.Zero : NewReference(Target(handle));

        internal static IntPtr NewPeerHandle(Java.Lang.Object peer)
        {
            var h = NewHandle(peer);
            lock (gate) peers[h] = peer;
            return h;
        }

        internal static void RegisterPeer(IntPtr handle, Java.Lang.Object peer)
        {
            lock (gate)
            {
                peers[handle] = peer;
                // A handle made for a managed type with no Java side (StartCreateInstance) stands for the peer.
                if (!targets.TryGetValue(handle, out var t) || t == null)
                {
                    targets[handle] = peer;
                    own.TryAdd(peer, handle);
                }
            }
        }

        /// <summary>What a handle stands for, or null.</summary>
        public static object Target(IntPtr handle)
        {
            if (handle == IntPtr.Zero) return null;
            lock (gate) return targets.TryGetValue(handle, out var t) ? t : null;
        }

        /// <summary>The managed peer registered for a handle, or null.</summary>
        public static Java.Lang.Object Peer(IntPtr handle)
        {
            if (handle == IntPtr.Zero) return null;
            lock (gate) return peers.TryGetValue(handle, out var p) ? p : null;
        }

        /// <summary>
        /// The registered peer of a handle; else the object itself when it is of the type asked
        /// for; else a new wrapper of type (an interface's ...Invoker) made through its
        /// (IntPtr, JniHandleOwnership) constructor.
        /// </summary>
        public static object GetObject(IntPtr handle, Type type)
        {
            if (handle == IntPtr.Zero) return null;
            var peer = Peer(handle);
            if (peer != null && type.IsInstanceOfType(peer)) return peer;
            var target = Target(handle);
            if (target != null && type.IsInstanceOfType(target)) return target;
            var wrapper = type;
            if (type.IsInterface)
            {
                var reg = (RegisterAttribute)Attribute.GetCustomAttribute(type, typeof(RegisterAttribute));
                var invoker = reg?.Connector ?? reg?.Signature;
                wrapper = invoker == null ? null : FindType(invoker);
                if (wrapper == null) wrapper = type.Assembly.GetType(type.FullName + "Invoker")
                    ?? type.DeclaringType?.GetNestedType(type.Name + "Invoker", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
            }
            var ctor = wrapper?.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            if (ctor == null) throw new InvalidCastException($"handle {handle} is no {type.FullName}");
            // An exception of the constructor (an Invoker's InvalidCastException) reaches the caller as it is.
            return Unwrapped(() => ctor.Invoke(new object[] { handle, JniHandleOwnership.DoNotTransfer }));
        }

        /// <summary>A type by its full name (nested types with '/' or '+'), searched in every loaded assembly.</summary>
        public static Type FindType(string name)
        {
            name = name.Replace('/', '+');
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = a.GetType(name, false);
                if (t != null) return t;
            }
            return null;
        }
    }
}
