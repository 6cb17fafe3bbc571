/*
 * Shows a message in a MailWindow found on the panel and ducks the music while the player reads
 * it. On entry it sets the mixer's musicvol to -30 and sets ManagerAudio.logreading. On exit it
 * clears the flag and sets musicvol to a value derived from the saved ppMusic preference.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Audio;

public class MailPickupDerived : MonoBehaviour
    
{
    public bool startHidden;
    public string textblock2;
    public string textblock3;
    public Sprite newPortrait;
    public GameObject mailPanel;
   
    private AudioSource audio;
    private Renderer myRender;
    private MailWindow myMail;
    public AudioMixer masterMixer;
    float myHolder;

    [Header("Mail Inhalte hier rein")]
        public string txtHeader = "New Audio Message";
        public string textblock1 = "public information";
    void Start()
    {
        if (startHidden)
        {
            // SetActive(false) does not end Start, so the component lookups below still run;
            // updates and trigger events then stop until the object is reactivated.
            this.gameObject.SetActive(false);
        }

        audio = this.GetComponent<AudioSource>();
        myRender = this.GetComponent<Renderer>();
        myMail = mailPanel.GetComponent<MailWindow>();
    }

    private void OnTriggerEnter(Collider other)
    {
       
        if (other.gameObject.tag == "Player")
        {
            
            // The volume restored on exit is the saved ppMusic minus 20, so a saved 10 restores
            // -10.
            myHolder = PlayerPrefs.GetFloat("ppMusic")-20;
            
            masterMixer.SetFloat("musicvol",-30);
            ManagerAudio.logreading = true;
            mailPanel.SetActive(true);
            myMail.adressHolder.text = txtHeader;
            myMail.txtHolder1.text = textblock1;
            myMail.txtHolder2.text = textblock2;
            myMail.txtHolder3.text = textblock3;
            myMail.imageHolder.sprite = newPortrait;

            myRender.enabled = false;
            
            
            audio.enabled = true;
        }
       
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
           masterMixer.SetFloat("musicvol", myHolder);
           ManagerAudio.logreading = false;
            mailPanel.SetActive(false);
            myRender.enabled = true;
         
            audio.enabled = false;
        }
    }
}
