// Stand-in for the Unity engine's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaRunnable): there is no
// phone here, so calls do nothing and answer empty values (a blank Java object, "" for a string, else the default).
// The one device value the scripts can't run without, Settings.Secure's android_id, is this machine's own stable id.
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		readonly string m_sClassName;

		internal AndroidJavaObject(string className) { m_sClassName = className; }

		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return Empty<T>(); }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (typeof(T) == typeof(string) && Array.IndexOf(args, "android_id") >= 0)
				return (T)(object)BitConverter.ToString(System.Security.Cryptography.SHA256.HashData(
					System.Text.Encoding.UTF8.GetBytes(Environment.MachineName)), 0, 8).Replace("-", "").ToLowerInvariant();
			return Empty<T>();
		}
		public T GetStatic<T>(string fieldName) { return Empty<T>(); }

		static T Empty<T>()
		{
			if (typeof(T) == typeof(string)) return (T)(object)"";
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object");
			return default(T);
		}

		public override string ToString() { return m_sClassName; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
