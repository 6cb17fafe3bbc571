using UnityEngine;

public class BossExitDoor : MonoBehaviour {
    public GameObject theBoss;
    public GameObject sparkles;
	
	// Update is called once per frame
	void Update () {
        if (!theBoss)
        {
            // Once the boss object is destroyed, sparkles appear and the door is removed three
            // seconds later.
            sparkles.SetActive(true);
            Destroy(gameObject,3f);
        }
   
	}
}
