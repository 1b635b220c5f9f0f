using UnityEngine;

public class AlphaBack : MonoBehaviour {
	public SpriteRenderer renderer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Caps opacity at 0.4 every frame; the colour is also reset to white.
		if(renderer.color.a > 0.4f){
		renderer.color= new Vector4(1,1,1,0.4f);
		}
	}
}
