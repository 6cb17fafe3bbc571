using UnityEngine;
using UnityEngine.UI;

public class TabPanel : MonoBehaviour
{
    [SerializeField, HideInInspector]
    GameController gc;

    public Text levelName;
    public UnityEngine.Transform startParents;
    public Text livesRemaining;
    public Text infoBarrels;
    public Text infoTime;
    public Text infoGun;
    public Text infoSecrets;
    public Text infoMob;

    public bool toggler;
    void Start ()
    {
        levelName.text = LevelManager.instance.currentLevel.levelName;
    }

    void OnEnable()
    {
        
    }

    void UpdateUI()
    {
        if (LevelManager.instance.gc.stateChanged == false)
        {
            return;
        }

        // The flag is cleared before the texts are written, so the next refresh waits until gc
        // sets it again.
        LevelManager.instance.gc.stateChanged = false;
        
        infoBarrels.text = "Barrels: " + LevelManager.instance.gc.barrelShot.ToString() + "/" + GameManager.barrels;
        infoGun.text = "Guns: " + LevelManager.instance.gc.gunCount.ToString() + "/" + GameManager.weapons;
        infoSecrets.text = "Secrets: " + LevelManager.instance.gc.secretFound.ToString() + "/" + GameManager.secrets;
        infoMob.text = "Pacifist or Psycho: " + LevelManager.instance.gc.killCount.ToString() + "/" + GameManager.enemies;
        livesRemaining.text = "Lives: " + GameManager.playerLives;

        UpdateStars();
    }
    


    /// <summary>
    /// Reads the first eight characters of levelStatusTemp; a '#' at index i shows child i+8 of
    /// startParents, anything else hides it, so '#' at index 2 activates child 10. The string needs
    /// at least 8 characters and startParents at least 16 children.
    /// </summary>
    void UpdateStars()
    {
        string _starsCollected = LevelManager.instance.gc.levelStatusTemp;
        for (int i = 0; i < 8; i++)
        {
            if (_starsCollected[i] == '#')
            {             
                startParents.GetChild(i+8).gameObject.SetActive(true);
            }
            else
            {
               startParents.GetChild(i+8).gameObject.SetActive(false);
            }
        }
    }
   
    void Update ()
    {
        // Each press applies the current toggler value and then flips it; with toggler false, the
        // first press hides the Image and first child and the second shows them.
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.I))
        {
            GetComponent<Image>().enabled = toggler;
            gameObject.transform.GetChild(0).gameObject.SetActive(toggler);
            toggler = !toggler;
        }

        // The int cast truncates, so 12.9 seconds shows as 12.
        infoTime.text = "Squirrel or Sloth: " + ((int)LevelManager.instance.gc.timeSinceLevelStarted).ToString();
        UpdateUI();
    }

    


}
