/*
 * Shows the shared playerHealth.health as HUD text and shifts this renderer's texture offset by
 * health divided by ten on Y, e.g. health 5 gives 0.5.
 */
using UnityEngine;
	
public class healthbar : playerHealth  {
	public float myset;
	public GUIText myhud;
	public int myHeight;
	public int myOffset;
	
	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.1f, 0.5f);
		myHeight=(Screen.height/2)-(Screen.height/19);
		if (myhud){
			myhud.pixelOffset = new Vector2(0.0f,myHeight);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (myhud){
			myhud.text = "Health: " +playerHealth.health;
		}


		myset=playerHealth.health;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.1f,myset/10);
		
	}
}
