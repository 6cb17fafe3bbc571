using UnityEngine;

/// <summary>
/// Holds start, end and step; Update does nothing.
/// </summary>
public class ProdLineWalker : MonoBehaviour {


	public Transform start;
	public Transform end;
	public float step = 3f;
	
	// Update is called once per frame
	void Update () {
	}
}
