/*
 * Each time it is enabled, sets the slider to the saved ppGamma value, or 0 if none is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMySliderGamma : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<Slider>().value = PlayerPrefs.GetFloat("ppGamma");
    }

}
