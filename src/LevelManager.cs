using UnityEngine;
using System.Collections.Generic;

public class LevelManager : Singleton<LevelManager>
{

	public List<LevelStructure> Levels;

	public UserSaveData UserData;

	public UserLevel CurrentLevel;

	public void Init ()
	{

		// Reads the player's saved progress stored under the "user" key.
		UserData = DataManager.Instance.LoadOrDefault<UserSaveData> ("user");

		if (UserData == null) {
			UserData = new UserSaveData ();
		}
	}

	public void LoadLevel (int id)
	{
		// The player's record for the level, added when they have none yet.
		CurrentLevel = UserData.Levels.Find (l => l.Index == id);
		if (CurrentLevel == null) {
			CurrentLevel = new UserLevel { Index = id };
			UserData.Levels.Add (CurrentLevel);
		}
		Application.LoadLevel (Levels.Find (l => l.Index == id).Name);
	}

	// Use this for initialization
	void Start ()
	{
		Init ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


}
