using UnityEngine;

/// <summary>
/// Each Activate alternates this object's active state, starting with hide when toggle is true.
/// </summary>
public class receiverLight : MonoBehaviour
{
	public bool toggle = true;
	// Start is called before the first frame update
	void Start()
	{

	}

	public void Activate() {
		// Once inactive, this object runs no Update, but Activate can still be called from
		// outside.
		gameObject.SetActive (!toggle); 
		toggle = !toggle;
	}
}
