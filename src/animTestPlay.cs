using UnityEngine;

public class AnimTestPlay : MonoBehaviour {

    public float animspeed = 1;
    // Use this for initialization
    void Start () {
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        // This speed is overwritten on the next Update by the input-driven value.
        GetComponent<Animation>()["walk"].speed = 2;
        GetComponent<Animation>().Play("walk");
    }
	
	// Update is called once per frame
	void Update () {
        // The Vertical axis runs from -1 to 1, giving a speed of -2 to 2; negative values play the
        // walk backwards.
        animspeed = Input.GetAxis("Vertical") * 2;
        GetComponent<Animation>()["walk"].speed = animspeed ;
	}
}
