using UnityEngine;
using UnityEngine.UI;

public class RandomText : MonoBehaviour
{
    public string[] loadingText;
    public Text myTextHolder;
    // Start is called before the first frame update
    void Start()
    {
        myTextHolder = this.GetComponent<Text>();
        // Exclusive upper bound keeps the index valid; an empty array throws.
        int rand = Random.Range(0, loadingText.Length);
        myTextHolder.text = loadingText[rand];
    }
}
