/*
 * Each time it is enabled, shows a random sprite from backgrounds on this object's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwapImageRandom : MonoBehaviour
{
    public Sprite[] backgrounds;

    void OnEnable()
    {
        GetComponent<Image>().sprite = backgrounds[Random.Range(0,backgrounds.Length)];

    }
}
