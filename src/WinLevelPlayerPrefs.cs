/*
 * On start, saves levelNumber under WonLevels, replacing any earlier value.
 */
using UnityEngine;

public class WinLevelPlayerPrefs : MonoBehaviour
{
    public int levelNumber = 2;
    void Start()
    {
        PlayerPrefs.SetInt("WonLevels", levelNumber);
    }
}
