using UnityEngine;
// this script is allway for the level abschnitt
// it enabels and disables level on and off
public class triggerLevelAbschnitt : MonoBehaviour
{
    public GameObject turnMeOn;
    public GameObject turnMeOff;
    public bool once = true;

    /// <summary>
    /// Only an object named exactly player switches level sections; other colliders are ignored.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "player")
        {
            if (turnMeOn) { turnMeOn.SetActive(true); }
            if (turnMeOff) { turnMeOff.SetActive(false); }
            // With once, the section switch runs a single time.
            if (once) { Destroy(gameObject); }
        }
    }
}
