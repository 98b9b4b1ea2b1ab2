using UnityEngine;
using System.Collections;

/// <summary>
/// The state of a run. The flags are static, so they outlive a scene load: Start begins each run clean,
/// at the saved stage that GUIManagerScript advances.
/// </summary>
public class gamemanager : MonoBehaviour
{
	public static bool gamefailed;
	public static bool gamefinished;
	public static bool gamepaused;
	public static int stageLevel;

	// Use this for initialization
	void Start ()
	{
		gamefailed = false;
		gamefinished = false;
		gamepaused = false;
		GUIManagerScript.showUI = false;
		stageLevel = PlayerPrefs.GetInt("stage");
	}
}
