using UnityEngine;

/// <summary>
/// Pulses intensity between 0 and 6, one cycle about every 3.14 seconds.
/// </summary>
public class lightFlashAnim : MonoBehaviour
{
    public Light myLight;
    public float intens;

    // Start is called before the first frame update
    void Start()
    {
        myLight = GetComponent<Light>();
    }

    // Update is called once per frame
    void Update()
    {
        myLight.intensity = (Mathf.Sin(Time.time * 2) + 1) * 3;
    }
}
