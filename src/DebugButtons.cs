/*
 * Debug helpers, shown only when gc.DebugMode is set, that add a collected star, force a UI object
 * to re-enable, or wipe all PlayerPrefs and reseed their defaults.
 */
using UnityEngine;

public class DebugButtons : MonoBehaviour
{
    [SerializeField, HideInInspector]
    GameController gc;

    void Start()
    {
        if (gc.DebugMode == true)
            transform.GetChild(0).gameObject.SetActive(true);
    }

    public void AddStar()
    {
        PlayerPrefs.SetInt("StarsCollected", PlayerPrefs.GetInt("StarsCollected") + 1);
    }

    /// <summary>
    /// Only objects that are already active are cycled off and on, which makes their OnDisable and
    /// OnEnable handlers run again; inactive objects are left alone.
    /// </summary>
    public void RefreshUI(GameObject go)
    {
        if (go.activeSelf == false)
            return;

        go.SetActive(false);
        go.SetActive(true);
    }

    public void DeleteAllPrefs()
    {
        PlayerPrefs.DeleteAll();
        InitGame();
    }

    /// <summary>
    /// Keys are written only when absent, so after DeleteAll every level gets its default "Level"
    /// string and a "LevelUnlock" value of 0.
    /// </summary>
    void InitGame()
    {
        for (int i = 0; i < gc.levels.Length; i++)
        {
            string playerPref1 = "Level" + i;
            string playerPref2 = "LevelUnlock" + i;
            
            //LEVEL
            if (!PlayerPrefs.HasKey(playerPref1))
                PlayerPrefs.SetString(playerPref1, "00000000");

            //UNLOCK
            if (!PlayerPrefs.HasKey(playerPref2))
                PlayerPrefs.SetInt(playerPref2, 0);
        }
        if (!PlayerPrefs.HasKey("StarsCollected"))
            PlayerPrefs.SetInt("StarsCollected", 0);

        PlayerPrefs.Save(); 
    }
}
