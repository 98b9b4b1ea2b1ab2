/*
 * Draws the in-game IMGUI overlay and keeps the player's goal progress in PlayerPrefs. Update
 * rescales the fonts to the screen height and toggles pause on Escape. OnGUI then draws whichever
 * of three screens the static flags ask for: the running HUD, the pause menu or the end-of-run
 * summary. While the HUD runs, the current stage's goal is checked on each call; the first success
 * in a scene saves the stage, advances the stage/level counters and may report an achievement.
 * Pausing and quitting the app schedule a local notification.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;
using LocalNotifications;


/// <summary>
/// Pause, failure and finish state live in static fields of gamemanager, and the run counters in
/// static fields of powerUpsTrigger, so this class reads and writes shared state rather than owning
/// it.
/// </summary>
public class GUIManagerScript : MonoBehaviour {
	public GUIStyle style;
	public GUIStyle scoreStyle;
	public GUIStyle coinStyle;
	public GUIStyle distanceStyle;
	/// <summary>
	/// Base goal amounts, one per stage. Each is multiplied by ExperirnceLevel + 1, so bigCoins = 5
	/// asks for 5 at level 0 and 15 at level 2.
	/// </summary>
	public int bigCoins;
	public int coins;
	public int destroyVehicleTurbo;
	public int CoverDistance;
	public int destroyVehicleTrcuk;
	public int CollectNOS;
	public int destroyPoliceTruck;
	public int collectTruck;
	public int destroyPoliceTurbo;
	public int destroyVehiclesShield; 
	public Texture turboOn;
	public Texture turboOff;
	public Texture backGround;
	public Texture pauseBackground;
	public Texture distanceBackTexture;
	public Texture goalBackTexture;
	public GUIStyle homeBtn;
	public GUIStyle restartBtn;
	public GUIStyle resumeBtn;
	public Sprite coinTexture;
	/// <summary>
	/// Static so other scripts can switch on the end-of-run summary drawn at the bottom of OnGUI.
	/// </summary>
	public static bool showUI;
	public GUIStyle pauseBtnTex;
	/// <summary>
	/// goalAchived is set by the goal check and cleared again in the same OnGUI call, while onetime
	/// limits the saving to once per scene load.
	/// </summary>
	private bool goalAchived;
	private bool onetime;
	private bool gameends;
	void Start(){
		// The flags are reset here because each scene load (home or restart) creates a fresh
		// instance.
		goalAchived = false;
		onetime = true;
		gameends = true;

		AdsManager.HideBanner ();
	}
	// Update is called once per frame
	void Update () {
		// Font sizes follow the screen height. At 1080 pixels, 0.035 gives 37.8, which truncates
		// to 37.
		style.fontSize = (int)(Screen.height * 0.035f);
		scoreStyle.fontSize = (int)(Screen.height * 0.035f);
		coinStyle.fontSize = (int)(Screen.height * 0.0375f);
		distanceStyle.fontSize = (int)(Screen.height * 0.0375f);
	
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape does nothing once the run has failed, so the failure screen can't be paused
			// over.
			if(!gamemanager.gamefailed){
				if(!gamemanager.gamepaused){
					// A timeScale of 0 freezes physics and scaled time, and 1 restores them. OnGUI
					// keeps running either way, which lets the pause menu respond.
					Time.timeScale=0.0f;
					gamemanager.gamepaused=true;
					AdsManager.ShowBanner ();
					AdsManager.ShowHeyzapInterstitial ();

				}else{
					Time.timeScale=1.0f;
					gamemanager.gamepaused=false;
					AdsManager.HideBanner();
					// The pause button mutes the camera; resuming unmutes it unless sound is off.
					if(PlayerPrefs.GetInt("soundOff")==0){
						transform.GetComponent<PlayerControll>().camera.GetComponent<AudioSource>().volume=1.0f;
					}
				}
			}
		}
	}
	void OnGUI () {
		// The HUD is drawn only while the run is neither failed, finished nor paused. The pause
		// and summary blocks below are checked separately.
		if (!gamemanager.gamefailed && !gamemanager.gamefinished && !gamemanager.gamepaused) {
			print(gamemanager.stageLevel);
			string goalMessage=string.Empty;
			string message=string.Empty;
			// Each case builds "count / target" and sets goalAchived when the counter reaches the
			// target. A stageLevel outside 0–9 leaves both strings empty and never achieves a
			// goal.
			switch(gamemanager.stageLevel){
			case 0:
				goalMessage="Collect Big Coins";
				// Target here is bigCoins * (level + 1). For example, 4 collected with bigCoins =
				// 3 at level 1 shows "4 / 6" and is not yet achieved.
				message=powerUpsTrigger.bigCoinsInc+" / "+(bigCoins*(PlayerPrefs.GetInt("ExperirnceLevel")+1));
				if(powerUpsTrigger.bigCoinsInc>=bigCoins*(PlayerPrefs.GetInt("ExperirnceLevel")+1)){
					goalAchived=true;
				}
				break;
			case 1:
				goalMessage="Collect Coins";
				message=powerUpsTrigger.coinsInc+" / "+(coins*(PlayerPrefs.GetInt("ExperirnceLevel")+1));
				if(powerUpsTrigger.coinsInc>=coins*(PlayerPrefs.GetInt("ExperirnceLevel")+1)){
					goalAchived=true;
				}
				break;
			case 2:
				goalMessage="Hit Traffic Using Turbo";
				message=powerUpsTrigger.turboInc+" /  "+(destroyVehicleTurbo*(PlayerPrefs.GetInt("ExperirnceLevel")+1));
				if(powerUpsTrigger.turboInc>=(destroyVehicleTurbo*(PlayerPrefs.GetInt("ExperirnceLevel")+1))){
					goalAchived=true;
				}
				break;
			case 3:
				goalMessage="Cover Distance";
				message=powerUpsTrigger.distanceCovered+" / "+(CoverDistance*(PlayerPrefs.GetInt("ExperirnceLevel")+1));
				if(powerUpsTrigger.distanceCovered>=CoverDistance*(PlayerPrefs.GetInt("ExperirnceLevel")+1)){
					goalAchived=true;
				}
				break;
			case 4:
				goalMessage="Hit Traffic Using Big Foot";
				message=powerUpsTrigger.truckHitCars+" / "+(destroyVehicleTrcuk*(PlayerPrefs.GetInt("ExperirnceLevel")+1));
				if(powerUpsTrigger.truckHitCars>=destroyVehicleTrcuk*(PlayerPrefs.GetInt("ExperirnceLevel")+1)){
					goalAchived=true;
				}
				break;
			case 5:
				goalMessage="Collect Turbo Packs";
				message=powerUpsTrigger.turboCounter+" / "+(CollectNOS*(PlayerPrefs.GetInt("ExperirnceLevel")+1));
				if(powerUpsTrigger.turboCounter>=CollectNOS*(PlayerPrefs.GetInt("ExperirnceLevel")+1)){
					goalAchived=true;
				}
				break;
			case 6:
				goalMessage="Hit Police Cars Using Big Foot";
				message=powerUpsTrigger.truchHitPolice+" / "+(destroyPoliceTruck*(PlayerPrefs.GetInt("ExperirnceLevel")+1));
				if(powerUpsTrigger.truchHitPolice>=destroyPoliceTruck*(PlayerPrefs.GetInt("ExperirnceLevel")+1)){
					goalAchived=true;
				}
				break;
			case 7:
				goalMessage="Collect Big Foot";
				message=powerUpsTrigger.truckCounter+" / "+(collectTruck*(PlayerPrefs.GetInt("ExperirnceLevel")+1));
				if(powerUpsTrigger.truckCounter>=collectTruck*(PlayerPrefs.GetInt("ExperirnceLevel")+1)){
					goalAchived=true;
				}
				break;
			case 8:
				goalMessage="Hit Police Cars Using Trubo/Shield";
				message=powerUpsTrigger.policeCar+"/"+(destroyPoliceTurbo*(PlayerPrefs.GetInt("ExperirnceLevel")+1));
				if(powerUpsTrigger.policeCar>=destroyPoliceTurbo*(PlayerPrefs.GetInt("ExperirnceLevel")+1)){
					goalAchived=true;
				}
				break;
			case 9:
				goalMessage="Hit Traffic using Shield";
				message=powerUpsTrigger.shieldInc+" / "+destroyVehiclesShield*(PlayerPrefs.GetInt("ExperirnceLevel")+1);
				if(powerUpsTrigger.shieldInc>=destroyVehiclesShield*(PlayerPrefs.GetInt("ExperirnceLevel")+1)){
					goalAchived=true;
				}
				break;
			}
				// The square button is 0.1 of the width wide and starts at 0.45, so it is centred
				// horizontally at the top. Unlike Escape, it also mutes the camera's AudioSource.
				if(GUI.Button(new Rect(Screen.width*0.45f, (Screen.width*0f), Screen.width*0.1f, Screen.width*0.1f), string.Empty, pauseBtnTex)){
				Time.timeScale=0.0f;
				gamemanager.gamepaused=true;
				transform.GetComponent<PlayerControll>().camera.GetComponent<AudioSource>().volume=0.0f;
				AdsManager.ShowBanner ();
				AdsManager.ShowHeyzapInterstitial ();
			}
			// The goal strip is placed with a width-based y (0.115 W) but a height-based height
			// (0.1 H), so its shape changes with the aspect ratio.
			GUI.DrawTexture(new Rect(0, Screen.width*0.115f, Screen.width  ,Screen.height*0.1f), goalBackTexture);
			if(!goalAchived){
				print("in if");
				GUI.TextField (new Rect(Screen.width*0.25f, (Screen.width*0.08f), Screen.width*0.5f, Screen.height*0.1f),goalMessage, style);
				GUI.TextField (new Rect(Screen.width*0.25f, Screen.width*0.14f, Screen.width*0.5f, Screen.height*0.1f),message, scoreStyle);


			}else{
				GUI.TextField (new Rect(Screen.width*0.25f, (Screen.width*0.1f), Screen.width*0.5f, Screen.height*0.1f),"Goal Accomplished", style);
				// Cleared right away, so the goal is re-checked on the next OnGUI call. After a
				// level-up the target rises with the new level, and the message returns to showing
				// progress.
				goalAchived=false;
				print(goalAchived);
				print(gamemanager.stageLevel);
				
				if(onetime){
					// The key joins the level, "stage" and the stage index, so level 2, stage 4
					// writes "2stage4" = 1.
					PlayerPrefs.SetInt(string.Empty+PlayerPrefs.GetInt("ExperirnceLevel")+"stage"+gamemanager.stageLevel, 1);
					// Progress is saved once per run.
					onetime=false;

					// "stage" counts up while it is below 9. The tenth goal (index 9) wraps it to
					// 0, the level goes up by one and two diamonds are awarded.
					if(PlayerPrefs.GetInt("stage")<9){
						PlayerPrefs.SetInt("stage", PlayerPrefs.GetInt("stage") + 1);
					}else{
						
						PlayerPrefs.SetInt("stage", 0);
						PlayerPrefs.SetInt("ExperirnceLevel", PlayerPrefs.GetInt("ExperirnceLevel") + 1);
						PlayerPrefs.SetInt ("TotalDaimonds", PlayerPrefs.GetInt ("TotalDaimonds") + 2);
						// The results of the sign-in and of each report are ignored, and the
						// switch runs without waiting for sign-in to finish.
						Social.localUser.Authenticate((bool success) => {
						});
						// The switch reads the level after the increment. For example, going from
						// level 0 to 1 reports ACHIEVEMENT_ID_1. Values above 23 report nothing.
						switch(PlayerPrefs.GetInt("ExperirnceLevel")){
						case 1:
							// Social.ReportProgress takes a percentage, so 100.0 marks the
							// achievement as fully unlocked.
							Social.ReportProgress ("ACHIEVEMENT_ID_1", 100.0, (bool success) => {
							});
							break;
						case 2:
						Social.ReportProgress ("ACHIEVEMENT_ID_2", 100.0, (bool success) => {
						});
						break;
						case 3:
							Social.ReportProgress ("ACHIEVEMENT_ID_3", 100.0, (bool success) => {
							});
							
							
							break;
						case 4:
							Social.ReportProgress ("ACHIEVEMENT_ID_4", 100.0, (bool success) => {
							});
							break;
						case 5:
							Social.ReportProgress ("ACHIEVEMENT_ID_5", 100.0, (bool success) => {
							});
							
							break;
						case 6:
							Social.ReportProgress ("ACHIEVEMENT_ID_6", 100.0, (bool success) => {
							});
							
							break;
						case 7:
							Social.ReportProgress ("ACHIEVEMENT_ID_7", 100.0, (bool success) => {
							});
							
							break;
						case 8:
							Social.ReportProgress ("ACHIEVEMENT_ID_8", 100.0, (bool success) => {
							});
							
							break;
						case 9:
							Social.ReportProgress ("ACHIEVEMENT_ID_9", 100.0, (bool success) => {
							});
							
							break;
						case 10:
							Social.ReportProgress ("ACHIEVEMENT_ID_10", 100.0, (bool success) => {
							});
							
							break;
						case 11:
							Social.ReportProgress ("ACHIEVEMENT_ID_11", 100.0, (bool success) => {
							});
							break;
						case 12:
							Social.ReportProgress ("ACHIEVEMENT_ID_12", 100.0, (bool success) => {
							});
							
							break;
						case 13:
							Social.ReportProgress ("ACHIEVEMENT_ID_13", 100.0, (bool success) => {
							});
							
							break;
						case 14:
							Social.ReportProgress ("ACHIEVEMENT_ID_14", 100.0, (bool success) => {
							});
							
							break;
						case 15:
							Social.ReportProgress ("ACHIEVEMENT_ID_15", 100.0, (bool success) => {
							});
							
							break;
						case 16:
							Social.ReportProgress ("ACHIEVEMENT_ID_16", 100.0, (bool success) => {
							});
							
							break;
						case 17:
							Social.ReportProgress ("ACHIEVEMENT_ID_17", 100.0, (bool success) => {
							});
							
							break;
						case 18:
							Social.ReportProgress ("ACHIEVEMENT_ID_18", 100.0, (bool success) => {
							});
							
							break;
						case 19:
							Social.ReportProgress ("ACHIEVEMENT_ID_19", 100.0, (bool success) => {
							});
							
							break;
						case 20:
							Social.ReportProgress ("ACHIEVEMENT_ID_20", 100.0, (bool success) => {
							});
							break;
						case 21:
							Social.ReportProgress ("ACHIEVEMENT_ID_21", 100.0, (bool success) => {
							});
							break;
						case 22:
							Social.ReportProgress ("ACHIEVEMENT_ID_22", 100.0, (bool success) => {
							});
							break;
						case 23:
							Social.ReportProgress ("ACHIEVEMENT_ID_23", 100.0, (bool success) => {
							});
							break;

						
						}}}
				}
			// The coin panel sits at the top left and the distance panel at x = 0.625 W with width
			// 0.375 W, so the distance panel ends exactly at the right edge. Both heights scale
			// from their widths by the same factor.
			GUI.DrawTexture(new Rect((0), (-Screen.width*0.01f), Screen.width*0.375f,Screen.width*0.375f*0.351f), coinTexture.texture);
			GUI.TextField (new Rect(Screen.width*0.15f, Screen.width*0.03f, Screen.width*0.5f-Screen.width*0.15f, Screen.height*0.05f),powerUpsTrigger.coinsInc.ToString(), coinStyle);
			GUI.DrawTexture(new Rect((Screen.width*0.625f),(-Screen.width*0.01f), Screen.width*0.375f,Screen.width*0.375f*0.351f), distanceBackTexture);
			GUI.TextField (new Rect(Screen.width*0.5f, Screen.width*0.03f, Screen.width*0.5f-Screen.width*0.15f, Screen.height*0.05f),powerUpsTrigger.distanceCovered.ToString( )+"+", distanceStyle);
			// The group takes up the right fifth of the screen, and the rects inside it are
			// relative to the group's corner.
			Rect group1=new Rect (Screen.width*0.8f,Screen.height*0.2f,Screen.width*0.2f,Screen.width*0.4f);
			GUI.BeginGroup(group1);
			// The three turbo slots fill from the bottom up: the slot at 0.66 of the height lights
			// at one charge, 0.33 at two and 0 at three. A count above 3 just shows all three lit.
			if(powerUpsTrigger.turboCount>=1){
				GUI.DrawTexture(new Rect((group1.width*0.1f), (group1.height*0.66f), group1.height*0.33f*0.76f, group1.height*0.35f), turboOn);
			}else{
				GUI.DrawTexture(new Rect((group1.width*0.1f), (group1.height*0.66f), group1.height*0.33f*0.77f, group1.height*0.35f), turboOff);
			}
			if(powerUpsTrigger.turboCount>=2){
				GUI.DrawTexture(new Rect((group1.width*0.1f), (group1.height*0.33f), group1.height*0.33f*0.77f, group1.height*0.35f), turboOn);
			}else{
				GUI.DrawTexture(new Rect((group1.width*0.1f), (group1.height*0.33f), group1.height*0.33f*0.76f, group1.height*0.35f), turboOff);
			}
			if(powerUpsTrigger.turboCount>=3){
				GUI.DrawTexture(new Rect((group1.width*0.1f), (group1.height*0), group1.height*0.33f*0.76f, group1.height*0.35f), turboOn);
			}else{
				GUI.DrawTexture(new Rect((group1.width*0.1f), (group1.height*0), group1.height*0.33f*0.76f, group1.height*0.35f), turboOff);
			}
			GUI.EndGroup();
		}



		if (gamemanager.gamepaused) {
			// The pause background covers the whole screen; the HUD block above is already skipped
			// while paused.
			GUI.DrawTexture(new Rect (Screen.width*.0f, Screen.height*0, Screen.width*1, Screen.height*1), pauseBackground);
			if(GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.68f, Screen.width*0.2f, Screen.width*0.2f), string.Empty, resumeBtn)){
				Time.timeScale=1.0f;
				gamemanager.gamepaused=false;
				AdsManager.HideBanner();
				if(PlayerPrefs.GetInt("soundOff")==0){
					transform.GetComponent<PlayerControll>().camera.GetComponent<AudioSource>().volume=1.0f;
				}
			}				 
			if(GUI.Button(new Rect(Screen.width*0.17f, Screen.height*0.7f, Screen.width*0.15f, Screen.width*0.15f), string.Empty, homeBtn)){
				// timeScale is global and carries over a scene load, so it is set back to 1 before
				// going home or restarting; otherwise the new scene would start frozen.
				Time.timeScale=1.0f;
				
				Application.LoadLevel(0);
				
				
			}
			if(GUI.Button(new Rect(Screen.width*0.69f, Screen.height*0.7f, Screen.width*0.15f,Screen.width*0.15f), string.Empty,restartBtn)){
				Time.timeScale=1.0f;
				
				Application.LoadLevel(Application.loadedLevel); 		
			}
			
			
		}
		// The summary is drawn on its own, so it can overlap the pause or HUD blocks if their
		// flags are also set.
		if (showUI) {
			// gameends starts true and is cleared here, so the interstitial and banner are
			// requested, and the run's coins added, only once per summary. OnGUI runs many
			// times per frame.
			if(gameends){
				AdsManager.ShowAdmobInterstitial ();
				AdsManager.ShowBanner ();
				PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + powerUpsTrigger.coinsInc);
				gameends=false;


			}
			// These run after Update in the same frame, so the summary draws with the larger 0.045
			// H size even though Update resets it each frame. The Normal font style is not reset
			// by Update and stays in effect afterwards.
			coinStyle.fontSize=(int)(Screen.height*0.045f);
			distanceStyle.fontSize=(int)(Screen.height*0.045f);
			coinStyle.fontStyle=FontStyle.Normal;
			distanceStyle.fontStyle=FontStyle.Normal;
		
			GUI.DrawTexture(new Rect (-Screen.width*0.01f, Screen.height*0, Screen.width*1.01f, Screen.height*1), backGround);
			// Both the coin and distance labels use coinStyle; distance is shown with an " m"
			// suffix.
			GUI.Label(new Rect(Screen.width*0.6f, Screen.height*0.49f, Screen.width*0.5f, Screen.height*0.1f)," "+powerUpsTrigger.coinsInc, coinStyle);
			GUI.Label(new Rect(Screen.width*0.6f, Screen.height*0.56f, Screen.width*0.5f, Screen.height*0.1f)," "+powerUpsTrigger.distanceCovered +" m", coinStyle);	
			if(GUI.Button(new Rect(Screen.width*0.17f, Screen.height*0.7f, Screen.width*0.15f, Screen.width*0.15f), string.Empty, homeBtn)){

				Application.LoadLevel(0);
				
			}
			if(GUI.Button(new Rect(Screen.width*0.69f, Screen.height*0.7f, Screen.width*0.15f,Screen.width*0.15f), string.Empty,restartBtn)){
					
				Application.LoadLevel(Application.loadedLevel); 		
			}
				
		}
		}

	void OnApplicationQuit(){
		// Schedules notification id 1 to fire 60 * 60 * 2 = 7200 time units later;
		// OnApplicationPause sends the same id with the same arguments.
		LocalNotification.SendNotification(1, 60L * 60L * 2L,
		                                   "Racing Car in Traffic",
		                                   "Racing Car in Traffic waiting for ur responce. Challenge your freinds",
		                                   new Color32(0xff, 0x44, 0x44, 255),
		                                   true, true, true, "", LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
	}
	void OnApplicationPause(bool paused){
		// Only the transition into the background schedules the notification; resuming (paused ==
		// false) does nothing.
		if(paused){
			LocalNotification.SendNotification(1, 60L * 60L * 2L,
			                                             "Racing Car in Traffic",
			                                             "Racing Car in Traffic waiting for ur responce. Challenge your freinds",
			                                             new Color32(0xff, 0x44, 0x44, 255),
			                                             true, true, true, "", LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
		}
	}

}
