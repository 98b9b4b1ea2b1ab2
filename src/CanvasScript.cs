using UnityEngine;
using System.Collections;

public class CanvasScript : MonoBehaviour
{
	public Transform lockMap2;
	public Transform lockMap3;
	public Transform lockMap4;

	// Use this for initialization
	void Start ()
	{
		updateCanvas();
	}

	// Each map's lock shows while its "UnlockScene" flag is still 0.
	public void updateCanvas()
	{
		lockMap2.active = PlayerPrefs.GetInt("UnlockScene2") == 0;
		lockMap3.active = PlayerPrefs.GetInt("UnlockScene3") == 0;
		lockMap4.active = PlayerPrefs.GetInt("UnlockScene4") == 0;
	}
}
