/*
 * Fits a camera's viewport to a fixed width:height ratio by shrinking and centring its rect, so
 * bars fill the rest of the screen. The component runs in the editor as well as in play, and
 * recomputes on enable and on every inspector change through Reset. Reset falls back to a Camera
 * on the same GameObject and passes the instance width and height to the static Adjust. The other
 * static overloads accept a Camera or a GameObject and default to the 9:16 constants.
 */
using UnityEngine;

/// <summary>
/// カメラの解像度を指定する
/// </summary>
[ExecuteInEditMode]
public class AdjustAspect : MonoBehaviour
{
    /// <summary>
    /// Default ratio for the overloads that take no width and height; the instance fields below are
    /// used by Reset instead.
    /// </summary>
    public const float Width  = 9.0f;
    public const float Height = 16.0f;

    public Camera target;

    private Vector2 oldScreenSize;
    public float width = 9.0f;
    public float height = 16.0f;

    /// <summary>
    /// With ExecuteInEditMode, OnEnable and OnValidate both rerun Reset in the editor, so the
    /// viewport follows edits to width and height at once.
    /// </summary>
    void OnEnable()
    {
       Reset();
    }


    void OnValidate()
    {
       Reset();
    }

    void Update()
    {
    }

    public void Reset()
    {
        if (target == null)
        {
            target = gameObject.GetComponent<Camera>();
        }

        Adjust(target, width, height);
    }

    /// <summary>
    /// Both ratios are reduced to "short side over long side" (always at most 1) so a portrait and
    /// a landscape pair compare on one scale; the smaller value of the two is the more elongated
    /// shape.
    /// </summary>
    public static void Adjust(Camera camera, float width, float height)
    {
        if (camera == null)
        {
            Debug.Log("cameraが設定されていません。");

            return;
        }

        // z holds the target's short/long ratio; for 9:16 it is 9/16 = 0.5625.
        Vector3 aspect = Vector3.zero;

        if (width > height)
        {
            aspect.Set(width, height, height / width);//横5縦4 //4/5
        }
        else
        {
            aspect.Set(width, height, width / height);//横4縦5 //4/5
        }


        //縦横比（調整用）の変数を格納する変数（横5.0： 縦4.0： 比率1.25 ）
        Vector3 screen = Vector3.zero;

        // Same reduction for the physical screen; a 1080x2340 screen gives 1080/2340 ≈ 0.4615.
        if (Screen.width > Screen.height)
        {
            screen.Set(Screen.width, Screen.height, (float)Screen.height / (float)Screen.width);//横5縦4 //4/5
        }
        else
        {
            screen.Set(Screen.width, Screen.height, (float)Screen.width / (float)Screen.height);//横4縦5 //4/5
        }

        //調整した値を格納する変数
        Vector2 setAspect = Vector3.zero;


        //端末の解像度が比に対して長い場合	（横長端末の場合）
        if (aspect.z > screen.z)
        {
            // Screen more elongated than the target: the screen's long axis is cut. Example 9:16
            // on 1080x2340 (portrait) goes to the else branch: height = (1080/9)*16/2340 =
            // 1920/2340 ≈ 0.82, width 1, so bars sit top and bottom.
            if (screen.x > screen.y)//最初から横向きの比率ならそのまま数値を使う
            {
                setAspect.Set((screen.y / aspect.y) * aspect.x / screen.x, 1.0f);//横4縦5
            }
            else
            {
                setAspect.Set(1.0f, (screen.x / aspect.x) * aspect.y / screen.y);//横4縦5
            }

        }

        else if (aspect.x > aspect.y)
        {
            // Screen no more elongated than the target: the target's short axis is cut instead.
            // For a landscape target this keeps full width and reduces height.
            setAspect.Set(1.0f, (screen.x / aspect.x) * aspect.y / screen.y);//横4縦5
        }
        else if (aspect.x < aspect.y)
        {
            // Example 9:16 on 1536x2048: 0.5625 < 0.75, so width = (2048/16)*9/1536 = 1152/1536 =
            // 0.75, height 1, giving side bars.
            setAspect.Set((screen.y / aspect.y) * aspect.x / screen.x, 1.0f);//横4縦5

        }





        // Centres the reduced rect in normalised viewport space; a height of 0.82 gives y = (1 -
        // 0.82)/2 = 0.09.
        camera.rect = new Rect((1.0f - setAspect.x) / 2.0f, (1.0f - setAspect.y) / 2.0f, setAspect.x, setAspect.y);
    }

    /// <summary>
    /// Uses the 9:16 constants, not any instance's width and height.
    /// </summary>
    public static void Adjust(Camera camera)
    {
        if (camera == null)
        {
            Debug.Log("cameraが設定されていません。");

            return;
        }
        Adjust(camera , Width , Height);
    }

    /// <summary>
    /// Checks for a Camera here, then hands the GameObject to the four-argument GameObject
    /// overload, which looks the component up again before calling the Camera version.
    /// </summary>
    public static void Adjust(GameObject camera)
    {
        if (camera == null)
        {
            Debug.Log("cameraが設定されていません。");

            return;
        }

        Camera component = camera.GetComponent<Camera>();

        if (component == null)
        {
            Debug.Log("gameObjectにCameraのComponentが付いていません。");

            return;
        }

        Adjust(camera, Width, Height);
    }

    public static void Adjust(GameObject camera, float width, float height)
    {
        if (camera == null)
        {
            Debug.Log("cameraが設定されていません。");

            return;
        }

        Camera component = camera.GetComponent<Camera>();

        if (component == null)
        {
            Debug.Log("gameObjectにCameraのComponentが付いていません。");

            return;
        }

        Adjust(component, width, height);
    }
}
