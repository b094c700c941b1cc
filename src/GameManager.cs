/*
 * Runs one timed mission. At startup it freezes time and reads the current level from PlayerPrefs,
 * which sets the countdown, the kill target text and any gun-unlock notice. Each frame it
 * refreshes the HUD and checks for an ending. The mission is won when no objects tagged Enemy
 * remain: the next level's unlock is recorded and a result panel appears after a delay. It is lost
 * when the countdown reaches zero. The public pause, resume, retry, next level and main menu
 * handlers switch panels, Time.timeScale, audio and the action camera together.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public GameObject Pausepnl;
	public GameObject lvelcmpltepnl;
	public GameObject gameoverpnl;
	public GameObject GameStartingBtn;
	public AS_ActionCamera camScript;
	/// <summary>
	/// Seconds left in the mission; StartingGame sets it per level and lesstme lowers it once a
	/// second.
	/// </summary>
	public float GameTime;
	public GameObject[] enemies;
	public Text gametme;
	public Text gunInfo;
	public Text helptext;
	public Text killLabel;
	public bool gameover=false;
	public bool paused=false;
	public GameObject gameplay;
	public GameObject begain;
	public GameObject player;
	public GameObject camera;
	public GameObject LevelMangerObj;
	public GameObject gameCompletedpanel;
	public GameObject gunInfoImage;
	public GameObject loadingPanel;
	public GameObject gameplayPanel;
	public GameObject RadarMap;
	private float time ;
	/// <summary>
	/// Stays 1 until an interstitial is shown at game over or completion, then becomes 2, so those
	/// endings show at most one ad per scene load.
	/// </summary>
	private int adGate=1;
	public AdmobVNTIS_Interstitial admobInter;


	/// <summary>
	/// Static, so it survives scene reloads; it starts at 1 and counts calls to nextbtn. Gun-unlock
	/// notices appear only when it equals the level, e.g. starting at level 1 and pressing next
	/// twice gives level 3 with gunInfoShow 3.
	/// </summary>
	static int gunInfoShow=1;

	void Start () {
		DamageManager.kills = 0;
		AudioListener.pause = false;
		gameplayPanel.SetActive (true);
		RadarMap.SetActive (true);
		PlayerPrefs.SetInt("guishow",1);
		// Play starts frozen, and the camera stays off until FirstStratingGame enables it.
		Time.timeScale = 0;
		camScript = GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>();
		camScript.enabled = false;
		gameover=false;
		paused=false;
		StartingGame ();
		// Invoke timing follows scaled time, so the countdown does not advance while
		// Time.timeScale is 0, which includes while paused.
		InvokeRepeating("lesstme", 1, 1);

		// Level n asks for n+1 kills; levels above 10 get no help text.
		if(PlayerPrefs.GetInt("level")==1){
			helptext.text="Kill '2' Dinosaurs to complete Mission";
		}
		if(PlayerPrefs.GetInt("level")==2){
			helptext.text="Kill '3' Dinosaurs to complete Mission";
		}
		if(PlayerPrefs.GetInt("level")==3){
			helptext.text="Kill '4' Dinosaurs to complete Mission";
			if(gunInfoShow==3){
				gunInfoImage.SetActive(true);
				gunInfo.text="M16 Gun is Unlocked";
			}
		}
		if(PlayerPrefs.GetInt("level")==4){
			helptext.text="Kill '5' Dinosaurs to complete Mission";
		}
		if(PlayerPrefs.GetInt("level")==5){
			helptext.text="Kill '6' Dinosaurs to complete Mission";
		}
		if(PlayerPrefs.GetInt("level")==6){
			helptext.text="Kill '7' Dinosaurs to complete Mission";
			if(gunInfoShow==6){
				gunInfoImage.SetActive(true);
				gunInfo.text="HK-MP5 Gun is Unlocked";
			}
		}
		if(PlayerPrefs.GetInt("level")==7){
			helptext.text="Kill '8' Dinosaurs to complete Mission";
		}
		if(PlayerPrefs.GetInt("level")==8){
			helptext.text="Kill '9' Dinosaurs to complete Mission";
		}
		if(PlayerPrefs.GetInt("level")==9){
			helptext.text="Kill '10' Dinosaurs to complete Mission";
			if(gunInfoShow==9){
				gunInfoImage.SetActive(true);
				gunInfo.text="MKH-11 Gun is Unlocked";
			}
		}
		if(PlayerPrefs.GetInt("level")==10){
			helptext.text="Kill '11' Dinosaurs to complete Mission";
		}

		// The ad object may be absent from the scene; admobInter then stays null and every ad call
		// below is skipped.
		if (GameObject.Find ("AdmobVNTISInterstitialObject") != null) {
			admobInter = GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial> ();
		}

	}

	void StartingGame()
	{
		// Level to seconds: 1 gets 20, 2 to 5 get 40, 6 and 7 get 60, 8 to 10 get 70, 11 and 12
		// get 80; any other level keeps the Inspector value.
		if (PlayerPrefs.GetInt ("level") == 1) {
			GameTime=20;
		}
		if (PlayerPrefs.GetInt ("level") == 2) {
			GameTime=40;
		}
		if (PlayerPrefs.GetInt ("level")==3) {
			GameTime=40;
		}
		if (PlayerPrefs.GetInt ("level") == 4) {
			GameTime=40;
		}
		if (PlayerPrefs.GetInt ("level")== 5) {
			GameTime=40;
		}
		if (PlayerPrefs.GetInt ("level") == 6) {
			GameTime=60;
		}
		if (PlayerPrefs.GetInt ("level")== 7) {
			GameTime=60;
		}
		if (PlayerPrefs.GetInt ("level") == 8) {
			GameTime=70;
		}
		if (PlayerPrefs.GetInt ("level") == 9) {
			GameTime=70;
		}
		if (PlayerPrefs.GetInt ("level")== 10) {
			GameTime=70;
		}
		if (PlayerPrefs.GetInt ("level")== 11) {
			GameTime=80;
		}
		if (PlayerPrefs.GetInt ("level")== 12) {
			GameTime=80;
		}

		Pausepnl.SetActive(false);
		lvelcmpltepnl.SetActive (false);
		gameoverpnl.SetActive (false);
		loadingPanel.SetActive (false);
	}



	void Update () {
		gametme.text = "Time:" + GameTime.ToString ();
		// The enemy list is re-queried every frame and drives the win check below.
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		Debug.Log (enemies.Length);

		// Shows kills against the same n+1 target used in the help text, e.g. level 4 shows Kills
		// : 3/5.
		if (PlayerPrefs.GetInt("level")==1) {
			killLabel.text = "Kills : " + DamageManager.kills+"/"+2;
		}
		if (PlayerPrefs.GetInt("level")==2) {
			killLabel.text = "Kills : " + DamageManager.kills+"/"+3;
		}
		if (PlayerPrefs.GetInt("level")==3) {
			killLabel.text = "Kills : " + DamageManager.kills+"/"+4;
		}
		if (PlayerPrefs.GetInt("level")==4) {
			killLabel.text = "Kills : " + DamageManager.kills+"/"+5;
		}
		if (PlayerPrefs.GetInt("level")==5) {
			killLabel.text = "Kills : " + DamageManager.kills+"/"+6;
		}
		if (PlayerPrefs.GetInt("level")==6) {
			killLabel.text = "Kills : " + DamageManager.kills+"/"+7;
		}
		if (PlayerPrefs.GetInt("level")==7) {
			killLabel.text = "Kills : " + DamageManager.kills+"/"+8;
		}
		if (PlayerPrefs.GetInt("level")==8) {
			killLabel.text = "Kills : " + DamageManager.kills+"/"+9;
		}
		if (PlayerPrefs.GetInt("level")==9) {
			killLabel.text = "Kills : " + DamageManager.kills+"/"+10;
		}
		if (PlayerPrefs.GetInt("level")==10) {
			killLabel.text = "Kills : " + DamageManager.kills+"/"+11;
		}




		// Winning depends on no tagged enemies remaining, not on the kill count. The gameover flag
		// stops this check once a result panel is up.
		if (enemies.Length == 0 && gameover == false) {
			PlayerPrefs.SetInt ("guishow", 2);
			// Completing level n unlocks level n+1 for n from 1 to 9. GunSlection reads
			// levelunlock2, 5 and 8 to unlock guns.
			if (PlayerPrefs.GetInt("level")==1)
			{
				PlayerPrefs.SetInt ("levelunlock2",1) ;
			}
			else if (PlayerPrefs.GetInt ("level") == 2) {
				PlayerPrefs.SetInt ("levelunlock3",1) ;
			}
			else if (PlayerPrefs.GetInt ("level") == 3) {
				PlayerPrefs.SetInt ("levelunlock4",1) ;
			}
			else if (PlayerPrefs.GetInt ("level") == 4) {
				PlayerPrefs.SetInt ("levelunlock5",1) ;
			}
			else if (PlayerPrefs.GetInt ("level") == 5) {
				PlayerPrefs.SetInt ("levelunlock6",1) ;
			}
			else if (PlayerPrefs.GetInt ("level") == 6) {
				PlayerPrefs.SetInt ("levelunlock7",1) ;
			}
			else if (PlayerPrefs.GetInt ("level") == 7) {
				PlayerPrefs.SetInt ("levelunlock8",1) ;
			}
			else if (PlayerPrefs.GetInt ("level") == 8) {
				PlayerPrefs.SetInt ("levelunlock9",1) ;
			}
			else if (PlayerPrefs.GetInt ("level") == 9) {
				PlayerPrefs.SetInt ("levelunlock10",1) ;
			}
			// The result panel waits 1.05 seconds of scaled time.
			Invoke ("gamefinshdone",1.05f);
		}

		// Running out of time ends the mission as lost; this is tested after the win check in the
		// same frame.
		if(GameTime <= 0)
		{
			PlayerPrefs.SetInt ("guishow", 2);
			gameovercal ();
		}
	}

	void lesstme()
	{
		GameTime = GameTime - 1;
	}
		


	/// <summary>
	/// Unlike gameovercal, shows an ad on every pause, not gated by adGate.
	/// </summary>
	public void pause()
	{
		RadarMap.SetActive (false);
		gameplayPanel.SetActive (false);
		PlayerPrefs.SetInt("guishow",2);
		Time.timeScale = 0;
		camScript.enabled = false;
	
		Pausepnl.SetActive(true);
		AudioListener.pause = true;
		gameplay.SetActive (false);
		if (admobInter != null) {
			admobInter.showInterstitial ();
		}
	}

	/// <summary>
	/// Forwards the start to the object in LevelMangerObj through StratFirst, with no error if
	/// nothing receives it, then hides the start button and enables the camera.
	/// </summary>
	public void FirstStratingGame()
	{
		LevelMangerObj.SendMessage ("StratFirst", SendMessageOptions.DontRequireReceiver);
		GameStartingBtn.SetActive (false);
		camScript.enabled = true;
	}

	/// <summary>
	/// Reverses each step of pause, restoring the HUD, time, audio and camera.
	/// </summary>
	public void resume()
	{
		RadarMap.SetActive (true);
		gameplayPanel.SetActive (true);
		PlayerPrefs.SetInt("guishow",1);
		Time.timeScale = 1;
		camScript.enabled = true;
	
		Pausepnl.SetActive(false);
		AudioListener.pause = false;
		gameplay.SetActive (true);
	}

	void gameovercal()
	{
		AudioListener.pause = true;
		RadarMap.SetActive (false);
		gameplayPanel.SetActive (false);
		gameover = true;
		Time.timeScale = 0;
		camScript.enabled = false;
	
		gameoverpnl.SetActive (true);
		if (adGate == 1) {
			if (admobInter != null) {
				admobInter.showInterstitial ();
				adGate = 2;
			}
		}
	}

	void gamefinshdone()
	{

		// Level 10 is treated as the last level and shows gameCompletedpanel instead of the
		// level-complete panel. Apart from that, both branches freeze the game the same way.
		if (PlayerPrefs.GetInt ("level") != 10) {
			AudioListener.pause = true;
			RadarMap.SetActive (false);
			gameplayPanel.SetActive (false);
			gameover = true;
			camScript.enabled = false;
		
			lvelcmpltepnl.SetActive (true);
			Time.timeScale = 0;
			if (adGate == 1) {
				if (admobInter != null) {
					admobInter.showInterstitial ();
					adGate = 2;
				}
			}
		} else {
			AudioListener.pause = true;
			RadarMap.SetActive (false);
			gameplayPanel.SetActive (false);
			gameover = true;
			camScript.enabled = false;
		
			gameCompletedpanel.SetActive (true);
			Time.timeScale = 0;
			if (adGate == 1) {
				if (admobInter != null) {
					admobInter.showInterstitial ();
					adGate = 2;
				}
			}
		}
	}

	/// <summary>
	/// Reloads the current scene, whose Start resets kills, time and panels; the loading panel
	/// stays up until the load finishes.
	/// </summary>
	public void Reply()
	{
		loadingPanel.SetActive (true);
		Application.LoadLevelAsync(Application.loadedLevel);

		Pausepnl.SetActive(false);
		lvelcmpltepnl.SetActive (false);
		gameoverpnl.SetActive (false);
		camScript.enabled = true;
	
		Time.timeScale = 1;
	}

	public void mainmenu()
	{
		
		Application.LoadLevel ("MainMenu");
		Time.timeScale = 1;
		AudioListener.pause = false;
	}

	/// <summary>
	/// The level is raised in PlayerPrefs before the reload, so the reloaded scene's Start and
	/// StartingGame read the next level's settings.
	/// </summary>
	public void nextbtn()
	{
		loadingPanel.SetActive (true);
		PlayerPrefs.SetInt ("level",PlayerPrefs.GetInt("level")+1);
		gunInfoShow++;
		Application.LoadLevelAsync(Application.loadedLevel);

		Time.timeScale = 1;
		lvelcmpltepnl.SetActive (false);
		gameoverpnl.SetActive (false);
	}
}
