/*
 * Tracks health, copies it into the shared playerHealth.health every frame and shows it as GUI
 * text. At zero or below it detaches myHead as a physics body and destroys this object.
 */
using UnityEngine;
	
public class health : MonoBehaviour {
	
	public GUIText myGuiText;
	public int myHealth=10;
	public bool alive=true;
	public GameObject myHead;

	void Start () {
	// Integer division: a height of 1080 gives 540 - 56 = 484 pixels.
	float height=(Screen.height/2)- (Screen.height/19);
	if (myGuiText){
	myGuiText.pixelOffset = new Vector2(0.0f,height);
	}
}
	
	// Update is called once per frame
	void Update () {
	playerHealth.health = myHealth;
	if (myHealth<=0){
	alive=false;
	if (myHead){
	myHead.transform.parent=null;
	myHead.AddComponent<Rigidbody>();
	Destroy (gameObject);
	if (myGuiText) myGuiText.text = "Oh No! Press Space to return.";
		}
	} 
	if (myGuiText && alive==true){
	myGuiText.text = "Health: "+myHealth;
		}
	}
}
