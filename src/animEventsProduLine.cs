/*
 * Receives animation events: the three EventSparks methods only print, and AnimSparksOn and
 * AnimSparksOff turn the sparkers entry at the given index on or off.
 */
using UnityEngine;

public class animEventsProduLine : MonoBehaviour
{
    public GameObject sparker1a;
    public GameObject sparker1b;
    public GameObject sparker2a;
    public GameObject sparker2b;
    public GameObject sparker3;
    
    public GameObject[] sparkers;//blueprint setzt mal alle array Objekte in die reihenfolge der animation

    private void EventSparks1()
    {
        print("sparking 1");
    }
    private void EventSparks2()
    {
        print("sparking 2");
    }

    private void EventSparks3()
    {
        print("sparking 3");
    }
    /// <summary>
    /// The index comes from the animation event and must be within the bounds of sparkers.
    /// </summary>
    void AnimSparksOn(int index)
    {
        sparkers[index].SetActive(true);
    }
    void AnimSparksOff(int index)
    {
        sparkers[index].SetActive(false);
    }

}
