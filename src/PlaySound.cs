using UnityEngine;

/// <summary>
/// Every sound of the game. It sits on the sound object of each scene beside Onlyone: the first
/// copy is kept across scene loads and stays the instance; later copies are removed by Onlyone.
/// </summary>
public class PlaySound : MonoBehaviour {
	public static PlaySound instance;

	public AudioSource effect_Source; // plays each clip once
	public AudioSource fly_Source; // flying loop
	public AudioSource plane_Source; // plane engine loop

	public AudioClip button_Clip;
	public AudioClip followRoute_Clip;
	public AudioClip increaseSpeed_Clip;
	public AudioClip complete_Clip;
	public AudioClip failed_Clip;
	public AudioClip welldone_Clip;
	public AudioClip star_Clip;
	public AudioClip passThrough_Clip;

	// A later copy's Awake runs before Onlyone removes it, so the instance stays on the kept copy.
	void Awake () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	public void PlayButtonSound () {
		effect_Source.PlayOneShot (button_Clip);
	}

	public void PlayFollowRouteSound () {
		effect_Source.PlayOneShot (followRoute_Clip);
	}

	public void PlayIncreaseSpeedSound () {
		effect_Source.PlayOneShot (increaseSpeed_Clip);
	}

	public void PlayCompleteSound () {
		effect_Source.PlayOneShot (complete_Clip);
	}

	public void PlayFailedSound () {
		effect_Source.PlayOneShot (failed_Clip);
	}

	public void PlayWelldoneSound () {
		effect_Source.PlayOneShot (welldone_Clip);
	}

	public void PlayStarSound () {
		effect_Source.PlayOneShot (star_Clip);
	}

	public void PlayPassThroughSound () {
		effect_Source.PlayOneShot (passThrough_Clip);
	}

	public void flySound_Pause () {
		fly_Source.Pause ();
	}

	public void flySoundCheck () {
		if (!fly_Source.isPlaying)
			fly_Source.Play ();
	}

	public void PlaneSoundCheck () {
		if (!plane_Source.isPlaying)
			plane_Source.Play ();
	}
}
