/*
 * Pulses the lens flare brightness between 0 and 0.8, with each sweep taking 0.8 seconds.
 */
using UnityEngine;

public class flareAnimation : MonoBehaviour {
    public LensFlare lf;

    void Update () {
        lf.brightness = Mathf.PingPong(Time.time * 1f, .8f);
    }
}
