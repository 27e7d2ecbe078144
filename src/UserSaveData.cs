using System.Collections.Generic;

/// <summary>
/// The player's progress: a record for each level played.
/// </summary>
[System.Serializable]
public class UserSaveData {
	public List<UserLevel> Levels = new List<UserLevel>();
}
