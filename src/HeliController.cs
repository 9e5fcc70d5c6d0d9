using UnityEngine;

/// <summary>
/// Flight of planes 0 to 4; Game_Manager enables the chosen plane's controller.
/// </summary>
public class HeliController : MonoBehaviour {
	public static bool islanded_Success; // set by the flight while the plane flies: fuel burns only then

	// Sent by Game_Manager when the fuel is gone: the engine stops and the flight fails.
	void fuel_end_force () {
		enabled = false;
		Game_Manager.isFailed = true;
	}
}
