/*
 * Serializable record of one player's progress on one level.
 */
using UnityEngine;
using System.Linq;

[System.Serializable]
public class UserLevel
{
	public int Index;
	public bool Completed;
	public int Gem = 0;
	public int[] Stars = new int[3];

	public bool Mastered
	{
		// Only the star total counts, so {3,0,0} passes like {1,1,1}.
		get { return  Completed && Gem >= 1 && Stars.Sum() >= Stars.Length; }
	}
}
