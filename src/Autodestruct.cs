/*
 * Destroys its own GameObject after lifetime seconds. When isRandom is set, Start first adds a
 * random extra of up to plussRandomVal.
 */
using UnityEngine;

public class Autodestruct : MonoBehaviour {


	public bool isRandom;
	public float lifetime = 5f;
	public float plussRandomVal = 3f;

	// Use this for initialization
	void Start () {

		if (isRandom)
		{
			lifetime += Random.Range(0, plussRandomVal);
		}

		Destroy(this.gameObject, lifetime); 
	
	}
}
