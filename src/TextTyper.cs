/*
 * Types out the Text's starting content one character at a time: Start saves and clears the text,
 * then a coroutine appends each letter.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TextTyper : MonoBehaviour
{
    string message;
    Text textComp;
    public float letterPause=0.2f;


    void Start()
    {
        textComp = GetComponent<Text>();
        message = textComp.text;
        textComp.text = string.Empty;
        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {
            textComp.text += letter;
                // Each letter waits one frame, then letterPause seconds.
                yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }

}
