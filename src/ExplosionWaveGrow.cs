using UnityEngine;

public class ExplosionWaveGrow : MonoBehaviour {


	public float lifetime = 0.2f;
	public float growth = 4f;
	public Vector3 newSize = new Vector3(4f, 4f, 4f);
	
	// Use this for initialization
	void Start () {
		Destroy(this.gameObject, lifetime);
	}
	
	// Update is called once per frame
	void Update () {
		// Grows by newSize times 6 each second, about 24 units per axis with the defaults, over
		// its 0.2 s life.
		transform.localScale += newSize * Time.deltaTime * 6;
	
	}
}
