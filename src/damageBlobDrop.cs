/*
 * Destroys this object after lifetime seconds or on its first collision, and subtracts damage from
 * a layer-10 object it hits.
 */
using UnityEngine;

public class damageBlobDrop : MonoBehaviour {
    public int damage = 10;
    public float lifetime = 3;
    // Use this for initialization
    private void Start() {
        Destroy(gameObject, lifetime);
    }


    void OnCollisionEnter(Collision other) {
        if (other.gameObject.layer == 10) {
            other.gameObject.GetComponent<MainStatus>().health -= damage;
        }
        Destroy(gameObject);
    }
}
