/*
 * Starting from Start, fires five bullets from this object's position at 1, 2.5, 4, 5.5 and 7
 * seconds. The shots alternate between no rotation and a 7.5-degree yaw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class testBossFire : MonoBehaviour {

    public GameObject bullet;

    // Use this for initialization
    void Start () {

        StartCoroutine(Attacka());

    }

    IEnumerator Attacka()
    {
        
        yield return new WaitForSeconds(1f);

        //SHOT 1
        Instantiate(bullet, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(1.5f);
        //SHOT 2
        Instantiate(bullet, transform.position, Quaternion.Euler(0, 7.5f, 0) );
        yield return new WaitForSeconds(1.5f);
        //SHOT 3
        Instantiate(bullet, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(1.5f);
        //SHOT 4
        Instantiate(bullet, transform.position, Quaternion.Euler(0, 7.5f, 0));
        yield return new WaitForSeconds(1.5f);
        //SHOT 5
        Instantiate(bullet, transform.position, Quaternion.identity);


    }


}
