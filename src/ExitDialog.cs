/*
 * Sets up an exit dialog that can show one extra button linking to a URL from stored settings.
 * Start copies the settings saved in PlayerPrefs into the static fields and splits the titles,
 * English titles and URLs on '●'. It then picks one index at random and labels the button in the
 * current language. The URL button appears, and the two side buttons move outward and narrow to
 * make room, only when the flag is 1 and a non-empty title was chosen. UrlButtonOpen then opens
 * the chosen URL.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitDialog : MonoBehaviour
{
	[SerializeField]
	private Text buttonText;
	[SerializeField]
	private GameObject urlButton;
	[SerializeField]
	private Image leftButton;
	[SerializeField]
	private Image rightButton;
	
	private const float SideNormalPosition = 95f;
	private const float SideUsePosition = 134f;
	
	private const float SideNormalSize = 140f;
	private const float SideUseSize = 105f;
	
	private const string ServerUrlButtonUse2Save = "ServerUrlButtonUse2Save";
	private const string ServerButtonTitleString2Save = "ServerButtonTitleString2Save";
	private const string ServerButtonTitleStringEN2Save = "ServerButtonTitleStringEN2Save";
	private const string ServerButtonUrlString2Save = "ServerButtonUrlString2Save";

	/// <summary>
	/// These hold the entry picked in Start, while the properties ending in 2 read and write the
	/// saved source values, defaulting to 0 and empty.
	/// </summary>
	public static int ServerUrlButtonUse = 0;
	public static string ServerButtonTitleString = string.Empty;
	public static string ServerButtonTitleStringEN = string.Empty;
	public static string ServerButtonUrlString = string.Empty;
	
	public static int ServerUrlButtonUse2
	{
		get
		{
			return PlayerPrefs.GetInt(ServerUrlButtonUse2Save, 0);
		}
		set
		{
			PlayerPrefs.SetInt(ServerUrlButtonUse2Save, value);
		}
	}
	
	public static string ServerButtonTitleString2
	{
		get
		{
			return PlayerPrefs.GetString(ServerButtonTitleString2Save, string.Empty);
		}
		set
		{
			PlayerPrefs.SetString(ServerButtonTitleString2Save, value);
		}
	}
	
	public static string ServerButtonTitleStringEN2
	{
		get
		{
			return PlayerPrefs.GetString(ServerButtonTitleStringEN2Save, string.Empty);
		}
		set
		{
			PlayerPrefs.SetString(ServerButtonTitleStringEN2Save, value);
		}
	}
	
	public static string ServerButtonUrlString2
	{
		get
		{
			return PlayerPrefs.GetString(ServerButtonUrlString2Save, string.Empty);
		}
		set
		{
			PlayerPrefs.SetString(ServerButtonUrlString2Save, value);
		}
	}

	void Start ()
	{
		bool error = false;

		ServerUrlButtonUse = ServerUrlButtonUse2;
		// Starts as the whole stored string and is replaced by a single entry only when the three
		// lists have the same length.
		ServerButtonUrlString = ServerButtonUrlString2;

		char splitChar = '●';	
		string[] titleString = new string[0];
		string[] titleStringEN = new string[0];
		string[] urlString = new string[0];
		
		if (!string.IsNullOrEmpty(ServerButtonTitleString2))
		{
			titleString = ServerButtonTitleString2.Split(splitChar);
		}
		
		if (!string.IsNullOrEmpty(ServerButtonTitleStringEN2))
		{
			titleStringEN = ServerButtonTitleStringEN2.Split(splitChar);
		}
		
		if (!string.IsNullOrEmpty(ServerButtonUrlString2))
		{
			urlString = ServerButtonUrlString2.Split(splitChar);
		}
		
		// All three lists need the same count so that one index selects matching entries; empty
		// settings give three zero-length lists and pass this check.
		if (titleString.Length != titleStringEN.Length || titleString.Length != urlString.Length)
		{
			// エラーがあったときの処理
			error = true;
		}
		else
		{
			// For ints the upper bound is exclusive, so titles "A●B" give index 0 or 1; with zero
			// entries Unity returns 0 and the guard below skips the lookup.
			int resultInt = Random.Range(0, titleString.Length);
			
			if (titleString != null && titleString.Length > 0)
			{
				// The stored text holds a literal backslash-n, which becomes a real line break
				// here; URLs also lose both literal and real CR LF pairs.
				ServerButtonTitleString = titleString[resultInt].Replace("\\n", "\n");
				ServerButtonTitleStringEN = titleStringEN[resultInt].Replace("\\n", "\n");
				ServerButtonUrlString = urlString[resultInt].Replace("\\r\\n", string.Empty).Replace("\r\n", string.Empty).Replace("\\n", "\n");
			}
		}
		
		// An empty chosen title also counts as an error, which keeps the URL button hidden.
		if (string.IsNullOrEmpty(ServerButtonTitleString))
		{
			error = true;
		}

		if (MultipleLanguage.Language == 0)
		{
			buttonText.text = ServerButtonTitleString;
		}
		else
		{
			buttonText.text = ServerButtonTitleStringEN;
		}

		if (ServerUrlButtonUse == 1 && !error)
		{
			urlButton.gameObject.SetActive(true);
			
			// With the URL button in the middle, the side buttons sit at ±134 with width 105
			// instead of ±95 with width 140.
			leftButton.transform.localPosition = new Vector3(-SideUsePosition, leftButton.transform.localPosition.y, 0f);
			rightButton.transform.localPosition = new Vector3(SideUsePosition, rightButton.transform.localPosition.y, 0f);
			leftButton.rectTransform.sizeDelta = new Vector2(SideUseSize, leftButton.rectTransform.sizeDelta.y);
			rightButton.rectTransform.sizeDelta = new Vector2(SideUseSize, rightButton.rectTransform.sizeDelta.y);
		}
		else
		{
			urlButton.gameObject.SetActive(false);
			
			leftButton.transform.localPosition = new Vector3(-SideNormalPosition, leftButton.transform.localPosition.y, 0f);
			rightButton.transform.localPosition = new Vector3(SideNormalPosition, rightButton.transform.localPosition.y, 0f);
			leftButton.rectTransform.sizeDelta = new Vector2(SideNormalSize, leftButton.rectTransform.sizeDelta.y);
			rightButton.rectTransform.sizeDelta = new Vector2(SideNormalSize, rightButton.rectTransform.sizeDelta.y);
		}
	}
	
	public void UrlButtonOpen()
	{
		if (!string.IsNullOrEmpty(ServerButtonUrlString))
		{
			Application.OpenURL(ServerButtonUrlString);
		}
	}
}
