using UnityEngine;
using System.Collections;

public class PlayerControll : MonoBehaviour
{
	public Transform camera;
	public Transform[] cars;

	// Use this for initialization
	void Start ()
	{
		// Only the car chosen in the garage is shown. PlayCar saves its page as "EnableCar".
		for (int i=0; i<cars.Length; i++)
		{
			cars[i].active = i == PlayerPrefs.GetInt("EnableCar");
		}
		// The menu's sound button saves "soundOff". When it is 1 the race is muted.
		if (PlayerPrefs.GetInt("soundOff") == 1)
		{
			camera.GetComponent<AudioSource>().volume = 0.0f;
		}
	}
}
