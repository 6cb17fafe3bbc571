using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns scene fog on when this loads.
/// </summary>
public class MasterFogOn : MonoBehaviour
{
 
    // Start is called before the first frame update
    void Start()
    {
        RenderSettings.fog = true;
    }
}
