using UnityEngine;
using UnityEngine.UI;

public class SetMySliderBrightness : MonoBehaviour
{   // Start is called before the first frame update
    void Start()
    {
        // Reads once at start; an unset key gives 0.
        GetComponent<Slider>().value = PlayerPrefs.GetFloat("ppBrightness");
    }

    }
