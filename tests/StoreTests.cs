/*
 * Drives the menu scene's store as its buttons would, on top of Play, which resets saved values
 * and static fields before each test. Each test loads scene 1, then calls Store_Manager methods
 * directly or sets static fields such as plane_number, Menu_Manager.isPlay and Game_Manager's
 * level fields. It then checks saved PlayerPrefs values, label texts, and which named objects
 * exist. Where a call changes labels or loads a scene, the test runs Engine.frame before reading
 * the result.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu scene's store, driven as its buttons do.
public class StoreTests : Play {
	/// <summary>
	/// Read on every use, so it points at the store the loaded menu scene created and is only
	/// meaningful after open.
	/// </summary>
	Store_Manager store => Store_Manager.instance;

	/// <summary>
	/// load already runs one frame; the second lets the store's per-frame work run again before a
	/// test reads labels.
	/// </summary>
	void open () {
		load (1);
		Engine.frame ();
	}

	/// <summary>
	/// Each slider must hold the number before the space in its label, so "50 %" requires a slider
	/// value of 50.
	/// </summary>
	void assert_stats (params string[] stats) {
		Assert.Equal (stats, store.Accessories_percent.Select (p => p.GetComponent<Text> ().text));
		Assert.Equal (stats.Select (s => float.Parse (s.Split (' ') [0])), store.Accessories_slider.Select (s => s.GetComponent<Slider> ().value));
	}

	[Fact]
	public void Opening_the_store_shows_plane_0_and_the_first_run_coins_and_lives () {
		open ();
		// With nothing saved, a first run stores 10000 lives and 10000 coins.
		Assert.Equal (10000, saved ("health_Index"));
		Assert.Equal (10000, saved ("p_Cash"));
		Assert.All (new[] { "life_cash_menu", "life_cash_Store", "cash_Menu0", "cash_Menu1" }, label => Assert.Equal ("10000", text (label)));
		assert_stats ("50 %", "30 %", "40 %", "55 %");
		Assert.Equal ("宇航飞机", text ("nameAllAirplane"));
		Assert.NotNull (find ("owned"));
		Assert.NotNull (find ("players0"));
		Assert.Null (find ("previous"));
		Assert.Null (find ("ad_life_dialogue"));
	}

	[Fact]
	public void Buy_all_plane_owns_planes_1_to_6 () {
		// Wraps scene 1's builder so buy_All_plane is already true on the new store before open
		// runs its frames.
		Action menu = Engine.scenes [1];
		Engine.scenes [1] = () => {
			menu ();
			find ("Store_Manager").GetComponent<Store_Manager> ().buy_All_plane = true;
		};
		open ();
		Assert.All (Enumerable.Range (1, 6), n => Assert.Equal (1, saved ("plane_" + n)));
		store.plane6_click ();
		Assert.NotNull (find ("owned"));
	}

	[Theory]
	[InlineData (1, true)]
	[InlineData (0, false)]
	public void With_no_lives_left_the_life_dialog_opens_only_with_videos (int video_appear, bool dialog) {
		// -100 saved lives checks that the shown count stops at 0, while VideoAppear alone decides
		// whether the life dialog opens.
		GlobalValue.VideoAppear = video_appear;
		PlayerPrefs.SetInt ("health_Index", -100);
		open ();
		Assert.Equal ("0", text ("life_cash_menu"));
		Assert.Equal (dialog, find ("ad_life_dialogue") != null);
	}

	[Theory]
	[InlineData (20, 40000)]
	[InlineData (60, 40000)]
	[InlineData (8, 20000)]
	[InlineData (5, 10000)]
	public void Time_away_gives_10000_lives_for_each_6_minutes_up_to_3 (int minutes, int lives) {
		// The cases trace the rule: 8 minutes is one 6-minute step, 10000 + 10000 = 20000; 20
		// minutes is three steps, 40000; 60 minutes is also capped at 40000; 5 minutes adds
		// nothing.
		string last_time = DateTime.Now.AddMinutes (-minutes).ToString ();
		PlayerPrefs.SetString ("lastTime", last_time);
		open ();
		Assert.Equal (lives, saved ("health_Index"));
		Assert.Equal (lives + "", text ("life_cash_menu"));
		// lastTime is rewritten only when lives were added, so at 5 minutes it stays as set.
		Assert.Equal (lives > 10000, PlayerPrefs.GetString ("lastTime") != last_time);
	}

	[Fact]
	public void Browsing_shows_the_plane_its_stats_name_and_price () {
		open ();
		store.plane1_click ();
		Engine.frame ();
		Assert.NotNull (find ("players1"));
		Assert.Null (find ("players0"));
		assert_stats ("60 %", "40 %", "60 %", "60 %");
		Assert.Equal ("战斗机", text ("nameAllAirplane"));
		Assert.Equal ("10000", text ("plane_Price"));
		Assert.Null (find ("owned"));
		Assert.Null (find ("select_to_level"));
	}

	[Fact]
	public void The_arrows_hide_at_both_ends () {
		open ();
		// Six steps from plane 0 reach plane 6, the last one, and six back return to plane 0.
		for (int i = 0; i < 6; i++)
			store.Next_player ();
		Engine.frame ();
		Assert.NotNull (find ("players6"));
		Assert.Null (find ("next"));
		Assert.NotNull (find ("previous"));
		for (int i = 0; i < 6; i++)
			store.Previous_player ();
		Engine.frame ();
		Assert.NotNull (find ("players0"));
		Assert.Null (find ("previous"));
		Assert.NotNull (find ("next"));
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void The_level_button_shows_for_an_owned_plane_only_while_playing (bool is_play) {
		open ();
		// isPlay is set after opening, and the click is what reads it.
		Menu_Manager.isPlay = is_play;
		store.plane0_click ();
		Assert.Equal (is_play, find ("select_to_level") != null);
	}

	[Fact]
	public void Buying_a_plane_with_enough_coins_saves_it_and_takes_the_price () {
		open ();
		Menu_Manager.isPlay = true;
		// 10000 starting coins plus 25000 is 35000; ending with 5000 means plane 2 costs 30000.
		store.Update_Cash (25000);
		store.plane2_click ();
		store.buy_plane ();
		Engine.frame ();
		Assert.Equal (5000, saved ("p_Cash"));
		Assert.Equal (1, saved ("plane_2"));
		Assert.Equal ("5000", text ("cash_Menu1"));
		Assert.Null (find ("price_container"));
		Assert.NotNull (find ("select_to_level"));
	}

	[Theory]
	[InlineData (2, 0, "金币不足 !")]
	[InlineData (5, 200000, "即将开放!")]
	[InlineData (6, 200000, "即将开放!")]
	[InlineData (6, 0, "金币不足 !")]
	public void A_plane_not_bought_shows_the_alert_for_half_a_second (int plane, int coins, string alert) {
		open ();
		store.Update_Cash (coins);
		// The plane is chosen by setting plane_number directly, with no click. Plane 6 shows a
		// different alert with 200000 coins than with none.
		Store_Manager.plane_number = plane;
		store.buy_plane ();
		Engine.frame ();
		Assert.Equal (alert, text ("cash_not_enough"));
		Assert.Equal (10000 + coins, saved ("p_Cash"));
		Assert.False (PlayerPrefs.HasKey ("plane_" + plane));
		// The alert must be gone after half a second.
		wait (0.5f);
		Assert.Null (find ("alert_cash"));
	}

	[Theory]
	[InlineData (false, 0)]
	[InlineData (true, 3)]
	public void Leaving_the_store_keeps_an_owned_plane_only (bool owned, int kept) {
		// Only in the second case is plane 3 owned before the store opens. An unowned choice falls
		// back to plane 0 on leaving, with one model left active.
		if (owned)
			PlayerPrefs.SetInt ("plane_3", 1);
		open ();
		store.plane3_click ();
		store.enable_plane_OnBack ();
		store.plane_price_refresh ();
		Assert.Equal (kept, Store_Manager.plane_number);
		Assert.NotNull (find ("players" + kept));
		Assert.Single (store.players, p => p.activeSelf);
		Assert.NotNull (find ("owned"));
	}

	[Fact]
	public void Coins_come_from_a_video_and_from_the_in_app_store () {
		open ();
		// A video adds 10000 coins, taking 10000 to 20000. An in-app purchase through Update_Cash
		// also closes the in-app dialog.
		store.buy_Coins_From_View_add ();
		Assert.Equal (20000, saved ("p_Cash"));
		store.inapp_cash ();
		Assert.NotNull (find ("inapp_cash_dialogue"));
		store.Update_Cash (30000);
		Assert.Equal (50000, saved ("p_Cash"));
		Assert.Null (find ("inapp_cash_dialogue"));
		store.inapp_cash ();
		store.close_inapp_dialogue ();
		Assert.Null (find ("inapp_cash_dialogue"));
		Engine.frame ();
		Assert.Equal ("50000", text ("cash_Menu0"));
	}

	[Fact]
	public void Lives_come_from_a_video_and_the_bundles_and_close_the_dialog () {
		open ();
		store.Show_ad_life_dialogue ();
		Assert.NotNull (find ("ad_life_dialogue"));
		// The video, both bundles and reward_life together raise 10000 lives to 170000, and the
		// video closes the dialog.
		store.buy_life_From_View_add ();
		Assert.Null (find ("ad_life_dialogue"));
		store.reward_life_bundle1_inapp ();
		store.reward_life_bundle2_inapp ();
		store.reward_life ();
		Assert.Equal (170000, saved ("health_Index"));
		Assert.Equal ("170000", text ("life_cash_Store"));
		store.Show_ad_life_dialogue ();
		store.close_Purchase_life_dialogue ();
		Assert.Null (find ("ad_life_dialogue"));
		store.Show_ad_life_dialogue ();
		store.close_ad_life_dialogue ();
		Assert.Null (find ("ad_life_dialogue"));
	}

	[Fact]
	public void Going_to_the_levels_shows_the_level_panel_and_opens_level_1 () {
		open ();
		// The level panel shows plane 4's stats, and scene 2 loads only on the following frame.
		store.plane4_click ();
		store.select_level_dialogue ();
		Assert.Null (find ("store_dialogue"));
		Assert.Equal (new[] { "85 %", "60 %", "80 %", "70 %" }, store.level_Accessories_percent.Select (p => text (p.name)));
		Engine.frame ();
		Assert.Equal (2, Application.loadedLevel);
	}

	[Theory]
	[InlineData (4, 5)]
	[InlineData (18, 19)]
	[InlineData (1, 1)]
	public void A_continued_game_opens_the_unlocked_level (int unlocked, int scene) {
		// Unlocked levels 4 and 18 load scene unlocked + 1, while level 1 leaves scene 1 loaded.
		open ();
		Game_Manager.isLevel_Continue = true;
		Game_Manager.current_Level_unlocked = unlocked;
		store.select_level_dialogue ();
		Engine.frame ();
		Assert.Equal (scene, Application.loadedLevel);
	}
}
