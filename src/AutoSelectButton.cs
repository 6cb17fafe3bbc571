/*
 * Each time the object is enabled, it makes the given button the event system's selected object,
 * so keyboard or gamepad navigation starts there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AutoSelectButton : MonoBehaviour {
public GameObject myEventSystem;
public GameObject mySelectedButton;

void OnEnable() {
  myEventSystem.GetComponent<EventSystem>().SetSelectedGameObject(mySelectedButton);
}

}
