// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass). There is no Java VM here
// (the host is no Android device), so creating one throws, as off Android; the game never does.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new PlatformNotSupportedException("AndroidJavaObject needs an Android device: " + className);
        }

        public void Call(string methodName, params object[] args) { throw new PlatformNotSupportedException(); }
        public T Call<T>(string methodName, params object[] args) { throw new PlatformNotSupportedException(); }
        public T CallStatic<T>(string methodName, params object[] args) { throw new PlatformNotSupportedException(); }
        public T GetStatic<T>(string fieldName) { throw new PlatformNotSupportedException(); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
