// Stand-in for the Unity engine: only the members the scripts call, run on plain .NET.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject;

        // No scenes here, so nothing is unloaded.
        public static void DontDestroyOnLoad(GameObject target)
        {
        }
    }

    public class GameObject
    {
        private static readonly List<GameObject> mObjects = new List<GameObject>();

        private readonly List<MonoBehaviour> mComponents = new List<MonoBehaviour>();

        public string name;

        /// <summary>
        /// Unlike Unity, where a new GameObject is named "New Game Object", this one's name stays
        /// null until it is set.
        /// </summary>
        public GameObject()
        {
            mObjects.Add(this);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            mComponents.Add(component);
            MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (awake != null)
            {
                awake.Invoke(component, null);
            }
            return component;
        }

        public static GameObject Find(string name)
        {
            return mObjects.Find(obj => obj.name == name);
        }

        // Calls the named method of each component, as a message from Java is delivered.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour component in mComponents)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A component without the method is skipped silently here, while Unity by default
                // logs an error when no receiver is found.
                if (method != null)
                {
                    method.Invoke(component, new object[] { value });
                }
            }
        }
    }

    public delegate void AndroidJavaRunnable();

    // Reaches the "Java" class of that full name: here the C# stand-in in stubs/, by reflection.
    public class AndroidJavaObject : IDisposable
    {
        protected readonly Type mType;
        protected readonly object mObject;

        public AndroidJavaObject(string className, params object[] args)
        {
            mType = FindClass(className);
            mObject = Activator.CreateInstance(mType, Unwrap(args));
        }

        protected AndroidJavaObject(Type type, object obj)
        {
            mType = type;
            mObject = obj;
        }

        protected static Type FindClass(string className)
        {
            return typeof(AndroidJavaObject).Assembly.GetType(className, true);
        }

        protected static object[] Unwrap(object[] args)
        {
            return Array.ConvertAll(args, arg => arg is AndroidJavaObject wrapped ? wrapped.mObject : arg);
        }

        protected object Invoke(BindingFlags flags, string name, object[] args)
        {
            return mType.InvokeMember(name, flags | BindingFlags.Public, null, mObject, Unwrap(args));
        }

        protected static T As<T>(object result)
        {
            if (result != null && typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(result.GetType(), result);
            }
            return (T)result;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(BindingFlags.Instance | BindingFlags.InvokeMethod, methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return As<T>(Invoke(BindingFlags.Instance | BindingFlags.InvokeMethod, methodName, args));
        }

        /// <summary>
        /// This is empty here, while in Unity Dispose releases the underlying Java reference.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(FindClass(className), null)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(BindingFlags.Static | BindingFlags.InvokeMethod, methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return As<T>(Invoke(BindingFlags.Static | BindingFlags.GetField, fieldName, new object[0]));
        }
    }
}
