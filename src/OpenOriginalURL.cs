using UnityEngine;

public class OpenOriginalURL : MonoBehaviour
{
	/// <summary>
	/// Reversi Beginnerの　Myマーケットページを開く
	/// </summary>
	public void Open()
	{
		// The URL is read from ServerKeyGet on each call and is not cached here.
		Application.OpenURL(ServerKeyGet.ServerOriginalMarketURL);
	}
}
