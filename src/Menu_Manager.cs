/*
 * Each level button calls one shared helper with its own number, so the eighteen handlers differ
 * only in that argument; the helper hands the scene index to the loading slider, and the engine
 * loads it at the next frame.
 */
using UnityEngine;

/// <summary>
/// Main menu. Its level buttons open level N as scene N + 1, through sliderMgr.
/// </summary>
public class Menu_Manager : MonoBehaviour {
	public static Menu_Manager instance;
	public static bool isPlay; // the store was opened to play: owned planes show the level button
	public bool unlock_All_levels;

	void Awake () {
		// The last menu to wake owns the static instance.
		instance = this;
	}

	void open_level (int level_number) {
		// Find matches only an active object of that name, or the GetComponent call throws. For
		// example, level 3 goes to enableSlider as build index 4.
		GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (level_number + 1);
	}

	public void level1_Button () {
		open_level (1);
	}

	public void level2_Button () {
		open_level (2);
	}

	public void level3_Button () {
		open_level (3);
	}

	public void level4_Button () {
		open_level (4);
	}

	public void level5_Button () {
		open_level (5);
	}

	public void level6_Button () {
		open_level (6);
	}

	public void level7_Button () {
		open_level (7);
	}

	public void level8_Button () {
		open_level (8);
	}

	public void level9_Button () {
		open_level (9);
	}

	public void level10_Button () {
		open_level (10);
	}

	public void level11_Button () {
		open_level (11);
	}

	public void level12_Button () {
		open_level (12);
	}

	public void level13_Button () {
		open_level (13);
	}

	public void level14_Button () {
		open_level (14);
	}

	public void level15_Button () {
		open_level (15);
	}

	public void level16_Button () {
		open_level (16);
	}

	public void level17_Button () {
		open_level (17);
	}

	public void level18_Button () {
		open_level (18);
	}
}
