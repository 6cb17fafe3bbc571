/*
 * Escape toggles between the in-game canvas and a pause canvas. Each press also recalculates the
 * reward pictures and saves the current score under "Player Score". While paused, Update rewrites
 * the level statistics every frame from LevelManager and GameManager counters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CanvasLevelPaused : MonoBehaviour
{
public Canvas pauseMenu;
public Canvas ingameGui;
public Text GuiEnemies;
public Text GuiPickups;
public Text GuiWeapons;
public Text GuiSecrets;
public Text GuiTreasure;
public Text GuiTime;
public Text GuiScore;
public string Reward1;
public string Reward2;
public string Reward3;

public Image RewardPic1;
public Image RewardPic2;
public Image RewardPic3;
public Image RewardPic4;
public Image RewardPic5;

public int rewardStar1;
public int rewardStar2;
public int rewardStar3;
public int rewardStar4;
public int rewardStar5;
public int rewardStar6;



/// <summary>
/// True means playing: the in-game canvas is shown and the pause canvas is hidden.
/// </summary>
public bool  switcher = true;

  void Start()
  {
    pauseMenu.enabled = false;
}

void Update(){

  if (Input.GetKeyDown(KeyCode.Escape)){
        switcher = !switcher;
          if (ingameGui)
        ingameGui.enabled = switcher;
        pauseMenu.enabled = !switcher;
        Rewarder();
        // The score is saved both when the pause menu opens and when it closes.
        PlayerPrefs.SetInt("Player Score",GameManager.score);
  }


  if (switcher == false) {
      // Shown as killed over total. Pickups and treasure put their two GameManager counters in the
      // order written here.
      GuiEnemies.text = LevelManager.instance.gc.killCount + "/" + GameManager.enemies ;
      GuiPickups.text = GameManager.pickups + "/" + GameManager.addpickups ;
      GuiTreasure.text = GameManager.addtreasure + "/" + GameManager.treasure;
      // The level timer, rounded to whole seconds.
      GuiTime.text =  ":" + Mathf.RoundToInt(LevelManager.instance.gc.timeSinceLevelStarted);
      GuiScore.text =  ":" + GameManager.score;


  }
}



/// <summary>
/// Each of three goals compares two counters, showing its picture when they are equal and hiding it
/// otherwise. A star set to 1 here is not reset to 0 by this code.
/// </summary>
private void Rewarder(){
if (LevelManager.instance.gc.killCount == GameManager.enemies) {
    RewardPic1.enabled = true;
  rewardStar1 = 1;
} else{
    RewardPic1.enabled = false;
  }

  if (GameManager.addpickups == GameManager.pickups) {
    RewardPic2.enabled = true;
    rewardStar2 = 1;
} else{
    RewardPic2.enabled = false;
  }


  if (GameManager.addtreasure == GameManager.treasure) {
    RewardPic5.enabled = true;
    rewardStar5 = 1;
} else{
    RewardPic5.enabled = false;
  }
}

}
