using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class PulseBtnColor : MonoBehaviour
{
    Graphic m_Graphic;
    Color color1;

    public Color color2;

// Use this for initialization
void Start () {
        m_Graphic = GetComponent<Graphic>();
        color1 = m_Graphic.color;
    }

// Update is called once per frame
void Update () {

            // PingPong on time*0.6 sweeps 0 to 1 and back, one full cycle about every 3.3 seconds.
            m_Graphic.color = Color.Lerp(color1, color2, Mathf.PingPong(Time.time * 0.6f, 1));
    }
}
