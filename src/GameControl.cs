using UnityEngine;
using System.Collections.Generic;
using System.IO;

[System.Serializable]
class LevelData
{
	/// <summary>
	/// Read rejects any file whose first four bytes differ from this value.
	/// </summary>
	const int FormatMarker = 0x4C564C31; // marks save files written by Write
	/// <summary>
	/// Bounds arrays allocated from a bad or foreign count.
	/// </summary>
	const int MaxCount = 1024; // upper bound for array lengths read from a save file

	public int currentLevel;
	public int[] levels = new int[13];
	public int[] stars = new int[11];
	public float[] survValue = new float[5];
	public string[] survName = new string[5];
	
	public string currentStageName; // name of stage which we want to play
	public float recordSurvivalPoints; // the biggest score which you can get on each stage
	public bool english = true;
	public bool sound;

	/// <summary>
	/// Field order here must match Read exactly; each array is written with its length first.
	/// </summary>
	public void Write(BinaryWriter writer)
	{
		writer.Write(FormatMarker);
		writer.Write(currentLevel);
		WriteString(writer, currentStageName);
		writer.Write(recordSurvivalPoints);
		writer.Write(english);
		writer.Write(sound);
		writer.Write(levels.Length);
		foreach(int level in levels)
		{
			writer.Write(level);
		}
		writer.Write(stars.Length);
		foreach(int star in stars)
		{
			writer.Write(star);
		}
		writer.Write(survValue.Length);
		foreach(float value in survValue)
		{
			writer.Write(value);
		}
		writer.Write(survName.Length);
		foreach(string name in survName)
		{
			WriteString(writer, name);
		}
	}

	// returns null if the stream was not written by Write
	public static LevelData Read(BinaryReader reader)
	{
		// Fewer than four bytes or a wrong marker means the file is not this format, so the caller
		// keeps its defaults.
		if(reader.BaseStream.Length < 4 || reader.ReadInt32() != FormatMarker)
		{
			return null;
		}
		LevelData data = new LevelData();
		data.currentLevel = reader.ReadInt32();
		data.currentStageName = ReadString(reader);
		data.recordSurvivalPoints = reader.ReadSingle();
		data.english = reader.ReadBoolean();
		data.sound = reader.ReadBoolean();
		data.levels = new int[ReadCount(reader)];
		for(int i = 0; i < data.levels.Length; i++)
		{
			data.levels[i] = reader.ReadInt32();
		}
		data.stars = new int[ReadCount(reader)];
		for(int i = 0; i < data.stars.Length; i++)
		{
			data.stars[i] = reader.ReadInt32();
		}
		data.survValue = new float[ReadCount(reader)];
		for(int i = 0; i < data.survValue.Length; i++)
		{
			data.survValue[i] = reader.ReadSingle();
		}
		data.survName = new string[ReadCount(reader)];
		for(int i = 0; i < data.survName.Length; i++)
		{
			data.survName[i] = ReadString(reader);
		}
		return data;
	}

	static int ReadCount(BinaryReader reader)
	{
		// Negative counts become 0 and large ones become MaxCount, so allocation stays bounded
		// even when the file is corrupt.
		return Mathf.Clamp(reader.ReadInt32(), 0, MaxCount);
	}

	static void WriteString(BinaryWriter writer, string value)
	{
		// A flag byte comes first so null strings survive the round trip; BinaryWriter cannot
		// write null.
		writer.Write(value != null);
		if(value != null)
		{
			writer.Write(value);
		}
	}

	static string ReadString(BinaryReader reader)
	{
		return reader.ReadBoolean() ? reader.ReadString() : null;
	}
}

public class GameControl : MonoBehaviour 
{
	const string SaveData = "/levelInfo.dat";
	/// <summary>
	/// Not used by Save or Load.
	/// </summary>
	public const int Stars = 6;
	
	public int[] levels = new int[13];                  //array of level sub levels unlocked
	public int[] stars = new int[11];                   //star count of stars gained per level array
	public int currentLevel = 1;                       //level changing and saving
	public int currentDifficult = 1;                   //difficulty of the level scene
	
