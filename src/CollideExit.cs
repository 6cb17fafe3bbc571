/*
 * On start, copies its two ending flags into LevelManager. When the player enters the trigger, it
 * marks the level complete, calls both completion handlers (gc's first) and pauses.
 */
using UnityEngine;

public class CollideExit : MonoBehaviour
{
    public bool isEndgame;
    public bool isEndgame2;

    void Start()
    {
      LevelManager.instance.endgame = isEndgame;
      LevelManager.instance.endgame2 = isEndgame2;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
          ManagerAudio.inExit = true;
            GameManager.levelComplete = true;
          LevelManager.instance.gc.LevelCompleted();
          LevelManager.instance.LevelCompleted();
          LevelManager.instance.gc.isPaused = true;

          }
    }
}
