/*
 * Turns on the assigned toActive object when this component starts.
 */
using UnityEngine;

public class Active : MonoBehaviour {

public GameObject toActive;
void Start () {
	
	toActive.SetActive(true);
}

void Update () {

}
}
