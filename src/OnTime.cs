/*
 * After startTime seconds from level load, spawns numEnemies copies of enemyPrefab at random
 * points in the x and y range at depth z. It parents them under a chosen object and then disables
 * itself.
 */
using UnityEngine;

public class OnTime : MonoBehaviour {

	public GameObject enemyPrefab;

	public float startTime = 11;
	public float numEnemies;
	public float xMin=19;
	public float xMax=30;
	public float yMin=-5.5f;
	public float yMax=5.5f;
	public float z;
	public string parent = "1 - Backgrounds Elements";
	public bool hasStar;
	public bool isMiddle;
	public bool isUpButterfly;

	private bool flag = true;

	void Update()
	{
		if (flag && Time.timeSinceLevelLoad > startTime) {
			flag = false;
			GameObject newParent;
			// UpButterfly takes priority over isMiddle, then the parent name; if none is found the
			// spawns stay unparented.
			if (isUpButterfly){
				newParent = GameObject.Find("UpButterfly");
			}
			else{
				if (isMiddle) newParent = GameObject.Find("2 - Middleground");
				else newParent = GameObject.Find(parent);
			}
			// numEnemies is a float, so 2.5 spawns three enemies (i = 0, 1, 2).
			for (int i = 0; i < numEnemies; i++) 
			{
				Vector3 temp = new Vector3(Random.Range(xMin,xMax), Random.Range(yMin,yMax),z);
				if (enemyPrefab != null)
				{
					GameObject enemy = Instantiate(enemyPrefab,temp, enemyPrefab.transform.rotation) as GameObject;
					if (newParent != null) enemy.transform.parent = newParent.transform;
					// The prefab must carry a HealthScript for this flag to apply.
					if (hasStar) enemy.GetComponent<HealthScript>().hasStar = true;
				}
			}	
			this.enabled = false;
		}
	}
}
