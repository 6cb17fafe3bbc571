/*
 * Holds flags for collected keys and guns, plus references to four gun objects; the pickups set
 * the flags directly on this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerInventory : MonoBehaviour
{
	public bool key1;
	public bool key2;
	public bool key3;
	public bool gun1;
	public bool gun2;
	public bool gun3;
	public bool gun4;

	
	public GameObject gunM1;
	public GameObject gunM2;
	public GameObject gunM3;
	public GameObject gunM4;

	void Update()
	{
		if(Input.GetKey(KeyCode.Alpha1))
		{
			
		}
	}
}
