/*
 * Animator state behaviour that, on entering its state, sends the animated object's NavMeshAgent
 * to the fixed world point (-333, 7, 105).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class stBossBombRun : StateMachineBehaviour {


    public GameObject bullet;
    public Transform spawnpoint;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(new Vector3(-333,7,105));
    }




    /// <summary>
    /// Waits 4 s, then instantiates three bullets at spawnpoint 0.5 s apart.
    /// </summary>
    IEnumerator Attacka()
    {
        yield return new WaitForSeconds(4f);

        //SHOT 1
        Instantiate(bullet, spawnpoint.position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        Instantiate(bullet, spawnpoint.position, Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        Instantiate(bullet, spawnpoint.position, Quaternion.identity);

    }
}
