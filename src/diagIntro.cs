using UnityEngine;

/// <summary>
/// Attaching this component has no effect: Start and Update are empty.
/// </summary>
public class diagIntro : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
