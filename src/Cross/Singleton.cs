using UnityEngine;

namespace Cross
{
	/// <summary>
	/// Gives static access to the scene's one instance of T. Instance is set in Awake, or found in
	/// the scene when read before that.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<T>();
				}
				return instance;
			}
		}

		protected virtual void Awake()
		{
			if (instance == null)
			{
				instance = this as T;
			}
		}

		protected virtual void OnDestroy()
		{
			if (instance == this)
			{
				instance = null;
			}
		}
	}

	/// <summary>
	/// A Singleton kept across scenes: the first instance lives on, and a later one (a scene loaded
	/// again) destroys itself.
	/// </summary>
	public class SingletonDontDestroy<T> : Singleton<T> where T : MonoBehaviour
	{
		protected override void Awake()
		{
			if (Instance != this)
			{
				Destroy(gameObject);
				return;
			}
			DontDestroyOnLoad(gameObject);
		}
	}
}
