using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves along its local Z and jumps back to the start position after travelling strecke units.
/// </summary>
public class TrapBarrierMover : MonoBehaviour
{
    public GameObject myMover;
    public int strecke = 100;
    public float speed = 2;
    public Vector3 posStart;
    public float  myPos;

void Start() {
  posStart = transform.position;
  myPos = transform.position.z + strecke;
}

void Update()
{
  transform.Translate(0, 0, Time.deltaTime * speed);

  // The limit is taken from the world Z position but compared with the local Z; the two agree only
  // when there is no parent offset.
  if (transform.localPosition.z > myPos) {
    transform.position = posStart;
  }

}



}
