/*
 * Snaps myDoor to newPosition while an object tagged Player is inside this trigger, and back to
 * this object's own position once it leaves. The door position is rewritten every frame.
 */
using UnityEngine;

public class DoorAuto : MonoBehaviour {

    public GameObject myDoor;
    public bool isOpen;
    public Transform newPosition;
    public AudioClip opening;
    public AudioClip closing;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // There is no interpolation, so the door jumps instantly between the two positions.
        if (isOpen) {
            myDoor.transform.position = newPosition.position;
        } else {
            myDoor.transform.position = transform.position;
        }
	}

    void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "Player") {
            isOpen = true;
        }
    }
    void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "Player") {
            isOpen = false;
        }
    }
}
