using UnityEngine;
using System.Collections;

/// <summary>
/// The run's counters, read by the HUD and the stage goals. Each run starts them at 0.
/// </summary>
public class powerUpsTrigger : MonoBehaviour
{
	public static int bigCoinsInc;
	public static int coinsInc;
	public static int turboInc;
	public static int distanceCovered;
	public static int truckHitCars;
	public static int turboCounter;
	public static int truchHitPolice;
	public static int truckCounter;
	public static int policeCar;
	public static int shieldInc;
	public static int turboCount;

	// Use this for initialization
	void Start ()
	{
		bigCoinsInc = coinsInc = turboInc = distanceCovered = truckHitCars = turboCounter = 0;
		truchHitPolice = truckCounter = policeCar = shieldInc = turboCount = 0;
	}
}
