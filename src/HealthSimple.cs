/*
 * Copies MainStatus health each frame and draws it in a box at the screen's top-left.
 */
using UnityEngine;

public class HealthSimple : MonoBehaviour
{
	public float myHealth;
	public bool alive = true;
	
	void Update()
	{
		myHealth = GetComponent<MainStatus>().health;
	}
	
	void OnGUI()
	{
		GUI.Box(new Rect(10,10,100,30),"Health: " + myHealth);
	}
}
