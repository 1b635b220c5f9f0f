/*
 * Stores a survival score under the name typed in text. It sorts the list with
 * GameControl.Compare2, copies the leading entries into survValue and survName, saves, then hides
 * the button so a later call adds nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class saveDictionary : MonoBehaviour {
	public GameObject button;
	public Text  text;


	/// <summary>
	/// Default copy limit, used when the list holds four or more entries.
	/// </summary>
	private int length = 5;
	public void SaveDict() {
		if (button.active) {
			GameControl.gControl.survivalDict.Add(new KeyValuePair<string, float>(text.text, GameControl.gControl.tempPoints));
			GameControl.gControl.survivalDict.Sort(GameControl.Compare2);
			List<KeyValuePair<string, float>> items = GameControl.gControl.survivalDict;
			// With fewer than four entries the limit becomes the count, so two entries copy
			// indices 0 and 1.
			if (items != null && items.Count < 4) {
				length = items.Count;
			}
			int i = 0;
			foreach (var item in items)
			{
				if (i<length) {
					GameControl.gControl.survValue[i] = item.Value;
					GameControl.gControl.survName[i] = item.Key;
				}else {
					break;
				}
				i++;
			}
		// Save runs after the arrays are refreshed, so it writes the new ranking.
		GameControl.gControl.Save();
		button.SetActive(false);
		}

	}
}
