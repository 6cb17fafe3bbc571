using UnityEngine;

public class CallEnding : MonoBehaviour {

    public GameObject target;


    void OnDestroy()
    {
        // Each destroyed instance lowers the BossEnde counter by one while the target still
        // exists. The target must carry a BossEnde.
        if (target) target.GetComponent<BossEnde>().counter--;
    }
}
