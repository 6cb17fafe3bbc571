using UnityEngine;

/// <summary>
/// Only stores a counter.
/// </summary>
public class PlayerStatus : MonoBehaviour
{
    public int balls = 12;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
}
