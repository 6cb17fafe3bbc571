/*
 * Highlights one weapon icon chosen with the mouse wheel. Scrolling up or down moves indexer by
 * one and wraps at either end. ChangeColor then gives the selected slot its active sprite and
 * every other slot its inactive sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MousewheelMenu : MonoBehaviour
{   
    public int indexer;
    public int gunAmmount;
    public Image[] inactiveGuns;
    public Sprite[] activeSprite;
    public Sprite[] inactiveSprite;
    public Color activeColor;
    public Color inactiveColor;
    void Start()
    {
        // gunAmmount is the highest valid index, not a count: with four icons it is 3, so indexer
        // cycles from 0 to 3.
        gunAmmount = inactiveGuns.Length-1;
        ChangeColor();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("Mouse ScrollWheel") > 0f ) 
        {
            if (indexer < gunAmmount)
            {
                indexer++;
                
            }
            else
            {
                indexer = 0;
                
            }
            ChangeColor();
        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0f ) // backwards 
        {
            if (indexer>0)
            {
                indexer--;
            }
            else
            {
                indexer = gunAmmount;
            }
            ChangeColor();
        }
    }
    /// <summary>
    /// activeSprite and inactiveSprite must be at least as long as inactiveGuns; empty slots in
    /// inactiveGuns are skipped.
    /// </summary>
    void ChangeColor()
    {
        for (int i = 0; i < inactiveGuns.Length; i++)
        {
            if (inactiveGuns[i])
            {
                if (i != indexer)
                {
                    inactiveGuns[i].sprite = inactiveSprite[i];
                }
                else
                {
                    inactiveGuns[indexer].sprite = activeSprite[indexer];
                }
            }
            
        }
    }
}
