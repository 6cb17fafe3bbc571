using UnityEngine;

/// <summary>
/// Heals the player up to 100 on touch and counts itself in the pickup totals.
/// </summary>
public class HealthPickupRedux : MonoBehaviour {
	
	public GameObject sparks;
	public int healing=25;//Heal amount when picking this up.
	private float playerHealth;
	public string info="Health +25";

	void Start(){
		// Counted in Start, after GameManager's Awake has reset the totals.
		GameManager.addpickups++;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Player"){
			playerHealth=other.gameObject.GetComponent<MainStatus>().health;
			// At 100 or more the pickup is left in place for later.
			if(playerHealth<100){
				playerHealth+=healing;
				// Example: 90 plus 25 is clamped to 100.
				if(playerHealth>100){
					playerHealth = 100;
				}
				other.gameObject.GetComponent<MainStatus>().health=playerHealth;
				if(sparks){
					Instantiate (sparks, transform.position, transform.rotation);
				}
				GameManager.infoline = info;
				GameManager.pickups++;
				GameManager.score++;
				Destroy(gameObject);
			}
		}
	}
}
