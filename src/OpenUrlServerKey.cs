/*
 * Opens the ServerKeyGet title URL when Open is called, and skips a null or empty value.
 */
using UnityEngine;

public class OpenUrlServerKey : MonoBehaviour {
    public void Open() {
        if (!string.IsNullOrEmpty(ServerKeyGet.ServerTitleOpenUrl)) {
            Application.OpenURL(ServerKeyGet.ServerTitleOpenUrl);

        }
    }
}
