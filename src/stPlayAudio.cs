/*
 * Plays noise once through the animated object's AudioSource each time the state is entered.
 */
using UnityEngine;

public class stPlayAudio : StateMachineBehaviour {


    public AudioClip noise;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.GetComponent<AudioSource>().PlayOneShot(noise);
    }
}
