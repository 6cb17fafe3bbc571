using UnityEngine;

/// <summary>
/// Per-scene singleton, reached through instance. The most recent Awake overwrites it.
/// </summary>
public class LevelManager : MonoBehaviour {

    public static LevelManager instance;

    [Header("Level")]
    [SerializeField, HideInInspector]
    public GameController gc;
    public LevelObject currentLevel;
    public GameObject tabPanel;
    bool canControlPanel;

    [Header("Tab stuff")]
    public GameObject levelName;
    public GameObject gameOver;
    public GameObject levelCompleted;
    public GameObject escapePanel;
    public bool escPanVissible;
    bool levelCompletedbool;

    public bool endgame;
    public bool endgame2;
    public bool badguy;

    [Header("TabButton")]
    public KeyCode tab = KeyCode.Tab;
    [Header("EscButton")]
    public KeyCode esca = KeyCode.Escape;


    
    void Awake()
    {
        instance = this;
    }
    
	void OnEnable()
    {
        tabPanel.SetActive(false);
        escapePanel.SetActive(false);
        // The current level must be set before StartLevel runs. This runs on every enable, which
        // also hides both panels.
        gc.SetCurrentLevel(currentLevel);
        gc.StartLevel();
        canControlPanel = true;
        levelCompletedbool = false;
	}

	void Update ()
    {
        // Armed only by LevelCompleted. Submit then loads an ending scene if endgame is set,
        // picked by endgame2, and the main menu otherwise.
        if (levelCompletedbool == true && Input.GetButtonDown("Submit"))
        {
            if (endgame == true)
            {
                if (endgame2 == true)
                {
                    SceneSwitchController.instance.LoadLevel("00Ending2");
                }
                else
                {
                    SceneSwitchController.instance.LoadLevel("00Ending");
                }
            }
            else
            {
                SceneSwitchController.instance.LoadLevel("02MainMenu");
            }
        }

        //Time
        if (gc.levelStarted == true && GameManager.playerAlive == true)
        {
            // The level timer advances only while the level is started and the player is alive, so
            // time spent dead is not counted.
            gc.timeSinceLevelStarted += Time.deltaTime;
        }

	    //INPUT
        if(canControlPanel == true)
        {
            //ESCAPE MENU
            if (Input.GetButtonDown("Start"))
            {

                // Start toggles the escape panel and unlocks the cursor while it is open. Closing
                // it lets EscapePanel.OnDisable restore the time scale.
                if (escapePanel.activeSelf == false)
                {
                    escapePanel.SetActive(true);
                    Screen.lockCursor = false;
                }
                else
                {
                    escapePanel.SetActive(false);
                    Screen.lockCursor = true;
                }
            }

            // TabMenu
            if (Input.GetButtonDown("info"))
            {
                // The info panel stays up only while the button is held. These inputs are ignored
                // once canControlPanel is false.
                tabPanel.SetActive(true);
            }
            if (Input.GetButtonUp("info"))
            {
                tabPanel.SetActive(false);
            }

            
        }            
        //EXIT LEVEL
        if (GameManager.playerLives <= 0)
        {
            // This check does not depend on canControlPanel. It returns to the menu on Submit
            // when lives reach zero or below; after completion the top of Update handles Submit.
            if (Input.GetButtonDown("Submit"))
            {
                SceneSwitchController.instance.LoadLevel("02MainMenu");
            }

        }
	}

    /// <summary>
    /// Receives message to show the end of level UI
    /// </summary>
    public void PlayerDied()
    {
        // Blocks panel input and pins the tab panel open. The game-over text replaces the level
        // name only when no lives remain.
        canControlPanel = false;
        if (GameManager.playerLives <= 0)
        {
            levelName.SetActive(false);
            gameOver.SetActive(true);
        }
        tabPanel.SetActive(true);
    }

    public void PlayerRevived()
    {
        // Restores panel input that PlayerDied blocked and hides the pinned tab panel.
        canControlPanel = true;
        tabPanel.SetActive(false);
    }


    /// <summary>
    /// Receives message to show the end of level UI
    /// </summary>
    public void LevelCompleted()
    {
        canControlPanel = false;
        // Arms the Submit handling at the top of Update.
        levelCompletedbool = true;
        levelName.SetActive(false);
        levelCompleted.SetActive(true);
        tabPanel.SetActive(true);
    }
}
