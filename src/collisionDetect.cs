using UnityEngine;

/// <summary>
/// What the plane has hit.
/// </summary>
public class collisionDetect : MonoBehaviour {
	public static bool isWaterDetected; // landed in the water
	public static bool environment_collision; // hit the ground or a building
}
