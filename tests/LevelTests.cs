/*
 * xUnit tests that play the level scenes through the engine. Each sets saved values or static
 * flags, loads the menu and a level as a player would, and advances time with wait or single
 * frames. It then checks which objects are shown, the saved values, and the sound and ad-service
 * lines logged. Statics such as GlobalValue.VideoAppear and Game_Manager's flags are set by the
 * test itself, before the frames that should react to them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The level scenes, driven as a player and the flight would.
public class LevelTests : Play {
	/// <summary>
	/// Looked up on each use, so after a reload it names the new scene's manager; a test that needs
	/// the old one keeps its own reference.
	/// </summary>
	Game_Manager game => Game_Manager.instance;

	// From the menu to level N, as a player goes.
	void start (int level) {
		// The menu comes first, as it does for a player, so the sound object built there is the
		// one kept into the level.
		load (1);
		load (level + 1);
	}

	void fly () {
		game.throtle_Slider.GetComponent<Slider> ().value = 0.6f;
		HeliController.islanded_Success = true;
	}

	// Level 1 flown until the fuel alert shows at the last light.
	void fly_to_the_fuel_alert () {
		start (1);
		fly ();
		wait (50);
	}

	static void back_key () {
		// The press becomes key_down for just the frame that follows, which clears it at its end.
		Engine.press (KeyCode.Escape);
		Engine.frame ();
	}

	void call (string method) => typeof (Game_Manager).GetMethod (method).Invoke (game, null);

	/// <summary>
	/// Plane 2 runs with reward videos on and plane 5 with them off; the 5000 added in the store on
	/// top of the starting 10000 gives the expected score of 15000.
	/// </summary>
	[Theory]
	[InlineData (2, 1)]
	[InlineData (5, 0)]
	public void A_level_starts_with_the_plane_chosen_in_the_store (int plane, int video_appear) {
		GlobalValue.VideoAppear = video_appear;
		load (1);
		Store_Manager.instance.Update_Cash (5000);
		Store_Manager.plane_number = plane;
		load (2);
		Assert.Same (game.Player_Collection [plane], game.player);
		Assert.Equal (Enumerable.Range (0, 5).Select (i => i == plane), game.Player_Collection.Take (5).Select (p => p.GetComponent<HeliController> ().enabled));
		Assert.Equal (video_appear == 1, find ("videoBtnFule") != null && find ("videoBtnCoin1") != null);
		Assert.All (new[] { "pauseDialogue", "completeDialogue", "failedDialogue", "Alert", "loading" }, d => Assert.Null (find (d)));
		Assert.Equal (15000, Game_Manager.score);
		Assert.Equal (10000, Game_Manager.index);
		Assert.Equal ("1", text ("current_level_text"));
		wait (3.1f);
		Assert.False (game.Camera_Start_anim.GetComponent<SmoothLookAt> ().enabled);
		Assert.True (game.Camera_Start_anim.GetComponent<SmoothFollow> ().enabled);
	}

	[Fact]
	public void The_first_entry_to_a_level_takes_its_fee_and_the_game_play_follows () {
		start (2);
		// Level 2's fee of 10000 empties the starting cash, and level_played counts this first
		// entry.
		Assert.Equal ("CASH: 0", text ("life_Health"));
		Assert.Equal (0, saved ("health_Index"));
		Assert.Equal (1, saved ("level_played"));
		Assert.Null (find ("gamePlay"));
		wait (0.5f);
		Assert.NotNull (find ("gamePlay"));
		Assert.NotNull (find ("joyStick"));
		Assert.Equal (1, logged ("sound: increase_speed"));
		wait (0.5f);
		Assert.Equal (1, logged ("sound: follow_route"));
	}

	/// <summary>
	/// Fees by level: 20000 for level 4, 50000 for level 8 and 90000 for level 18. Loading the
	/// scene directly skips the menu, and 100000 in cash covers each fee.
	/// </summary>
	[Theory]
	[InlineData (4, 2, 0, 20000)]
	[InlineData (18, 16, 18, 90000)]
	[InlineData (8, 6, 4, 50000)]
	public void The_fee_follows_the_level (int level, int played, int unlocked, int fee) {
		PlayerPrefs.SetInt ("health_Index", 100000);
		PlayerPrefs.SetInt ("level_played", played);
		PlayerPrefs.SetInt ("level_Unlocked", unlocked);
		load (level + 1);
		Assert.Equal (100000 - fee, saved ("health_Index"));
		Assert.Equal (played + 1, saved ("level_played"));
	}

	[Theory]
	[InlineData (1, true)]
	[InlineData (0, false)]
	public void With_too_little_cash_the_alert_shows_only_with_videos_and_play_stays_hidden (int video_appear, bool alert) {
		GlobalValue.VideoAppear = video_appear;
		// 5000 is less than level 2's fee of 10000, so nothing is charged and level_played stays 0
		// with or without the alert.
		PlayerPrefs.SetInt ("health_Index", 5000);
		start (2);
		wait (1);
		Assert.Equal (alert, find ("Alert") != null);
		Assert.Null (find ("gamePlay"));
		Assert.Equal (5000, saved ("health_Index"));
		Assert.Equal (0, saved ("level_played"));
	}

	[Fact]
	public void A_level_already_paid_for_plays_free () {
		// With level_played already at 1, level 2 is expected to charge nothing and leave the
		// starting 10000.
		PlayerPrefs.SetInt ("level_played", 1);
		start (2);
		Assert.Equal ("CASH: 10000", text ("life_Health"));
		wait (0.5f);
		Assert.NotNull (find ("gamePlay"));
	}

	[Fact]
	public void The_demo_level_plays_the_throttle_hint_until_the_throttle_passes_half () {
		start (1);
		wait (2);
		Assert.True (game.gamePlay.GetComponent<Animation> ().IsPlaying ("throttle_slide"));
		// Exactly half does not yet end the hint; the 0.6 set by fly does, and it saves Demo as 1.
		game.throtle_Slider.GetComponent<Slider> ().value = 0.5f;
		wait (0.2f);
		Assert.NotNull (find ("hand"));
		fly ();
		wait (0.2f);
		Assert.Equal (1, saved ("Demo"));
		Assert.Null (find ("hand"));
		Assert.Null (find ("handle_anim"));
		Assert.False (game.handle_anim.GetComponent<Image> ().enabled);
	}

	[Fact]
	public void The_segull_level_turns_the_camera_off_then_slows_time () {
		// Level 5 is scene 6. The camera goes off between 1.9 and 2.1 seconds, and time runs at
		// half speed by 4.6 seconds.
		start (Scenes.segull_level);
		wait (1.9f);
		Assert.True (game.main_Camera.enabled);
		wait (0.2f);
		Assert.False (game.main_Camera.enabled);
		Assert.False (game.main_Camera.GetComponent<SmoothFollow> ().enabled);
		Assert.NotNull (find ("segull"));
		Assert.Equal (1, Time.timeScale);
		wait (2.5f);
		Assert.Equal (0.5f, Time.timeScale);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void Pause_and_resume_by_button_or_back_key (bool by_back_key) {
		start (1);
		void press (string button) {
			if (by_back_key)
				back_key ();
			else
				call (button);
		}
		PlaySound.instance.flySoundCheck ();
		press ("onPauseClick");
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (find ("pauseDialogue"));
		Assert.Null (find ("gamePlay"));
		Assert.Null (find ("joyStick"));
		Assert.False (PlaySound.instance.fly_Source.isPlaying);
		press ("onResumeClick");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (find ("pauseDialogue"));
		Assert.True (game.gamePlay.GetComponent<Animation> ().IsPlaying ("game_play"));
		Assert.NotNull (find ("joyStick"));
		Assert.True (PlaySound.instance.fly_Source.isPlaying);
	}

	[Fact]
	public void Fuel_burns_light_by_light_alerts_once_and_after_a_refuel_runs_out () {
		PlayerPrefs.SetString ("AdStatus", "true");
		start (1);
		fly ();
		// Timeline: the full light still shows at 5 seconds and fuel9 at 10, the alert comes at 50
		// and fuel2 shows at 60; one ad goes out, for the alert.
		wait (5);
		Assert.NotNull (find ("fuel10"));
		wait (5);
		Assert.NotNull (find ("fuel9"));
		Assert.Null (find ("fuel10"));
		wait (40);
		Assert.NotNull (find ("alert_fuel"));
		Assert.False (game.fuel_audio.mute);
		Assert.Equal (1, logged ("ad service: CallShowAds"));
		wait (10);
		Assert.NotNull (find ("fuel2"));
		// A refuel at fuel2, then 61 seconds: the fuel runs out, the alert closes and the failure
		// shows the fuel text, not the wrong-landing one.
		game.inapp_fuel ();
		wait (61);
		Assert.Null (find ("alert_fuel"));
		Assert.NotNull (find ("failedDialogue"));
		Assert.NotNull (find ("fuel_end_text"));
		Assert.Null (find ("Wrong_Landing"));
		Assert.False (game.player.GetComponent<HeliController> ().enabled);
		Assert.Equal (1, logged ("sound: failed"));
	}

	/// <summary>
	/// The wait after each refuel is its ticks times 5 seconds. inapp_fuel and Bonus_fuelFull end
	/// on the full light, fuel10, and Bonus_fuel on fuel6; in every case exactly one light shows.
	/// </summary>
	[Theory]
	[InlineData ("inapp_fuel", 1, 10)]
	[InlineData ("Bonus_fuel", 1, 6)]
	[InlineData ("Bonus_fuelFull", 3, 10)]
	public void A_refuel_at_the_fuel_alert_adds_fuel (string refuel, int ticks, int light) {
		fly_to_the_fuel_alert ();
		call (refuel);
		Assert.Null (find ("alert_fuel"));
		Assert.True (game.fuel_audio.mute);
		wait (5 * ticks);
		Assert.NotNull (find ("fuel" + light));
		Assert.Single (game.fuel, f => f.activeSelf);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void Declining_fuel_or_the_back_key_at_the_alert_closes_it_and_shows_the_counter (bool by_back_key) {
		// Either way the alert closes without pausing: the time scale stays 1 and the beep keeps
		// sounding.
		fly_to_the_fuel_alert ();
		if (by_back_key)
			back_key ();
		else
			game.close_fuel_bonus ();
		Assert.Null (find ("alert_fuel"));
		Assert.NotNull (find ("fuel_Counter_bg"));
		Assert.False (game.fuel_audio.mute);
		Assert.Null (find ("pauseDialogue"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void The_runway_square_sounds_once_within_70_units () {
		start (2);
		// The square stands at z 60. From z -20 the plane is 80 units away, outside 70; from z 0
		// it is 60 units away, inside, and the sound plays once.
		game.player.transform.position = new Vector3 (0, 0, -20);
		wait (1);
		Assert.Equal (0, logged ("sound: pass_through"));
		game.player.transform.position = new Vector3 (0, 0, 0);
		wait (1);
		Assert.Equal (1, logged ("sound: pass_through"));
	}

	/// <summary>
	/// The reward is 2000 times one more than the pick-ups, and stars go 1, 1, 2, 2, 3 for 0 to 4
	/// pick-ups. The cash is added to the starting 10000 in both p_Cash and health_Index, and one
	/// star sound plays for each star.
	/// </summary>
	[Theory]
	[InlineData (0, 1, 2000)]
	[InlineData (1, 1, 4000)]
	[InlineData (2, 2, 6000)]
	[InlineData (3, 2, 8000)]
	[InlineData (4, 3, 10000)]
	public void Mission_complete_gives_stars_coins_and_cash (int pick_ups, int stars, int reward) {
		PlayerPrefs.SetString ("AdStatus", "true");
		start (1);
		Game_Manager.sprite_obj_count = pick_ups;
		Game_Manager.isComplete = true;
		wait (1);
		Assert.NotNull (find ("completeDialogue"));
		Assert.Equal (stars, game.stars_on_Complete.Count (s => s.activeSelf));
		Assert.Equal (reward + "", text ("lifeCash"));
		Assert.Equal (reward + "", text ("cashEarned"));
		Assert.Equal (10000 + reward, saved ("p_Cash"));
		Assert.Equal (10000 + reward, saved ("health_Index"));
		Assert.Null (find ("gamePlay"));
		Assert.Equal (1, logged ("sound: complete"));
		Assert.Equal (stars, logged ("sound: star"));
		Assert.Equal (1, logged ("sound: welldone"));
		Assert.Equal (1, logged ("ad service: CallShowAds"));
	}

	/// <summary>
	/// Level 1 with 1 unlocked raises it to 2, level 2 with 5 leaves it at 5, and finishing level
	/// 19 marks all levels unlocked; a single frame is enough for this.
	/// </summary>
	[Theory]
	[InlineData (0, 1, 1, false)]
	[InlineData (1, 1, 2, false)]
	[InlineData (5, 2, 5, false)]
	[InlineData (10, 8, 10, false)]
	[InlineData (19, 19, 19, true)]
	public void Mission_complete_raises_the_unlocked_level (int unlocked, int level, int now_unlocked, bool all_levels) {
		PlayerPrefs.SetInt ("level_Unlocked", unlocked);
		start (level);
		Game_Manager.isComplete = true;
		Engine.frame ();
		Assert.Equal (now_unlocked, saved ("level_Unlocked"));
		Assert.Equal (now_unlocked, Game_Manager.current_Level_unlocked);
		Assert.Equal (all_levels, Menu_Manager.instance.unlock_All_levels);
	}

	[Fact]
	public void A_wrong_landing_fails_the_mission_with_one_ad () {
		PlayerPrefs.SetString ("AdStatus", "true");
		start (1);
		collisionDetect.isWaterDetected = true;
		Game_Manager.isFailed = true;
		wait (1);
		Assert.NotNull (find ("failedDialogue"));
		Assert.NotNull (find ("Wrong_Landing"));
		Assert.Null (find ("fuel_end_text"));
		Assert.Null (find ("gamePlay"));
		Assert.Equal (1, logged ("sound: failed"));
		Assert.Equal (1, logged ("ad service: CallShowAds"));
	}

	/// <summary>
	/// Each top-up starts from 5000 and leads to a reload that takes level 2's fee of 10000:
	/// Bonus_health ends at 5000, Buy_player_Health at 30000 and Buy_player_Health2 at 90000.
	/// </summary>
	[Theory]
	[InlineData ("Bonus_health", 5000)]
	[InlineData ("Buy_player_Health", 30000)]
	[InlineData ("Buy_player_Health2", 90000)]
	public void A_cash_top_up_reloads_the_level_which_then_takes_its_fee (string top_up, int cash) {
		PlayerPrefs.SetInt ("health_Index", 5000);
		start (2);
		Game_Manager before = game;
		call (top_up);
		Engine.frame ();
		Assert.NotSame (before, game);
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (cash, saved ("health_Index"));
		Assert.Equal ("CASH: " + cash, text ("life_Health"));
		Assert.Null (find ("Alert"));
	}

	/// <summary>
	/// Continue and the menu button reach scene 1 and tell the ad service, the next button reaches
	/// it without telling, and restart reloads scene 2; only the menu button sets isExit.
	/// </summary>
	[Theory]
	[InlineData ("Continue", 1, 1, false)]
	[InlineData ("onMenuClick", 1, 1, true)]
	[InlineData ("onNextClick", 1, 0, false)]
	[InlineData ("onRestartClick", 2, 0, false)]
	public void Leaving_the_level_loads_its_scene_and_tells_the_ad_service (string button, int scene, int told, bool exit) {
		start (1);
		Service service = game.service;
		call (button);
		Engine.frame ();
		Assert.Equal (scene, Application.loadedLevel);
		Assert.Equal (told, logged ("ad service: CallCommentAppeared"));
		Assert.Equal (told, logged ("ad service: CallVideoAppeared"));
		Assert.Equal (exit, service.isExit);
		Assert.Equal (button == "Continue", Game_Manager.isLevel_Continue);
	}

	[Theory]
	[InlineData ("true", 1)]
	[InlineData ("false", 0)]
	public void Ads_show_only_while_AdStatus_is_true (string ad_status, int ads) {
		PlayerPrefs.SetString ("AdStatus", ad_status);
		start (1);
		game.onPauseClick ();
		Assert.Equal (ads, logged ("ad service: CallShowAds"));
	}

	[Fact]
	public void One_sound_object_the_first_is_kept_from_the_menu_to_a_level_and_back () {
		load (1);
		PlaySound first = PlaySound.instance;
		load (2);
		load (1);
		// After menu, level and menu again there is still one Sound object, the first, and a store
		// button plays its sound through it.
		Assert.Single (Engine.active_objects, o => o.name == "Sound");
		Assert.Same (first.gameObject, find ("Sound"));
		Assert.Same (first, PlaySound.instance);
		Store_Manager.instance.plane1_click ();
		Assert.Equal (1, logged ("sound: button"));
	}
}
