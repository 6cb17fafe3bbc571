using UnityEngine;

public class lightStrobe : MonoBehaviour {
    public float duration = 1;
    public Light lt;
    // Use this for initialization
    void Start () {
        lt = GetComponent<Light>();
    }
	
	// Update is called once per frame
	void Update () {
        // One full cosine cycle per duration seconds; intensity runs from 0 to 1 and starts at
        // full.
        float phi = Time.time / duration * 2 * Mathf.PI;
        float amplitude = Mathf.Cos(phi) * .5f + .5f;

        lt.intensity = amplitude;

    }
}
