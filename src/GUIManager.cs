/*
 * Drives the game's UI canvas for both the main menu and gameplay. Most button handlers only set
 * GameManager.Instance.mainstate, and Update reads that state every frame to swap which panel
 * GameObjects are active, refresh coin, kill and ammo texts, hide locks on bought guns and handle
 * the Escape key. STORE, WEAPONS and RECORD have no panel branch in Update, so the methods that
 * enter or leave them toggle panels directly. Coins live in ScoreManager.Instance.totalCoins and
 * are written to the "Totalcoins" PlayerPrefs key when a gun is bought, a game ends or play is
 * quit; gun ownership and the equipped gun are also PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// Returns the GUIManager whose Awake ran most recently; it is null before any Awake, and a
	/// second GUIManager waking later replaces it.
	/// </summary>
	public static GUIManager Instance
	{
		get { return instance; }
	}
	static GUIManager instance;



	//....................Awake & Start.................//



	void Awake ()
	{
		// Time.timeScale is global and survives scene loads, so resetting it here makes every
		// scene holding this object start at normal speed.
		Time.timeScale = 1; 
		instance = this;

		// Stops the device screen from dimming while the game runs without touches.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Start ()
	{

	}

	//.................MainMenu Clicks................//

	public GameObject getAmo,nointernet,noads,crowdkill,headshot,watchbomber;


	public  void OnStartMission()
	{
		SoundManager.Instance.onButtonClick();
		Application.LoadLevel("HeliScene");
	}

	public void OnHowToPlay()
	{
		// show_add is called by name through Invoke 0.3 seconds of scaled time later; renaming
		// that method breaks every such call without a compile error.
		Invoke ("show_add",0.3f);
		SoundManager.Instance.onButtonClick();
		// Only the state changes here; the HOWTOPLAY branch in Update shows the panel on the next
		// frame.
		GameManager.Instance.mainstate = GameManager.MainStates.HOWTOPLAY;

	}


	public void OnOptions()
	{
		// "Controls" is 0 for tilt and 1 for touch, as OnTilt and OnTOuch write it; a missing key
		// counts as touch, and the visible button marks the current mode.
		if (PlayerPrefs.GetInt ("Controls", 1) == 0) 
		{

			TiltButton.SetActive (true);
			TouchButton.SetActive (false);

		}
		else 
		{
			TiltButton.SetActive (false);
			TouchButton.SetActive (true);
		}


		Invoke ("show_add",0.3f);
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS; 

		
	}

	public Text howtoplaycoins,Recordcoins , Optionscoins , Quitcoins , GameOvercoins;
	/// <summary>
	/// The killallies texts are filled by GameOver when what is 2, the zombieinvated ones when what
	/// is 1.
	/// </summary>
	public Text GameOvercoinskillallies ,GameOverKillskillallies , GameOverClipskillallies , GameOverMagazinekillallies;
	public Text GameOvercoinszombieinvated ,GameOverKillszombieinvated , GameOverClipszombieinvated , GameOverMagazinezombieinvated;

	public Text MainMenuCoins ,Missioncoins , huntingcoins , Moderncoins , Deltacoins , Victorcoins , Weaponscoins ,
	Ingamecoins ,  inGamebullets , inGameMagazine , inPauseBullets , inPauseMaganize , inPauseKills , Pausecoins , coins ,coins1; 
	public Text Kills , KillOnRecord , CoinOnRecord;
	
	int coinss = 0;



	public void OnRecords()
	{
		Invoke ("show_add",0.3f);

		
		// Best kills come from PlayerPrefs and read 0 when the key was never written.
		KillOnRecord.text = "" + PlayerPrefs.GetInt ("bestkills", 0);
		CoinOnRecord.text = ScoreManager.Instance.totalCoins.ToString();
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.RECORD;
		// RECORD has no branch in Update, so the panels are switched here; the main menu stays
		// active behind the record panel.
		StoreObj.SetActive(false);
		WeaponsObj.SetActive(false);
		Weapons2Obj.SetActive(false);
		gameHUDObj.SetActive(false);
		mainMenuObj.SetActive(true);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		pauseObj.SetActive(false);
		KillgameOverObj.SetActive (false);
		FillgameOverObj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(true);
		quitObj.SetActive (false);
		startObj.SetActive (false);
		
	}

	public void MoreApps()
	{
		SoundManager.Instance.onButtonClick();
		// Opens an external store page; no game state is changed.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=MileVio");

	}

	public void share()
  {
	 
	  SoundManager.Instance.onButtonClick();
	  SocialNetworks.ShareURL("Army Sniper Mission Impossible","https://play.google.com/store/apps/details?id=com.milevio.armysniper.mission.impossible");
          
  }

  public void FreeCoinsAds()
   {
		SoundManager.Instance.onButtonClick();
		
   }

  void OnRight()
  {
	  right.SetActive (true);
  }
  void OnLeft()
  {
	  left.SetActive (true);
  }

  public void onShoot()
  {
  	// Fires through the GunHanddle singleton with no state check, so it fires whenever the button
  	// is pressed.
  	GunHanddle.instance.Shoot();
  }

  public void OnQuit()
  {
  	
   
		// Application.Quit has no effect in the Editor.
		Application.Quit();
  }

  public void OnQuitInGame()
  {
	  // Coins are saved before the scene is unloaded, so the total carries into the next scene
	  // through PlayerPrefs.
	  PlayerPrefs.SetInt("Totalcoins",ScoreManager.Instance.totalCoins);
	  Application.LoadLevel("main menui");
		Debug.Log("Quit Call");
  }

  public void OnRestart()
	{
		// Reset before reloading so the restarted scene runs at normal speed; Awake resets it as
		// well.
		Time.timeScale = 1;
		SoundManager.Instance.onButtonClick();
		Application.LoadLevel("myScene");
	}

	//.................InPause Clicks.................//

  public void OnResume()
	{
		SoundManager.Instance.onButtonClick();
		// Setting GAME lets Update's GAME branch fire on the next frame, because the PAUSE branch
		// hid gameHUDObj; that branch then hides pauseObj and shows the HUD again.
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		SoundManager.Instance.EnemyFiringStart ();
		Debug.Log ("Sound Resume");
		// Walks every entry of SoundManager's s1 and m1 arrays; an empty array is simply skipped.
		for (int i = 0; i < SoundManager.Instance.s1.Length; i++) 
		{
			SoundManager.Instance.s1 [i].mute = false; 
		}
		for (int i = 0; i < SoundManager.Instance.m1.Length; i++) 
		{
			SoundManager.Instance.m1[i].mute = false ;
		}
		Time.timeScale = 1;
	}

	/// <summary>
	/// Stats are copied into the pause panel before the state changes, so it shows the values at
	/// the moment of pausing. Sound is silenced by muting every s1 and m1 source, and OnResume
	/// unmutes them at the volumes they had. The panel itself is switched on by Update once the
	/// state is PAUSE.
	/// </summary>
	public void OnPause()
	{
     inPauseKills.text = ScoreManager.Instance.currentKills.ToString();
	 inPauseBullets.text = GunHanddle.instance.CurrentGun.Clip.ToString();
      inPauseMaganize.text = GunHanddle.instance.CurrentGun.Magazine.ToString();
		Pausecoins.text = ""+ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
		SoundManager.Instance.EnemyFiringStop ();
		GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
		Debug.Log ("Sound Pause");
		for (int i = 0; i < SoundManager.Instance.s1.Length; i++) 
		{
			SoundManager.Instance.s1 [i].mute = true; 
		}
		Debug.Log ("Music Pause");
		for (int i = 0; i < SoundManager.Instance.m1.Length; i++) 
		{
			SoundManager.Instance.m1[i].mute = true ;
		}
		Debug.Log ("Paused");
		// The ad is requested 0.6 seconds after pausing, later than the 0.3 seconds the menu
		// screens use.
		Invoke ("show_add",0.6f);
		
	}

	/// <summary>
	/// Does the same steps as OnPause, except that no ad is requested and startObj is hidden.
	/// </summary>
	public void OnPause1()
	{
     inPauseKills.text = ScoreManager.Instance.currentKills.ToString();
	 inPauseBullets.text = GunHanddle.instance.CurrentGun.Clip.ToString();
      inPauseMaganize.text = GunHanddle.instance.CurrentGun.Magazine.ToString();
		Pausecoins.text = ""+ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
		SoundManager.Instance.EnemyFiringStop ();
		GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
		Debug.Log ("Sound Pause");
		for (int i = 0; i < SoundManager.Instance.s1.Length; i++) 
		{
			SoundManager.Instance.s1 [i].mute = true; 
		}
		Debug.Log ("Music Pause");
		for (int i = 0; i < SoundManager.Instance.m1.Length; i++) 
		{
			SoundManager.Instance.m1[i].mute = true ;
		}

		Debug.Log ("Escape Paused");


		startObj.SetActive(false);
	}

	//....................GameOver.................//
	public  void gameoverTimeScale(){
	}

	/// <summary>
	/// Each frame does four things in order: it refreshes the texts for the current state, hides
	/// the locks of bought guns, handles Escape, and then runs the panel chain below.
	/// </summary>
	void Update()
	{
		// The HUD numbers are rewritten every frame during GAME, so kills, coins, clip and
		// magazine follow ScoreManager and the current gun without any events.
		if (GameManager.Instance.mainstate == GameManager.MainStates.GAME ) 
		{
			
			Kills.text = ScoreManager.Instance.currentKills.ToString ();
			Ingamecoins.text = "" + ScoreManager.Instance.totalCoins;
			inGamebullets.text = GunHanddle.instance.CurrentGun.Clip.ToString ();
			inGameMagazine.text = GunHanddle.instance.CurrentGun.Magazine.ToString ();

		}

		// The menu coin total refreshes every frame in these states, so a purchase shows on the
		// next frame.
		if (GameManager.Instance.mainstate == GameManager.MainStates.MENU || GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS 
		    || GameManager.Instance.mainstate == GameManager.MainStates.STORE || GameManager.Instance.mainstate == GameManager.MainStates.RECORD
		    )
		{

			MainMenuCoins.text = "" + ScoreManager.Instance.totalCoins;

		}


		// GetInt without a default returns 0 for a missing key, so the locks stay visible until a
		// Buy method writes 1; nothing here shows them again once they are hidden.
		if (PlayerPrefs.GetInt ("ModernLock") == 1)
		{
			buyModern.SetActive (false);
			MSG1Lock.SetActive (false);
			MSG2Lock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("DeltaLock") == 1)
		{
			buyDelta.SetActive(false);
			D414G1Lock.SetActive (false);
			D414G2Lock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("VictorLock") == 1)
		{ 
			buyVictor.SetActive (false);
			V576GLock.SetActive (false);
		}

		// STORE, WEAPONS and RECORD go through BackTOMenu; MENU and QUIT toggle into each other;
		// the gun, how-to-play and options screens return to MENU; PAUSE resumes; the game-over
		// screens call OnQuitInGame. GAME matches no branch, so Escape during play does nothing
		// here.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			if (GameManager.Instance.mainstate == GameManager.MainStates.STORE || 
			    GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS ||
			    GameManager.Instance.mainstate == GameManager.MainStates.RECORD
			    ) 
			{
				BackTOMenu ();
			} 

		
			else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU) 
			{
				GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
			} 
			else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT) 
			{
				GameManager.Instance.mainstate = GameManager.MainStates.MENU;
			} 
			else if (Input.GetKeyDown (KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.GUN1 || 
			                                               GameManager.Instance.mainstate == GameManager.MainStates.GUN2 || GameManager.Instance.mainstate == GameManager.MainStates.GUN3) || GameManager.Instance.mainstate == GameManager.MainStates.GUN4) 
			{
				GameManager.Instance.mainstate = GameManager.MainStates.MENU;
			} 
			else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY) 
			{
				GameManager.Instance.mainstate = GameManager.MainStates.MENU;
			} 
			else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS) 
			{
				GameManager.Instance.mainstate = GameManager.MainStates.MENU;
			} 
			else if (Input.GetKeyDown (KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.PAUSE) 
			{
				OnResume ();
			} 
			else if (Input.GetKeyDown (KeyCode.Escape) && (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERFILL || GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERKILL)) 
			{
				OnQuitInGame ();
			}
		
		}


		// The chain is else-if, so at most one branch runs per frame. Each branch is guarded by
		// its target panel being inactive, so the toggling runs once on entering a state and then
		// stays idle. For example, OnHowToPlay sets HOWTOPLAY, the next frame finds howToPlayObj
		// inactive and activates it, and later frames skip the branch.
		if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && !gameHUDObj.activeSelf)      // Game Object on Canvas  
		{

			Time.timeScale = 1;
			gameHUDObj.SetActive (true);
			mainMenuObj.SetActive (false);
			Gun1Obj.SetActive (false);
			Gun2Obj.SetActive (false);
			Gun3Obj.SetActive (false);
			Gun4Obj.SetActive (false);
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (false);
		    FillgameOverObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			RecordObj.SetActive (false);
			quitObj.SetActive (false);
				startObj.SetActive (false);		
		} 
		else if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && !mainMenuObj.activeSelf)      // Game Object on Canvas  
		{
			// Entering MENU also restores normal time speed.
			Time.timeScale = 1;
			Debug.Log ("Menu");

			StoreObj.SetActive (false);
			WeaponsObj.SetActive (false);
			Weapons2Obj.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObj.SetActive (true);
			Gun1Obj.SetActive (false);
			Gun2Obj.SetActive (false);
			Gun3Obj.SetActive (false);
			Gun4Obj.SetActive (false);
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (false);
			FillgameOverObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			RecordObj.SetActive (false);
			quitObj.SetActive (false);
			startObj.SetActive (false);		}		
			
		else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN1 && !Gun1Obj.activeSelf)      // Game Object on Canvas  
		{

			StoreObj.SetActive (false);
			WeaponsObj.SetActive (false);
			Weapons2Obj.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObj.SetActive (false);
			Gun1Obj.SetActive (true);
			Gun2Obj.SetActive (false);
			Gun3Obj.SetActive (false);
			Gun4Obj.SetActive (false);
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (false);
			FillgameOverObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			RecordObj.SetActive (false);
			quitObj.SetActive (false);		}				
		else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN2 && !Gun2Obj.activeSelf)      // Game Object on Canvas  
		{

			StoreObj.SetActive (false);
			WeaponsObj.SetActive (false);
			Weapons2Obj.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObj.SetActive (false);
			Gun1Obj.SetActive (false);
			Gun2Obj.SetActive (true);
			Gun3Obj.SetActive (false);
			Gun4Obj.SetActive (false);
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (false);
			FillgameOverObj.SetActive (false);
			howToPlayObj.SetActive (false);
			RecordObj.SetActive (false);
			quitObj.SetActive (false);		}
	
		else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN3 && !Gun3Obj.activeSelf)      // Game Object on Canvas  
		{

			StoreObj.SetActive (false);
			WeaponsObj.SetActive (false);
			Weapons2Obj.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObj.SetActive (false);
			Gun1Obj.SetActive (false);
			Gun2Obj.SetActive (false);
			Gun3Obj.SetActive (true);
			Gun4Obj.SetActive (false);
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (false);
			FillgameOverObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			RecordObj.SetActive (false);
			quitObj.SetActive (false);		}
		else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN4 && !Gun4Obj.activeSelf)      // Game Object on Canvas  
		{

			StoreObj.SetActive (false);
			WeaponsObj.SetActive (false);
			Weapons2Obj.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObj.SetActive (false);
			Gun1Obj.SetActive (false);
			Gun2Obj.SetActive (false);
			Gun3Obj.SetActive (false);
			Gun4Obj.SetActive (true);
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (false);
			FillgameOverObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			RecordObj.SetActive (false);
			quitObj.SetActive (false);		}		
		
		else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE )      // Game Object on Canvas  
		{

			// This branch has no activeSelf guard, so these toggles are applied again on every
			// frame while paused.
			gameHUDObj.SetActive (false);
			mainMenuObj.SetActive (false);
			Gun1Obj.SetActive (false);
			Gun2Obj.SetActive (false);
			Gun3Obj.SetActive (false);
			Gun4Obj.SetActive (false);
			pauseObj.SetActive (true);
			KillgameOverObj.SetActive (false);
			FillgameOverObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			RecordObj.SetActive (false);
			quitObj.SetActive (false);		
		}
		
		else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERKILL && !KillgameOverObj.activeSelf)      // Game Object on Canvas  
		{
			
			// On this game-over screen only the HUD, pause and the two game-over panels are
			// switched; the other panels keep their current state.
			gameHUDObj.SetActive (false);		
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (true);
			FillgameOverObj.SetActive (false);	
			
		}
		else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERFILL && !FillgameOverObj.activeSelf)      // Game Object on Canvas  
		{
			
			gameHUDObj.SetActive (false);		
			mainMenuObj.SetActive (false);
			Gun1Obj.SetActive (false);
			Gun2Obj.SetActive (false);
			Gun3Obj.SetActive (false);
			Gun4Obj.SetActive (false);
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (false);
			FillgameOverObj.SetActive (true);	
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			RecordObj.SetActive (false);
			quitObj.SetActive (false);		
			
		}

		else if (GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY && !howToPlayObj.activeSelf)
		{
			StoreObj.SetActive (false);
			WeaponsObj.SetActive (false);
			Weapons2Obj.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObj.SetActive (false);
			Gun1Obj.SetActive (false);
			Gun2Obj.SetActive (false);
			Gun3Obj.SetActive (false);
			Gun4Obj.SetActive (false);
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (false);
			FillgameOverObj.SetActive (false);
			howToPlayObj.SetActive (true);
			OptionsObj.SetActive (false);
			RecordObj.SetActive (false);
			quitObj.SetActive (false);
			startObj.SetActive (false);


		}

		else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && !OptionsObj.activeSelf)
		{
			StoreObj.SetActive (false);
			WeaponsObj.SetActive (false);
			Weapons2Obj.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObj.SetActive (false);
			Gun1Obj.SetActive (false);
			Gun2Obj.SetActive (false);
			Gun3Obj.SetActive (false);
			Gun4Obj.SetActive (false);
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (false);
			FillgameOverObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (true);
			RecordObj.SetActive (false);
			quitObj.SetActive (false);
			startObj.SetActive (false);

		}

		else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && !quitObj.activeSelf)
		{
			// Because the guard requires quitObj to be inactive, the ad is requested once per
			// entry into QUIT, not on every frame.
			Invoke ("show_add",0.3f);
			StoreObj.SetActive (false);
			WeaponsObj.SetActive (false);
			Weapons2Obj.SetActive (false);
			gameHUDObj.SetActive (false);
			mainMenuObj.SetActive (false);
			Gun1Obj.SetActive (false);
			Gun2Obj.SetActive (false);
			Gun3Obj.SetActive (false);
			Gun4Obj.SetActive (false);
			pauseObj.SetActive (false);
			KillgameOverObj.SetActive (false);
			FillgameOverObj.SetActive (false);
			howToPlayObj.SetActive (false);
			OptionsObj.SetActive (false);
			RecordObj.SetActive (false);
			quitObj.SetActive (true);
			startObj.SetActive (false);


		}

	}

	/// <summary>
	/// Reached only through Invoke by name; it hands the ad request to the ads_code singleton.
	/// </summary>
	void show_add()
	{
		ads_code.instance.AdMob_Unity_Heyzap();
		
	}

	//.....................Store Clicks......................//

	public GameObject StoreClickObj;
	/// <summary>
	/// Update and the screen methods call SetActive on these panels without null checks, so each
	/// one must be assigned in the Inspector.
	/// </summary>
	public GameObject StoreObj;
	public GameObject WeaponsClickObj;
	public GameObject WeaponsObj;
	public GameObject Weapons2ClickObj;
	public GameObject Weapons2Obj;
	public GameObject mainMenuObj;
	public GameObject gameHUDObj;
	public GameObject Gun1Obj;
	public GameObject Gun2Obj;
	public GameObject Gun3Obj;
	public GameObject Gun4Obj;
	public GameObject pauseObj;
	public GameObject KillgameOverObj;
	public GameObject FillgameOverObj;
	public GameObject howToPlayObj;
	public GameObject OptionsObj;
	public GameObject RecordObj;
	public GameObject RecordClickObj;
	public GameObject quitObj;
	public GameObject startObj;
	/// <summary>
	/// Shown by EquipGun2 to EquipGun4 when the gun isn't owned, and hidden by MsgDeactive.
	/// </summary>
	public GameObject notpurchasedDelta;
	public GameObject notpurchasedModern;
	public GameObject notpurchasedVictor;

	/// <summary>
	/// The buy buttons are hidden by Update once the matching lock key is 1.
	/// </summary>
	public GameObject buyModern;

	public GameObject buyDelta;

	public GameObject buyVictor;

	/// <summary>
	/// The success and fail panels are shown by BuyModern, BuyDelta and BuyVictor.
	/// </summary>
	public GameObject ModernSuccess;

	public GameObject DeltaSuccess;

	public GameObject VictorSuccess;

	public GameObject ModernFail;

	public GameObject DeltaFail;

	public GameObject VictorFail;

	public GameObject AmmoFail;

	public GameObject healthSlider;

	public GameObject TiltButton;
	public GameObject TouchButton;


	public GameObject Bomb;

	private float panelTime;
	/// <summary>
	/// Selects the game-over variant in GameOver: 1 for the fill screen, 2 for the kill screen; any
	/// other value picks neither.
	/// </summary>
	public int what=0;


	/// <summary>
	/// STORE has no branch in Update, so the panels are set here; the main menu, HUD, pause and
	/// game-over panels are left as they are.
	/// </summary>
	public void OnStore()
	{
		Invoke ("show_add",0.3f);

		GameManager.Instance.mainstate = GameManager.MainStates.STORE;
		Debug.Log ("Store");
		SoundManager.Instance.onButtonClick ();
		StoreObj.SetActive (true);
		WeaponsObj.SetActive (false);
		Weapons2Obj.SetActive (false);
		Gun1Obj.SetActive (false);
		Gun2Obj.SetActive (false);
		Gun3Obj.SetActive (false);
		Gun4Obj.SetActive (false);
		howToPlayObj.SetActive (false);
		OptionsObj.SetActive (false);
		RecordObj.SetActive (false);
		quitObj.SetActive (false);
		startObj.SetActive (false);
}
	
	
	/// <summary>
	/// The weapons panel is shown over an active main menu, which is why leaving this screen goes
	/// through BackTOMenu.
	/// </summary>
	public void onWeaponsScreen() 
	{
		Invoke ("show_add",0.3f);

		GameManager.Instance.mainstate = GameManager.MainStates.WEAPONS;
		Debug.Log ("weaponmain");
        SoundManager.Instance.onButtonClick();
       

		StoreObj.SetActive (false);
		WeaponsObj.SetActive (true);
		Weapons2Obj.SetActive (false);
		gameHUDObj.SetActive (false);
		mainMenuObj.SetActive (true);
		Gun1Obj.SetActive (false);
		Gun2Obj.SetActive (false);
		Gun3Obj.SetActive (false);
		Gun4Obj.SetActive (false);
		pauseObj.SetActive (false);
		KillgameOverObj.SetActive (false);
		FillgameOverObj.SetActive (false);
		howToPlayObj.SetActive (false);
		OptionsObj.SetActive (false);
		RecordObj.SetActive (false);
		quitObj.SetActive (false);
		startObj.SetActive (false);		
}

	/// <summary>
	/// mainstate is not changed, so when this page is reached from the weapons screen the state
	/// stays WEAPONS and Escape still leads back through BackTOMenu.
	/// </summary>
	public void onNext() 
	{
	
		Debug.Log ("Weapon");
		SoundManager.Instance.onButtonClick();
		
		StoreObj.SetActive (false);
		WeaponsObj.SetActive (false);
		Weapons2Obj.SetActive (true);
		gameHUDObj.SetActive (false);
		mainMenuObj.SetActive (true);
		Gun1Obj.SetActive (false);
		Gun2Obj.SetActive (false);
		Gun3Obj.SetActive (false);
		Gun4Obj.SetActive (false);
		pauseObj.SetActive (false);
		KillgameOverObj.SetActive (false);
		FillgameOverObj.SetActive (false);
		howToPlayObj.SetActive (false);
		OptionsObj.SetActive (false);
		RecordObj.SetActive (false);
		quitObj.SetActive (false);
		startObj.SetActive (false);	
}

	/// <summary>
	/// Opens the hunting gun's screen with the player's coins, as OnHunting does.
	/// </summary>
	public void OnPlay()
	{
		// Also sets normal time speed, which OnHunting does not do.
		Time.timeScale = 1 ;
		huntingcoins.text = "" + ScoreManager.Instance.totalCoins; 

		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN1;

	}


	public void OnTilt() 
	{
		// Save writes the choice to disk at once rather than waiting for the application to exit.
		PlayerPrefs.SetInt ("Controls", 0);
		PlayerPrefs.Save ();
		TiltButton.SetActive (true);
		TouchButton.SetActive (false);
	}

	public void OnTOuch()
	{
		PlayerPrefs.SetInt ("Controls", 1);
		TiltButton.SetActive (false);
		TouchButton.SetActive (true);

	}



	/// <summary>
	/// Each gun screen method fills that screen's coin text before changing state; Update then
	/// shows the matching panel.
	/// </summary>
	public void OnHunting()
	{
		Debug.Log("Gun Screen1");
       huntingcoins.text = "" + ScoreManager.Instance.totalCoins; 
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN1;
		
	}
	public void OnModern()
	{
		Debug.Log("Gun Screen2");
		Moderncoins.text = "" + ScoreManager.Instance.totalCoins; 
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN2;
		
	}
	public void OnDelta()
	{
		Debug.Log("Gun Screen3");
		Deltacoins.text = "" + ScoreManager.Instance.totalCoins; 
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN3;
		
	}
	public void OnVictor()
	{
		Debug.Log("Gun Screen4");
		Victorcoins.text = "" + ScoreManager.Instance.totalCoins; 
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN4;
		
	}

	public void EquipGun1()
	{

		SoundManager.Instance.onButtonClick();
		// Index 0 needs no ownership check; the index is stored and the menu is shown again.
		PlayerPrefs.SetInt ("CurrentGun", 0);
		GameManager.Instance.mainstate = GameManager.MainStates.MENU;

	}

	public void EquipGun2()
	{

		SoundManager.Instance.onButtonClick();
		// The gun is equipped as index 1 only when ModernLock is 1. Otherwise the message is shown
		// and MsgDeactive hides it 1.3 seconds later.
		if (PlayerPrefs.GetInt ("ModernLock") == 1) 
		{
			PlayerPrefs.SetInt ("CurrentGun", 1);
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		} 
		else 
		{
			notpurchasedModern.SetActive (true);
			Invoke ("MsgDeactive", 1.3f);
		}
	}
	public void EquipGun3()
	{

		SoundManager.Instance.onButtonClick();
		if (PlayerPrefs.GetInt ("DeltaLock") == 1) 
		{
			PlayerPrefs.SetInt ("CurrentGun", 2);
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		} 
		else 
		{
			notpurchasedDelta.SetActive (true);
			Invoke ("MsgDeactive", 1.3f);
		}

	}
	public void EquipGun4()
	{

		SoundManager.Instance.onButtonClick();
		if (PlayerPrefs.GetInt ("VictorLock") == 1) 
		{Debug.Log ("purchaseSuccesdful");
			PlayerPrefs.SetInt ("CurrentGun", 3);
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		} 
		else 
		{
			notpurchasedVictor.SetActive (true);
			Invoke ("MsgDeactive", 1.3f);
		}


	}

	public void BuyModern()
	{


		SoundManager.Instance.onButtonClick();
		// Price 5000. With 7000 coins, ModernLock becomes 1 and 2000 coins are left and saved;
		// with 4999 coins only ModernFail is shown and nothing is spent.
		if (ScoreManager.Instance.totalCoins >= 5000) 
		{
			PlayerPrefs.SetInt("ModernLock",1);
			ScoreManager.Instance.totalCoins -= 5000;
			PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
			Moderncoins.text = "" + ScoreManager.Instance.totalCoins; 
			ModernSuccess.SetActive (true);
			
		} 
		else 
		{
			ModernFail.SetActive (true);
		}

}
	public void BuyDelta()
	{

		SoundManager.Instance.onButtonClick();
		// Price 10000. With 12000 coins, 2000 remain and DeltaLock becomes 1; with fewer than
		// 10000 only DeltaFail is shown.
		if (ScoreManager.Instance.totalCoins >= 10000) 
		{
			PlayerPrefs.SetInt("DeltaLock",1);
			ScoreManager.Instance.totalCoins -= 10000;
			PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
			Deltacoins.text = "" + ScoreManager.Instance.totalCoins; 
			DeltaSuccess.SetActive (true);
			
		} 
		else 
		{
			DeltaFail.SetActive (true);
		}
	}
	public void BuyVictor()
	{

		SoundManager.Instance.onButtonClick();
		// Price 15000, following the same pattern; Update hides buyVictor and V576GLock on the
		// next frame after a purchase.
		if (ScoreManager.Instance.totalCoins >= 15000) 
		{
			PlayerPrefs.SetInt("VictorLock",1);
			ScoreManager.Instance.totalCoins -= 15000;
			PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
			Victorcoins.text = "" + ScoreManager.Instance.totalCoins; 
			VictorSuccess.SetActive (true);
			
		} 
		else 
		{
			VictorFail.SetActive (true);
		}
	}

	public void StartLevel()
	{
		
		SoundManager.Instance.onButtonClick();
		// Update's GAME branch then shows the HUD, hides the menu panels and sets normal time
		// speed.
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		
		
	}
	/// <summary>
	/// The panels are switched here instead of waiting for Update, because in RECORD and WEAPONS
	/// mainMenuObj is already active, so Update's MENU branch, which requires it to be inactive,
	/// would never run.
	/// </summary>
	public void BackTOMenu()
	{Time.timeScale=1;
		GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		SoundManager.Instance.onButtonClick();

		StoreObj.SetActive(false);
		WeaponsObj.SetActive(false);
		Weapons2Obj.SetActive(false);
		gameHUDObj.SetActive(false);
		mainMenuObj.SetActive(true);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		pauseObj.SetActive(false);
		KillgameOverObj.SetActive (false);
		FillgameOverObj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(false);
		quitObj.SetActive (false);
		startObj.SetActive(false);		}

	//........................End.................................//

	public GameObject MSG2Lock;
	public GameObject D414G2Lock;

	public GameObject MSG1Lock;
	public GameObject D414G1Lock;

	public GameObject V576GLock;

	public GameObject cam1;
	public GameObject mainCam;
	public GameObject left;
	public GameObject right;




	/// <summary>
	/// Hides every message at once, so a message shown during another message's 1.3-second wait is
	/// hidden by the earlier timer.
	/// </summary>
	public void MsgDeactive(){

		notpurchasedModern.SetActive (false);
		notpurchasedDelta.SetActive (false);
		notpurchasedVictor.SetActive (false);
		AmmoFail.SetActive (false);
		nointernet.SetActive (false);
		noads.SetActive (false);
		crowdkill.SetActive (false);

	}


public void GameOver()
	{
		// Coins are saved first, whatever the value of what.
		PlayerPrefs.SetInt("Totalcoins",ScoreManager.Instance.totalCoins);
		if(what==1)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVERFILL;
			GameOvercoinszombieinvated.text = ScoreManager.Instance.totalCoins.ToString();
			// UpdateKills is called before currentKills is read, so the kills text shows the value
			// after that call; the coin text is set before it.
			ScoreManager.Instance.UpdateKills();
			GameOverKillszombieinvated.text = ScoreManager.Instance.currentKills.ToString();
			GameOverClipszombieinvated.text = GunHanddle.instance.CurrentGun.Clip.ToString();
			GameOverMagazinezombieinvated.text = GunHanddle.instance.CurrentGun.Magazine.ToString();
			
		}
		else if(what==2)
		{
			GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVERKILL;
			GameOvercoinskillallies.text = ScoreManager.Instance.totalCoins.ToString();
			ScoreManager.Instance.UpdateKills();
			GameOverKillskillallies.text = ScoreManager.Instance.currentKills.ToString();
			GameOverClipskillallies.text = GunHanddle.instance.CurrentGun.Clip.ToString();
			GameOverMagazinekillallies.text = GunHanddle.instance.CurrentGun.Magazine.ToString();
		}
	    Debug.Log ("Game Over");
		// The ad is requested even when what matches neither case and the state is left unchanged.
		Invoke ("show_add",0.3f);

	}	
	


}
