/*
 * When a text field is set, shows the saved score every frame, or 0 if none has been saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DisplayScorePprefs : MonoBehaviour
{
  public Text scoreText;

  void Update()
  {
    if(scoreText){
      scoreText.text ="Score: "+ PlayerPrefs.GetInt("Player Score");
    }
  }
}