	public bool english = true;
	public bool sound = true;
	public int currentStars;                       
	// it`s SURVIVAL currents values (so, you can`t use "stars" or "levels" or "LSCENE???" to save something):
	public bool isSurvivalMode;
	public string currentStageName; // name of stage which we want to play

	public int stop = 1;
	public float recordSurvivalPoints; // the biggest score which you can get on each stage
	public float tempPoints; //score which you can put in textStage label
	public float[] survValue = new float[5];
	public string[] survName = new string[5];
	public List<KeyValuePair<string, float>> survivalDict = new List<KeyValuePair<string, float>>(); // list with name and points for every stage
	public bool canSpecial = true;          // if this variable is true, player can use special ability

	public bool tempEnglish; //temporary value for options menu
	public bool tempSound; //temporary value for options menu
	public bool isPaused; //if true, game is paused and we don`t wanna show "Pause button text" (in style we move it to the center of screen - game over!)
	   
	public static GameControl gControl;

	void Awake () 
	{

		// Runs on every instance, including duplicates about to be destroyed.
		Application.targetFrameRate = 60;
		if(gControl == null)
		{
			DontDestroyOnLoad(gameObject);
			gControl = this;
		}else if(gControl != this)
		{
			// Keeps one persistent instance across scenes; a duplicate still runs Load below
			// before it is destroyed.
			Destroy (gameObject);
		}
		//plays load on game start
		Load();
	}

	public void Save()
	{
		FileStream file = File.Create(Application.persistentDataPath + SaveData);
		BinaryWriter writer = new BinaryWriter(file);
		try
		{
			LevelData data = new LevelData();

			// Copies by the live array length, so the live arrays must be no longer than the
			// LevelData defaults of 13, 11, 5 and 5.
			System.Array.Copy(levels, data.levels, levels.Length);
			System.Array.Copy(stars, data.stars, stars.Length);
			System.Array.Copy(survValue, data.survValue, survValue.Length);
			System.Array.Copy(survName, data.survName, survName.Length);

			data.currentLevel = currentLevel;
			data.currentStageName = currentStageName;
			data.recordSurvivalPoints = recordSurvivalPoints;
			data.english = english;
			data.sound = sound;
			data.Write(writer);
		}
		finally
		{
			writer.Close();
		}
	}

	public void Load()
	{
		if(File.Exists (Application.persistentDataPath + SaveData))
		{
			FileStream file = File.Open (Application.persistentDataPath + SaveData, FileMode.Open);
			// The reader is not closed here; closing the file stream releases the file, also when a
			// short file throws.
			LevelData data;
			try
			{
				data = LevelData.Read(new BinaryReader(file));
			}
			finally
			{
				file.Close();
			}
			if(data == null)
			{
				return;
			}


			// Throws if the saved array is shorter than the live one, as can happen after
			// ReadCount clamps a bad count.
			System.Array.Copy(data.levels, levels, levels.Length);	
			if(data.stars != null)
			{
				System.Array.Copy(data.stars, stars, stars.Length);	
			}
			if(data.survValue != null)
			{
				System.Array.Copy(data.survValue, survValue, survValue.Length);
				System.Array.Copy(data.survName, survName, survName.Length);
				// Rebuilt from the arrays so each stage name stays paired with its score by index.
				survivalDict = new List<KeyValuePair<string, float>>();
				for(int i = 0; i < survValue.Length; i++)
				{	
					survivalDict.Add(new KeyValuePair<string, float>(survName[i], survValue[i]));
				}
			}
		
			currentLevel = data.currentLevel;
			currentStageName = data.currentStageName;
			recordSurvivalPoints = data.recordSurvivalPoints;
			english = data.english;
			sound = data.sound;
		}
	}

	// Compares two pairs by their value, biggest first
	public static int Compare2(KeyValuePair<string, float> a, KeyValuePair<string, float> b)
	{
		// Negated so sorting with this comparison puts the highest score first.
		return -1 * a.Value.CompareTo(b.Value);
	}
}
