/*
 * Holds the mail panel's address, three body texts and portrait for other scripts to fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailWindow : MonoBehaviour
   
{
    public Text adressHolder;
    public Text txtHolder1;
    public Text txtHolder2;
    public Text txtHolder3;
    public Image imageHolder;
    void Start()
    {
    }
}
