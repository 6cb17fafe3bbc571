using UnityEngine;

public class materialLerp : MonoBehaviour
{
    public Material material1;
    public Material material2;
    public Renderer rend;
    public float duration = 1;

    // Use this for initialization
    void Start()
    {
        rend = GetComponent<Renderer>();

        rend.material = material1;

    }

    // Update is called once per frame
    void Update()
    {


        // Normalised to 0 to 1, so the blend takes duration seconds each way.
        float amplitude = Mathf.PingPong(Time.time, duration) / duration;

        // rend.material is the per-renderer instance, so material1 and material2 themselves are
        // not modified.
        rend.material.Lerp(material1, material2, amplitude);
       
        
    }
}
