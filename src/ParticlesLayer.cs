/*
 * On start, puts this object's legacy particle renderer and its ParticleSystem renderer, whichever
 * exist, on the sorting layer named by sortLayer.
 */
using UnityEngine;

public class ParticlesLayer : MonoBehaviour {
	
	private ParticleRenderer particle;

	private ParticleSystem partSys;

	public string sortLayer = "Enemy9";

	void Start () {
		particle = GetComponent<ParticleRenderer>();
		
		if(particle != null){
			particle.renderer.sortingLayerName = sortLayer;
		}
		
		partSys = GetComponent<ParticleSystem>();
		
		if(partSys != null){
			partSys.renderer.sortingLayerName = sortLayer;
		}
	}
	
}
