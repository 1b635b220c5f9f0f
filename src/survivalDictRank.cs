/*
 * Shows the top four survival scores. Start loads saved data, sorts survivalDict with Compare2,
 * copies up to four entries into tabName and tabScore, and writes them to the name and score Text
 * fields.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class survivalDictRank : MonoBehaviour {
	public Text name1;
	public Text score1;
	public Text name2;
	public Text score2;
	public Text name3;
	public Text score3;
	public Text name4;
	public Text score4;
	private float[] tabScore = new float[4]; 
	private string[] tabName = new string[4]; 
	private int length = 4;

	// Use this for initialization
	void Start () {
		// Load must run first so the sort and the copy see the saved list.
		GameControl.gControl.Load ();
		// Sorts GameControl's shared list in place, not a copy.
		GameControl.gControl.survivalDict.Sort(GameControl.Compare2);
		List<KeyValuePair<string, float>> items = GameControl.gControl.survivalDict;
		// With fewer than four entries, the slots past the count keep their defaults, a null name
		// and a score of 0.
		if (items != null && items.Count < 4) {
			length = items.Count;
		}
		int i = 0;
		foreach (var item in items)
		{
			if (i<length) {
				tabScore[i] = item.Value;
				tabName[i] = item.Key;
			}else {
				break;
			}
			i++;
		}
		name1.text = tabName [0];
		name2.text = tabName [1];
		name3.text = tabName [2];
		name4.text = tabName [3];
		// ToString on float, so a score of 12.5 shows as "12.5".
		score1.text = tabScore [0].ToString();
		score2.text = tabScore [1].ToString();
		score3.text = tabScore [2].ToString();
		score4.text = tabScore [3].ToString();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
