/*
 * Scrolls the renderer's main texture horizontally, either smoothly over time or in quarter-width
 * steps.
 */
using UnityEngine;

public class animatedTexture : MonoBehaviour {
    public Renderer rend;
    public float scrollSpeed = 0.5f;
    public int jumperSpeed = 2;
    public float offset;
    public float holder;
    public bool jumpAnim = true;

    // Use this for initialization
    void Start () {
		rend = GetComponent<Renderer>();
    }
	
	// Update is called once per frame
	void Update () {
        if (jumpAnim) {
            holder += Time.deltaTime * jumperSpeed;
            // Rounding holder makes offset a whole number, so offset/4 steps by 0.25; at
            // jumperSpeed 2 it advances about twice a second.
            offset = Mathf.RoundToInt(holder);
            rend.material.mainTextureOffset = new Vector2(offset/4, 0);
        } else {
            offset = Time.time * scrollSpeed;
            rend.material.mainTextureOffset = new Vector2(offset, 0);
        }
    }
}
