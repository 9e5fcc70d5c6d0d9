// Stand-in for the ad service bridge, which is outside the game: it logs each call and shows no ad.
using UnityEngine;

public class Service : MonoBehaviour {
	public bool isExit;

	public void CallShowAds () {
		Debug.Log ("ad service: CallShowAds");
	}

	public void CallCommentAppeared () {
		Debug.Log ("ad service: CallCommentAppeared");
	}

	public void CallVideoAppeared () {
		Debug.Log ("ad service: CallVideoAppeared");
	}
}
