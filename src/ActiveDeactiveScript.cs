/*
 * Public helpers that show or hide the box and box2 fields or objects passed in, and load scenes
 * by name. LoadLoad first has PlayerControl.pControl load, and LoadSave first has it save, before
 * the scene loads.
 */
using UnityEngine;

public class ActiveDeactiveScript : MonoBehaviour {
	
	public GameObject box;
	public GameObject box2;
	
	public void Active(GameObject go){
		
		go.SetActive(true);
	}
	
	public void Active(){
		
		box.SetActive(true);
	}
	
	public void Deactive(){
		
		box.SetActive(false);
	}
	
	public void Deactive(GameObject box3){
		
		box3.SetActive(false);
	}
	
	public void ActiveDeactive(){
		
		box.SetActive(true);
		box2.SetActive(false);
	}
	
	/// <summary>
	/// The parameter hides the box2 field, so the object passed in is hidden, not the field's
	/// object.
	/// </summary>
	public void ActiveDeactive(GameObject box2){
		
		box.SetActive(true);
		box2.SetActive(false);
	}
	
	public void ActiveDeactive2(GameObject box1,  GameObject box2){
		
		box1.SetActive(true);
		box2.SetActive(false);
	}
	
	public void Load(string scene){
		Application.LoadLevel(scene);
	}
	
	public void LoadLoad(string scene){
		PlayerControl.pControl.Load();
		Application.LoadLevel(scene);
	}
	
	public void LoadSave(string scene){
		PlayerControl.pControl.Save();
		Application.LoadLevel(scene);
	}
}
