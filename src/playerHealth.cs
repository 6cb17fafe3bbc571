/*
 * Holds one static health value that other components read and write.
 */
using UnityEngine;
	
public class playerHealth : MonoBehaviour {
	public static int health=5;
}
