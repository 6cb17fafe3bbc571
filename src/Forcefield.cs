using UnityEngine;

/// <summary>
/// Turns off rendering and collision when triggered; nothing here turns it back on.
/// </summary>
public class Forcefield : TriggerStarter
{
	public bool toggle;
	public Renderer rend;
	public Collider coll;
	
	// Start is called before the first frame update
	void Start()
	{
		rend = GetComponent<Renderer>();
		coll = GetComponent<Collider>();
	}

	// Update is called once per frame
	void Update()
	{
		if (trigger)
		{
			rend.enabled = false;
			coll.enabled = false;
			trigger = !trigger;
		}
	}

}// class
