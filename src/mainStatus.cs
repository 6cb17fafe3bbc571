/*
 * Holds the health value that damage scripts and derived objects subtract from.
 */
using UnityEngine;

public class MainStatus : MonoBehaviour {
    public float health = 100;
	
}
