// Stand-in for the Unity engine's Android bridge: calls on a Java object go to a C# object's method of
// the same name; the Unity activity is the Bluetooth activity stand-in.
using System;

namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			return 0;
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		private readonly object target;

		internal AndroidJavaObject(object target) { this.target = target; }

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)target.GetType().GetMethod(methodName).Invoke(target, args);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		private readonly string className;

		public AndroidJavaClass(string className) : base(null) { this.className = className; }

		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
			{
				return (T)(object)new AndroidJavaObject(BluetoothActivity.current);
			}
			throw new NotSupportedException(className + "." + fieldName);
		}
	}
}
