/*
 * Keeps one gun active out of a set and switches between guns by number buttons, a scroll axis or
 * a pickup. Each switch runs GunSwapp, which plays the holder animation, waits half a second, then
 * swaps the active gun object and highlights its icon. gotWeapon, guns and gunSprites share
 * indexes, so gotWeapon must be at least as long as guns, and the number buttons need eight
 * entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerGunsRedux : MonoBehaviour
{
    public GameObject[] guns;
    public int indexer;
    public int gunActive;
    public float gunSwappTime = 1f;
    public AudioClip gunswapp;
    public AudioClip unavailable;
    public AudioSource audio;
    public Animator anim;
    bool gunSwapping;

    public bool[] gotWeapon;
    public GameObject[] gunSprites;
    public Color activeColor;
    public Color inactiveColor;

    public bool gunIsVissible = true;

    public bool showGui;

    public Transform gunPosOn;
    public Transform gunPosOff;


    void Start()
    {
      audio = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
      //GUN SELECTOR BUTTONS
      if (Input.GetButtonDown("selectGun1")) {
        // Each button only checks that the gun is owned. Unlike scrolling, it is not blocked while
        // a swap is under way, so swaps can overlap.
        if(gotWeapon[0]){
          StartCoroutine(GunSwapp(0));
        }else{
          audio.PlayOneShot(unavailable);
        }
      }
      if (Input.GetButtonDown("selectGun2")) {
        if(gotWeapon[1]){
          StartCoroutine(GunSwapp(1));
        }else{
          audio.PlayOneShot(unavailable);
        }
      }
      if (Input.GetButtonDown("selectGun3")) {
        if(gotWeapon[2]){
          StartCoroutine(GunSwapp(2));
        }else{
          audio.PlayOneShot(unavailable);
        }      }
      if (Input.GetButtonDown("selectGun4")) {
        if(gotWeapon[3]){
          StartCoroutine(GunSwapp(3));
        }else{
          audio.PlayOneShot(unavailable);
        }      }
      if (Input.GetButtonDown("selectGun5")) {
        if(gotWeapon[4]){
          StartCoroutine(GunSwapp(4));
        }else{
          audio.PlayOneShot(unavailable);
        }      }
      if (Input.GetButtonDown("selectGun6")) {
        if(gotWeapon[5]){
          StartCoroutine(GunSwapp(5));
        }else{
          audio.PlayOneShot(unavailable);
        }
      }
      if (Input.GetButtonDown("selectGun7")) {
        if(gotWeapon[6]){
          StartCoroutine(GunSwapp(6));
        }else{
          audio.PlayOneShot(unavailable);
        }
      }
      if (Input.GetButtonDown("selectGun8")) {
        if(gotWeapon[7]){
          StartCoroutine(GunSwapp(7));
        }else{
          audio.PlayOneShot(unavailable);
        }
      }

      //SCROLL GUN SELECTION GUN SELECTION
      float shift = Input.GetAxis("gunSwap");
      // A positive axis value steps back one gun and a negative one steps forward. The loop tries
      // each index in turn, wrapping around, and takes the first owned gun; with eight guns, gun 0
      // active and a step back, (0 - 1 + 8) % 8 gives 7. If no other gun is owned, the last try
      // lands on the active gun and swaps to it.
      if (!gunSwapping && shift != 0)
      {
          if (shift > 0)
              shift = -1;
          else
              shift = 1;

          int newGun = gunActive;
          for (int i = 0; i < guns.Length; i++)
          {
              newGun = (newGun + (int) shift + guns.Length) % guns.Length;
              if(gotWeapon[newGun]){
                StartCoroutine(GunSwapp(newGun));
                break;
              }
          }
      }
    }

    IEnumerator GunSwapp(int gunNew)
    {
      // Blocks scroll switching until this swap ends.
      gunSwapping = true;
      //Animation down


      anim.Play("gunholder_change");

      // The outgoing icon dims before the wait, while the holder animation plays.
      gunSprites [gunActive].GetComponent<Image>().color = inactiveColor;

      yield return new WaitForSeconds(0.5f);

      // A swap that finished during the wait changed gunActive; its sprite goes inactive too.
      gunSprites [gunActive].GetComponent<Image>().color = inactiveColor;
        // The old gun is turned off before the new one is turned on, so if both are the same index
        // the gun stays active.
        guns [gunActive].SetActive (false); //OLD
        guns [gunNew].SetActive (true);

      gunSprites [gunNew].GetComponent<Image>().color = activeColor;
      // gunActive is set only after the wait, so during the wait it still names the outgoing gun.
      gunActive = gunNew;
      GetComponent<AudioSource>().PlayOneShot(gunswapp);
      gunSwapping = false;
    }

    /// <summary>
    /// Called on pickup with a zero-based index. It marks the gun owned, shows its icon and
    /// switches to it at once.
    /// </summary>
    public void SetAvailable(int pickup){
      gotWeapon[pickup] = true;
      gunSprites[pickup].SetActive(true);
      StartCoroutine(GunSwapp(pickup));
    }

}
