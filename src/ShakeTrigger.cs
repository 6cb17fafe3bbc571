/*
 * Starts a shake with fixed arguments on this object's Shake component each time Fire1 is pressed.
 */
using UnityEngine;


public class ShakeTrigger : MonoBehaviour
{
    public Shake myShaker;
    public float shakePow = 1;
    public float shakeDurr = 1;
    void Start()
    {
        myShaker = GetComponent<Shake>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            myShaker.StartShake(0.5f,0.05f, 1f,false);
        }
    }
}
