/*
 * Plays UI sounds on this object's AudioSource. The EventSystem triggers the entering clip when
 * the pointer moves over the object, and PlayBtnSound plays the clicked clip.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlaySound : MonoBehaviour, IPointerEnterHandler
{
    public AudioClip entering;
    public AudioClip clicked;
    public AudioSource myAud;

    void Start()
    {
        myAud = gameObject.GetComponent<AudioSource>();
        print("is running");
    }

    public void PlayBtnSound()
    {
        // PlayOneShot lets overlapping clicks sound together instead of cutting each other off.
        myAud.PlayOneShot(clicked);
    }

    /// <summary>
    /// Called by the EventSystem when the pointer enters this object.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        print("Mouse enter");
        myAud.PlayOneShot(entering);
    }

    public void PrintStuff()
    {
        print("button has been pressed");
    }
}
