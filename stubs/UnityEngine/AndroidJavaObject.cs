// Stand-in for the game engine's bridge to Android's Java classes (UnityEngine.AndroidJavaObject):
// it makes the stand-in class of the Java name it is given, from this folder, and calls its
// methods by name.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object instance;

        public AndroidJavaObject(string className, params object[] args)
        {
            instance = Activator.CreateInstance(typeof(AndroidJavaObject).Assembly.GetType(className, true), args);
        }

        public void Call(string methodName, params object[] args) => Invoke(methodName, args);

        public T Call<T>(string methodName, params object[] args) => (T)Invoke(methodName, args);

        object Invoke(string methodName, object[] args) => instance.GetType().GetMethod(methodName).Invoke(instance, args);
    }
}
