/*
 * On entering its state, aims the boss's child ArcReactor_Launcher at the player, sets
 * EnemyBossAi.fire1 and launches one ray; leaving the state clears fire1.
 */
using UnityEngine;
using UnityEngine.AI;
public class stBossTesla : StateMachineBehaviour
{

    public EnemyBossAi enemyBossAi;
    public ArcReactor_Launcher myArcLauncher;
    public GameObject firehole1;
    public GameObject target;
    public bool doOnce = true;


    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        target = GameObject.FindGameObjectWithTag("Player");
        // firehole1 is looked up only while unset, so later entries reuse the launcher found
        // first; aiming happens only on entry.
        if (!firehole1) firehole1 = animator.GetComponentInChildren<ArcReactor_Launcher>().gameObject;
        firehole1.transform.LookAt(target.transform.position);
        enemyBossAi = animator.gameObject.GetComponent<EnemyBossAi>();
        enemyBossAi.fire1 = true;
        myArcLauncher = firehole1.gameObject.GetComponent<ArcReactor_Launcher>();
        myArcLauncher.LaunchRay();

    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        enemyBossAi.fire1 = false;
    }

}
