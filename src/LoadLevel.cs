/*
 * Loads a scene by name or exits the running application.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public void Load(string name)
	{
			Application.LoadLevel (name);
	}

	public void Quit()
	{
		Application.Quit ();
	}
}
