using UnityEngine;

/// <summary>
/// Turns this object's Light on or off each time the trigger flag is set, starting with the value
/// of toggle.
/// </summary>
public class TriggerLight : TriggerStarter
{
	public bool toggle;

	void Update()
	{
		if (trigger)
		{
			Activate();
			trigger = false;
		}
	}

	public void Activate()
	{
		gameObject.GetComponent<Light>().enabled = toggle;
		toggle = !toggle;
	}
}
