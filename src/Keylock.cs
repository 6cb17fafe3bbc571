/*
 * A lock that the player uses with Fire1, interact or a click from within 3 units. If the shared
 * ManagerAmmoRedux.key1 flag is set, it activates targetToActivate's SimpleDoor, lights
 * Greenlinght and is then used up; otherwise it plays the locked sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Keylock : MonoBehaviour
{
    public Text infoHolder;
    public string info = "You see a Lock, get a Key.";

    public GameObject targetToActivate;
    public AudioClip sndUnlock;
    public AudioClip sndLocked;
    AudioSource audio;
    /// <summary>
    /// once turns false after the first unlock, so every later try plays only sndLocked, even while
    /// the key is held.
    /// </summary>
    public bool once = true;
    public bool breakKey;

    public GameObject Player;
    public GameObject Greenlinght;

    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("interact"))
        {
            JustDoIt();
        }
    }

    void OnMouseDown()
    {
        // A left click is also Fire1, which Update has already handled this frame.
        if (!Input.GetButtonDown("Fire1")) JustDoIt();
    }

    void JustDoIt()
    {
        // Player is looked up by tag in Start. A press anywhere reaches this method, so this
        // distance check alone decides whether it has an effect.
        float dist = Vector3.Distance(Player.transform.position, transform.position);

        if (dist < 3)
        {
            if (ManagerAmmoRedux.key1 && once)
            {
                audio.PlayOneShot(sndUnlock);
                // This call uses a SimpleDoor reference, so SimpleDoor's own Activate runs at once
                // rather than the trigger flag being flipped.
                SimpleDoor simpleDoor = targetToActivate.GetComponent<SimpleDoor>();
                simpleDoor.Activate();
                if (Greenlinght)
                {
                    Greenlinght.SetActive(true);
                }
                once = false;
            }
            else
            {
                audio.PlayOneShot(sndLocked);
            }
        }
    }
}// class
