using UnityEngine;

/// <summary>
/// Loading slider: opens a scene by its build index.
/// </summary>
public class sliderMgr : MonoBehaviour {

	public void enableSlider (int level_number) {
		Application.LoadLevel (level_number);
	}
}
