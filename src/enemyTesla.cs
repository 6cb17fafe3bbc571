/*
 * Attacks the Player-tagged object whenever it comes within range. A coroutine spawns
 * teslaParticles, waits 1.3 seconds, then raycasts toward the player's current position.
 * attackready blocks new attacks while one is under way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyTesla : MonoBehaviour {
    public GameObject myPlayer;
    public float distance;
    public bool attackready = true;
    private AudioSource aud;
    public AudioClip audWoke;
    public int teslaDamage = 20;

    public ArcReactor_Launcher myArcLauncher;
    public GameObject teslaParticles;
    public int range = 10;
    // Use this for initialization
    void Start () {
        myPlayer = GameObject.FindGameObjectWithTag("Player");
        myArcLauncher = GetComponent<ArcReactor_Launcher>();
        aud = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {

        distance = Vector3.Distance(transform.position, myPlayer.transform.position);

        if (attackready && distance < range) {
            attackready = false;
            // attackready is cleared before the coroutine starts, so Update launches only one
            // attack at a time.
            StartCoroutine(AttackLasor());
        }
    }

    IEnumerator AttackLasor() {
        Instantiate(teslaParticles, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(1.3f);
        Vector3 relPlayerPos = myPlayer.transform.position - transform.position;

        RaycastHit hit;

        if (Physics.Raycast(transform.position, relPlayerPos, out hit)) {
            // The first collider the ray hits must be on myPlayer's own GameObject, so anything in
            // between blocks the attack. A hit applies damage, turns to face the player, fires the
            // arc, then waits 2 seconds before rearming.
            if (hit.collider.gameObject == myPlayer) {
                myPlayer.GetComponent<MainStatus>().health -= teslaDamage;
                gameObject.transform.LookAt(myPlayer.transform.position);

                myArcLauncher.LaunchRay();
                yield return new WaitForSeconds(2f);
                attackready = true;
            } else {

                attackready = true;
            }
        }

    }
}
