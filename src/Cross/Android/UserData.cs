using System.IO;
using UnityEngine;

namespace Cross.Android
{
	/// <summary>
	/// What the device tells of itself: its ids, model, country, the app's version and the
	/// folders it saves to.
	/// </summary>
	public static class UserData
	{
		public static string DeviceId
		{
			get { return SystemInfo.deviceUniqueIdentifier; }
		}

		/// <summary>Not readable on current devices: always empty.</summary>
		public static string MacAddress
		{
			get { return string.Empty; }
		}

		public static string DeviceModel
		{
			get { return SystemInfo.deviceModel; }
		}

		/// <summary>The country the device was set up for, from its language.</summary>
		public static string CountryCode
		{
			get { return Application.systemLanguage == SystemLanguage.Japanese ? "JP" : "US"; }
		}

		/// <summary>There is no SIM: the device's own country.</summary>
		public static string CountryCodeSim
		{
			get { return CountryCode; }
		}

		public static string CountryCodeSimOrLanguage
		{
			get { return string.IsNullOrEmpty(CountryCodeSim) ? CountryCode : CountryCodeSim; }
		}

		/// <summary>The major number of the version name.</summary>
		public static int VersionCode
		{
			get { return int.Parse(VersionName.Split('.')[0]); }
		}

		public static string VersionName
		{
			get { return Application.version; }
		}

		/// <summary>The save folder, ending with a separator.</summary>
		public static string SaveStorageDirectory
		{
			get { return Application.persistentDataPath + Path.DirectorySeparatorChar; }
		}

		public static string GetDatabasesDirectory(string dbName)
		{
			return Path.Combine(Application.persistentDataPath, "databases", dbName);
		}
	}
}
