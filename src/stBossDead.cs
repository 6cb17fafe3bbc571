/*
 * On entering its state, spawns bossgibs at the animated object's position and rotation and then
 * destroys that object.
 */
using UnityEngine;

public class stBossDead : StateMachineBehaviour {


    public GameObject bossgibs;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Instantiate(bossgibs, animator.gameObject.transform.position, animator.gameObject.transform.rotation);
        Destroy(animator.gameObject);
    }
}
