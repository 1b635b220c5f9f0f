/*
 * Drives the player each frame. It handles the pause key, moves by input axes scaled by speed and
 * frame time, and fires every WeaponScript on the object and its children on a fresh press.
 * Holding Fire1 for timeSuper seconds spawns a one-time super effect, and the position is then
 * clamped to the camera view. Start records experience, level and points in PlayerControl as this
 * session's starting values. OnDestroy saves both GameControl and PlayerControl, then picks the
 * next scene from survival mode and remaining hp. The GameControl.gControl and
 * PlayerControl.pControl singletons must already exist.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	private const float maxDelta = 1f;

	public Vector2 speed = new Vector2(0.01f, 0.01f);
	private WeaponScript[] weapons;
	public float timeSuper = 3f;
	public bool hasSuper = true;
	public string GameOver = "gameOver";

    public GameObject playerSuper;
    public GameObject backgroundSuper;
	public GameObject pauseBox;

	private bool up;
	private Vector2 _direction;
	private HealthScript health;
	
	// Use this for initialization
	void Start () {

		GameControl.gControl.isPaused = false;

        // A snapshot taken when the player starts; PlayerControl loads its values in Awake, before
        // this runs.
        PlayerControl.pControl.startExp = PlayerControl.pControl.experience;
        PlayerControl.pControl.startLevel = PlayerControl.pControl.level;
        PlayerControl.pControl.startPoints = PlayerControl.pControl.availablePoints;

        health = GetComponent<HealthScript>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// GetKey stays true every frame the key is held, and the isPaused check makes only the
		// first frame act. While timeScale is 0, deltaTime is 0, so movement and the super
		// countdown stop but Update still runs.
		if(Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Joystick1Button7)){
			if(!GameControl.gControl.isPaused){
				
				Time.timeScale = 0.0f;
				GameControl.gControl.isPaused = true;
				pauseBox.SetActive(true);
				
			}
		}
		
		float x1 = Input.GetAxis("Horizontal");
		float y1 = Input.GetAxis("Vertical");
		
		Vector3 v1 = new Vector3(
			speed.x * x1,
			speed.y * y1,
			0f);
		
		// Scaling by deltaTime makes speed per second. With speed 0.01 and the axis fully pressed,
		// the player moves 0.01 units per second.
		v1 *= Time.deltaTime;
		
		transform.Translate(v1);
		
		bool down = Input.GetButton("Fire1");
		
		bool down2 = Input.GetButtonDown("Fire1");
		// Fire2 also fires weapons, but only Fire1 charges the super.
		down2 |= Input.GetButtonDown("Fire2");
		
		if(down2){
			// The weapons are gathered again on every press, so weapons added to children later
			// are included.
			weapons = GetComponentsInChildren<WeaponScript>();
			
			WeaponScript weapon = GetComponent<WeaponScript>();
			if(weapon != null){
				weapon.Attack(false);
			}
			
			foreach(WeaponScript weaponTemp in weapons){
				if(weaponTemp != null){
					weaponTemp.Attack(false);
				}				
			}
		}

        // super mode while fire is held
		if(down)
        {
			// The countdown runs only while Fire1 is held. Releasing it resets the countdown to 3
			// s, which overwrites any inspector value. hasSuper is never set back to true here, so
			// the super fires at most once per instance.
			timeSuper -= Time.deltaTime;
			if(timeSuper <= 0 && hasSuper == true){
                hasSuper = false;

                // These are fixed world positions, not relative to the player. Both clones are
                // removed after 2.5 s.
                Vector3 back = new Vector3(5.78f, -0.25f, 0f);
                GameObject clone1 = Instantiate(this.backgroundSuper, back, Quaternion.identity) as GameObject;

                Vector3 player = new Vector3(13.4f, 0f, 0f);
                GameObject clone2 = Instantiate(
                    this.playerSuper,
                    player,
                    Quaternion.identity) as GameObject;

                Destroy(clone1.gameObject, 2.5f);
                Destroy(clone2.gameObject, 2.5f);

            }
		}else{
			timeSuper = 3f;
		}
		
		// d is the camera-to-player distance along z, so the viewport points fall in the player's
		// plane. The bottom edge uses 0.2, which keeps the player out of the lowest fifth of the
		// view.
		float d = (transform.position - Camera.main.transform.position).z;
		
		float leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, d)).x;
		float rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, d)).x;
		float bottomBorder =Camera.main.ViewportToWorldPoint(new Vector3(0, 0.2f, d)).y;
		float topBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, d)).y;
		
		transform.position = new Vector3(
			Mathf.Clamp(transform.position.x, leftBorder, rightBorder),
			Mathf.Clamp(transform.position.y, bottomBorder, topBorder),
			transform.position.z);
		
	}

	void OnDestroy(){
		
		// Both saves run before any scene change. OnDestroy also runs when the scene unloads, not
		// only when the player dies.
		GameControl.gControl.stop = 1;
		GameControl.gControl.Save();

		PlayerControl.pControl.Save();

        if (health != null)
		{
			// Survival mode takes priority over hp. A score equal to the record does not count as
			// a new record.
			if(GameControl.gControl.isSurvivalMode)
			{
				GameControl.gControl.isSurvivalMode = false;
				if(GameControl.gControl.tempPoints > GameControl.gControl.recordSurvivalPoints){
					GameControl.gControl.recordSurvivalPoints = GameControl.gControl.tempPoints;
					Application.LoadLevel("NewRecordSurvival");
				}else{
					
					Application.LoadLevel("RecordSurvival");
				}
			}else if(health.hp <= 0)
			{
				Application.LoadLevel(GameOver);
			}
		}else{
			// The component is fetched again here because it was not found in Start.
			health = GetComponent<HealthScript>();
			
			if(health.hp <= 0)
			{
				Application.LoadLevel(GameOver);
			}
		}
		
	}
	
}
