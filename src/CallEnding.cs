using UnityEngine;

public class CallEnding : MonoBehaviour {

    public GameObject target;


    void OnDestroy()
    {
        // Each destroyed instance lowers the BossEnde counter by one. The target must carry a
        // BossEnde.
        target.GetComponent<BossEnde>().counter--;
    }
}
