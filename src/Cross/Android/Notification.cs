/*
 * Schedules and cancels local notifications by calling static methods on a Java class by name.
 * Each public method names one Java method and hands its arguments to Call, which passes them on
 * in the given order. Parameter gathers the same five values that SetNotificationSchedule takes.
 */
using UnityEngine;

namespace Cross.Android
{
	/// <summary>
	/// Local notifications, scheduled through the phone's notification class.
	/// </summary>
	public static class Notification
	{
		private const string ClassName = "com.obveza.notification.Notification";

		public class Parameter
		{
			public int id;
			public string ticker;
			public string title;
			public string text;
			public long time;

			public Parameter(int id, string ticker, string title, string text, long time)
			{
				this.id = id;
				this.ticker = ticker;
				this.title = title;
				this.text = text;
				this.time = time;
			}
		}

		/// <summary>Shows the notification after delay milliseconds, replacing one of the same id.</summary>
		public static void SetNotificationSchedule(int id, string ticker, string title, string text, long delay)
		{
			Call("setNotificationSchedule", id, ticker, title, text, delay);
		}

		public static void CancelNotificationSchedule(int id)
		{
			Call("cancelNotificationSchedule", id);
		}

		public static void CancelNotificationAll()
		{
			Call("cancelNotificationAll");
		}

		/// <summary>
		/// Opens the Java class anew for each call and disposes it when the using block ends.
		/// Arguments are passed in the order given.
		/// </summary>
		private static void Call(string method, params object[] args)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass(ClassName))
			{
				jc.CallStatic(method, args);
			}
		}
	}
}
