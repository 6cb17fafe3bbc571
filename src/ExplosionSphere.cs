/*
 * Damages each object on layer 10 that enters this trigger by 10 health after half a second, then
 * destroys the sphere half a second later. Destroying the sphere also ends any of its damage
 * coroutines that are still waiting.
 */
using UnityEngine;
using System.Collections;

public class ExplosionSphere : MonoBehaviour {

	public int damage = 2;
	public float radius = 5.0f;
	public float maxdamage = 10; 
	public float dist2player;
    public GameObject target;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 10)
        {
            target = other.gameObject;
            StartCoroutine(DoDamage(other.gameObject));
        }
    }
    IEnumerator DoDamage(GameObject target)
    {
        yield return new WaitForSeconds(0.5f);
        target.GetComponent<MainStatus>().health = target.GetComponent<MainStatus>().health - 10;
        yield return new WaitForSeconds(0.5f);
        Destroy(this.gameObject);
    }
}
