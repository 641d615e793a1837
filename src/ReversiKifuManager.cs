using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty MonoBehaviour with no behaviour.
/// </summary>
public class ReversiKifuManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
