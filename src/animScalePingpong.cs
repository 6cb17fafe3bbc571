using UnityEngine;

public class animScalePingpong : MonoBehaviour {
    public float whobble;
    public float speed = 2;

    // Update is called once per frame
    void Update () {
        // The ping-pong runs from 0 to 1, so the scale ranges from 0.2 to 0.7.
        whobble = (Mathf.PingPong(Time.time * speed, 1)) / 2+.2f;
        transform.localScale = new Vector3(whobble, whobble, whobble);
    }
}
