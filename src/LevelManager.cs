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
		
		}
	}

	public void LoadLevel (int id)
	{
	
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


}
