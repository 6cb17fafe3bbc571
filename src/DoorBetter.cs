/*
 * Moves a door between its starting position and target through a four-state machine advanced in
 * Update. The trigger callbacks keep playerNear current, and a click or Space press while near
 * toggles on. That starts opening from closed or closing from open. progress runs between 0 and 1
 * at speed per second and places the door by lerping between the positions cached in Start. With
 * autoclose, an open door turns on off after myTimer runs out.
 */
using UnityEngine;

public class DoorBetter : MonoBehaviour {
    public GameObject doorObject;
    public Transform target;
    Vector3 posStart;
    Vector3 posEnd;
    float progress;
    public float speed = .6f;
    public float myTimer = 3;
    public enum doorStates { closed, opening, open, closing }
    public doorStates currentState;
    public bool autoclose;
    public bool buttonmode;
    bool on;
    bool playerNear;
    public Material matOn;
    Material matOff;
    Renderer myRend;
    public AudioClip audMoving;
    public AudioClip audBump;
    AudioSource aud;

    // Use this for initialization
    void Start () {
        // Both ends are cached here, so moving target later does not change the path.
        posStart = doorObject.transform.position;
        posEnd = target.position;
        progress = 0;
        aud = doorObject.GetComponent<AudioSource>();
        if (buttonmode) {
            myRend = GetComponent<Renderer>();
            // The renderer is read only in buttonmode; matOff keeps the original material so it
            // can be restored when motion finishes.
            matOff = myRend.material;
        }
    }

    /// <summary>
    /// Notes the player in the trigger on the physics step; Update reads the click once per frame.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if(other.gameObject.tag == "Player") {
            playerNear = true;
        }
    }

    void OnTriggerExit(Collider other) {
        if(other.gameObject.tag == "Player") {
            playerNear = false;
        }
    }

    private void Update() {
        if (playerNear && (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))) {
            // A press mid-motion flips on, but the current movement still finishes, because only
            // the closed and open states read on.
            on = !on;
            if (buttonmode) {
                myRend.material = matOn;
            }
        }
        // The door is placed from last frame's progress before the switch updates it, so it trails
        // by one frame.
        doorObject.transform.position = Vector3.Lerp(posStart, posEnd, progress);
      
        switch (currentState) {
            case doorStates.closed:
                progress = 0;
                if (on) {
                    currentState = doorStates.opening;
                    aud.enabled = true;
                }
                break;
            case doorStates.opening:
                progress += Time.deltaTime * speed;
                // With the default speed 0.6, a full trip takes about 1 / 0.6 ≈ 1.67 seconds.
                if (progress >= 1) {
                    if (buttonmode) {
                        myRend.material = matOff;
                    }
                    GetComponent<AudioSource>().PlayOneShot(audBump);
                    // aud belongs to doorObject and is enabled only while moving; the bump plays
                    // on this object's own AudioSource.
                    aud.enabled = false;
                    currentState = doorStates.open;
                }
                break;
            case doorStates.open:
                progress = 1;
                if (autoclose && on) {
                    myTimer -= Time.deltaTime;
                    if (myTimer < 0) {
                        // The first countdown uses the inspector value, 3 by default; every later
                        // one uses 5.
                        myTimer = 5;
                        on = false;
                    }
                }
                if (!on) {
                    currentState = doorStates.closing;
                    aud.enabled = true;
                }
                break;
            case doorStates.closing:
                
                progress -= Time.deltaTime * speed;
                if (progress <= 0) {
                    if (buttonmode) {
                        myRend.material = matOff;
                    }
                    aud.enabled = false;
                    currentState = doorStates.closed;
                    GetComponent<AudioSource>().PlayOneShot(audBump);
                }
                break;
            default:
                break;
        }
    }
}
