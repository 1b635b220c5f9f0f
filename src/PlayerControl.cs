using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// Persistent player progress and statistics, kept as a single instance across scenes and saved to
/// a file.
/// </summary>
public class PlayerControl : MonoBehaviour {

	public static PlayerControl pControl;
	
	// may be used to increase enemy difficult because player is very powerful
	// 150.0f, 1.3f
	public float basic = 150.0f;
	public float geometric = 1.3f;

    // experience tracking used for the level bar
	public int level;
	
	public float health;
	public float experience;
	public int attack;
	public float regeneration;
	public float superTime;
	public int availablePoints;

    // useful for the season bar V
    public int startLevel;
	public float startExp;
	public int startPoints;
	
	public int specialFlame;
	public int specialIce;
	public int specialDragon;
	
	// test information
	public int enemyKilled;
	public int deathNumber;
	public float shotNumber;
	public float hitNumber;
	public float timeSpend;
	
	// Not Serializable variable
	public float _timeSpend;
	/// <summary>
	/// Not written to the save file, so it always starts at its field value.
	/// </summary>
	public int BASIC_ATTACK = 4;
	
	const string SaveData = "/playerInfo.dat";
	
	void Awake () {
		_timeSpend = 0.0f;
		// Reset here so any value set in the inspector is overridden.
		geometric = 1.3f;

        // The first instance survives scene loads; any later copy destroys itself, keeping exactly
        // one.
        if (pControl == null)
		{
			DontDestroyOnLoad(gameObject);
			pControl = this;
		}
		else if (pControl != this)
		{
			Destroy(gameObject);
		}
		// Runs even on a copy that is being destroyed, since Destroy takes effect at the end of
		// the frame.
		Load();
	}
	
	public void Save(){
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + SaveData);
		
		PlayerData data = new PlayerData();

		// adds the time since the last save, whose time _timeSpend keeps
		timeSpend += Time.time - _timeSpend;
		_timeSpend = Time.time;
		
		data.health = health;
		data.experience = experience;
		
		data.level = level;
        data.health = health;
		data.experience = experience;
		data.attack = attack;
		data.regeneration = regeneration;
		data.superTime = superTime;
		data.availablePoints = availablePoints;
		data.specialIce = specialIce;
		data.specialFlame = specialFlame;
		data.specialDragon = specialDragon;
		data.enemyKilled = enemyKilled;
		data.deathNumber = deathNumber;
		data.shotNumber = shotNumber;
		data.hitNumber = hitNumber;
		data.timeSpend = timeSpend;
		
		// File.Create truncates any old save; if Serialize throws, the file is closed and may be
		// left empty.
		try
		{
			bf.Serialize(file, data);
		}
		finally
		{
			file.Close();
		}
	}
	
	public void Load(){
		if(File.Exists(Application.persistentDataPath + SaveData)){
			
			BinaryFormatter bf = new BinaryFormatter();
			// only the save data type may be read back
			bf.Binder = new PlayerDataBinder();
			FileStream file = File.Open(Application.persistentDataPath + SaveData, FileMode.Open);
			
			// A corrupt or foreign file throws here, and the file is closed.
			PlayerData data;
			try
			{
				data = (PlayerData)bf.Deserialize(file);
			}
			finally
			{
				file.Close();
			}

			level = data.level;
			
			health = data.health;
			experience = data.experience;
			attack = data.attack;
			regeneration = data.regeneration;
			superTime = data.superTime;
			availablePoints = data.availablePoints;
			specialIce = data.specialIce;
			specialFlame = data.specialFlame;
			specialDragon = data.specialDragon;
			enemyKilled = data.enemyKilled;
			deathNumber = data.deathNumber;
			shotNumber = data.shotNumber;
			hitNumber = data.hitNumber;
			timeSpend = data.timeSpend;
			
		}else{
			
			// No save file: start at level 1 with all other values at zero; the three special
			// counts keep their current values.
			level = 1;
			health = 0;
            experience = 0;
			attack = 0;
			regeneration = 0;
			superTime = 0;
			availablePoints = 0;
			enemyKilled = 0;
			deathNumber = 0;
			shotNumber = 0;
			hitNumber = 0;
			timeSpend = 0.0f;
		}
	}
}

/// <summary>
/// Field set written to and read from the save file; renaming or removing fields breaks reading
/// existing saves.
/// </summary>
[System.Serializable]
class PlayerData{

	public int level;
	public int availablePoints;
	
    public float health;
	public float experience;

	public int attack;
	public float regeneration;
	public float superTime;
	
	public int specialFlame;
	public int specialIce;
	public int specialDragon;

	public int enemyKilled;
	public int deathNumber;
	public float shotNumber;
	public float hitNumber;
	public float timeSpend;
	
}

/// <summary>
/// Restricts deserialization to PlayerData by full type name, ignoring the assembly name.
/// </summary>
sealed class PlayerDataBinder : SerializationBinder{

	public override System.Type BindToType(string assemblyName, string typeName){
		if(typeName == typeof(PlayerData).FullName){
			return typeof(PlayerData);
		}
		throw new SerializationException("Unexpected type in save data: " + typeName);
	}
}
