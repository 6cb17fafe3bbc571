/*
 * Shows a random sprite from the list every letterPause seconds, the first after 2 seconds. If a
 * fade object is set, it is spawned with each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageSlideshow : MonoBehaviour
{
  public Sprite[] backgrounds;
  public float letterPause =2;

    public bool ready;
      public GameObject myFade;

    void Start()
    {
      InvokeRepeating("FlipImage", 2, letterPause);
    }

    public void FlipImage()

    {
     // The integer Range excludes the top value, so any index it returns is valid, but the list
     // must not be empty. The same image may come up twice in a row.
     GetComponent<Image>().sprite  = backgrounds[Random.Range(0,backgrounds.Length)];
      if(myFade){
          Instantiate(myFade,transform.position,transform.rotation);
      }
    }



}
