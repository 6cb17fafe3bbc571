/*
 * Hides one panel and then shows the other; if both are the same object, it ends up active.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiSwitchPanel : MonoBehaviour
{

	public GameObject PanelOff;
	public GameObject PanelOn;

	public void SwitchIt()
	{
		PanelOff.SetActive(false);
		PanelOn.SetActive(true);
	}

}
