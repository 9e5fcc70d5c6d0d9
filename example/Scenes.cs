/*
 * Builds every scene's objects afresh whenever the engine loads it: register maps index 1 to menu
 * and indexes 2 to 20 to level. Both builders run common, then create objects through obj, objs
 * and text and wire them into the manager scripts' fields. The engine calls the scripts' Awake and
 * Start only after the builder returns, so every field is filled by then. The active flags set
 * here are the state a scene starts in.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes of the build, as the editor would save them: each object in its saved state and the
/// scripts' fields filled. Scene 1 is the menu; level N is scene N + 1. Objects are named after
/// the field they fill (arrays: the field and the index).
/// </summary>
public static class Scenes {
	public const int levels = 19;
	public const int demo_level = 1;
	public const int segull_level = 5;

	public static void register () {
		Engine.scenes [1] = menu;
		for (int n = 1; n <= levels; n++) {
			// A fresh copy on each pass: if the closures captured n itself, every one would read
			// 20 after the loop, and every scene would build level 20.
			int level_number = n;
			Engine.scenes [n + 1] = () => level (level_number);
		}
	}

	/// <summary>
	/// With no parent the object is a root, and roots that are not kept are destroyed at the next
	/// scene load; an inactive parent also hides all its children.
	/// </summary>
	static GameObject obj (string name, bool active = true, GameObject parent = null) {
		GameObject o = new GameObject (name);
		o.SetActive (active);
		o.transform.parent = parent?.transform;
		return o;
	}

	/// <summary>
	/// Names get the index appended: objs ("fuel", 11) makes fuel0 to fuel10.
	/// </summary>
	static GameObject[] objs (string name, int count, bool active = true, GameObject parent = null) =>
		Enumerable.Range (0, count).Select (i => obj (name + i, active, parent)).ToArray ();

	static Text text (string name, GameObject parent = null) => obj (name, true, parent).AddComponent<Text> ();

	/// <summary>
	/// A clip carries only its name, which is what the sound lines of the log print.
	/// </summary>
	static AudioClip clip (string name) => new AudioClip { name = name };

	// In every scene: the loading slider and the sound object.
	static void common () {
		obj ("SliderMgr").AddComponent<sliderMgr> ();
		GameObject sound = obj ("Sound");
		PlaySound play = sound.AddComponent<PlaySound> ();
		// Three sources share one object. The effect source needs no clip because it only plays
		// one-shots, while Play on the fly and plane sources logs their own clip.
		play.effect_Source = sound.AddComponent<AudioSource> ();
		play.fly_Source = sound.AddComponent<AudioSource> ();
		play.fly_Source.clip = clip ("fly");
		play.plane_Source = sound.AddComponent<AudioSource> ();
		play.plane_Source.clip = clip ("plane");
		play.button_Clip = clip ("button");
		play.followRoute_Clip = clip ("follow_route");
		play.increaseSpeed_Clip = clip ("increase_speed");
		play.complete_Clip = clip ("complete");
		play.failed_Clip = clip ("failed");
		play.welldone_Clip = clip ("welldone");
		play.star_Clip = clip ("star");
		play.passThrough_Clip = clip ("pass_through");
		sound.AddComponent<Onlyone> ();
	}

	static void menu () {
		common ();
		GameObject main_menu = obj ("Main_Menu");
		main_menu.AddComponent<Menu_Manager> ();
		Store_Manager store = obj ("Store_Manager").AddComponent<Store_Manager> ();
		// Seven planes, all hidden but plane 0, whose price below is 0; prices_Val has one entry
		// for each plane.
		store.players = objs ("players", 7, false);
		store.players [0].SetActive (true);
		store.store_dialogue = obj ("store_dialogue");
		store.level = obj ("level", false);
		store.ad_life_dialogue = obj ("ad_life_dialogue", false);
		// Parented to store_dialogue, so hiding that dialogue hides these sliders and labels with
		// it.
		store.Accessories_slider = objs ("Accessories_slider", 4, true, store.store_dialogue);
		foreach (GameObject slider in store.Accessories_slider)
			slider.AddComponent<Slider> ();
		store.Accessories_percent = objs ("Accessories_percent", 4, true, store.store_dialogue);
		store.level_Accessories_percent = objs ("level_Accessories_percent", 4, true, store.level);
		foreach (GameObject label in store.Accessories_percent.Concat (store.level_Accessories_percent))
			label.AddComponent<Text> ();
		store.select_to_level = obj ("select_to_level", true, store.store_dialogue);
		store.price_container = obj ("price_container", false, store.store_dialogue);
		store.plane_Price = text ("plane_Price", store.price_container);
		store.prices_Val = new int[] { 0, 10000, 30000, 50000, 80000, 120000, 150000 };
		store.owned = obj ("owned", true, store.store_dialogue);
		// One cash label each on the main menu, the store and the level panel.
		store.cash_Menu = new Text[] { text ("cash_Menu0", main_menu), text ("cash_Menu1", store.store_dialogue), text ("cash_Menu2", store.level) };
		store.alert_cash = obj ("alert_cash", false);
		store.cash_not_enough = obj ("cash_not_enough", true, store.alert_cash);
		store.cash_not_enough.AddComponent<Text> ().text = "金币不足 !";
		store.life_cash_menu = text ("life_cash_menu", main_menu);
		store.life_cash_Store = text ("life_cash_Store", store.store_dialogue);
		store.life_cash_Levels = text ("life_cash_Levels", store.level);
		store.inapp_cash_dialogue = obj ("inapp_cash_dialogue", false);
		store.next = obj ("next", true, store.store_dialogue);
		store.previous = obj ("previous", true, store.store_dialogue);
		store.nameAllAirplane = text ("nameAllAirplane", store.store_dialogue);
	}

	static void level (int n) {
		common ();
		Game_Manager game = obj ("Game_Manager").AddComponent<Game_Manager> ();
		game.current_Level = n;
		game.menuLevelNumber = 1;
		// Only level 1 is the demo, and only level 5 is the segull level.
		game.isDemo_level = n == demo_level;
		game.isSegull_level = n == segull_level;
		game.segull = obj ("segull", false);
		game.current_level_text = text ("current_level_text");
		game.Player_Collection = objs ("Player_Collection", 7);
		// Only planes 0 to 4 get a HeliController, each switched off; the other two get none.
		foreach (GameObject plane in game.Player_Collection.Take (5))
			plane.AddComponent<HeliController> ().enabled = false;
		// The demo level has no entry fee, so its game play is on from the start.
		game.gamePlay = obj ("gamePlay", n == demo_level);
		game.gamePlay.AddComponent<Animation> ();
		game.pauseDialogue = obj ("pauseDialogue", false);
		game.completeDialogue = obj ("completeDialogue", false);
		game.failedDialogue = obj ("failedDialogue", false);
		game.scoreObj = text ("scoreObj").gameObject;
		// The joystick, throttle handle and hand start shown only on the demo level; the throttle
		// slider sits under the joystick, so it is hidden along with it.
		game.joyStick = obj ("joyStick", n == demo_level);
		game.Camera_Start_anim = obj ("Camera_Start_anim");
		game.Camera_Start_anim.AddComponent<SmoothLookAt> ();
		game.Camera_Start_anim.AddComponent<SmoothFollow> ().enabled = false;
		game.main_Camera = obj ("main_Camera").AddComponent<Camera> ();
		game.main_Camera.gameObject.AddComponent<SmoothFollow> ();
		game.loading = obj ("loading", false);
		game.life_Health = text ("life_Health");
		game.Alert = obj ("Alert", false);
		game.stars_on_Complete = objs ("stars_on_Complete", 3, false, game.completeDialogue);
		game.cashEarned = text ("cashEarned", game.completeDialogue);
		game.lifeCash = text ("lifeCash", game.completeDialogue);
		game.throtle_Slider = obj ("throtle_Slider", true, game.joyStick);
		game.throtle_Slider.AddComponent<Slider> ();
		game.handle_anim = obj ("handle_anim", n == demo_level, game.throtle_Slider);
		game.handle_anim.AddComponent<Image> ();
		game.hand = obj ("hand", n == demo_level, game.joyStick);
		// The runway square lies 60 units ahead of the planes' start.
		game.squareCheckPoint = obj ("squareCheckPoint");
		// At (0, 0, 60) the square is 80 units from a plane at z -20 and 60 units from one at z 0,
		// the two spots the runway-square test uses.
		game.squareCheckPoint.transform.position = new Vector3 (0, 0, 60);
		// One light a fuel level; the full one shows.
		game.fuel = objs ("fuel", 11, false);
		game.fuel [10].SetActive (true);
		game.alert_fuel = obj ("alert_fuel", false);
		game.fuel_Counter_bg = obj ("fuel_Counter_bg", false);
		game.fuel_end_text = obj ("fuel_end_text", false, game.failedDialogue);
		game.fuel_decrease_rate = 5;
		game.fuel_audio = obj ("fuel_audio").AddComponent<AudioSource> ();
		game.fuel_audio.clip = clip ("beep");
		// Started while muted, so Play logs nothing but the source counts as playing from here on;
		// the tests read mute to tell whether the beep is heard.
		game.fuel_audio.mute = true;
		game.fuel_audio.Play ();
		game.Wrong_Landing = obj ("Wrong_Landing", false);
		game.videoBtnCoin1 = obj ("videoBtnCoin1");
		game.videoBtnCoin2 = obj ("videoBtnCoin2");
		game.videoBtnCash1 = obj ("videoBtnCash1");
		game.videoBtnCash2 = obj ("videoBtnCash2");
		game.videoBtnFule = obj ("videoBtnFule");
		game.videoBtnFule1 = obj ("videoBtnFule1");
		game.videoBtnFule2 = obj ("videoBtnFule2");
		game.service = obj ("service").AddComponent<Service> ();
	}
}
