// Stand-in for the Firebase SDK (app and analytics): dependencies are available; events are printed.
using System;
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus { Available }

	public class FirebaseApp
	{
		/// <summary>
		/// Always Available here, while Firebase checks the device for usable Google Play services
		/// on Android.
		/// </summary>
		public static DependencyStatus CheckDependencies() { return DependencyStatus.Available; }
		public static Task FixDependenciesAsync() { return Task.CompletedTask; }
	}
}

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string UserPropertySignUpMethod = "sign_up_method";
		public const string EventLogin = "login";
		public static void SetAnalyticsCollectionEnabled(bool enabled) { }
		public static void SetUserProperty(string name, string property) { }
		public static void SetUserId(string id) { }
		public static void LogEvent(string name) { UnityEngine.Debug.Log("Analytics event: " + name); }
	}
}
