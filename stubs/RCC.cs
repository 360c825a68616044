// Stand-in for the car physics package's controllers: the engine's on/off state and the fuel
// input that the scripts set. No car is simulated.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool engineRunning;
	public float fuelInput;

	/// <summary>Turns the engine off when it runs, on when it is off.</summary>
	public void KillOrStartEngine()
	{
		engineRunning = !engineRunning;
	}
}

public class RCC_AICarController : MonoBehaviour
{
}
