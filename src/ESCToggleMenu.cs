/*
 * Switches one object on and another off when Cancel is pressed or BackToMainMenu is called. If no
 * object to hide is set, Start uses this object, which then stops its own Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class escToggleMenu : MonoBehaviour
{
public GameObject turnThisOn;
public GameObject turnThisOff;

void Start()
{
if (!turnThisOff) {
turnThisOff = gameObject;
}
}
    void Update ()
    {
        if (Input.GetButtonDown("Cancel")) {

            turnThisOn.SetActive(true);
            turnThisOff.SetActive(false);

        }
    }

    public void BackToMainMenu()
    {
        turnThisOn.SetActive(true);
        turnThisOff.SetActive(false);
    }


}
