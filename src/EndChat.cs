using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the lines of the diagText on its object one after another, each with its speaker's side,
/// then hides them and switches itself off.
/// </summary>
public class EndChat : MonoBehaviour {

	public Text text;
	public GameObject dracoSide;
	public GameObject otherSide;
	public float lineTime = 3f;

	private diagText dialogue;
	private int line;
	private float _time;

	void Start () {
		dialogue = GetComponent<diagText>();
		text.gameObject.SetActive(true);
		ShowLine();
	}

	void Update () {
		_time += Time.deltaTime;
		if (_time >= lineTime) {
			_time = 0;
			line++;
			if (line < dialogue.diag.Length) {
				ShowLine();
			} else {
				text.gameObject.SetActive(false);
				dracoSide.SetActive(false);
				otherSide.SetActive(false);
				enabled = false;
			}
		}
	}

	void ShowLine () {
		// whoSpeak true is Draco's line.
		text.text = dialogue.diag[line];
		dracoSide.SetActive(dialogue.whoSpeak[line]);
		otherSide.SetActive(!dialogue.whoSpeak[line]);
	}
}
