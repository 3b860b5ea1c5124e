// Stand-in for the Unity engine's bridge to Java (AndroidJavaObject, AndroidJavaClass). There is
// no Java here: a Java class name is served by the C# class of the same full name (the Java-side
// stand-ins in stubs/Android, compiled into this assembly), or by a class a test registers under
// that name. An unknown class throws AndroidJavaException, as on a device without it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        static readonly Dictionary<string, Type> sRegistered = new Dictionary<string, Type>();
        readonly Type mClass;

        public AndroidJavaObject(string className, params object[] args)
        {
            mClass = Lookup(className);
        }

        /// <summary>A Java object handed out by a stand-in, such as the current activity.</summary>
        internal AndroidJavaObject(Type javaClass)
        {
            mClass = javaClass;
        }

        /// <summary>Serves javaClassName with the static members of type until the next Player.Start.</summary>
        public static void Register(string javaClassName, Type type) => sRegistered[javaClassName] = type;

        /// <summary>A new player forgets the registrations and the Java side's state.</summary>
        internal static void Reset()
        {
            sRegistered.Clear();
            com.dd.DDNorriNiaIAP.Reset();
            com.dd.DDNorriNiaAD.Reset();
            com.dd.DDHXUtil.Reset();
            com.baidu.mobstat.StatService.Reset();
        }

        static Type Lookup(string className)
        {
            if (sRegistered.TryGetValue(className, out Type t))
            {
                return t;
            }
            return typeof(AndroidJavaObject).Assembly.GetType(className)
                ?? throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args) => (T)Invoke(methodName, args);

        public T GetStatic<T>(string fieldName)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
            FieldInfo f = mClass.GetField(fieldName, flags);
            if (f != null)
            {
                return (T)f.GetValue(null);
            }
            PropertyInfo p = mClass.GetProperty(fieldName, flags)
                ?? throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
            return (T)p.GetValue(null);
        }

        object Invoke(string methodName, object[] args)
        {
            args = args ?? new object[] { null };
            foreach (MethodInfo m in mClass.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (m.Name == methodName && m.GetParameters().Length == args.Length)
                {
                    try
                    {
                        return m.Invoke(null, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        throw e.InnerException;
                    }
                }
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: " + mClass.FullName + "." + methodName);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
