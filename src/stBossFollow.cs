/*
 * Chase state: on entry it caches the agent and player, sets "attaknr" to a random integer from 1
 * to 6, resumes the agent and sets timer to 2 or 3 seconds, since integer Random.Range excludes
 * its upper bound. Each update steers toward the player and counts the timer down. Exiting stops
 * the agent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class stBossFollow : StateMachineBehaviour
{
    public NavMeshAgent agent;
    public GameObject target;
    public int myDice;
    public bool cotest;
    public float timer=5f;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        agent = animator.gameObject.GetComponent<NavMeshAgent>();
        target = GameObject.FindGameObjectWithTag("Player");
        animator.SetFloat("attaknr", Random.Range(1,7));
        agent.isStopped = false;
        timer = Random.Range(2, 4);
        
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        agent.SetDestination(target.transform.position);
        timer -= Time.deltaTime;
        // Once the timer reaches zero, goAttack is set again every frame until the state exits.
        if (timer <= 0)
        {
            animator.SetTrigger("goAttack");
        }

    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        agent.isStopped = true;
    }

    IEnumerator Attacka()
    {
        yield return new WaitForSeconds(1f);
        cotest = true;
    }
}
