/*
 * Boss hit point that takes health from MainStatus and alternates between shielded and open
 * phases. While the radar object exists, toggle stays true and the label reads "BOSS: Super". When
 * the radar is destroyed, ResetRadar opens a 5 s window with the collider enabled, during which
 * the label shows health. It then restores the shield and spawns a new radar. At zero or less
 * health it spawns gibbs and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class bossDmgReceiver : MainStatus {

    public GameObject bossMain;
    public GameObject gibbs;
    AudioSource aud;
    public Collider coll;
    public Text bosshealth;
    public Transform[] radarPos;
    public GameObject radarSpawn;
    public GameObject radar;
    public GameObject shieldEffeckt;
    public GameObject shieldSparks;
    public bool isShieldet = true;
    public bool toggle = true;

    private void OnEnable()
    {
        if (bosshealth)
        {
            bosshealth.text = "BOSS: viel";
        }
    }
    // Use this for initialization
    void Start () {
        // Random.Range with ints excludes the upper bound, giving indices 0 to 3, so radarPos
        // needs at least four entries.
        radar = Instantiate(radarSpawn, radarPos[Random.Range(0,4)].position, Quaternion.identity);
        bossMain = gameObject.transform.root.gameObject;
        aud = GetComponent<AudioSource>();
        coll = GetComponent<Collider>();
	}
	
	// Update is called once per frame
	void Update () {
		if (health <= 0)
        {
            if (gibbs)
            {
                Instantiate(gibbs, transform.position, transform.rotation);
            }
            Destroy(gameObject);
        }

        // toggle is cleared at once so each destroyed radar starts only one ResetRadar.
        if (radar == null && toggle == true)
        {
            StartCoroutine(ResetRadar());
            toggle = false;

        }
	}

    private void LateUpdate()
    {
        if (toggle == false)
        {
            bosshealth.text = "BOSS: " + health;
        }
        else
        {
            bosshealth.text = "BOSS: Super";
        }
    }

    IEnumerator ResetRadar()
    {
        shieldEffeckt.SetActive(false);
        // The collider is enabled only during the 5 s open window and disabled again when the
        // shield returns.
        coll.enabled = true;
        Instantiate(shieldSparks, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(5f);
        shieldEffeckt.SetActive(true);
        coll.enabled = false;
        radar = Instantiate(radarSpawn, radarPos[Random.Range(0, 4)].position, Quaternion.identity);
        toggle = true;

    }


}
