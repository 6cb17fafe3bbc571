/*
 * Keeps one info text line on screen through a static singleton. Awake claims
 * TextInfoHolderSingleton or destroys a duplicate's object. Start caches the Text and AudioSource
 * and writes the opening line. DisplayNewText replaces the text and plays audInfo when one is set.
 */
using UnityEngine.UI;
using UnityEngine;

public class TextInfoHolder : MonoBehaviour
{

    public GameObject myHolderObject;
    public Text infoHolder;
    public static TextInfoHolder TextInfoHolderSingleton = null;
    public AudioClip audInfo;
    public AudioSource audPlayer;

    public float timeHolder = 2f;
    public float timeNow = 2f;
    public bool makeDo=true;


    void Awake()
    {
        
        // The first instance to wake becomes the shared one; any later copy removes its whole
        // GameObject.
        if(TextInfoHolderSingleton == null)
        {
            TextInfoHolderSingleton = this;
            
        }
        else if(TextInfoHolderSingleton != this)
        {
            Destroy(this.gameObject);
        }

    }
    void Start()
    {
        myHolderObject = this.gameObject;
        audPlayer = this.gameObject.GetComponent<AudioSource>();
        timeNow = timeHolder;
        infoHolder = myHolderObject.GetComponent<Text>();
        infoHolder.text = "So this is the start of the game";
    }

    // Update is called once per frame
    
    void Update()
    {
       

        // makeDo is true by default and after each DisplayNewText call, and while it is true the T
        // key is ignored.
        if (makeDo)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.T))
        {
            DisplayNewText("more Stuff");
        }

    }

    public void DisplayNewText(string newText)
    {
        print("some shit now");

        infoHolder.text = newText;
        makeDo = true;
        if (audInfo)
        {
            audPlayer.PlayOneShot(audInfo);
        }
    }

   public void DoStuff()
    {
        if (audInfo)
        {
            audPlayer.PlayOneShot(audInfo);
        }
    }
}
