using UnityEngine;

namespace Cross.Android
{
	/// <summary>
	/// The base of a bridge to a Java class of the phone, called through its static methods.
	/// </summary>
	public abstract class AndroidBase<T> : Singleton<T> where T : AndroidBase<T>
	{
		private static AndroidJavaClass javaClass;

		/// <summary>The Java class to call.</summary>
		protected abstract string ClassName { get; }

		/// <summary>When set, the bridge calls nothing.</summary>
		public static bool Skip { get; set; }

		/// <summary>Whether the Java class could be reached.</summary>
		protected static bool ExistAndroidJavaObject
		{
			get
			{
				if (javaClass == null && Instance != null)
				{
					try
					{
						javaClass = new AndroidJavaClass(Instance.ClassName);
					}
					catch (System.Exception e)
					{
						Debug.Log(typeof(T).Name + " : " + e.Message);
					}
				}
				return javaClass != null;
			}
		}

		protected static void CallStatic(string methodName, params object[] args)
		{
			if (ExistAndroidJavaObject)
			{
				javaClass.CallStatic(methodName, args);
			}
		}
	}
}
