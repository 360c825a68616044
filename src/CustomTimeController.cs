using UnityEngine;

/// <summary>
/// The vehicle's rewind recorder; recording stops once canRecord is false.
/// </summary>
public class CustomTimeController : MonoBehaviour
{
	public bool canRecord = true;
}
