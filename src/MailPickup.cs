/*
 * Shows a mail panel while the player stands in this object's trigger. Entering fills the panel's
 * header, three text blocks and portrait from this object's fields, hides its own renderer and
 * enables its AudioSource. Leaving closes the panel, shows the renderer again and disables the
 * audio. Start must have cached both components before the first trigger event.
 */
using UnityEngine.UI;
using UnityEngine;

public class MailPickup : MonoBehaviour
    
{
    public string textblock2;
    public string textblock3;
    public Sprite newPortrait;
    [Header("links mail panel / slider panel")]
    public Text header;
    public Text block1; 
    public Text block2; 
    public Text block3;
    public Image portHolder;
    public GameObject mailPanel;
    [Header("Inhalte hier anpassen")]
    public string txtHeader = "New Audio Message";
    public string textblock1 = "public information";
   
    private AudioSource audio;
    private Renderer myRender;
    
    void Start()
    {
        audio = this.GetComponent<AudioSource>();
        myRender = this.GetComponent<Renderer>();
    }

    private void OnTriggerEnter(Collider other)
    {
       
        if (other.gameObject.tag == "Player")
        {
            mailPanel.SetActive(true);
            header.text = txtHeader;
            block1.text = textblock1;
            block2.text = textblock2;
            block3.text = textblock3;
            portHolder.sprite = newPortrait;
            // Only the renderer is hidden; the collider stays active, so OnTriggerExit still
            // fires.
            myRender.enabled = false; 
            audio.enabled = true;
        }
       
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            mailPanel.SetActive(false);
            myRender.enabled = true;
            audio.enabled = false;
        }
    }
}
