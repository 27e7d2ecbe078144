/*
 * Serializable pairing of a level index with its scene name.
 */
using UnityEngine;

[System.Serializable]
public class LevelStructure
{
	public int Index;
	public string Name;

}
