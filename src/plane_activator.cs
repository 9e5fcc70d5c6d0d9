using UnityEngine;

/// <summary>
/// Mission time of the plane.
/// </summary>
public class plane_activator : MonoBehaviour {
	public static bool is_missionTimeOver;
}
