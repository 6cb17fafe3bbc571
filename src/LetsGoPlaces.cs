/*
 * A debug teleport. On start it copies the positions of the first five spawnpoints, and F4 through
 * F8 move the Player-tagged object to the matching saved point.
 */
using UnityEngine;

public class LetsGoPlaces : MonoBehaviour
{

    public GameObject myPlayer;

    public Transform[] spawnpoints;

    public Vector3 savedpoint0;
    public Vector3 savedpoint1;
    public Vector3 savedpoint2;
    public Vector3 savedpoint3;
    public Vector3 savedpoint4;

    void Start()
    {
        myPlayer = GameObject.FindGameObjectWithTag("Player");
        // This needs at least five spawnpoints. The positions are copied once, so moving a
        // spawnpoint afterwards does not change its saved point.
        savedpoint0 = spawnpoints[0].position; savedpoint1 = spawnpoints[1].position; savedpoint2 = spawnpoints[2].position; savedpoint3 = spawnpoints[3].position; savedpoint4 = spawnpoints[4].position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F4)) { myPlayer.transform.position = savedpoint0; }
        if (Input.GetKeyDown(KeyCode.F5)) { myPlayer.transform.position = savedpoint1; }
        if (Input.GetKeyDown(KeyCode.F6)) { myPlayer.transform.position = savedpoint2; }
        if (Input.GetKeyDown(KeyCode.F7)) { myPlayer.transform.position = savedpoint3; }
        if (Input.GetKeyDown(KeyCode.F8)) { myPlayer.transform.position = savedpoint4; }
    }
}
