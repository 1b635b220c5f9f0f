/*
 * Swaps a set of sprites to damaged versions once the parent's hp drops between 30% and 60% of
 * hp_max, and to destroyed versions below 30%. It moves szyba and gadget to offsets that fit the
 * new art, and at the last stage it shows the optional smoke.
 */
using UnityEngine;

public class MumiaScript : MonoBehaviour {
	public SpriteRenderer mumia;
	public SpriteRenderer szyba;
	public SpriteRenderer statek;
	public SpriteRenderer gadget;
	public Sprite mumia_trafiony;
	public Sprite szyba_trafiony;
	public Sprite statek_trafiony;
	public Sprite gadget_trafiony;
	public Sprite mumia_martwy;
	public Sprite szyba_martwy;
	public Sprite statek_martwy;
	public Sprite gadget_martwy;
	public GameObject smoke;
	public bool is2 = false;
	public bool isGadget1 = false;
	public bool isGadget2 = false;
	public bool isGadget3 = false;
	public bool isGadget4 = false;

	HealthScript hScript;
	/// <summary>
	/// Each flag latches one stage so its swap happens only once.
	/// </summary>
	bool flag1 = true;
	bool flag2 = true;
	// Use this for initialization
	void Start () {
		hScript = GetComponentInParent<HealthScript> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Bounds are strict: with hp_max 100, hp 59 triggers this stage, while hp 60 does not, and
		// hp 30 triggers neither stage.
		if (flag1 && hScript.hp < hScript.hp_max*0.6f && hScript.hp > hScript.hp_max*0.3f) {
			flag1 = false;
			mumia.sprite = mumia_trafiony;
			szyba.sprite = szyba_trafiony;
			// is2 chooses the second layout's offset.
			if (is2){szyba.transform.localPosition = new Vector3(0.28f,1.89f,0.0f);}
			else {szyba.transform.localPosition = new Vector3(0.16f,1.45f,0.0f);}
			statek.sprite = statek_trafiony;
			// Each gadget flag is checked on its own; if several are true, the last one's position
			// stands.
			if (isGadget1){
				gadget.sprite = gadget_trafiony;
				gadget.transform.localPosition = new Vector3(0.98f,1.49f,0.0f);
			}
			if (isGadget2){
				gadget.sprite = gadget_trafiony;
				gadget.transform.localPosition = new Vector3(1.03f,1.96f,0.0f);
			}
			if (isGadget3){
				gadget.sprite = gadget_trafiony;
				gadget.transform.localPosition = new Vector3(0.5f,1.35f,0.0f);
			}
			if (isGadget4){
				gadget.sprite = gadget_trafiony;
				gadget.transform.localPosition = new Vector3(0.62f,1.525f,0.0f);
			}
		}
		else if (flag2 && hScript.hp < hScript.hp_max*0.3f) {
			flag2 = false;
			mumia.sprite = mumia_martwy;
			szyba.sprite = szyba_martwy;
			statek.sprite = statek_martwy;
			if (isGadget1){
				gadget.sprite = gadget_martwy;
				gadget.transform.localPosition = new Vector3(0.07f,1.33f,0.0f);
			}
			if (isGadget2){
				gadget.sprite = gadget_martwy;
				gadget.transform.localPosition = new Vector3(-0.13f,1.57f,0.0f);
			}
			if (isGadget3){
				gadget.sprite = gadget_martwy;
				gadget.transform.localPosition = new Vector3(0.17f,0.84f,0.0f);
			}
			if (isGadget4){
				gadget.sprite = gadget_martwy;
				gadget.transform.localPosition = new Vector3(0.07f,1.18f,0.0f);
			}
			if (smoke != null){smoke.SetActive(true);}
		}
	}
}
