/*
 * Has empty Start and Update methods, so attaching it changes nothing.
 */
using UnityEngine;

public class EventGasActivation : MonoBehaviour {

void Start () {

}

void Update () {


}

}
