/*
 * Base dialogue holder. diag holds the lines, whoSpeak holds a flag per line at the same index,
 * and Awake fills a default three-line exchange in English or Polish.
 */
using UnityEngine;

public class diagText : MonoBehaviour {

	/// <summary>
	/// Derived classes that do not allocate their own arrays write into these three-entry ones.
	/// </summary>
	public string[] diag = new string[3];
	public bool[] whoSpeak = new bool[3];
	/// <summary>
	/// Sets the size of the arrays Awake allocates; Awake writes indices 0 to 2, so it must be at
	/// least 3.
	/// </summary>
	public int index = 3; 
	// Use this for initialization
	void Awake () {
		diag = new string[index];
		whoSpeak = new bool[index];
		if (GameControl.gControl.english) {
			diag [0] = "Big one.";
			whoSpeak [0] = true;
			diag [1] = "Argh argh!";
			whoSpeak [1] = false;
			diag [2] = "And probably hungry, run for your life!";
			whoSpeak [2] = true;
		} else {
			diag [0] = "Ale wielki.";
			whoSpeak [0] = true;
			diag [1] = "Argh argh!";
			whoSpeak [1] = false;
			diag [2] = "I prawdopodobnie głodny, ratunku!";
			whoSpeak [2] = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
