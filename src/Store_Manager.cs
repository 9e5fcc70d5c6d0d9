/*
 * Runs the plane store and life/cash bookkeeping for the menu scene, with PlayerPrefs as the
 * lasting record for cash ("p_Cash"), life ("health_Index"), plane ownership
 * ("plane_1".."plane_6") and the last bonus time ("lastTime"). Awake seeds missing keys and loads
 * ownership. Start grants any time-based life bonus and fills the labels. Update reloads cash and
 * life from PlayerPrefs every frame, so anything written there shows up on screen on the next
 * frame. Selecting a plane sets the static plane_number, and plane_selection then refreshes the
 * model, the price panel and the stat bars together.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class Store_Manager : MonoBehaviour {
	/// <summary>
	/// One model per plane, indexed by plane_number. Update and the navigation code treat index 6
	/// as the last entry, so seven entries are expected.
	/// </summary>
	public GameObject[] players ;
	/// <summary>
	/// Static, so the value is shared by every instance and outlives a scene load, but Awake resets
	/// it to 0.
	/// </summary>
	public static int plane_number = 0;

	/// <summary>
	/// Paired with Accessories_percent by index 0..3; plane_acessories writes the same number into
	/// the slider and into its percent label.
	/// </summary>
	public GameObject[] Accessories_slider ;
	public GameObject[] Accessories_percent ;
	/// <summary>
	/// Text-only copy of the stat bars for the level screen, filled by plane_acessaries_level.
	/// </summary>
	public GameObject[] level_Accessories_percent ;

	public GameObject level ;
	public GameObject ad_life_dialogue;
	public GameObject store_dialogue;
	public GameObject select_to_level ;
	public Text plane_Price ;
	/// <summary>
	/// Indexed by plane number. Index 0 is only displayed, because plane 0 is never bought.
	/// </summary>
	public int[] prices_Val;
	public GameObject owned ;
	public GameObject price_container;

	/// <summary>
	/// Holds 1 for owned and 0 for not, indexed by plane number. Index 0 is never read;
	/// plane_prices treats plane 0 as owned unconditionally.
	/// </summary>
	private int[] owned_Plane = new int[7];
	public Text[] cash_Menu;
	/// <summary>
	/// In-memory copy of "p_Cash". Update overwrites it from PlayerPrefs each frame.
	/// </summary>
	private int cash ;
	/// <summary>
	/// The default 10000 seeds "health_Index" on first run only; after that the stored value
	/// replaces it.
	/// </summary>
	private int health_val = 10000;
	public GameObject alert_cash ;
	public GameObject cash_not_enough;
	public Text life_cash_menu;
	public Text life_cash_Store;
	public Text life_cash_Levels ;


	public GameObject inapp_cash_dialogue;

	/// <summary>
	/// Set in Awake, so the most recently awoken Store_Manager is the one other scripts reach.
	/// </summary>
	public static Store_Manager instance;
	public GameObject next ;
	public GameObject previous ;

	/// <summary>
	/// healthBundle1_amount and healthBundle2_amount are consumed by the reward_life_bundle methods
	/// below.
	/// </summary>
	public static int CoinBundle1_amount = 30000;
	public static int CoinBundle2_amount = 80000;
	public static int CoinBundle3_amount = 200000;
	public static int healthBundle1_amount =40000;
	public static int healthBundle2_amount = 100000;
	public static int fuel_amount = 11;
	

	/* for calculating time difference*/
	private  static DateTime thisTime;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start reloads it from PlayerPrefs anyway
	/// before computing the bonus.
	/// </summary>
	private static DateTime lastTime ;
	private static TimeSpan diffTime;
	
	/// <summary>
	/// Inspector switch. When set, Awake marks planes 1 to 6 as owned in PlayerPrefs.
	/// </summary>
	public bool buy_All_plane ;
	/// <summary>
	/// Set true by buy_Coins_From_View_add and reset to false by Update_Cash and
	/// buy_life_From_View_add.
	/// </summary>
	public static bool coin_reward ;
	public Text nameAllAirplane;
	void Awake(){
		instance = this;
		plane_number = 0;

		// These writes must come before the reads below, so the reads pick up the forced ownership
		// in the same Awake.
		if (buy_All_plane) {
			PlayerPrefs.SetInt ("plane_1", 1);
			PlayerPrefs.SetInt ("plane_2", 1);
			PlayerPrefs.SetInt ("plane_3", 1);
			PlayerPrefs.SetInt ("plane_4", 1);
			PlayerPrefs.SetInt ("plane_5", 1);
			PlayerPrefs.SetInt ("plane_6", 1);
		}

		// GetInt returns 0 for a missing key, so a plane never bought reads as not owned.
		owned_Plane [1] = PlayerPrefs.GetInt ("plane_1"); 
		owned_Plane [2] = PlayerPrefs.GetInt ("plane_2");
		owned_Plane [3] = PlayerPrefs.GetInt ("plane_3");
		owned_Plane [4] = PlayerPrefs.GetInt ("plane_4");
		owned_Plane [5] = PlayerPrefs.GetInt ("plane_5");
		owned_Plane [6] = PlayerPrefs.GetInt ("plane_6");

		// First-run seeding. Both keys are created only when absent, so existing saves are never
		// reset.
		if (!PlayerPrefs.HasKey ("health_Index")) {
			PlayerPrefs.SetInt ("health_Index", health_val);
		}
			
		if(!PlayerPrefs.HasKey("p_Cash")){
			PlayerPrefs.SetInt("p_Cash", 10000);
		}

		// After the seeding above, the key exists, so this reads the stored life over the 10000
		// default.
		if(PlayerPrefs.HasKey("health_Index")){
			health_val = PlayerPrefs.GetInt("health_Index");
		}

		
		// Only on first run: stamps the current time through a culture-dependent string round
		// trip. Start reads it back almost at once, so the difference is about 0 and no bonus is
		// given on the first launch.
		if(!PlayerPrefs.HasKey("lastTime"))
		{
			thisTime = DateTime.Now;
			PlayerPrefs.SetString("lastTime",thisTime.ToString());
			lastTime = Convert.ToDateTime(PlayerPrefs.GetString("lastTime"));
		}
		

	}

	void showAdmobBanner() {

		if (PlayerPrefs.GetString ("AdStatus") == "true") {
		}
	}


	void hideAdmobBanner() {
	}


	/// <summary>
	/// Grants 10000 life per full six-minute group since lastTime, capped at three groups. Example:
	/// lastTime 20 minutes ago gives minutesDifference 20, then (20 - 20 % 6) / 6 = 3 groups and
	/// Update_Life(30000).
	/// </summary>
	void caluculate_Time_for_bonus(){
		thisTime = DateTime.Now;
		diffTime = thisTime - lastTime;
		// TotalHours * 60 is the total minute count. Math.Round brings it to a whole number, so
		// 5.4 minutes counts as 5.
		double minutesDifference = Math.Round(diffTime.TotalHours*60);

		// Drops the remainder to count whole six-minute groups: 20 gives (20 - 2) / 6 = 3, and 5
		// gives 0.
		double countNumberOf6Multiples = (minutesDifference - (minutesDifference % 6)) / 6;

		// With zero groups, lastTime is left unchanged, so the minutes keep adding up toward the
		// next launch's check.
		if ((countNumberOf6Multiples % 1) == 0 && countNumberOf6Multiples != 0)
		{
			/* store this time to check for next consecutive visit */
			
				lastTime = thisTime;
				// Restarts the clock from now and saves it for the next launch. Minutes beyond the
				// counted groups are dropped, and so are groups past the cap: 50 minutes gives 8
				// groups, only 3 are paid, and the count starts again from zero.
				PlayerPrefs.SetString("lastTime",lastTime.ToString());
				int GroupOf6MinsCount = Convert.ToInt32(countNumberOf6Multiples);
			
				// Caps the payout at 3 groups, so a single launch adds at most 30000 life.
				GroupOf6MinsCount = Mathf.Clamp(GroupOf6MinsCount,1,3);

				
				if (GroupOf6MinsCount <= 1) {
					GroupOf6MinsCount = 1;
				}

				// With the cap of 1 to 3 groups above, this adds 10000, 20000 or 30000.
				Update_Life (10000 * GroupOf6MinsCount);
			
		}

		
	}



	/* buy coins from add */

	public void buy_Coins_From_View_add(){	
		// Rewarded-ad coin grant: a fixed 10000 through Update_Cash, which also closes the coin
		// dialog and resets coin_reward.
		click_sound();
		coin_reward = true;
		Update_Cash (10000);
	}
	

	public void buy_CoinBundle1(){
		
		click_sound();
	}

	public void buy_CoinBundle2(){
		
		
		click_sound();
	}

	public void buy_CoinBundle3(){
	
		click_sound();
	}
	
	//called from the view in-app for opening  in-app coin buy bundles
	public void Update_Cash(int pass_coins){
		// Adds to the cash loaded by Update on the latest frame and saves it straight away. A
		// negative amount subtracts, with no floor check. The coin dialog is closed on every call.
		coin_reward = false;
		cash = cash + pass_coins ;
		PlayerPrefs.SetInt ("p_Cash",cash);
		inapp_cash_dialogue.SetActive(false);
	}	
	
	/// <summary>
	/// Adds pass_life to life (a negative value subtracts), saves the sum, and mirrors it to the
	/// menu, store and level labels. A result of 0 or less shows 0 and opens the life ad dialog; a
	/// positive result closes it.
	/// </summary>
	private void Update_Life(int pass_life){
		health_val = health_val + pass_life  ;
		PlayerPrefs.SetInt("health_Index",health_val);
		if(health_val > 0){
			life_cash_menu.text = health_val + "";
			life_cash_Store.text = health_val + "";
			life_cash_Levels.text = health_val + "";
			if(ad_life_dialogue.activeInHierarchy){
				ad_life_dialogue.SetActive(false);
			}
		}
		else
		{
			// Zeroes only the in-memory value and the labels. The stored value was written above
			// before this clamp, and Update reloads from storage on the next frame.
			health_val = 0;
			life_cash_menu.text = health_val + "";
			life_cash_Store.text = health_val + "";
			life_cash_Levels.text = health_val + "";
			if(!ad_life_dialogue.activeInHierarchy){
				ad_life_dialogue.SetActive(true);
			}
		}
	}


	/* life in-app purchase */
	public void buy_life_bundle1_inapp(){
	
		click_sound();
	}
	
	public void buy_life_bundle2_inapp(){
		
		
		click_sound();
	}

	
	
	/// <summary>
	/// Credits a life bundle and closes the life dialog. Update_Life may already have closed it
	/// when the new total is positive.
	/// </summary>
	public void reward_life_bundle1_inapp(){
		Update_Life(healthBundle1_amount);
		ad_life_dialogue.SetActive(false);
	}
	
	public void reward_life_bundle2_inapp(){
		Update_Life(healthBundle2_amount);
		ad_life_dialogue.SetActive(false);
	}

	public void buy_life_From_View_add(){
		click_sound();
		coin_reward = false;
		reward_life ();	
	}
	/// <summary>
	/// Grants a flat 10000 life. close_ad_life_dialogue plays a click, so buy_life_From_View_add
	/// produces two clicks.
	/// </summary>
	public void reward_life(){
		Update_Life(10000);
		close_ad_life_dialogue();
	}
	
	public void close_ad_life_dialogue(){
		
		
		click_sound();
		ad_life_dialogue.SetActive(false);

	}
	
	public void Show_ad_life_dialogue(){
		
		
		click_sound();
		ad_life_dialogue.SetActive(true);
	}
	
	/// <summary>
	/// Swaps the store panel for the level panel, fills the level stat labels for the current
	/// plane, then tells the menu which level button to act on.
	/// </summary>
	public void select_level_dialogue(){
		click_sound();
		store_dialogue.SetActive(false);
		level.SetActive(true);
		active_plane_acessaries();
		// Find returns null when no active object has this name, and the broadcast below would
		// then throw.
		GameObject Main_Menu = GameObject.Find("Main_Menu");
		// A fresh game always targets level 1. When continuing, the button for
		// Game_Manager.current_Level_unlocked from 2 to 18 is broadcast; any other value sends
		// nothing.
		if (!Game_Manager.isLevel_Continue) {
			// DontRequireReceiver stops Unity from logging an error when no child has a matching
			// method.
			Main_Menu.transform.BroadcastMessage ("level1_Button", SendMessageOptions.DontRequireReceiver);
		} else {
			switch (Game_Manager.current_Level_unlocked) {
			case 2:
				Main_Menu.transform.BroadcastMessage ("level2_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 3:
				Main_Menu.transform.BroadcastMessage ("level3_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 4:
				Main_Menu.transform.BroadcastMessage ("level4_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 5:
				Main_Menu.transform.BroadcastMessage ("level5_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 6:
				Main_Menu.transform.BroadcastMessage ("level6_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 7:
				Main_Menu.transform.BroadcastMessage ("level7_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 8:
				Main_Menu.transform.BroadcastMessage ("level8_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 9:
				Main_Menu.transform.BroadcastMessage ("level9_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 10:
				Main_Menu.transform.BroadcastMessage ("level10_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 11:
				Main_Menu.transform.BroadcastMessage ("level11_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 12:
				Main_Menu.transform.BroadcastMessage ("level12_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 13:
				Main_Menu.transform.BroadcastMessage ("level13_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 14:
				Main_Menu.transform.BroadcastMessage ("level14_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 15:
				Main_Menu.transform.BroadcastMessage ("level15_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 16:
				Main_Menu.transform.BroadcastMessage ("level16_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 17:
				Main_Menu.transform.BroadcastMessage ("level17_Button", SendMessageOptions.DontRequireReceiver);
				break;
			case 18:
				Main_Menu.transform.BroadcastMessage ("level18_Button", SendMessageOptions.DontRequireReceiver);
				break;
		

		}
		}
	}
	// Use this for initialization


	void Start () {

		if (PlayerPrefs.GetString ("AdStatus") == "true") {
		}



		// The bonus is computed before the labels below are written. Update_Life already writes
		// them, and the block below then writes them again with the bonus included.
		if(PlayerPrefs.HasKey("lastTime"))
		{
			lastTime = Convert.ToDateTime(PlayerPrefs.GetString("lastTime"));
			caluculate_Time_for_bonus ();
		}

		
		if(health_val> 0)
		{
			life_cash_menu.text = health_val + "";
			life_cash_Store.text = health_val + "";
			life_cash_Levels.text = health_val + "";
			
			ad_life_dialogue.SetActive(false);
		}
		else{
			health_val = 0;
			life_cash_menu.text = health_val + "";
			life_cash_Store.text = health_val + "";
			life_cash_Levels.text = health_val + "";

			// GlobalValue.VideoAppear 1 shows the life dialog and 0 hides it; any other value
			// leaves the dialog as it is in the scene.
			if(GlobalValue.VideoAppear == 1){
				ad_life_dialogue.SetActive(true);
			}else if(GlobalValue.VideoAppear == 0){
				ad_life_dialogue.SetActive(false);
			}

		}
		
		// Shows the stats, model and price for plane_number, which Awake set to 0, so the previous
		// button is hidden because there is nothing before plane 0.
		plane_acessories (plane_number);
		players [plane_number].SetActive (true);
		previous.SetActive (false);
		plane_prices (plane_number);

		// cash has not been read from PlayerPrefs yet (Awake never loads it), so these labels
		// start at 0. The first Update then finds all three differing from the stored value and
		// rewrites them.
		cash_Menu [0].text = cash + "";
		cash_Menu [1].text = cash + "";
		cash_Menu [2].text = cash + "";
		alert_cash.SetActive (false);
	}

	// Update is called once per frame
	void Update () {

		// Reloading both values every frame makes PlayerPrefs the source of truth. Any in-memory
		// change that was not saved is lost on the next frame.
		cash = PlayerPrefs.GetInt("p_Cash");

		health_val = PlayerPrefs.GetInt("health_Index");


		
		/* Updating Cash */


		if(cash_Menu[0].text != cash.ToString()&& cash_Menu[1].text != cash.ToString()&& cash_Menu[2].text != cash.ToString())
		{
			cash_Menu[0].text = cash + "";
			cash_Menu[1].text = cash + "";
			cash_Menu[2].text = cash + "";
			
		}

		// Keeps the navigation buttons hidden at both ends of the list, whatever way the first or
		// last plane was reached.
		if (players[0].activeInHierarchy) {
			previous.SetActive (false);
		} 
		if(players[6].activeInHierarchy){
			next.SetActive(false);
		}

	}


	/// <summary>
	/// Public entry for UI events; fills the level-screen stat labels for the plane now selected.
	/// </summary>
	public void active_plane_acessaries (){
		plane_acessaries_level (plane_number);
	}

	/*
	 * @FOR BUYING NEW plane 
	 **/
	public void buy_plane(){
		click_sound();
		// Acts on the plane being viewed. Plane 0 is the default plane, so its case does nothing.
		switch (plane_number) {
		case 0:
			break;
			
		case 1:
			// Equal cash is enough: with cash 10000 and price 10000 the purchase goes through and
			// leaves 0. The new cash and the ownership flag are each saved at once.
			if (cash >= prices_Val [1]) {
				cash = cash - prices_Val [1];

				PlayerPrefs.SetInt("p_Cash",cash);	
				
				owned_Plane [1] = 1;
				PlayerPrefs.SetInt("plane_1",owned_Plane[1]);

				// The button leading to level selection appears only when Menu_Manager.isPlay is
				// set; the price panel is hidden either way.
				if(Menu_Manager.isPlay){
					select_to_level.SetActive (true);

				}
				price_container.SetActive (false);
				
			} else {
				
				alert_cash.SetActive (true);
				cash_not_enough.GetComponent<Text>().text = "金币不足 !";
				// Invoke finds the method by its string name, so renaming disable_Alert would
				// silently stop the alert from hiding after half a second.
				Invoke ("disable_Alert", .5f);
			}
			break;

		case 2:
			
			if (cash >= prices_Val [2]) {
				cash = cash - prices_Val [2];

				PlayerPrefs.SetInt("p_Cash",cash);

				owned_Plane [2] = 1;
				PlayerPrefs.SetInt("plane_2",owned_Plane[2]);
				if(Menu_Manager.isPlay){
					select_to_level.SetActive (true);

				}
				price_container.SetActive (false);
				
			} else {
				
				alert_cash.SetActive (true);
				cash_not_enough.GetComponent<Text>().text = "金币不足 !";
				Invoke ("disable_Alert", .5f);
			}
			break;
		
		case 3:
			if (cash >= prices_Val [3]) {
				cash = cash - prices_Val [3];

				PlayerPrefs.SetInt("p_Cash",cash);

				
				owned_Plane [3] = 1;
				PlayerPrefs.SetInt("plane_3",owned_Plane[3]);
				if(Menu_Manager.isPlay){
					select_to_level.SetActive (true);

				}
				price_container.SetActive (false);
				
			} else {
				
				alert_cash.SetActive (true);
				cash_not_enough.GetComponent<Text>().text = "金币不足 !";
				Invoke ("disable_Alert", .5f);
			}
			break;
		
		case 4:
			if (cash >= prices_Val [4]) {
				cash = cash - prices_Val [4];

				PlayerPrefs.SetInt("p_Cash",cash);

				
				owned_Plane [4] = 1;
				PlayerPrefs.SetInt("plane_4",owned_Plane[4]);
				if(Menu_Manager.isPlay){
					select_to_level.SetActive (true);

				}
				price_container.SetActive (false);
				
			} else {
				
				alert_cash.SetActive (true);
				cash_not_enough.GetComponent<Text>().text = "金币不足 !";
				Invoke ("disable_Alert", .5f);
			}
			break;
			
		case 5:
			// For planes 5 and 6 no cash is taken and ownership is not set. Both branches only
			// show the alert, with a different message when cash is enough.
			if (cash >= prices_Val [5]) {
				alert_cash.SetActive (true);
				cash_not_enough.GetComponent<Text>().text = "即将开放!";
				Invoke ("disable_Alert", .5f);
				 
			} else {
				
				alert_cash.SetActive (true);
				cash_not_enough.GetComponent<Text>().text = "金币不足 !";
				Invoke ("disable_Alert", .5f);
			}
			break;
			
		case 6:
			if (cash >= prices_Val [6]) {
				alert_cash.SetActive (true);
				cash_not_enough.GetComponent<Text>().text = "即将开放!";
				Invoke ("disable_Alert", .5f);
		
			} else {
				
				alert_cash.SetActive (true);
				Invoke ("disable_Alert", .5f);
			}
			break;
		
		
		}
	}


	//WHEN ALERT ENABLE
	void disable_Alert() {

		alert_cash.SetActive (false);
		cash_not_enough.GetComponent<Text>().text = "金币不足 !";
	}

	/* to update accessory bar for plane => according to the accessory panel */
	private void plane_acessories(int p_number){
		
		switch (p_number) {
			
		case 0:
			Accessories_slider[0].GetComponent<Slider>().value = 50;
			Accessories_percent[0].GetComponent<Text>().text = "50 %";
			Accessories_slider[1].GetComponent<Slider>().value = 30;
			Accessories_percent[1].GetComponent<Text>().text = "30 %";
			Accessories_slider[2].GetComponent<Slider>().value = 40;
			Accessories_percent[2].GetComponent<Text>().text = "40 %";
			Accessories_slider[3].GetComponent<Slider>().value = 55;
			Accessories_percent[3].GetComponent<Text>().text = "55 %";
			
			break;
			
		case 1:
			Accessories_slider[0].GetComponent<Slider>().value = 60;
			Accessories_percent[0].GetComponent<Text>().text = "60 %";
			Accessories_slider[1].GetComponent<Slider>().value = 40;
			Accessories_percent[1].GetComponent<Text>().text = "40 %";
			Accessories_slider[2].GetComponent<Slider>().value = 60;
			Accessories_percent[2].GetComponent<Text>().text = "60 %";
			Accessories_slider[3].GetComponent<Slider>().value = 60;
			Accessories_percent[3].GetComponent<Text>().text = "60 %";
			
			break;
			
		case 2:
			Accessories_slider[0].GetComponent<Slider>().value = 65;
			Accessories_percent[0].GetComponent<Text>().text = "65 %";
			Accessories_slider[1].GetComponent<Slider>().value = 60;
			Accessories_percent[1].GetComponent<Text>().text = "60 %";
			Accessories_slider[2].GetComponent<Slider>().value = 70;
			Accessories_percent[2].GetComponent<Text>().text = "70 %";
			Accessories_slider[3].GetComponent<Slider>().value = 50;
			Accessories_percent[3].GetComponent<Text>().text = "50 %";
			
			break;
			
		case 3:
			Accessories_slider[0].GetComponent<Slider>().value = 80;
			Accessories_percent[0].GetComponent<Text>().text = "80 %";
			Accessories_slider[1].GetComponent<Slider>().value = 50;
			Accessories_percent[1].GetComponent<Text>().text = "50 %";
			Accessories_slider[2].GetComponent<Slider>().value = 80;
			Accessories_percent[2].GetComponent<Text>().text = "80 %";
			Accessories_slider[3].GetComponent<Slider>().value = 80;
			Accessories_percent[3].GetComponent<Text>().text = "80 %";
			
			
			break;
			
		case 4:
			Accessories_slider[0].GetComponent<Slider>().value = 85;
			Accessories_percent[0].GetComponent<Text>().text = "85 %";
			Accessories_slider[1].GetComponent<Slider>().value = 60;
			Accessories_percent[1].GetComponent<Text>().text = "60 %";
			Accessories_slider[2].GetComponent<Slider>().value = 80;
			Accessories_percent[2].GetComponent<Text>().text = "80 %";
			Accessories_slider[3].GetComponent<Slider>().value = 70;
			Accessories_percent[3].GetComponent<Text>().text = "70 %";
			
			break;
			
		case 5:
			Accessories_slider[0].GetComponent<Slider>().value = 90;
			Accessories_percent[0].GetComponent<Text>().text = "90 %";
			Accessories_slider[1].GetComponent<Slider>().value = 85;
			Accessories_percent[1].GetComponent<Text>().text = "85 %";
			Accessories_slider[2].GetComponent<Slider>().value = 90;
			Accessories_percent[2].GetComponent<Text>().text = "90 %";
			Accessories_slider[3].GetComponent<Slider>().value = 80;
			Accessories_percent[3].GetComponent<Text>().text = "80 %";
			
			break;
			
		case 6:
			Accessories_slider[0].GetComponent<Slider>().value = 100;
			Accessories_percent[0].GetComponent<Text>().text = "100 %";
			Accessories_slider[1].GetComponent<Slider>().value = 85;
			Accessories_percent[1].GetComponent<Text>().text = "85 %";
			Accessories_slider[2].GetComponent<Slider>().value = 95;
			Accessories_percent[2].GetComponent<Text>().text = "95 %";
			Accessories_slider[3].GetComponent<Slider>().value = 85;
			Accessories_percent[3].GetComponent<Text>().text = "85 %";
			
			break;
			
		}
	}
	
	/// <summary>
	/// Public wrapper for UI events to refresh the price and owned panel for the current plane, for
	/// example after a purchase.
	/// </summary>
	public void plane_price_refresh(){
		plane_prices(plane_number);
	}
	/* to display prices plane => whether unlocked or not */
	private void plane_prices(int p_number){
		
		switch (p_number) {
			
		case 0:
			plane_Price.text = prices_Val[0] + "";
			nameAllAirplane.text = "宇航飞机";
			owned.SetActive(true);
			if(Menu_Manager.isPlay){
				select_to_level.SetActive (true);
				
			} else {
				
				select_to_level.SetActive (false);
			}
			price_container.SetActive(false);
			break;
		case 1:
			if (owned_Plane [1] == 0) {
				plane_Price.text = prices_Val[1] + "";
				nameAllAirplane.text = "战斗机";
				owned.SetActive(false);
				select_to_level.SetActive (false);
				price_container.SetActive(true);
				             
			} else {
				owned.SetActive(true);
				nameAllAirplane.text = "战斗机";
				if(Menu_Manager.isPlay){
					select_to_level.SetActive (true);
					
				} else {
					
					select_to_level.SetActive (false);
				}
				price_container.SetActive(false);
			}
			break;
			
		case 2:
			if (owned_Plane [2] == 0) {
				
				plane_Price.text = prices_Val[2] + "";
				nameAllAirplane.text = "空军一号";
				owned.SetActive(false);
				select_to_level.SetActive (false);
				price_container.SetActive(true);
				
			} else {
				owned.SetActive(true);
				nameAllAirplane.text = "空军一号";
				price_container.SetActive(false);
				if(Menu_Manager.isPlay){
					select_to_level.SetActive (true);
					
				} else {
					
					select_to_level.SetActive (false);
				}
			}
			break;
			
		case 3:
			if (owned_Plane [3] == 0) {
				
				plane_Price.text = prices_Val[3] + "";
				nameAllAirplane.text = "空军二号";
				owned.SetActive(false);
				select_to_level.SetActive (false);
				price_container.SetActive(true);
			} else {
				nameAllAirplane.text = "空军二号";
				owned.SetActive(true);
				price_container.SetActive(false);
				if(Menu_Manager.isPlay){
					select_to_level.SetActive (true);
					
				} else {
					
					select_to_level.SetActive (false);
				}
			}
			break;
			
		case 4:
			if (owned_Plane [4] == 0) {
				
				plane_Price.text = prices_Val[4] + "";
				nameAllAirplane.text = "空军三号";
				owned.SetActive(false);
				select_to_level.SetActive (false);
				price_container.SetActive(true);
			} else {
				nameAllAirplane.text = "空军三号";
				owned.SetActive(true);
				price_container.SetActive(false);
				if(Menu_Manager.isPlay){
					select_to_level.SetActive (true);
					
				} else {
					
					select_to_level.SetActive (false);
				}
			}
			break;
			
		case 5:
			if(owned_Plane [5] == 0){
				
				plane_Price.text = prices_Val[5] + "";
				nameAllAirplane.text = "波音747";
				owned.SetActive(false);
				select_to_level.SetActive (false);
				price_container.SetActive(true);
			}else{
				nameAllAirplane.text = "波音747";
				owned.SetActive(true);
				price_container.SetActive(false);
				if(Menu_Manager.isPlay){
					select_to_level.SetActive (true);
					
				} else {
					
					select_to_level.SetActive (false);
				}
			}
			break;
			
		case 6:
			if (owned_Plane [6] == 0) {
				
				plane_Price.text = prices_Val[6] + "";
				nameAllAirplane.text = "波音007";
				owned.SetActive(false);	
				select_to_level.SetActive (false);
				price_container.SetActive(true);
				
			}else{
				nameAllAirplane.text = "波音007";
				owned.SetActive(true);			
				price_container.SetActive(false);
				if(Menu_Manager.isPlay){
					select_to_level.SetActive (true);
					
				} else {
					select_to_level.SetActive (false);
				}
			}
			break;										
		}
	}
	
	
	/// <summary>
	/// On leaving the store, if the plane being viewed is not owned, falls back to plane 0 and
	/// shows its model, so play never starts with an unbought plane. When plane_number is 0 there
	/// is no case, and nothing changes.
	/// </summary>
	public void enable_plane_OnBack(){
		switch (plane_number) {
			
		case 1:
			if (owned_Plane [1] == 1) {
				
				players[1].SetActive(true);
				deactive_players(1);
			} else {
				deactive_players(0);
				players[0].SetActive (true);
				plane_number = 0;
			}
			break;
			
		case 2:
			if (owned_Plane [2] == 1) {
				
				players[2].SetActive(true);
				deactive_players(2);
			} else {
				deactive_players(0);
				players[0].SetActive (true);
				plane_number = 0;
			}
			break;
			
		case 3:
			if (owned_Plane [3] == 1) {
				
				players[3].SetActive(true);
				deactive_players(3);
			} else {
				deactive_players(0);
				players[0].SetActive (true);
				plane_number = 0;
			}
			break;
			
		case 4:
			if (owned_Plane [4] == 1) {
				players[4].SetActive(true);
				deactive_players(4);
			} else {
				deactive_players(0);
				players[0].SetActive (true);
				plane_number = 0;
			}
			break;
			
		case 5:
			if (owned_Plane [5] == 1) {
				
				players[5].SetActive(true);
				deactive_players(5);
			} else {
				deactive_players(0);
				players[0].SetActive (true);
				plane_number = 0;
			}
			break;
			
		case 6:
			if (owned_Plane [6] == 1) {
				players[6].SetActive(true);
				deactive_players(6);
				break;
			} else {
				deactive_players(0);
				players[0].SetActive (true);
				plane_number = 0;
			}
			break;
			
			
			
		}
	}
	
	
	//plane selection system
	private void plane_selection(){

		switch (plane_number) {
			
		case 0:
			players [0].SetActive (true);
			plane_prices (0);
			plane_acessories (0);
			deactive_players (0);
			break;
			
		case 1:
			players [1].SetActive (true);
			plane_prices (1);
			plane_acessories (1);
			deactive_players (1);
			break;
			
		case 2:
			players [2].SetActive (true);
			plane_prices (2);
			plane_acessories (2);
			deactive_players (2);
			break;
			
		case 3:
			players [3].SetActive (true);
			plane_prices (3);
			plane_acessories (3);
			deactive_players (3);
			break;
			
		case 4:
			players [4].SetActive (true);
			plane_prices (4);
			plane_acessories (4);
			deactive_players (4);
			break;
			
		case 5:
			players [5].SetActive (true);
			plane_prices (5);
			plane_acessories (5);
			deactive_players (5);
			break;
			
			
		case 6:
			players [6].SetActive (true);
			plane_prices (6);
			plane_acessories (6);
			deactive_players (6);
			break;
		}
	}
	/* deactive player except chosen*/
	private void deactive_players(int execpt_p_number)
	{
		// Compares references, so any other array slot holding the same object stays active too.
		// An except index outside the array throws before any object is hidden.
		foreach (GameObject item in players) {
			if(item != players[execpt_p_number])
			{
				item.SetActive(false);
			}
		}
		
	}
	
	/* click function of all airplane through their sequence */
	public void plane0_click(){
		
		click_sound();
		plane_number = 0;
		plane_selection ();
		
	}

	public void plane1_click(){
		
		click_sound();
		plane_number = 1;
		plane_selection ();

	}


	public void plane2_click(){
		
		click_sound();
		plane_number = 2;

		plane_selection ();
	}

	public void plane3_click(){
		
		click_sound();
		
		plane_number = 3;
		plane_selection ();
		
	}

	public void plane4_click(){
		click_sound();
		plane_number = 4;
		plane_selection ();
	}

	public void plane5_click(){
		
		click_sound();
		plane_number = 5;
		plane_selection ();
		
	}


	public void plane6_click(){
		click_sound();
		plane_number = 6;

		plane_selection ();
	}


	/* when in_app_cash option is clicked */
	public void inapp_cash(){
		// Opens the coin dialog; it is closed again by close_inapp_dialogue or by any Update_Cash
		// call.
		click_sound();
		if (PlayerPrefs.GetString ("AdStatus") == "true") {
		}
		inapp_cash_dialogue.SetActive (true);
	}

	public void close_inapp_dialogue(){
		click_sound();
		inapp_cash_dialogue.SetActive (false);
	}

	/*
	 * when close button of purchase life in store menu is clicked
	 * close_Purchase_life_dialogue()
	 **/
	public void close_Purchase_life_dialogue(){


		click_sound ();
		ad_life_dialogue.SetActive (false);
	}

	/* 
	 * @FOR CHANGING =>
	 * plane ACCCESOORIES GRAPH IN  SELCTED LEVELS
	 **/
	private void plane_acessaries_level (int p_number){
		
		// Text-only mirror of plane_acessories for the level screen. Any other p_number leaves the
		// labels unchanged.
		switch (p_number) {
			
		case 0:
			
			level_Accessories_percent [0].GetComponent<Text>().text = "50 %";
			
			level_Accessories_percent [1].GetComponent<Text> ().text = "30 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "40 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "55 %";
			break;
			
		case 1:
			
			level_Accessories_percent [0].GetComponent<Text>().text = "60 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "40 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "60 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "60 %";
			break;
			
		case 2:
			
			level_Accessories_percent [0].GetComponent<Text>().text = "65 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "60 %";
			level_Accessories_percent [2].GetComponent<Text>().text = "70 %";
			level_Accessories_percent [3].GetComponent<Text>().text = "50 %";
			
			break;
			
		case 3:
			
			level_Accessories_percent [0].GetComponent<Text>().text = "80 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "50 %";
			level_Accessories_percent [2].GetComponent<Text>().text = "80 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "80 %";
			break;
			
		case 4:
			
			level_Accessories_percent [0].GetComponent<Text>().text = "85 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "60 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "80 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "70 %";
			break;

		case 5:
			
			level_Accessories_percent [0].GetComponent<Text> ().text = "90 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "85 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "90 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "80 %";
			break;
			
		case 6:
			
			level_Accessories_percent [0].GetComponent<Text>().text = "100 %";
			level_Accessories_percent [1].GetComponent<Text> ().text = "85 %";
			level_Accessories_percent [2].GetComponent<Text> ().text = "95 %";
			level_Accessories_percent [3].GetComponent<Text> ().text = "85 %";
			break;
		
		}
	}
	
	/* 
	 * @FOR DEACTIVATING NEXT _BUTTON
	 **/
	public void Next_player(){

		
		
		// Hides the next button when the move lands on the last index. With 7 planes, plane_number
		// 5 passes the players.Length - 2 test, the view moves to 6, and next is hidden. It must
		// not be called at the last index, or players[plane_number] goes out of range.
		players[plane_number].SetActive(false);
		if (plane_number >= (players.Length - 2)) {
			next.SetActive(false);
			previous.SetActive(true);
		}
		else{
			next.SetActive(true);
			previous.SetActive(true);
		}
		plane_number++;
		players[plane_number].SetActive(true);
		plane_selection ();
		click_sound ();
	}

	/* 
	 * @FOR DEACTIVATING PREVIOUS _BUTTON
	 * AND
	 * NEXT BUTTON ACTIVATED WHEN PREVIOUS WAS DEACTIVATED.
	 **/
	public void Previous_player(){

	
		// Mirror of Next_player: from plane_number 1 the move reaches 0 and previous is hidden.
		// Called at 0, it would index -1 and throw.
		players[plane_number].SetActive(false);
		if (plane_number <= 1) {
			previous.SetActive(false);
			next.SetActive(true);
		}
		else{
			previous.SetActive(true);
			next.SetActive(true);
		}
		plane_number--;
		players[plane_number].SetActive(true);
		plane_selection ();
		click_sound ();
	}
	
	//FOR PLAYING CLICK SOUND ON BUTTON
	private void click_sound(){
		// Every button handler goes through this, so PlaySound.instance must be set before any
		// store button is pressed.
		PlaySound.instance.PlayButtonSound ();
	}

}
