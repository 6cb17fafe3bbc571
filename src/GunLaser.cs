/*
 * Runs a continuous beam from droppos. A left click with energy available starts the line,
 * particles and sound; releasing the button or running out of energy stops them. While active, a
 * 200-unit ray sets the line's endpoints, places debuggerpos at the hit, drains energy and takes 1
 * health per frame from layer 10 objects it hits.
 */
using UnityEngine;

public class GunLaser : MonoBehaviour {

	public GameObject mine;
    public GameObject debuggerpos;
    public LineRenderer line;
    public bool laserActive;
    public AudioClip beamsound;
    public GameObject smoke;
    public GameObject sparks;
    public Transform droppos;
    ManagerGuns managerAmmo;
    /// <summary>
    /// Fractional energy budget: it drains at consume per second and gains 1 each time a whole
    /// energy unit is taken.
    /// </summary>
    float verbrauch = 1f;
    public int consume = 6;
    public UnityEngine.UI.Text ammoGui;
    // Use this for initialization
    void Start ()
	{
        managerAmmo = GetComponentInParent<ManagerGuns>();
        line = gameObject.GetComponent<LineRenderer>();
        line.SetWidth(0.15f, 0.15f);
    }
	
	// Update is called once per frame
	void Update ()
	{
        if (ammoGui)
        {
            ammoGui.text = "Ammo: " + managerAmmo.ammoEnergy;
        }
        

        // Starting needs a fresh click, so holding the button after energy runs out does not
        // restart the beam.
        if (Input.GetMouseButtonDown(0) && managerAmmo.ammoEnergy > 0)
        {
            laserActive = true;
            line.enabled = true;
            smoke.GetComponent<ParticleSystem>().enableEmission = true;
            sparks.GetComponent<ParticleSystem>().enableEmission = true;
            GetComponent<AudioSource>().Play();
        }
        if (Input.GetMouseButtonUp(0) || managerAmmo.ammoEnergy < 1)
        {
            laserActive = false;
            line.enabled = false;
            smoke.GetComponent<ParticleSystem>().enableEmission = false;
            sparks.GetComponent<ParticleSystem>().enableEmission = false;
            GetComponent<AudioSource>().Stop();
        }

        RaycastHit hit;
        if (laserActive && Physics.Raycast(droppos.position, droppos.transform.TransformDirection(Vector3.forward), out hit, 200))
        {
            // With consume 6 the budget of 1 lasts about a sixth of a second, so roughly 6 energy
            // per second are spent, and only on frames where the ray hits something.
            if (verbrauch > 0)
            {
                verbrauch = verbrauch - Time.deltaTime * consume;
            }
            else
            {
                managerAmmo.ammoEnergy = managerAmmo.ammoEnergy - 1;
                verbrauch = verbrauch + 1;
            }
            debuggerpos.transform.position = hit.point;
            debuggerpos.transform.rotation = Quaternion.LookRotation(hit.normal);
            line.SetPosition(0, droppos.position);
            line.SetPosition(1, hit.point);
            // Damage is applied per frame, so it scales with frame rate: at 60 frames per second a
            // target loses 60 health each second.
            if (hit.transform.gameObject.layer == 10)
            {
                hit.transform.gameObject.GetComponent<MainStatus>().health = hit.transform.gameObject.GetComponent<MainStatus>().health - 1;
            }
        }

    }
}
