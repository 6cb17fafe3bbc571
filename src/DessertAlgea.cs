/*
 * Gives its rigidbody a small forward push at start. On hitting anything on layer 10, it stops the
 * body, turns off gravity, makes it kinematic, plays audStick and parents itself to what it hit,
 * so it sticks and moves with that object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DessertAlgea : MonoBehaviour
{
    public Rigidbody rb;

    public float thrust = 2.0f;
    public float lifeTime = 4.0f;
    public GameObject gibbs;
    public AudioClip audStick;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.AddRelativeForce(Vector3.forward * 0.1f);
    }

    void OnCollisionEnter(Collision other)
    {
        print("Alge");
        if (other.gameObject.layer == 10)
        {
            print("Alge2");
            rb.velocity = Vector3.zero;
            rb.useGravity = false;
            rb.isKinematic = true;
            GetComponent<AudioSource>().PlayOneShot(audStick);
            gameObject.transform.parent = other.transform;
        }
    }

}
