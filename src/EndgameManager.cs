/*
 * Returns to the scene named "02MainMenu" through the scene switch controller when Submit is
 * pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement ;
public class EndgameManager : MonoBehaviour
{

      int wait = 2;

  void Start()
  {

  }
  void Update()
  {
    if(Input.GetButtonDown("Submit")){
      SceneSwitchController.instance.LoadLevel("02MainMenu");
    }
  }


}
