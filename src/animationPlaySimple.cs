/*
 * Plays the myAnim1 clip at speed on start, then replays it every myRange seconds after a 3-second
 * delay.
 */
using UnityEngine;

public class animationPlaySimple : MonoBehaviour {

    public Animation animator;
    public float speed = 1;
    public string myAnim1 = "idle";
    public float myRange = 5;


    // Use this for initialization
    void Start () {
        animator = GetComponent<Animation>();

        animator[myAnim1].speed = speed;
        animator.Play(myAnim1);
        myRange = Random.Range(15, 30);
        // InvokeRepeating reads myRange only here, so the values later drawn in PlaySomeSound
        // don't change the period.
        InvokeRepeating("PlaySomeSound", 3, myRange);
    }

    void PlaySomeSound () {
        myRange = Random.Range(15, 30);
        animator.Play(myAnim1);
    }
}
