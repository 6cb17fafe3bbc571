using UnityEngine;

public class SetupBrightness : MonoBehaviour
{
    public float brightness = 2f;
    public float rgbValue = 0.5f;

    void Start()
    {
        // Applies the saved brightness, 1.5 where none is saved; the brightness field is not used.
        SetBrightness(PlayerPrefs.GetFloat("ppBrightness", 1.5f));
    }

    public void SetBrightness(float brightness)
    {
        RenderSettings.ambientIntensity = brightness;
        PlayerPrefs.SetFloat("ppBrightness", brightness);
    }
    public void SetRgbValue(float rgbValue)
    {
        // Input is divided by 10, so a slider value of 5 gives grey 0.5.
        RenderSettings.ambientLight = new Color(rgbValue / 10 ,rgbValue /10, rgbValue/10);
        PlayerPrefs.SetFloat("ppGamma", rgbValue);
        print(rgbValue);

    }
}
