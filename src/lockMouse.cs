using UnityEngine;

/// <summary>
/// Locks the cursor once at start when locked is true.
/// </summary>
public class lockMouse : MonoBehaviour
{
    public bool locked = true;

    // Start is called before the first frame update
    void Start()
    {
        Screen.lockCursor = locked;
    }
}
