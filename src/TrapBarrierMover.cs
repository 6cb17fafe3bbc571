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

  // The distance travelled from the start is compared, whichever way the barrier faces.
  if (Vector3.Distance(transform.position, posStart) > strecke) {
    transform.position = posStart;
  }

}



}
