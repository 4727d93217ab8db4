using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour
{
	// the scene that the loading scene goes on to
	public static string levelToLoad;
	public static int currentLevel;
	public static string[] levels = { "unlocked", "locked", "locked" };
	public static string GameUrl = "market://details?id=com.studioexample.monstertruck";
}
