/*
 * Spawns up to six prefabs once per level. Each slot waits its own number of seconds after level
 * load, then creates its prefab at a random point inside that slot's rectangle and parents it
 * under a scene object found by name. The slots are checked in order 1 to 6 in every Update and
 * share no state, so several can fire in the same frame. A slot clears its flag only when it has a
 * prefab assigned. An empty slot is therefore checked again every frame but never spawns.
 */
using UnityEngine;

public class OnTimeMummy : MonoBehaviour {


	/// <summary>
	/// A slot whose prefab is left unassigned never spawns and never clears its flag.
	/// </summary>
	public GameObject enemyPrefab1;
	public GameObject enemyPrefab2;
	public GameObject enemyPrefab3;
	public GameObject enemyPrefab4;
	public GameObject enemyPrefab5;
	public GameObject enemyPrefab6;
	
	/// <summary>
	/// Seconds after level load before slot 1 fires. The test is strictly greater, so with 11 it
	/// fires on the first frame after 11 s. All six default to 11, so every assigned slot fires in
	/// the same frame unless changed.
	/// </summary>
	public int startTime1 = 11;
	public int startTime2 = 11;
	public int startTime3 = 11;
	public int startTime4 = 11;
	public int startTime5 = 11;
	public int startTime6 = 11;
	
	/// <summary>
	/// Random.Range on floats can return either end of the range. With these defaults, x falls
	/// between 29 and 40 and y between -5.5 and 5.5.
	/// </summary>
	public float xMin1 = 29f; // the min&max x coord for one spawn
	public float xMax1 = 40f;
	
	public float yMin1 = -5.5f; // ^
	public float yMax1 = 5.5f;

	public float xMin2 = 29f;     // the min&max x coord for two spawn
	public float xMax2 = 40f;
	
	public float yMin2 = -5.5f;     // ^
	public float yMax2 = 5.5f;
	
	public float xMin3 = 29f;       // the min&max x coord for tree spawn
	public float xMax3 = 40f;
	
	public float yMin3 = -5.5f;     // ^
	public float yMax3 = 5.5f;

	public float xMin4 = 29f;       // the min&max x coord for four spawn
	public float xMax4 = 40f;
	
	public float yMin4 = -5.5f;     // ^
	public float yMax4 = 5.5f;
	
	public float xMin5 = 29f;     // the min&max x coord for five spawn
	public float xMax5 = 40f;
	
	public float yMin5 = -5.5f;     // ^
	public float yMax5 = 5.5f;

	public float xMin6 = 29f;     // the min&max x coord for six spawn
	public float xMax6 = 40f;
	
	public float yMin6 = -5.5f;     // ^
	public float yMax6 = 5.5f;

	
	// for only one instantiate
	private bool flag1 = true;
	private bool flag2 = true;
	private bool flag3 = true;
	private bool flag4 = true;
	private bool flag5 = true;
	private bool flag6 = true;
	
	
	
	// Update is called once per frame
	void Update () {

		// timeSinceLevelLoad starts again from zero on each scene load, so every level runs its
		// own schedule. The flag stops a second spawn on later frames.
		if(flag1 == true && Time.timeSinceLevelLoad > startTime1){
			
			if(enemyPrefab1 != null){
				// The flag is cleared before any other work, so this slot will not run again even
				// if a later line throws.
				flag1 = false;
				
				// The lookup is by exact name and is repeated for every spawn, so the scene must
				// contain an object with this name.
				GameObject temp1 = GameObject.Find("1 - Backgrounds Elements");
				// z is fixed at 0. For example, draws of 34.2 and 1.7 give a spawn point of (34.2,
				// 1.7, 0).
				Vector3 v1 = new Vector3(
					Random.Range(xMin1,xMax1), 
					Random.Range(yMin1,yMax1), 
					0f);
				
				// Passing Quaternion.identity creates the clone with no rotation, whatever
				// rotation the prefab's root has.
				GameObject clone1 = Instantiate(
					enemyPrefab1, 
					v1, 
					Quaternion.identity) as GameObject;
				
				// Assigning transform.parent keeps the clone's world position, so it stays at the
				// random point while becoming a child.
				clone1.transform.parent = temp1.transform;
			}
		}
		
		// Slots 2 to 6 repeat slot 1 with their own fields, so a change to one slot leaves the
		// others unaffected.
		if(flag2 == true && Time.timeSinceLevelLoad > startTime2){
			
			if(enemyPrefab2 != null){
				flag2 = false;
				
				GameObject temp2 = GameObject.Find("1 - Backgrounds Elements");
				Vector3 v2 = new Vector3(
					Random.Range(xMin2,xMax2), 
					Random.Range(yMin2,yMax2), 
					0f);
				
				GameObject clone2 = Instantiate(
					enemyPrefab2, 
					v2, 
					Quaternion.identity) as GameObject;
				
				clone2.transform.parent = temp2.transform;
			}
		}

		if(flag3 == true && Time.timeSinceLevelLoad > startTime3){
			
			if(enemyPrefab3 != null){
				flag3 = false;
				
				GameObject temp3 = GameObject.Find("1 - Backgrounds Elements");
				Vector3 v3 = new Vector3(
					Random.Range(xMin3,xMax3), 
					Random.Range(yMin3,yMax3), 
					0f);
				
				GameObject clone3 = Instantiate(
					enemyPrefab3, 
					v3, 
					Quaternion.identity) as GameObject;
				
				clone3.transform.parent = temp3.transform;
			}
		}

		if(flag4 == true && Time.timeSinceLevelLoad > startTime4){
			
			if(enemyPrefab4 != null){
				flag4 = false;
				
				GameObject temp4 = GameObject.Find("1 - Backgrounds Elements");
				Vector3 v4 = new Vector3(
					Random.Range(xMin4,xMax4), 
					Random.Range(yMin4,yMax4), 
					0f);
				
				GameObject clone4 = Instantiate(
					enemyPrefab4, 
					v4, 
					Quaternion.identity) as GameObject;
				
				clone4.transform.parent = temp4.transform;
			}
		}
		
		if(flag5 == true && Time.timeSinceLevelLoad > startTime5){
			
			if(enemyPrefab5 != null){
				flag5 = false;
				
				GameObject temp5 = GameObject.Find("1 - Backgrounds Elements");
				Vector3 v5 = new Vector3(
					Random.Range(xMin5,xMax5), 
					Random.Range(yMin5,yMax5), 
					0f);
				
				GameObject clone5 = Instantiate(
					enemyPrefab5, 
					v5, 
					Quaternion.identity) as GameObject;
				
				clone5.transform.parent = temp5.transform;
			}
		}
		
		if(flag6 == true && Time.timeSinceLevelLoad > startTime6){
			
			if(enemyPrefab6 != null){
				flag6 = false;
				
				GameObject temp6 = GameObject.Find("1 - Backgrounds Elements");
				Vector3 v6 = new Vector3(
					Random.Range(xMin6,xMax6), 
					Random.Range(yMin6,yMax6), 
					0f);
				
				GameObject clone6 = Instantiate(
					enemyPrefab6, 
					v6, 
					Quaternion.identity) as GameObject;
				
				clone6.transform.parent = temp6.transform;
			}
		}
	}
}
