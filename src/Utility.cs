/*
 * Static helpers around device and user data: most properties pass values straight through from
 * UserData, while the generate ID is stored in a text file under the save storage directory and
 * the device ID falls back through several sources.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using Cross;
using Cross.Android;
using Cross.WebService;

public static class Utility{
	private const string    DeviceIdKey    = "Utility.DeviceIdKey";									// デバイスアイディのプリファレンスキー

	private const string GenerateIdFile = "GenerateId.txt";
	private const string GenerateIdiOSKey = "GenerateId";
	private static string generateId = string.Empty;

	// 日本語環境かどうか
	public static bool    Japanese
	{
		get {
			// Compares the lowercased country code with jp, so JP and jp both count.
			return CountryCode.ToLower() == "jp";
		}
	}

	// 広告用アイディ
	public static string AdvertisingId{
		// Returns UserData.DeviceModel, the same value as DeviceModel.
		get{
			return UserData.DeviceModel;
		}
	}
		
	// ジェネレートアイディ
	public static string GenerateId
	{
		// Reads the whole file on every access and returns null if the file does not exist; the
		// read value is also stored in generateId.
		get
		{
			string path = SaveStorageDirectory + GenerateIdFile;
			if (File.Exists (path)) {
				using (StreamReader sr = new StreamReader (path)) {
					generateId = sr.ReadToEnd ();
					sr.Close ();
				}
				return generateId;
			}
			return null;
		}
		set
		{
			// Null is written as an empty file.
			if (value == null) {
				value = string.Empty;
			}

			string path = SaveStorageDirectory + GenerateIdFile;
			Debug.Log ("GenerateId Write : " + path);
			// ファイルがなかったら作る
			FileStream fs = FileCustom.Create (path);
			if (fs != null) {
				fs.Close ();
				// ファイルを渡して書き込み準備
				// 第2引数は追記モードにするかどうか。trueで追記
				using (StreamWriter sw = new StreamWriter (path, false)) {
					// 文字列を1文字ずつ書き込む
					for (int i = 0, iL = value.Length; i < iL; i++) {
						sw.Write (value [i]);
					}
					// ファイルを閉じる
					sw.Close ();
				}
			}
		}
	}

	// 端末ID などから引っ張ってくる端末ユニークID
	public static string DeviceId{
		// Tries UserData.DeviceId, then the MAC address, then the prefs value, returning the first
		// non-empty one or an empty string.
		get {
			string deviceID = string.Empty;

			deviceID = UserData.DeviceId;
			if ( !string.IsNullOrEmpty (deviceID) ) {
				return deviceID;
			}

			deviceID = UserData.MacAddress;
			if( !string.IsNullOrEmpty( deviceID ) ) {
				return deviceID;
			}


			deviceID = PlayerPrefs.GetString (DeviceIdKey, string.Empty);
			return deviceID;
		}
		set {
			PlayerPrefs.SetString (DeviceIdKey, value);
			PlayerPrefs.Save ();
		}
	}

	// デバイス機種情報（アンドロイド）
	public static string DeviceModel
	{
		get {return UserData.DeviceModel;}
	}

	// 端末ビルド時の国コード
	public static string CountryCode
	{
		get {return UserData.CountryCode;}
	}

	// 携帯電話が登録されている国の国コード
	public static string CountryCodeSim
	{
		get {return UserData.CountryCodeSim;}
	}

	// 国コード
	public static string CountryCodeSimOrLanguage
	{
		get {return UserData.CountryCodeSimOrLanguage;}
	}

	// バージョンコード（数値）
	public static int VersionCode
	{
		get {return UserData.VersionCode;}
	}

	// バージョンコード（文字列）
	public static string VersionName
	{
		get {return UserData.VersionName;}
	}
		
	/// <summary>
	/// セーブデータ保存先ディレクトリ
	/// </summary>
	/// <value>The save storage directory.</value>
	public static string SaveStorageDirectory
	{
		get {return UserData.SaveStorageDirectory;}
	}

	/// <summary>
	/// データベースフォルダのパス
	/// </summary>
	/// <param name="dbName">Db name.</param>
	public static string GetDatabasesDirectory(string dbName){
		return UserData.GetDatabasesDirectory (dbName);
	}
}
