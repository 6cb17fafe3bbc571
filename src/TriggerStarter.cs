using UnityEngine;

/// <summary>
/// A base class whose Activate flips trigger for subclasses to poll in Update, so two calls before
/// the next Update cancel each other out.
/// </summary>
public class TriggerStarter : MonoBehaviour
{
	public bool trigger;
	
	public void Activate()
	{
		trigger = !trigger;
	}
}
