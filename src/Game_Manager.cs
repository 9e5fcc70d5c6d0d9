/*
 * Runs one flight level: it picks the player aircraft, charges a saved cash balance to enter the
 * level, and then drives the pause, mission-complete and mission-failed panels and a timed fuel
 * gauge. Awake and Start read saved progress from PlayerPrefs (level_played, health_Index,
 * p_Cash). They also reset the static flags, because statics keep their values when a scene
 * reloads. show_health decides whether the level may start and then calls level_type, which uses
 * Invoke to schedule either the segull cut scene or the gameplay controls. Update polls the static
 * isComplete and isFailed flags every frame and acts on each only once, writing rewards and unlock
 * progress back to PlayerPrefs. Button handlers add cash or fuel and reload scenes through the
 * sliderMgr component on the object named SliderMgr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game_Manager : MonoBehaviour {
	
	/// <summary>
	/// Static, so it keeps its value across scene loads. Start resets it to 1, and mission
	/// completion sets it to the stored level_Unlocked value.
	/// </summary>
	public static int current_Level_unlocked = 1;
	/// <summary>
	/// Build index that Continue, onMenuClick and onNextClick pass to sliderMgr.enableSlider.
	/// </summary>
	public int menuLevelNumber = 1;
	/// <summary>
	/// Chooses the entry-cost case in show_health and the top-up amount in bonus_health_granted.
	/// Mission completion overwrites it with the stored level_Unlocked value.
	/// </summary>
	public int current_Level = 1;
	public bool isDemo_level; // if it is the demo level
	public bool isSegull_level; // for cut out scene
	public GameObject segull; // all the animtion are of segull plane

	/// <summary>
	/// These statics outlive a scene load, which is why Start resets each one. This class only
	/// reads and resets isComplete and isFailed, and Update handles each of them once through the
	/// matching Once field.
	/// </summary>
	public static bool isPause;
	public static bool isComplete;
	/// <summary>
	/// Starts false, but Start sets it to true. Update clears it the first time the completion
	/// branch runs, so rewards are granted once per load.
	/// </summary>
	private bool isCompleteOnce = false;
	public static bool isLevelShow;
	public static bool isFailed;
	/// <summary>
	/// isFailedOnce guards the failed panel and onFailedCallOnce guards its banner call. Both are
	/// set back to true in Start.
	/// </summary>
	private bool isFailedOnce = true;
	private bool onFailedCallOnce = true;
	public Text current_level_text; // display the level Name
	/// <summary>
	/// Holds Application.loadedLevel just before the current scene is reloaded.
	/// </summary>
	private int currentLevelNumber;

	public GameObject[] Player_Collection; // player plane animation controller
	public GameObject player; // current player animation controller
	public GameObject gamePlay; // when player hit the Pause button in game
	private Animation play_anim;
	public GameObject pauseDialogue; // Pause Panel
	public GameObject completeDialogue; // Mission Complete Panel
	public GameObject failedDialogue; // Mission failed Panel
	public GameObject scoreObj; // Panel GameObject
	public GameObject joyStick; // Accelerator
	public GameObject Camera_Start_anim;
	public Camera main_Camera;
	
	private Text scoreText; 
	/// <summary>
	/// Saved as p_Cash. Mission completion adds current_score to it.
	/// </summary>
	public static int score; // TOTAL CASH
	/// <summary>
	/// Reloaded from the saved health_Index at completion, so it holds the balance after any entry
	/// charge. The reward is added to it before it is saved again.
	/// </summary>
	public static int cashc; // local TOTAL CASH
	/// <summary>
	/// Instance fields that start at 0 on each load. Completion adds the same reward to both, and
	/// they go to p_Cash and health_Index respectively.
	/// </summary>
	private int current_score; // Cash awarded when level is complete
	private int current_cash; // Cash awarded when level is complete
	public GameObject loading; // Loading Panel (After pause dialogue)
	public Text life_Health; // TUTAL AMOUNT DISPLAYED IN AD ALERT forinsufficient cash
	public GameObject Alert; // Alert Panel
	/// <summary>
	/// Reset to 0 in Start. At completion, values 0 to 4 choose the reward and the star count; any
	/// other value grants nothing.
	/// </summary>
	public static int sprite_obj_count;
	/// <summary>
	/// Needs at least three entries, because the highest reward case activates index 2.
	/// </summary>
	public GameObject[] stars_on_Complete; // 达到几颗星星
	public static bool isLevel_Continue = false;
	public Text cashEarned; // CASH EARNED
	public Text lifeCash; // Cash awarded when level is complete
	public GameObject throtle_Slider; // Throttle Slider
	private Slider th_Slider;
	public GameObject handle_anim;
	public GameObject hand;
	/// <summary>
	/// Set 3 s after Start; the next Update runs came_on, which clears it again.
	/// </summary>
	private bool isCamera = false;
	public GameObject squareCheckPoint;
	

	private int player_number;
	public HeliController hel;

	/// <summary>
	/// Indexed directly by fuel_index, so it must have more entries than the largest fuel_index
	/// reached. With the starting value, the first tick reads fuel[10].
	/// </summary>
	public GameObject[] fuel; // Fuel Counter
	public GameObject alert_fuel; // Alert when fuel empty
	public GameObject fuel_Counter_bg; // 10 lights UI
	public GameObject fuel_end_text; // SHow game failed reason
	/// <summary>
	/// Used as both the first delay and the repeat interval of changeFuelImage. InvokeRepeating
	/// reads it once in Start, so later changes do not affect the running timer.
	/// </summary>
	public float fuel_decrease_rate = 5f;
	/// <summary>
	/// A latch: it turns on the first time the throttle slider is above 0 during a fuel tick, and
	/// only Start turns it off again.
	/// </summary>
	private bool isConsumeFuel = false;
	/// <summary>
	/// Static. While true it blocks the low-fuel alert; bonus_fuel_granted and active_gameplay
	/// clear it.
	/// </summary>
	public static bool end_fuel_once = false;
	public bool isPlaying = false;
	public AudioSource fuel_audio; // beep sound when fuel going to get empty
	 

	/// <summary>
	/// Once cleared it is never reset in this class, so the pass-through sound plays at most once
	/// per scene load.
	/// </summary>
	private bool isSquare_Sound = true;
	/// <summary>
	/// Cleared when the low-fuel alert first opens, so the alert opens at most once per load.
	/// </summary>
	private bool alert_fuel_once = true;
	/// <summary>
	/// Each fuel tick lowers it by one. Starting from 11, the first tick shows fuel[10], the alert
	/// appears when it would reach 1, and below 0 the plane receives fuel_end_force.
	/// </summary>
	private int fuel_index = 11;

	public GameObject Wrong_Landing; // the land animation like pencil vertically come down when landed on region
	

	/// <summary>
	/// Counts paid level entries. show_health compares it with an expected value for each level to
	/// decide whether to charge, and it is saved under level_played.
	/// </summary>
	private int level_played;




	public GameObject videoBtnCoin1;
    public GameObject videoBtnCoin2;
    public GameObject videoBtnCash1;
    public GameObject videoBtnCash2;
    public GameObject videoBtnFule;
    public GameObject videoBtnFule1;
    public GameObject videoBtnFule2;

    public Service service;
	

	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static Game_Manager instance;
	/// <summary>
	/// The cash balance, saved as health_Index and shown as "CASH: ". 100000 is written to storage
	/// only when no health_Index key exists yet.
	/// </summary>
	public static int index = 100000;
	public static bool ad_bonus_health = true;


/// <summary>
/// Awake runs before Start, so instance and player_number are ready when Start picks the aircraft.
/// </summary>
void Awake () 
{
		instance = this;
		

		player_number = Store_Manager.plane_number; // get the player plane number
		Screen.sleepTimeout = SleepTimeout.NeverSleep; // it will never turn off screen on Android

			// When the key is missing, the field's default of 0 is stored, so the read below
			// always finds a value and a new install starts at 0.
			if(!PlayerPrefs.HasKey("level_played")){
				PlayerPrefs.SetInt("level_played",level_played);
			}
			level_played = PlayerPrefs.GetInt("level_played");
			
			// A value of 1 shows all seven video reward buttons and 0 hides them. Any other value
			// leaves them as they were set in the scene.
			if (GlobalValue.VideoAppear == 1)
        {
            videoBtnCash1.SetActive(true);
            videoBtnCoin1.SetActive(true);
            videoBtnCash2.SetActive(true);
            videoBtnCoin2.SetActive(true);
            videoBtnFule.SetActive(true);
            videoBtnFule1.SetActive(true);
            videoBtnFule2.SetActive(true);

        }
        else if(GlobalValue.VideoAppear ==0)
        {
            videoBtnCash1.SetActive(false);
            videoBtnCoin1.SetActive(false);
            videoBtnCash2.SetActive(false);
            videoBtnCoin2.SetActive(false);
            videoBtnFule.SetActive(false);
            videoBtnFule1.SetActive(false);
            videoBtnFule2.SetActive(false);

        }


    }
	
	
	/// <summary>
	/// Resets the per-level state, loads the saved balances, runs the entry gate and starts the
	/// repeating timers.
	/// </summary>
	void Start () {
		
		// Values 0 to 4 also enable the aircraft's HeliController and store it in hel. Values 5
		// and 6 only pick the aircraft, leaving hel as assigned in the Inspector. Any other value
		// leaves player as assigned in the Inspector. Player_Collection needs seven entries for
		// every case to be valid.
		switch (player_number) // get the player animation controller component
		{
				case 0:player = Player_Collection[0];hel = player.GetComponent<HeliController>(); hel.enabled = true;  break;
				case 1:player = Player_Collection[1]; hel = player.GetComponent<HeliController>(); hel.enabled = true; break;
				case 2:player = Player_Collection[2];hel = player.GetComponent<HeliController>(); hel.enabled = true; break;
				case 3:player = Player_Collection[3];hel = player.GetComponent<HeliController>(); hel.enabled = true; break;
				case 4:player = Player_Collection[4];hel = player.GetComponent<HeliController>(); hel.enabled = true; break;
				case 5:player = Player_Collection[5]; break;
				case 6:player = Player_Collection[6]; break;
		 } 
	
	     // Time.timeScale is global and survives a scene load. Without this reset, a reload after
	     // a pause (0) or the segull slowdown (0.5) would carry that speed into this level.
	     Time.timeScale = 1;
		 isPause = false;
		 isLevelShow = false;
		 isFailed = false;
		 isFailedOnce = true; // for game failed call only once
		 isComplete = false;
		 isCompleteOnce = true; // for game complete call only once
		 onFailedCallOnce = true; // for gamefailed video ad call only once
		 isLevel_Continue = false;
		 isConsumeFuel = false; // decrease fuel when object moves in game again
		 end_fuel_once = false; // when fuel alert disappear call it back again
		 alert_fuel_once = true; // alert animtion for beep sound when call it again
		 ad_bonus_health = true; // show link to activate 35% bonus I ad video


		 fuel_audio.mute = true; //beep sound off
				 
		pauseDialogue.SetActive(false);
		completeDialogue.SetActive(false);
		failedDialogue.SetActive(false);
		
		scoreText = scoreObj.GetComponent<Text>(); // for getting the player cash
			loading.SetActive(false); // loading screen showing
		sprite_obj_count = 0; // after game complte we get 1 star grantd or not

		current_Level_unlocked = 1;

		// When p_Cash has never been saved, score keeps whatever static value it already had.
		if (PlayerPrefs.HasKey("p_Cash")){

			score = PlayerPrefs.GetInt("p_Cash");

		}//get player cash

		// After this check the key always exists, so the next block always reads the stored
		// balance into index.
		if(!PlayerPrefs.HasKey("health_Index")) {


			PlayerPrefs.SetInt("health_Index",index); // for CASH UI 

		}
		if (PlayerPrefs.HasKey("health_Index")){


			index = PlayerPrefs.GetInt("health_Index");
		}// for get the player cash of life_Health
			 // Must run after index has been loaded here and level_played in Awake, because it
			 // compares and deducts both.
			 show_health(); // cash checking clause

		// After 3 s, disable_start_camera sets isCamera, and the next Update switches the start
		// camera from look-at to follow.
		Invoke("disable_start_camera",3f);
		th_Slider = throtle_Slider.GetComponent<Slider>();
		// Both timers run on scaled time, so they pause while Time.timeScale is 0. The first fuel
		// tick comes after fuel_decrease_rate seconds.
		InvokeRepeating ("countScore", .2f, .2f); // every 0.2 second call the countScore method
		InvokeRepeating ("changeFuelImage", fuel_decrease_rate, fuel_decrease_rate);
	
	current_level_text.text = current_Level + ""; // Level Name
	play_anim = gamePlay.GetComponent<Animation>();
		
		// Repeats every 0.2 s after a 1.5 s delay, with no cancel call in this class. Once the
		// Demo pref is 1, each call does nothing.
		if(isDemo_level) // if it is the demo level do repeat spped up for few seconds
			InvokeRepeating("play_throtle_animation",1.5f, .2f);


		Screen.sleepTimeout = SleepTimeout.NeverSleep; // it will never turn off screen on Android

	}

	/// <summary>
	/// Invoked 2 s after level_type on segull levels. It turns off the main camera and its follow
	/// script, activates segull, and halves the game speed 2.5 s later.
	/// </summary>
	void segull_camera() // camera nose down for blocks
	{
		
		main_Camera.enabled = false;
		main_Camera.GetComponent<SmoothFollow>().enabled = false;
		
		segull.SetActive(true);
		
		Invoke ("time_scale_down",2.5f);
								
	}


	void time_scale_down() {
		
		// Stays at 0.5 until something else sets Time.timeScale, such as resume, mission
		// completion or the next Start.
		Time.timeScale = .5f;
	}

	

	/// <summary>
	/// Tutorial hint for the demo level, driven by the Demo pref; GetInt returns 0 while the key is
	/// missing. While Demo is 0, it replays throttle_slide whenever game_play is not playing. Once
	/// the slider goes above 0.5, the pref becomes 1 and the hint objects are hidden, so this and
	/// later loads skip the hint.
	/// </summary>
	void play_throtle_animation() {
		
		if(PlayerPrefs.GetInt("Demo")==0)
		{
			
			
			if(!play_anim.IsPlaying("game_play"))
			{
				play_anim["throttle_slide"].speed = 1;
				play_anim.Play("throttle_slide");
			}
		}
		
			if(th_Slider.value > 0.5f && PlayerPrefs.GetInt("Demo")==0)
				{
					PlayerPrefs.SetInt("Demo",1);
					handle_anim.GetComponent<Image>().enabled = false;
					handle_anim.SetActive(false);
					hand.SetActive(false);
				}
		
	}

	void game_Play_Sound() {
		
		PlaySound.instance.PlayFollowRouteSound();  
								
	}
	/// <summary>
	/// Invoked 0.5 s after level_type on normal levels. This is where the gameplay button and
	/// joystick first appear after entry is allowed.
	/// </summary>
	void game_Play_active() {
		
		gamePlay.SetActive(true); // game play button (right side of game display)
		play_anim.Play("game_play",PlayMode.StopAll); //PlayMode.stopall , play if any other anim.
		PlaySound.instance.PlayIncreaseSpeedSound();
		joyStick.SetActive(true);// acceleretor
									
	}

	/// <summary>
	/// Entry gate for the level. Each case expects a set level_played value: the case number minus
	/// 2 for cases 2 to 19, 18 for both 21 and 22, and 19 for 23. On a match with enough balance,
	/// it deducts the cost, increments and saves level_played, and starts the level. On a match
	/// without enough balance, it shows alert_dialogue. When level_played does not match, the level
	/// starts free. Levels with no case are neither charged nor started here.
	/// </summary>
	void show_health() { // cash checking RULE
		
		print("current_Level=第 "+current_Level);
		if(current_Level>=7)
		{
			print("current_Level > 7 ="+current_Level);
		}
		else
		{
			print("current_Level < 7="+current_Level);
		}

	   // Entry costs: 10000 for cases 2 and 3, 20000 for 4, 30000 for 5, 40000 for 6, 50000 for 7
	   // and 8, 60000 for 9, 70000 for 10, 80000 for 11, and 90000 from 12 onward.
	   switch (current_Level) { // CASH are decreased when palyer plays the level of certain LEVEL

			 // Example: level 2 with level_played 0 and index 100000 leaves index at 90000 and
			 // level_played at 1, so a replay of this level finds 1 and enters free.
			 case 2: // level 3 
					
					print("level_played="+level_played);
					
					if( level_played== 0){
							if(index >= 10000)
								{

									index -= 10000;
									print("第一次扣10000");
									level_played = level_played + 1;
									print("level_played+1="+level_played);
									PlayerPrefs.SetInt("level_played",level_played);
									life_Health.text = "CASH: " + index;
									level_type();
									isPlaying = true;
								}
						   else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }

                            else if(GlobalValue.VideoAppear ==0)
                            {
                                      
                            }
						}
						else{
                            print("第二次进入");
							life_Health.text = "CASH: " + index;
							level_type();
							isPlaying = true;
						}
						

					break;
			 case 3: // level 4 
					print("current_Level="+"第"+current_Level);
					print("level_played="+level_played);
					
					if(level_played == 1){
						 if(index >= 10000)
								{
									index -= 10000;
                                    print("扣10000");
									level_played = level_played + 1;
									print("Levelplayed+1=" + level_played);
									PlayerPrefs.SetInt("level_played",level_played);
									life_Health.text = "CASH: " + index;
									level_type();
									isPlaying = true;
								}
							else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                    
                                }
                            else if(GlobalValue.VideoAppear ==0)
                                {
                                    
                                }

						}
						else
						{
                            print("第二次进入");
							life_Health.text = "CASH: " + index;
							level_type();
							isPlaying = true;
						}
						

					break;
				// Example: level_played 2 with index 15000 fails the 20000 test. level_played
				// stays 2, so the charge is tried again after a top-up reloads the scene.
				case 4: // level 5 

					print("current_Level="+"第"+current_Level);
					print("level_played="+level_played);
					
						if(level_played == 2){

							if(index >= 20000)
								{

									index -= 20000;
									print("扣20000");
									level_played = level_played + 1;
									print("Levelplayed+1="+level_played);
									PlayerPrefs.SetInt("level_played",level_played);
									life_Health.text = "CASH: " + index;
									level_type();
									isPlaying = true;

								}
							else if(GlobalValue.VideoAppear == 1)
                                {
                                   alert_dialogue();

                                }

                       else if(GlobalValue.VideoAppear ==0)
                            {
                               
                            }
								
								
						}
						else
						{
							life_Health.text = "CASH: " + index;
							level_type();
							isPlaying = true;
						}
						

					break;
			 case 5: // level 6 

				print("current_Level="+"第"+current_Level);
					print("level_played="+level_played);

				if( level_played== 3){
					
						if(index >= 30000)
								{
									
									index -= 30000;
									print("扣30000");
									level_played = level_played + 1;
									print("Levelplayed+1"+level_played);
									PlayerPrefs.SetInt("level_played",level_played);
									life_Health.text = "CASH: " + index;
									level_type();
									isPlaying = true;
								}
						else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }

                    else if(GlobalValue.VideoAppear ==0)
                        {

                        }
					}
					else
					{
						life_Health.text = "CASH: " + index;
						level_type();
						isPlaying = true;
					}
						

					break;
			case 6: // level 7 

				print("current_Level="+"第"+current_Level);
					print("level_played="+level_played);
					
					if( level_played == 4){

						if(index >= 40000)
								{
									index -= 40000;
									print("扣40000");
									level_played = level_played + 1;
									print("Levelplayed+1"+level_played);
									PlayerPrefs.SetInt("level_played",level_played);
									life_Health.text = "CASH: " + index;
									level_type();
									isPlaying = true;
								}
						 else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }

					}
					else
					{
						life_Health.text = "CASH: " + index;
						level_type();
						isPlaying = true;
					}
						

					break;
			case 7: // level 8 

				print("current_Level="+"第"+current_Level);
					print("level_played="+level_played);
					if( level_played == 5){

							if(index >= 50000)
								{

									index -= 50000;
									print("扣50000");
									level_played = level_played + 1;
									print("Levelplayed+1"+level_played);
									PlayerPrefs.SetInt("level_played",level_played);
									life_Health.text = "CASH: " + index;
									level_type();
									isPlaying = true;
								}
							else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }
					}
					else
					{
						life_Health.text = "CASH: " + index;
						level_type();
						isPlaying = true;
					}
						
					break;
			case 8: // level 9 

				print("current_Level="+"第"+current_Level);
					print("level_played="+level_played);

					if(level_played == 6){

						if(index >= 50000)
								{
									
									index -= 50000;
                                    print("扣50000");
									level_played = level_played + 1;
									print("Levelplayed+1"+level_played);
									PlayerPrefs.SetInt("level_played",level_played);
									life_Health.text = "CASH: " + index;
									level_type();
									isPlaying = true;
								}
                        else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }

					}
					else
					{
						life_Health.text = "CASH: " + index;
						level_type();
						isPlaying = true;
					}
						
					break;

			case 9: // level 10 

					print("current_Level="+"第"+current_Level);
					print("level_played="+level_played);

				if(level_played == 7){
						if(index >= 60000)
								{
									
                                    index -= 60000;
                                    print("扣60000");
									level_played = level_played + 1;
									print("Levelplayed+1"+level_played);
									PlayerPrefs.SetInt("level_played",level_played);
									life_Health.text = "CASH: " + index;
									level_type();
									isPlaying = true;
								}
                        else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }
					}
					else
					{
						life_Health.text = "CASH: " + index;
						level_type();
						isPlaying = true;
					}
						

					break;
			case 10: // level 11 

					print("current_Level="+"第"+current_Level);
					print("level_played="+level_played);

				if(level_played == 8){

					if(index >= 70000)
								{
						
									index -= 70000;
                                    print("扣10000");
									level_played = level_played + 1;
									print("Levelplayed+1"+level_played);
									PlayerPrefs.SetInt("level_played",level_played);
									life_Health.text = "CASH: " + index;
									level_type();
									isPlaying = true;
								}
						else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }
					}
					else
					{
						life_Health.text = "CASH: " + index;
						level_type();
						isPlaying = true;
					}
						

					break;
			case 11: // level 12 

					print("current_Level="+"第"+current_Level);
					print("level_played="+level_played);

					if(level_played == 9){
					if(index >= 80000)
							{

							index -= 80000;
							level_played = level_played + 1;
							PlayerPrefs.SetInt("level_played",level_played);
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
							}
					else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                            
                        }
						}
						else
						{
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
						}
						

					break;

					
			case 12: // level 13 

					if(level_played == 10){
					if(index >= 90000)
							{
								
							index -= 90000;
							level_played = level_played + 1;
							PlayerPrefs.SetInt("level_played",level_played);
							life_Health.text = "CASH: " + index;
							level_type();
							isPlaying = true;
							}
					else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }

                    else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }
						}
						else
						{
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
						}
						

					break;
			case 13: // level 14 

					if(level_played == 11){
					if(index >= 90000)
							{
							
							index -= 90000;
							level_played = level_played + 1;
							PlayerPrefs.SetInt("level_played",level_played);
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
							}
					else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }
						}
						else
						{
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
						}
						

					break;
			case 14: // level 15 

					if(level_played == 12){
					if(index >= 90000)
							{
								
							index -= 90000;
							level_played = level_played + 1;
							PlayerPrefs.SetInt("level_played",level_played);
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
							}
					else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }
						}
						else
						{
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
						}
						

					break;
			 case 15: // level 16 

					if(level_played == 13){
					if(index >= 90000)
							{
						
							index -= 90000;
							level_played = level_played + 1;
							PlayerPrefs.SetInt("level_played",level_played);
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
							}
					else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }

                     else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }
						}
						else
						{
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
						}
						

					break;

			case 16: // level 17 

					if(level_played == 14){
					if(index >= 90000)
							{
							
							index -= 90000;
							level_played = level_played + 1;
							PlayerPrefs.SetInt("level_played",level_played);
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
							}
					else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }

						}
						else
						{
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
						}
						

					break;

			case 17: // level 18 

					if(level_played == 15){
					if(index >= 90000){
						
							index -= 90000;
							level_played = level_played + 1;
							PlayerPrefs.SetInt("level_played",level_played);
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
					}
					else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }
							
					}
					else
					{
						life_Health.text = "CASH: "  + index;
						level_type();
						isPlaying = true;
					}
						

					break;
				

			case 18: // level 19(上一章的最后一关) 

					if(level_played == 16){
					if(index >= 90000)
							{
								
							index -= 90000;
							level_played = level_played + 1;
							PlayerPrefs.SetInt("level_played",level_played);
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
							}
					else if( GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }
						}
						else
						{
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
						}
						

					break;

			case 19: // level 20.3 (老虎桥挑战) 

					if(level_played == 17){
					if(index >= 90000)
							{
						
							index -= 90000;
							level_played = level_played + 1;
							PlayerPrefs.SetInt("level_played",level_played);
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
							}
					    else if(GlobalValue.VideoAppear == 1)
                                {
                                    alert_dialogue();
                                }
                        else if(GlobalValue.VideoAppear ==0)
                        {
                                
                        }
						}
						else
						{
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
						}
						

					break;


			// Unlike the earlier cases, a short balance here opens the alert whatever VideoAppear
			// is.
			case 21: // level 22（只有一个关卡）21.4 (地铁战）

					if(level_played == 18){
					if(index >= 90000)
							{
							index -= 90000;
							level_played = level_played + 1;
							PlayerPrefs.SetInt("level_played",level_played);
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
							}
						else{
						alert_dialogue();
						}
						}
						else
						{
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
						}
						

					break;

			case 22: // level 23(成都分会场）

					// Expects the same level_played as case 21. After paying for either one,
					// level_played is 19, so the other is entered without a charge and case 23
					// becomes chargeable.
					if(level_played == 18){
					if(index >= 90000)
							{
								index -= 90000;
								level_played = level_played + 1;
								PlayerPrefs.SetInt("level_played",level_played);
								life_Health.text = "CASH: "  + index;
								level_type();
								isPlaying = true;
							}
						else{
						alert_dialogue();
						}
						}
						else
						{
							life_Health.text = "CASH: "  + index;
							level_type();
							isPlaying = true;
						}
						

					break;

			case 23: // level 24

					if(level_played ==19){
						if(index >= 90000)
						{
								index -= 90000;
								level_played = level_played + 1;
								PlayerPrefs.SetInt("level_played",level_played);
								life_Health.text = "CASH: "  + index;
								level_type();
								isPlaying = true;
						}
						else
						{
							alert_dialogue();
						}
					}
					else
					{
						life_Health.text = "CASH: "  + index;
						level_type();
						isPlaying = true;
					}


					break;
			 	}

				// Saved even when nothing was deducted. The completion step reloads health_Index
				// into cashc, so it sees the balance after the charge.
				PlayerPrefs.SetInt("health_Index",index);

	}
	
	/// <summary>
	/// Shown when the balance cannot cover the entry cost. While Alert is active, Update ignores
	/// the back key. bonus_health_granted, the cash grants, onMenuClick, onNextClick and
	/// onRestartClick all hide Alert again.
	/// </summary>
	void alert_dialogue() { // health mission locked when cash is not sufficient

	
	    PlaySound.instance.flySound_Pause();
		isPlaying = false;
		
		gamePlay.SetActive(false);
		Alert.SetActive(true);
		joyStick.SetActive(false);
		showAdmob_Banner();

    }
	
	/// <summary>
	/// Called only from show_health once entry is allowed. Seagull levels skip the joystick and
	/// gameplay button and run the cut-scene camera instead.
	/// </summary>
	void level_type (){  // different level plays in different type , like segulll leevel , sloping levels , normal levels etc..
		
		if(isSegull_level)
			Invoke ("segull_camera",2f);
		else
	   {
	        Invoke ("game_Play_active",.5f); // game play active ,need 0.5 second delay
					Invoke ("game_Play_Sound",1f);
		}
	}
     /// <summary>
     /// Runs the same top-up and reload as bonus_health_granted, with a button sound first.
     /// </summary>
     public void Bonus_health()
	{
	     ad_bonus_health=true;
		 button_click_sound();
		 bonus_health_granted();

	  }

	/// <summary>
	/// Adds an amount chosen by current_Level: 10000 for 0 to 3, 20000 for 4 and 5, 30000 for 6 and
	/// 7, 40000 for 8 to 10, 50000 for 11 to 13, 60000 for 14 to 16, 70000 for 17, 80000 for 18,
	/// and nothing above 18. It then saves and reloads this scene so show_health retries. Example:
	/// level 5 with index 15000 becomes 35000, which covers the 30000 cost on reload if
	/// level_played is still 3.
	/// </summary>
	public void bonus_health_granted(){ //grant the bonus health for accessing the level
		
			switch (current_Level) {
			
			case 0:index += 10000;break;
			case 1:index += 10000;break;
			case 2:index += 10000;break;
			
			case 3:index += 10000;break;
			case 4:index += 20000;break;
			case 5:index += 20000;break;
			case 6:index += 30000;break;
			case 7:index += 30000;break;
			case 8:index += 40000;break;
			case 9:index += 40000;break;
			case 10:index += 40000;break;
			case 11:index += 50000;break;
			case 12:index += 50000;break;
			case 13:index += 50000;break;
			case 14:index += 60000;break;
			case 15:index += 60000;break;
			case 16:index += 60000;break;
			case 17:index += 70000;break;
			case 18:index += 80000;break;

		}

		PlayerPrefs.SetInt("health_Index",index);
		// The build index of the scene now loaded, so the reload returns to this same level.
		currentLevelNumber = Application.loadedLevel;
		
		Alert.SetActive(false);
			 
		loading.SetActive(true);
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		// Needs an object named SliderMgr with a sliderMgr component. GameObject.Find returns null
		// otherwise, and the GetComponent call then throws.
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
		    
		 }
	/// <summary>
	/// Invoked 3 s after Start. The flag is read in the next Update.
	/// </summary>
	void disable_start_camera() { // only start animation camera
		
		isCamera = true;
	}
	
	/// <summary>
	/// Clears isCamera, so the switch from look-at to follow happens once.
	/// </summary>
	void came_on () { // follow the plane in left corner from high attitude
		Camera_Start_anim.GetComponent<SmoothLookAt>().enabled = false;
		Camera_Start_anim.GetComponent<SmoothFollow>().enabled = true;
			isCamera = false;
	}

	/// <summary>
	/// Shows ads only when the stored AdStatus string is exactly "true"; any other value shows
	/// nothing.
	/// </summary>
	void showAdmob_Banner () {

    if(PlayerPrefs.GetString("AdStatus") == "true")
	{
    service.CallShowAds();

	service.isExit = false;

   	}

	}

	IEnumerator showAdmob_int() {

		for(int i =0;i<20;i++)
		{
		 yield return new WaitForSeconds(0f);
		}
			
		if(PlayerPrefs.GetString("AdStatus") == "true")
	      {
		  service.CallShowAds();
          }
	

	}



	
	
	
	// Update is called once per frame
	void Update () {
		
		// Polled every frame, but came_on clears the flag, so the camera switch runs once.
		if (isCamera) came_on ();
		// The back key is ignored after completion or failure and while the cash alert or the fuel
		// counter panel is shown.
		if (Input.GetKeyDown(KeyCode.Escape) && !isComplete && !isFailed  && !Alert.activeInHierarchy && !fuel_Counter_bg.activeInHierarchy) 
		   { // Android  phone Back key event
			isPause = !isPause;
			if(isPause)
			{ // game play Pause button
			
		// When the fuel alert is open, the back key acts like close_fuel_bonus. The toggle is
		// undone so the game stays unpaused, the beep resumes, and end_fuel_once is cleared 2 s
		// later.
		if(alert_fuel.activeInHierarchy)
       {

							isPause = !isPause;
							fuel_audio.mute = false;
							Invoke("active_gameplay",2f);
							alert_fuel.SetActive(false);
							fuel_Counter_bg.SetActive(true);
							return;
							
				}
		else{
					PlaySound.instance.flySound_Pause();
					button_click_sound();	
					// A timeScale of 0 stops scaled time, so the fuel and score timers and any
					// pending Invoke wait until resume.
					Time.timeScale = 0f;
					pauseDialogue.SetActive(true);
					gamePlay.SetActive(false);
					completeDialogue.SetActive(false);
					failedDialogue.SetActive(false);
					joyStick.SetActive(false);
				}
			}	
			else
			{  // game Play Play button
				
					Time.timeScale = 1f;
					PlaySound.instance.PlaneSoundCheck();
					PlaySound.instance.flySoundCheck();
					pauseDialogue.SetActive(false);
					joyStick.SetActive(true);
					play_anim.Play("game_play",PlayMode.StopAll);
					gamePlay.SetActive(true);
					completeDialogue.SetActive(false);
					failedDialogue.SetActive(false);
			}
				
		}

		// Requires isComplete without isFailed or isPause. isCompleteOnce makes the rewards below
		// apply once per load even though the flag stays set.
		if(isComplete && !isFailed && !isPause && isCompleteOnce) { // mission complete

							isCompleteOnce = false;
							PlaySound.instance.flySound_Pause();
							PlaySound.instance.PlayCompleteSound();
							// Reads the saved balance rather than the static index. The reward is
							// added to this copy and saved back.
							cashc = PlayerPrefs.GetInt("health_Index");
									
							// Counts 0 to 4 pay 2000 times (count + 1) and light 1, 1, 2, 2 or 3
							// stars, with one star sound per star. Example: a count of 3 adds 8000
							// and lights two stars.
							switch (sprite_obj_count) // grant 5 cash and one star and cash earned for mission complete
							{
								case 0: current_score += 2000;current_cash += 2000;
								stars_on_Complete[0].SetActive(true);
								Invoke("mission_complete_Reward",.1f);	
								lifeCash.text="2000";
								break;
														
								case 1: current_score += 4000;current_cash += 4000;
								stars_on_Complete[0].SetActive(true);
								Invoke("mission_complete_Reward",.1f);	
								lifeCash.text="4000";
								break;
														
								case 2: current_score += 6000;current_cash += 6000;
								stars_on_Complete[0].SetActive(true);	
								stars_on_Complete[1].SetActive(true);
								Invoke("mission_complete_Reward",.1f);
								Invoke("mission_complete_Reward",.4f);	
								lifeCash.text="6000";
								break;
										
								case 3: current_score += 8000;current_cash += 8000;
								stars_on_Complete[0].SetActive(true);
								stars_on_Complete[1].SetActive(true);	
								Invoke("mission_complete_Reward",.1f);	
								Invoke("mission_complete_Reward",.4f);
								lifeCash.text="8000";
								break;

								case 4: current_score += 10000;current_cash += 10000;
								stars_on_Complete[0].SetActive(true);
								stars_on_Complete[1].SetActive(true);
								stars_on_Complete[2].SetActive(true);	
								Invoke("mission_complete_Reward",.1f);	
								Invoke("mission_complete_Reward",.5f);	
								Invoke("mission_complete_Reward",.7f);
								lifeCash.text="10000";
								break; // mission complete 											
							}					
						
				
				// Let L be the stored level_Unlocked (0 when missing). If L is below
				// current_Level, it becomes current_Level. If L equals current_Level and is below
				// 19, it becomes L + 1. If L is above current_Level but below 19, it stays.
				// Otherwise Menu_Manager unlocks all levels. Example: finishing level 4 with L = 4
				// stores 5, while L = 7 stays 7.
				if(PlayerPrefs.GetInt("level_Unlocked") < current_Level){
					PlayerPrefs.SetInt("level_Unlocked",current_Level);
				}else if(PlayerPrefs.GetInt("level_Unlocked")<19){
					if(PlayerPrefs.GetInt("level_Unlocked") == current_Level) // only the highest unlocked level unlocks the next
						PlayerPrefs.SetInt("level_Unlocked",PlayerPrefs.GetInt("level_Unlocked")+1);
				}else{
					Menu_Manager.instance.unlock_All_levels = true;
				}

				
			// current_Level now follows the stored unlock value rather than the level just
			// finished.
			current_Level = PlayerPrefs.GetInt("level_Unlocked");
			current_Level_unlocked = current_Level;

			print("level_Unlocked=" + PlayerPrefs.GetInt("level_Unlocked"));
			print("current_Level=" + current_Level);
			print("current_Level_unlocked="+current_Level_unlocked);
			print("level_played="+level_played);
			
						// The same reward is added to both totals and both are saved.
						score += current_score; // get the score after mission complete (CASH)
						cashc += current_cash;
						
						PlayerPrefs.SetInt("health_Index",cashc);
						PlayerPrefs.SetInt("p_Cash",score);
						 		
			
						
				gamePlay.SetActive(false);
				completeDialogue.SetActive(true);
				joyStick.SetActive(false);

				Invoke("mission_complete_Welldone",.96f);
				cashEarned.text = current_score + "";
				
				// Restores normal speed, for example after the segull slowdown to 0.5.
				Time.timeScale = 1;

			showAdmob_Banner();
					
		}
										
									
			
			// Chooses a failure reason. A water or environment collision with fuel_index at 0 or
			// above shows Wrong_Landing if it is assigned. A fuel_index below 0 shows
			// fuel_end_text unless plane_activator reports mission time over. Otherwise only the
			// failed panel appears.
			if(isFailed && !isPause && !isComplete && isFailedOnce) { // We show ads panel if game is failed
	             
				isFailedOnce = false;
				
				if((collisionDetect.isWaterDetected && fuel_index >= 0) || (collisionDetect.environment_collision && fuel_index >= 0))
				{ 
					if(Wrong_Landing) // the land animation like pencil vertically come down when landed on region
					  Wrong_Landing.SetActive(true);
				 }
				else if(fuel_index < 0 && !plane_activator.is_missionTimeOver)
					fuel_end_text.SetActive(true);
				PlaySound.instance.flySound_Pause();
				PlaySound.instance.PlayFailedSound();
				
				
				gamePlay.SetActive(false);
				joyStick.SetActive(false);
				failedDialogue.SetActive(true);
				
				// Keeps the banner call to once per load, even though isFailedOnce already gates
				// this branch.
				if(onFailedCallOnce) {
					
							onFailedCallOnce = false;
							showAdmob_Banner();
						
						}
					
				}
	
		
		
	}
	/// <summary>
	/// Invoked 0.96 s after the complete panel opens.
	/// </summary>
	void mission_complete_Welldone () {
		
		PlaySound.instance.PlayWelldoneSound();
		
	}
	
	/// <summary>
	/// Invoked once for each star lit, at staggered delays, so the star sounds do not overlap.
	/// </summary>
	void mission_complete_Reward () {
		
		PlaySound.instance.PlayStarSound();
		
	}
	
	/// <summary>
	/// Runs every 0.2 s. It plays the pass-through sound once, the first time the player is within
	/// 70 units of squareCheckPoint, and does nothing when squareCheckPoint is not assigned.
	/// </summary>
	void countScore() {  // Check runway square distance
		
		if(squareCheckPoint)
		{
			
			float dist = Vector3.Distance(player.transform.position,squareCheckPoint.transform.position);
			if(dist < 70f && isSquare_Sound)
			{
				isSquare_Sound = false;
		  		PlaySound.instance.PlayPassThroughSound();
					
			}
		}
	}
	
	/// <summary>
	/// Toggles isPause and acts only when the result is paused. Resuming is handled by
	/// onResumeClick, which sets isPause to false directly.
	/// </summary>
	public void onPauseClick(){
		isPause = !isPause;
		if(isPause) {
			button_click_sound();
			
			PlaySound.instance.flySound_Pause();
			Time.timeScale = 0f;
			
			pauseDialogue.SetActive(true);
			gamePlay.SetActive(false);
			completeDialogue.SetActive(false);
			failedDialogue.SetActive(false);
			joyStick.SetActive(false);

			showAdmob_Banner();
			
		}
		
		
	}
	
	/// <summary>
	/// Undoes what pausing did: restores time, the sounds, the joystick and the gameplay button,
	/// and replays game_play.
	/// </summary>
	public void onResumeClick(){
		
			Time.timeScale = 1f;
			PlaySound.instance.PlaneSoundCheck();
			PlaySound.instance.flySoundCheck();
			isPause = false;
			button_click_sound();
			pauseDialogue.SetActive(false);
		
			play_anim.Play("game_play",PlayMode.StopAll);
			gamePlay.SetActive(true);
			completeDialogue.SetActive(false);
			failedDialogue.SetActive(false);
			joyStick.SetActive(true);
			
	}

	/// <summary>
	/// Loads menuLevelNumber with isLevel_Continue set. Unlike onMenuClick, it leaves isLevelShow
	/// alone and sets service.isExit to false.
	/// </summary>
	public void Continue() {
		
		Time.timeScale = 1f;
		isPause = false;
		button_click_sound();
		isLevel_Continue = true;
		loading.SetActive(true);
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);

		service.CallCommentAppeared();
		service.CallVideoAppeared();

		service.isExit = false;
		
	}
	
	
	/// <summary>
	/// Loads menuLevelNumber with isLevelShow set and service.isExit set to true, and hides Alert
	/// in case the cash gate opened it.
	/// </summary>
	public void onMenuClick(){
		Time.timeScale = 1f;
		button_click_sound();
		Alert.SetActive(false);
		
		isLevelShow = true;
		
		loading.SetActive(true);
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
		
		service.isExit = true;
        
		service.CallCommentAppeared();
		service.CallVideoAppeared();

	}

	/// <summary>
	/// Same scene load as onMenuClick, without the service calls.
	/// </summary>
	public void onNextClick () {
		
		
		Time.timeScale = 1;
		button_click_sound();
		
		isLevelShow = true;
		Alert.SetActive(false);
		
		loading.SetActive(true);
	
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(menuLevelNumber);
	}
	
	/// <summary>
	/// Reloads the current scene. Start then runs show_health again, which charges only if
	/// level_played still matches.
	/// </summary>
	public void onRestartClick() {
		
	
		Time.timeScale = 1f;
		currentLevelNumber = Application.loadedLevel;
		Alert.SetActive(false);
		loading.SetActive(true);
		
			GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
		
		button_click_sound();
		
	}
	
	
	
	public void fbShare() {
	}

	
	void button_click_sound() {
		
		PlaySound.instance.PlayButtonSound();
	}
		

	/// <summary>
	/// Fuel tick, invoked every fuel_decrease_rate seconds and once from bonus_fuel_granted. It
	/// spends one unit only during active play and only while neither the fuel alert nor the fuel
	/// counter panel is shown. Each item in the fuel array then either updates the indicator or,
	/// once fuel has run out, forces the plane down.
	/// </summary>
	void changeFuelImage() {   // fuel decrease with time
		
				if(throtle_Slider.GetComponent<Slider>().value > 0 && !isConsumeFuel)
				{
					isConsumeFuel = true; // fuel decrease start
				}
	
				if(isConsumeFuel && !isPause && !isFailed && !isComplete && HeliController.islanded_Success && !alert_fuel.activeInHierarchy && !fuel_Counter_bg.activeInHierarchy) { // but only in the level play , not in shop or menu
				
				// Example: starting at 11, the first tick gives 10 and lights fuel[10].
				fuel_index -- ; // fuel indicator is 10 , so if it ends of fuel alert box



				foreach (GameObject item in fuel) {
			
					if(fuel_index >= 0) { // if fuel is active to burn
		   // Making fuel amount empty
							if( fuel_index == 1 && alert_fuel_once && !end_fuel_once)
							{
							fuel_audio.mute = false; // play beep
								
							fuel_index++;
							
						 	end_fuel_once = true; // fuel ended,so call the alert
							alert_fuel_once = false;
							alert_fuel.SetActive(true); // alert_box
							showAdmob_Banner();
							
							}

						// Lights only the element at fuel_index and turns off the rest.
						if(!alert_fuel.activeInHierarchy)
						{
						if(item == fuel[fuel_index]) // fuel indicator in shape of cone
							item.SetActive(true);
						else
							item.SetActive(false);	
						}
						 	
						}
						else
						{ // if game is failed but it works after few count if previous as work normally
						
							fuel_audio.mute = true;
							player.transform.BroadcastMessage("fuel_end_force",SendMessageOptions.DontRequireReceiver);
						}
						
				 
				}
				}
			

	}
	

	
	/// <summary>
	/// Runs inap_player_Health_granted, which replaces the saved balance.
	/// </summary>
	public void Buy_player_Health() { // cash bundle 1 at shop
	 
		inap_player_Health_granted();
		
		}
		
/// <summary>
/// Runs inap_player_Health_granted2, which replaces the saved balance.
/// </summary>
public void Buy_player_Health2() {  // cash bundle 2 at shop
	 
		inap_player_Health_granted2();
		
		}
		
	/// <summary>
	/// Replaces the balance with the bundle amount rather than adding to it, then reloads this
	/// scene so show_health retries.
	/// </summary>
	public void inap_player_Health_granted() {
		
		PlayerPrefs.SetInt("health_Index",Store_Manager.healthBundle1_amount); 
		index = PlayerPrefs.GetInt("health_Index");
		currentLevelNumber = Application.loadedLevel;
		Alert.SetActive(false);
		loading.SetActive(true);
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);	    
		 }
		
		
		
		/// <summary>
		/// Same as inap_player_Health_granted, but uses the second bundle amount.
		/// </summary>
		public void inap_player_Health_granted2() {
		
		PlayerPrefs.SetInt("health_Index",Store_Manager.healthBundle2_amount); 
		index = PlayerPrefs.GetInt("health_Index");
		currentLevelNumber = Application.loadedLevel;
		Alert.SetActive(false);
			 
		loading.SetActive(true);
		PlaySound.instance.PlaneSoundCheck();
		PlaySound.instance.flySoundCheck();
		GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);
		    
		 }
		
		/// <summary>
		/// Sets fuel_index to Store_Manager.fuel_amount outright instead of adding to the current
		/// level.
		/// </summary>
		public void inapp_fuel () { // buy fuel
		
			button_click_sound();
			bonus_fuel_granted(Store_Manager.fuel_amount);
		
	   }
		
		/// <summary>
		/// Uses integer division. Example: fuel_index 2 with fuel_amount 9 becomes 2 + 4 = 6.
		/// </summary>
		public void Bonus_fuel() { // inapp ad video FULE
		
			button_click_sound();
			ad_bonus_health = false;
			fuel_audio.mute = true;
			bonus_fuel_granted(fuel_index+Store_Manager.fuel_amount/2);
		
	   }
	
	   /// <summary>
	   /// Adds the whole of Store_Manager.fuel_amount to what is left.
	   /// </summary>
	   public void Bonus_fuelFull() {  // inapp ad video FULE
	    	
	   		button_click_sound();
			ad_bonus_health = false;
			fuel_audio.mute = true;
			bonus_fuel_granted(fuel_index+Store_Manager.fuel_amount);
		
	   }
		
		/// <summary>
		/// If alert_fuel is still active here, changeFuelImage skips its decrement and the
		/// indicators refresh on the next tick. If neither panel is shown, one unit is spent at
		/// once, so a fuel_val of 6 shows as 5. end_fuel_once is cleared first so that a later
		/// low-fuel tick is not blocked.
		/// </summary>
		public void bonus_fuel_granted(int fuel_val) {

			fuel_audio.mute = true;
			fuel_index = fuel_val;
			end_fuel_once = false;
			changeFuelImage();
			alert_fuel.SetActive(false);
			 
			
	   }
	   
	   /// <summary>
	   /// Declines the fuel offer and shows the fuel counter panel. While that panel is shown,
	   /// changeFuelImage spends no fuel and the back key is ignored.
	   /// </summary>
	   public void close_fuel_bonus () {
		   
		            fuel_audio.mute = false;
					Invoke("active_gameplay",2f);
					alert_fuel.SetActive(false);
					fuel_Counter_bg.SetActive(true);
		   
	   }
	   
	   /// <summary>
	   /// Invoked 2 s after the fuel alert is dismissed. It lets the low-fuel check run again,
	   /// though alert_fuel_once still keeps the alert from reopening.
	   /// </summary>
	   void active_gameplay() {
		   
		   			end_fuel_once = false;
	   }

}
