/*
 * A straight-flying projectile that damages any hit object with MainStatus and spawns blood on
 * every collision. It is not removed on impact; it is removed only after lifetime seconds.
 */
using UnityEngine;

public class ProjectileSuperfast : MonoBehaviour {
    public float speed = 4;
    public float lifetime = 5f;
    public float power = 3;
    public GameObject blood;

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * speed, Space.Self);
    Destroy(gameObject,lifetime);
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.GetComponent<MainStatus>()) other.gameObject.GetComponent<MainStatus>().health -= power;
        Instantiate(blood,transform.position,transform.rotation);
    }
}
