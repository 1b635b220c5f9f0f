using UnityEngine;
using System.Collections;

public class WebSurvival : MonoBehaviour {
	public string results;
	public string url =  "http://game-server.example/phpTest.php"; 

	void Update () {
	
	}

	/// <summary>
	/// Start runs as a coroutine. results stays unset until the request succeeds.
	/// </summary>
	IEnumerator Start() 
	{  
		WWW www = new WWW(url);  
		yield return www;  
		if(string.IsNullOrEmpty(www.error))
		{
			results = www.text;  
		}
	}
}
