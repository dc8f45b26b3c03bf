// Stand-in of Xamarin's JNIEnv: the calls a binding makes (classes, method ids, new instances,
// Call*Method, strings) and the Java side's calls back into managed code.
// A Java class of an outside library is the C# class of the same name (cn/pedant/SweetAlert/X is
// cn.pedant.SweetAlert.X, '$' a nested type), in the Libraries assembly (stubs/Libraries); a class
// handle stands for that type. Its members carry [Register(javaName, signature)], by which
// GetMethodID finds them; arguments convert by the signature. A managed object (a Java.Lang.Object
// the program made) is its own Java object: a call on it runs the method its type registers with
// [Register(name, signature, connector)], through the connector's handler, as Xamarin's
// registered natives do, so the binding's n_* methods run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Android.Runtime
{
    public static partial class JNIEnv
    {
        /// <summary>A Java class: its JNI name and the type that is it.</summary>
        sealed class JavaClass
        {
            public string Name;
            public Type Type;
        }

        /// <summary>A method id: a name and signature, and the Java side's member when the class has one.</summary>
        sealed class JavaMethod
        {
            public string Name, Signature;
            public MethodBase Member;
        }

        /// <summary>The JNIEnv* that the n_* callbacks receive; they do not use it.</summary>
        static readonly IntPtr env = new IntPtr(1);
        static readonly Dictionary<string, Type> javaTypes = new Dictionary<string, Type>();
        static readonly Dictionary<Type, JavaClass> classes = new Dictionary<Type, JavaClass>();
        static readonly Dictionary<(Type, string, string), IntPtr> methodIds = new Dictionary<(Type, string, string), IntPtr>();
        static readonly Dictionary<(Type, string, string), Delegate> handlers = new Dictionary<(Type, string, string), Delegate>();

        // ---- classes

        public static IntPtr FindClass(string classname)
        {
            var type = JavaSideType(classname) ?? throw new Java.Lang.Throwable("java.lang.NoClassDefFoundError: " + classname);
            return HandleOf(ClassOf(type));
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero) cachedJniClassHandle = FindClass(classname);
            return cachedJniClassHandle;
        }

        public static IntPtr GetObjectClass(IntPtr jobject) => HandleOf(ClassOf(TargetOf(jobject).GetType()));

        public static string GetClassNameFromInstance(IntPtr jobject) => ClassOf(TargetOf(jobject).GetType()).Name.Replace('/', '.');

        /// <summary>
        /// True when the object is of the class; a managed object also is of each Java class and
        /// interface that its type, base types and interfaces register. A null object is of any class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass)
        {
            var cls = Class(jclass);
            var obj = Target(jobject);
            if (obj == null || cls.Type.IsInstanceOfType(obj)) return true;
            if (!(obj is IJavaObject)) return false;
            var t = obj.GetType();
            return new[] { t }.Concat(Bases(t)).Concat(t.GetInterfaces())
                .Any(x => x.GetCustomAttribute<RegisterAttribute>(false)?.Name == cls.Name);
        }

        /// <summary>The Java side's type of a JNI class name, or null.</summary>
        static Type JavaSideType(string classname)
        {
            lock (gate)
                if (javaTypes.TryGetValue(classname, out var known)) return known;
            var name = classname.Replace('/', '.').Replace('$', '+');
            var type = FindType(name);
            if (type == null)
                try { type = Assembly.Load("Libraries").GetType(name); }
                catch (System.IO.IOException) { }
            lock (gate) javaTypes[classname] = type;
            return type;
        }

        static JavaClass ClassOf(Type type)
        {
            lock (gate)
            {
                if (!classes.TryGetValue(type, out var c))
                    classes[type] = c = new JavaClass { Type = type, Name = JniName(type) };
                return c;
            }
        }

        /// <summary>A Java side type's own name; a managed type's registered name, else its namespace in lower case and its name.</summary>
        static string JniName(Type type)
        {
            if (!typeof(IJavaObject).IsAssignableFrom(type)) return type.FullName.Replace('.', '/').Replace('+', '$');
            var reg = type.GetCustomAttribute<RegisterAttribute>(false);
            return reg != null ? reg.Name : (type.Namespace ?? "").ToLowerInvariant().Replace('.', '/') + "/" + type.Name;
        }

        static IEnumerable<Type> Bases(Type t)
        {
            for (t = t.BaseType; t != null; t = t.BaseType) yield return t;
        }

        static JavaClass Class(IntPtr jclass) => Target(jclass) as JavaClass ?? throw new ArgumentException("not a class handle: " + jclass);

        static object TargetOf(IntPtr jobject) => Target(jobject) ?? throw new NullReferenceException("no object for handle " + jobject);

        // ---- methods

        /// <summary>
        /// The id of a method ("&lt;init&gt;" for a constructor) of a class by name and signature: on the
        /// Java side, the member carrying [Register(name, signature)] in the type or a base type.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr jclass, string name, string sig)
        {
            var cls = Class(jclass);
            lock (gate)
                if (methodIds.TryGetValue((cls.Type, name, sig), out var known)) return known;
            MethodBase member = null;
            if (!typeof(IJavaObject).IsAssignableFrom(cls.Type))
                member = JavaMember(cls.Type, name, sig) ?? throw new Java.Lang.Throwable("java.lang.NoSuchMethodError: " + cls.Name + "." + name + sig);
            var id = NewHandle(new JavaMethod { Name = name, Signature = sig, Member = member });
            lock (gate) methodIds[(cls.Type, name, sig)] = id;
            return id;
        }

        /// <summary>A constructor of the type; a method of the type, a base type or an interface.</summary>
        static MethodBase JavaMember(Type type, string name, string sig)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var types = name == "<init>" ? new[] { type } : new[] { type }.Concat(Bases(type)).Concat(type.GetInterfaces());
            foreach (var t in types)
            {
                IEnumerable<MethodBase> members = name == "<init>" ? t.GetConstructors(flags) : t.GetMethods(flags);
                var m = members.FirstOrDefault(x => x.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute r && r.Name == name && r.Signature == sig);
                if (m != null) return m;
            }
            return null;
        }

        static JavaMethod Method(IntPtr jmethod) => Target(jmethod) as JavaMethod ?? throw new ArgumentException("not a method id: " + jmethod);

        // ---- new instances: Start allocates the Java object, Finish runs its constructor

        public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
            => NewHandle(RuntimeHelpers.GetUninitializedObject(Class(jclass).Type));

        public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
            var ctor = Method(constructorId);
            InvokeJavaSide(ctor.Member, TargetOf(instance), ctor.Signature, Copy(constructorParameters, ctor.Signature));
        }

        /// <summary>
        /// For a managed subclass: the Java object is of the Java side class that the nearest
        /// registered base type names; with none, the handle stands for the managed object itself.
        /// </summary>
        public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
        {
            Type javaType = null;
            for (var t = type; t != null && javaType == null; t = t.BaseType)
            {
                var reg = t.GetCustomAttribute<RegisterAttribute>(false);
                if (reg != null) javaType = JavaSideType(reg.Name);
            }
            return Allocate(javaType);
        }

        public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
            => Construct(instance, jniCtorSignature, Copy(constructorParameters, jniCtorSignature));

        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters)
            => Allocate(JavaSideType(jniClassName));

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
            => Construct(instance, jniCtorSignature, constructorParameters);

        static IntPtr Allocate(Type javaType) => NewHandle(javaType == null ? null : RuntimeHelpers.GetUninitializedObject(javaType));

        static void Construct(IntPtr instance, string sig, JValue[] args)
        {
            var target = Target(instance);
            if (target == null || target is IJavaObject) return;   // a managed object's Java constructor has nothing to do
            var ctor = JavaMember(target.GetType(), "<init>", sig) ?? throw new Java.Lang.Throwable("java.lang.NoSuchMethodError: <init>" + sig);
            InvokeJavaSide(ctor, target, sig, args);
        }

        // ---- calls

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, null);
        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod) => (int)Call(jobject, jmethod, null);
        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => (bool)Call(jobject, jmethod, null);
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => (IntPtr)Call(jobject, jmethod, null);
        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => (IntPtr)Call(jobject, jmethod, parms);

        // The Java side's methods are not virtual, so a nonvirtual call runs the same member.
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call(jobject, jmethod, null);
        public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (int)Call(jobject, jmethod, null);
        public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (bool)Call(jobject, jmethod, null);
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => (IntPtr)Call(jobject, jmethod, null);
        public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (IntPtr)Call(jobject, jmethod, parms);

        /// <summary>A primitive result boxed, an object result as a handle (IntPtr), or null for V.</summary>
        static unsafe object Call(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            var m = Method(jmethod);
            var target = TargetOf(jobject);
            var args = Copy(parms, m.Signature);
            if (target is IJavaObject) return CallManagedMethod(jobject, m.Name, m.Signature, args);
            return InvokeJavaSide(m.Member, target, m.Signature, args);
        }

        /// <summary>
        /// The Java side calling a method that managed code implements: the managed peer of the
        /// handle (or the managed object it stands for) runs the method registered with that name
        /// and signature on its type, a base type or an interface: the static handler that the
        /// [Register] connector names ("GetXHandler", or "GetXHandler:Namespace.Type/Nested, Assembly")
        /// gives a delegate, called with (JNIEnv*, the handle, the arguments: object handles and
        /// primitives). Returns what the delegate returns (an object as a handle).
        /// </summary>
        public static object CallManagedMethod(IntPtr jobject, string name, string signature, params JValue[] args)
        {
            var managed = Peer(jobject) ?? Target(jobject) as Java.Lang.Object ?? throw new InvalidOperationException("no managed object for handle " + jobject);
            var handler = Handler(managed.GetType(), name, signature);
            var ps = Parameters(signature);
            var a = new object[ps.Count + 2];
            a[0] = env;
            a[1] = jobject;
            for (int i = 0; i < ps.Count; i++) a[i + 2] = Primitive(ps[i], args[i]) ?? args[i].l;
            return Unwrapped(() => handler.DynamicInvoke(a));
        }

        static Delegate Handler(Type type, string name, string signature)
        {
            lock (gate)
                if (handlers.TryGetValue((type, name, signature), out var known)) return known;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            RegisterAttribute reg = null;
            Type owner = null;
            foreach (var t in new[] { type }.Concat(Bases(type)).Concat(type.GetInterfaces()))
            {
                reg = t.GetMethods(flags).Select(m => m.GetCustomAttribute<RegisterAttribute>(false))
                    .FirstOrDefault(r => r != null && r.Name == name && r.Signature == signature && !string.IsNullOrEmpty(r.Connector));
                if (reg != null) { owner = t; break; }
            }
            if (reg == null) throw new Java.Lang.Throwable("java.lang.AbstractMethodError: " + type.FullName + " registers no " + name + signature);
            var parts = reg.Connector.Split(':', 2);
            var handlerType = parts.Length == 2 ? Type.GetType(parts[1].Trim().Replace('/', '+'), true) : owner;
            var getHandler = handlerType.GetMethod(parts[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                ?? throw new MissingMethodException(handlerType.FullName, parts[0]);
            var handler = (Delegate)Unwrapped(() => getHandler.Invoke(null, null));
            lock (gate) handlers[(type, name, signature)] = handler;
            return handler;
        }

        /// <summary>Runs a Java side member: arguments convert by the signature, an object result becomes a handle.</summary>
        static object InvokeJavaSide(MethodBase member, object target, string signature, JValue[] args)
        {
            var ps = Parameters(signature);
            var types = member.GetParameters();
            var a = new object[ps.Count];
            for (int i = 0; i < ps.Count; i++)
                a[i] = Primitive(ps[i], args[i]) ?? FromHandle(args[i].l, types[i].ParameterType);
            var result = Unwrapped(() => member.Invoke(member.IsStatic ? null : target, a));
            var ret = signature.Substring(signature.IndexOf(')') + 1);
            return ret[0] == 'L' || ret[0] == '[' ? ToHandle(result) : result;
        }

        static object Primitive(string descriptor, JValue v)
        {
            switch (descriptor[0])
            {
                case 'I': return v.i;
                case 'Z': return v.z;
                case 'F': return v.f;
                case 'J': return v.j;
                default: return null;
            }
        }

        /// <summary>An object argument for the Java side: the handle itself, a string, or the object it stands for.</summary>
        static object FromHandle(IntPtr handle, Type parameterType)
        {
            if (parameterType == typeof(IntPtr)) return handle;
            if (parameterType == typeof(string)) return Target(handle)?.ToString();
            return Target(handle);
        }

        /// <summary>An object the Java side returns: a new string reference, or the object's own handle.</summary>
        static IntPtr ToHandle(object value) => value is string s ? NewString(s) : HandleOf(value);

        static List<string> Parameters(string signature)
        {
            var ps = new List<string>();
            for (int i = 1; signature[i] != ')';)
            {
                int start = i;
                while (signature[i] == '[') i++;
                i = signature[i] == 'L' ? signature.IndexOf(';', i) + 1 : i + 1;
                ps.Add(signature.Substring(start, i - start));
            }
            return ps;
        }

        static unsafe JValue[] Copy(JValue* parms, string signature)
        {
            var a = new JValue[parms == null ? 0 : Parameters(signature).Count];
            for (int i = 0; i < a.Length; i++) a[i] = parms[i];
            return a;
        }

        static object Unwrapped(Func<object> call)
        {
            try { return call(); }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // ---- strings and objects

        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : NewReference(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero) return null;
            var s = Target(value)?.ToString();
            if (transfer == JniHandleOwnership.TransferLocalRef) DeleteLocalRef(value);
            else if (transfer == JniHandleOwnership.TransferGlobalRef) DeleteGlobalRef(value);
            return s;
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
    }
}
