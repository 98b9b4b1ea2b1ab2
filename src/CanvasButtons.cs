/*
 * Runs the main menu. A legacy OnGUI layer draws the play, share, sound, achievement and quit
 * controls, and UI scroll views pick a map and then a car. Progress, currency and unlocks are kept
 * in PlayerPrefs. The buy methods read and write those values, and Update and PlayCar check them
 * against the car scroll view's current page. Start must run first, because it hides the views,
 * sizes the fonts and schedules the ads coroutine. Play moves from mainLayer to SceneLayer, a map
 * button sets SelectedScene and opens the garage, and PlayCar begins an async load that Update
 * watches and LoadLevel finally activates.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;


public class CanvasButtons : MonoBehaviour
{

	public Transform pannel;
	public Transform scrollViewCars;
	public Transform scrollViewMaps;
	public Transform ShowRoom;
	public Transform ShowRoomCamera;
	public Transform pannelButton;
	public Transform loadingParticle;
	public Transform fireWorkParticle;
	public Transform startDriveBtn;

	public Texture coin;
	public Texture daimond;


	public GUIStyle coinStyle;
	public GUIStyle daimondStyle;
	public GUIStyle XpStyle;
	public GUIStyle playBtn;
	public GUIStyle moreBtn;
	public GUIStyle shareBtn;
	public GUIStyle soundBtn;
	public GUIStyle XPtextStyle;
	public GUIStyle achievementBtn;

	public GUIStyle yes;
	public GUIStyle no;

	public Texture stageEmpty;
	public Texture stageFull;

	public Texture titleTex;
	public Texture quitTex;

	public Texture leftStyle;
	public Texture rightStyle;

	/// <summary>
	/// Chooses what OnGUI draws. mainLayer is the home buttons and XP bar, SceneLayer is the coin
	/// and diamond counters, and CarLayer is the full-screen quit prompt with yes and no buttons.
	/// </summary>
	enum mainMenuLayer
	{
		mainLayer = 0,
		SceneLayer = 1,
		CarLayer = 2,
	}

	mainMenuLayer layer;
	/// <summary>
	/// Async load handle that PlayCar fills, Update polls for progress and LoadLevel releases.
	/// Until PlayCar runs, it holds the empty operation created in Start.
	/// </summary>
	static AsyncOperation loadingValue;
	/// <summary>
	/// Count of stage flags, from 0 to 10, that are set to 1 for the current experience level. It
	/// scales the filled XP bar.
	/// </summary>
	int xpstage;
	int xp;
	/// <summary>
	/// Set by PlayCar so that Update starts tracking the load. Nothing in this class clears it.
	/// </summary>
	bool loading;
	bool check;

	#region Startup

	// Use this for initialization
	void Start ()
	{
		// Gives loadingValue an object before any load starts. Update reads it only while loading
		// is true.
		loadingValue = new AsyncOperation();
		loadingParticle.gameObject.SetActive(false);
		fireWorkParticle.gameObject.SetActive(false);
		// An unset FirstTime reads as 0, so a new install gets 10 starting diamonds once, and the
		// flag then blocks repeats.
		if (PlayerPrefs.GetInt("FirstTime") == 0)
		{
			PlayerPrefs.SetInt("TotalDaimonds", 10);
			PlayerPrefs.SetInt("FirstTime", 1);
		}

		// Makes the Play Games platform the Social provider, which the achievements button later
		// authenticates against.
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();
		loading = false;

		xpstage = 0;
		xp = PlayerPrefs.GetInt("ExperirnceLevel");
		// Counts which of the ten stage keys for the current level are set to 1. Each key is the
		// level, then "stage", then the index. Example: level 3 with only 3stage0, 3stage1 and
		// 3stage2 set to 1 gives xpstage 3.
		for (int i=0; i<10; i++)
		{
			if (PlayerPrefs.GetInt(xp+"stage"+i) == 1)
			{
				xpstage += 1;
			}
		}
		layer = mainMenuLayer.mainLayer;
		
		// Only the home layer shows at start. The map view opens from the play button, and the car
		// view, showroom, its camera and the buy panel open from the map buttons.
		scrollViewMaps.active = false;
		scrollViewCars.active = false;
		ShowRoom.active = false;
		ShowRoomCamera.active = false;
		pannelButton.active = false;

		// Text scales with screen width: a 1080-pixel-wide screen gives 1080 * 0.05 = 54-point
		// text.
		coinStyle.fontSize = (int) (Screen.width*0.05f);
		daimondStyle.fontSize = (int) (Screen.width*0.05f);
		XpStyle.fontSize = (int) (Screen.width*0.05f);
		XPtextStyle.fontSize = (int) (Screen.width*0.05f);

		// Restores the sound icon from the saved toggle, where 0 means sound is on.
		if (PlayerPrefs.GetInt("soundOff") == 0)
		{
			soundBtn.normal.background = Resources.Load("Sound_on") as Texture2D;
		}
		else
		{
			soundBtn.normal.background = Resources.Load("Sound_off") as Texture2D;
		}

		pannel.GetComponent<Image>().sprite = Resources.Load<Sprite>("BG");
		// Ads appear two seconds after the menu starts, through WaitForSec.
		StartCoroutine(WaitForSec());
	}

	#endregion


	#region Update

	// Update is called once per frame
	void Update ()
	{
		// The back key toggles between the home layer and the quit prompt. On SceneLayer it does
		// nothing.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (layer == mainMenuLayer.mainLayer)
			{
				layer = mainMenuLayer.CarLayer;
			}
			else if (layer == mainMenuLayer.CarLayer)
			{
				layer = mainMenuLayer.mainLayer;
			}
		}

		// While the garage is open, the buy panel follows the car page. Child 0 is never touched,
		// and only child n for page n stays visible, and only while Car n is still 0. Example: on
		// page 2 with Car2 unbought, child 2 shows and children 1, 3 and 4 are hidden.
		if (pannelButton.active)
		{
			switch (scrollViewCars.GetComponent<ScrollSnap>().CurrentPage())
			{
			// Page 0 is the free car, so every buy child from index 1 up is hidden.
			case 0:
			{				
				for (int i=1; i<pannelButton.childCount; i++)
				{
					pannelButton.GetChild(i).active = false;
				}
			}
				break;

			case 1:
			{
				for (int i=1; i<pannelButton.childCount; i++)
				{
					if (i == 1)
					{
						if (PlayerPrefs.GetInt("Car"+i) == 0)
						{
							pannelButton.GetChild(i).active = true;
						}
						else
						{
							pannelButton.GetChild(i).active = false;
						}
					}
					else
					{
						pannelButton.GetChild(i).active = false;
					}
				}
			}
				break;

			case 2:
			{
				for (int i=1; i<pannelButton.childCount; i++)
				{
					if (i == 2)
					{
						if (PlayerPrefs.GetInt("Car"+i) == 0)
						{
							pannelButton.GetChild(i).active = true;
						}
						else
						{
							pannelButton.GetChild(i).active = false;
						}
					}
					else
					{
						pannelButton.GetChild(i).active = false;
					}
				}
			}
				break;

			case 3:
			{
				for (int i=1; i<pannelButton.childCount; i++)
				{
					if (i == 3)
					{
						if (PlayerPrefs.GetInt("Car"+i) == 0)
						{
							pannelButton.GetChild(i).active = true;
						}
						else
						{
							pannelButton.GetChild(i).active = false;
						}
					}
					else
					{
						pannelButton.GetChild(i).active = false;
					}
				}
			}
				break;

			case 4:
			{
				for (int i=1; i<pannelButton.childCount; i++)
				{
					if (i == 4)
					{
						if (PlayerPrefs.GetInt("Car"+i) == 0)
						{
							pannelButton.GetChild(i).active = true;
						}
						else
						{
							pannelButton.GetChild(i).active = false;
						}
					}
					else
					{
						pannelButton.GetChild(i).active = false;
					}
				}
			}
				break;
			}
		}

		// With activation held back, Unity's load progress stops at 0.9. The particle therefore
		// climbs in y from 0 to 3.6, and the 0.9 check marks the load as ready.
		if (loading)
		{
			loadingParticle.position = new Vector3(0,loadingValue.progress*4,0);
			if (loadingValue.progress >= 0.9f)
			{
				fireWorkParticle.gameObject.SetActive(true);
				// This runs again on each frame that progress stays at 0.9 or more, so several
				// LoadLevel coroutines can start. The first one to finish activates the scene, and
				// its StopAllCoroutines ends the rest.
				StartCoroutine(LoadLevel());
			}
		}
	}

	#endregion

	#region ButtonClicks

	#region PlaySceneButton
	/// <summary>
	/// Map buttons store the build index to load in SelectedScene. They then swap the map view for
	/// the garage: car view, showroom, its camera, buy panel and the garage background. playScene2
	/// to playScene4 differ only in the stored index.
	/// </summary>
	public void playScene1()
	{
		PlayerPrefs.SetInt("SelectedScene", 1);
		scrollViewMaps.active = false;
		scrollViewCars.active = true;
		ShowRoom.active = true;
		ShowRoomCamera.active = true;
		pannelButton.active = true;
		pannel.GetComponent<Image>().sprite = Resources.Load<Sprite>("Garage_BG");
		audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));
	}

	public void playScene2()
	{
		PlayerPrefs.SetInt("SelectedScene", 2);
		scrollViewMaps.active = false;
		scrollViewCars.active = true;
		ShowRoom.active = true;
		ShowRoomCamera.active = true;
		pannelButton.active = true;
		pannel.GetComponent<Image>().sprite = Resources.Load<Sprite>("Garage_BG");
		audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));
	}

	public void playScene3()
	{
		PlayerPrefs.SetInt("SelectedScene", 3);
		scrollViewMaps.active = false;
		scrollViewCars.active = true;
		ShowRoom.active = true;
		ShowRoomCamera.active = true;
		pannelButton.active = true;
		pannel.GetComponent<Image>().sprite = Resources.Load<Sprite>("Garage_BG");
		audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));
	}

	public void playScene4()
	{
		PlayerPrefs.SetInt("SelectedScene", 4);
		scrollViewMaps.active = false;
		scrollViewCars.active = true;
		ShowRoom.active = true;
		ShowRoomCamera.active = true;
		pannelButton.active = true;
		pannel.GetComponent<Image>().sprite = Resources.Load<Sprite>("Garage_BG");
		audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));
	}



	#endregion

	#region SelectCarButtons

	/// <summary>
	/// Stores the chosen car page in EnableCar, hides the bottom banner, shows the loading
	/// particle, hides the drive button and starts loading SelectedScene. Setting
	/// allowSceneActivation to false holds the new scene until LoadLevel releases it, so the
	/// fireworks can play first.
	/// </summary>
	public void PlayCar()
	{
		audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));
		// Page 0 is the free car and always loads. Pages 1 to 4 load only after the matching Car
		// flag has been bought.
		switch (scrollViewCars.GetComponent<ScrollSnap>().CurrentPage())
		{
		case 0:
			PlayerPrefs.SetInt("EnableCar", 0);
			startapp.hidebannerbottom();
			loading = true;
			loadingParticle.gameObject.SetActive(true);
			startDriveBtn.active = false;

			// SelectedScene is used as a build index and holds whatever value a map button last
			// saved.
			loadingValue = Application.LoadLevelAsync(PlayerPrefs.GetInt("SelectedScene"));					                                                   

			loadingValue.allowSceneActivation = false;

			break;

		// On a locked page, the click does nothing beyond the button sound.
		case 1:
			if (PlayerPrefs.GetInt("Car1") == 1)
			{
				PlayerPrefs.SetInt("EnableCar", 1);
				startapp.hidebannerbottom();
				loading = true;
				loadingParticle.gameObject.SetActive(true);
				startDriveBtn.active = false;
				
				loadingValue = Application.LoadLevelAsync(PlayerPrefs.GetInt("SelectedScene"));
				
				loadingValue.allowSceneActivation = false;
			}

			break;
		case 2:
			if (PlayerPrefs.GetInt("Car2") == 1)
			{
				PlayerPrefs.SetInt("EnableCar", 2);
				startapp.hidebannerbottom();
				loading = true;
				loadingParticle.gameObject.SetActive(true);
				startDriveBtn.active = false;
				
				loadingValue = Application.LoadLevelAsync(PlayerPrefs.GetInt("SelectedScene"));
				
				loadingValue.allowSceneActivation = false;
			}

			break;
		case 3:
			if (PlayerPrefs.GetInt("Car3") == 1)
			{
				PlayerPrefs.SetInt("EnableCar", 3);
				startapp.hidebannerbottom();
				loading = true;
				loadingParticle.gameObject.SetActive(true);
				startDriveBtn.active = false;
				
				loadingValue = Application.LoadLevelAsync(PlayerPrefs.GetInt("SelectedScene"));
				
				loadingValue.allowSceneActivation = false;
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt("Car4") == 1)
			{
				PlayerPrefs.SetInt("EnableCar", 4);
				startapp.hidebannerbottom();
				loading = true;
				loadingParticle.gameObject.SetActive(true);
				startDriveBtn.active = false;
				
				loadingValue = Application.LoadLevelAsync(PlayerPrefs.GetInt("SelectedScene"));
				
				loadingValue.allowSceneActivation = false;
			}
			break;
		}
	}

	#region UnlockScene
	/// <summary>
	/// Map unlocks need both enough coins and a high enough experience level. Map 2 costs 50000
	/// coins at level 7, map 3 costs 100000 at level 15, and map 4 costs 150000 at level 23. If
	/// either check fails, nothing happens, not even the click sound.
	/// </summary>
	public void Unlock2()
	{
		if(PlayerPrefs.GetInt("TotalCoins")>= 50000 && PlayerPrefs.GetInt("ExperirnceLevel") >= 7){		
			audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));			
			// The canvas is refreshed after the coins are taken and the scene flag is set.
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")- 50000);
			PlayerPrefs.SetInt("UnlockScene2",1);
			pannel.GetComponent<CanvasScript>().updateCanvas();
		}
	}

	public void Unlock3()
	{
		if(PlayerPrefs.GetInt("TotalCoins")>= 100000 && PlayerPrefs.GetInt("ExperirnceLevel") >= 15){		
			audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));			
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")- 100000);
			PlayerPrefs.SetInt("UnlockScene3",1);
			pannel.GetComponent<CanvasScript>().updateCanvas();
		}
	}

	public void Unlock4()
	{
		if(PlayerPrefs.GetInt("TotalCoins")>= 150000 && PlayerPrefs.GetInt("ExperirnceLevel") >= 23){		
			audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));			
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")- 150000);
			PlayerPrefs.SetInt("UnlockScene4",1);
			pannel.GetComponent<CanvasScript>().updateCanvas();
		}
	}
	#endregion

	#region UnkockCar

	/// <summary>
	/// Car purchases deduct the price and set Car n to 1, which PlayCar and Update read. Unlike the
	/// map unlocks, they leave the canvas as it is. Car 1 costs 10000 coins and has no level
	/// requirement.
	/// </summary>
	public void UnclockCar1Coins()
	{
		if(PlayerPrefs.GetInt("TotalCoins")>= 10000){		
			audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));			
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")- 10000);
			PlayerPrefs.SetInt("Car1",1);
		}
	}

	/// <summary>
	/// Car 2 can be bought with 15000 coins at level 10 or above, or with 40 diamonds through
	/// UnclockCar2Daimond. Either path sets the same Car2 flag.
	/// </summary>
	public void UnclockCar2Coins()
	{
		if(PlayerPrefs.GetInt("TotalCoins")>= 15000 && PlayerPrefs.GetInt("ExperirnceLevel") >= 10){		
			audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));			
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")- 15000);
			PlayerPrefs.SetInt("Car2",1);
		}
	}

	public void UnclockCar2Daimond()
	{
		if(PlayerPrefs.GetInt("TotalDaimonds")>= 40){		
			audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));			
			PlayerPrefs.SetInt("TotalDaimonds",PlayerPrefs.GetInt("TotalDaimonds")- 40);
			PlayerPrefs.SetInt("Car2",1);
		}
	}

	/// <summary>
	/// Cars 3 and 4 are sold only for diamonds, at 90 and 180. Failing the balance check does
	/// nothing.
	/// </summary>
	public void UnclockCar3Daimond()
	{
		if(PlayerPrefs.GetInt("TotalDaimonds")>= 90){		
			audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));			
			PlayerPrefs.SetInt("TotalDaimonds",PlayerPrefs.GetInt("TotalDaimonds")- 90);
			PlayerPrefs.SetInt("Car3",1);
		}
	}

	public void UnclockCar4Daimond()
	{
		if(PlayerPrefs.GetInt("TotalDaimonds")>= 180){		
			audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));			
			PlayerPrefs.SetInt("TotalDaimonds",PlayerPrefs.GetInt("TotalDaimonds")- 180);
			PlayerPrefs.SetInt("Car4",1);
		}
	}

	#endregion
	#endregion

	#endregion

	#region GUI
	/// <summary>
	/// Immediate-mode GUI that runs every frame. Sizes are fractions of screen width so the buttons
	/// stay square, while some y positions use screen height. The layer picks one of three
	/// drawings, and the arrow hints are then drawn on top.
	/// </summary>
	void OnGUI()
	{
		switch (layer)
		{
		case mainMenuLayer.mainLayer:
		{
			// Play opens the map scroll view and switches the layer to the currency counters.
			if (GUI.Button(new Rect(Screen.width*0.35f,Screen.height*0.725f,Screen.width*0.25f,Screen.width*0.25f), string.Empty,playBtn))
			{
				audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));
				layer = mainMenuLayer.SceneLayer;
				scrollViewMaps.active = true;
			}
			
			if (GUI.Button(new Rect(Screen.width*0.125f,Screen.height*0.75f,Screen.width*0.15f,Screen.width*0.15f), string.Empty,moreBtn))
			{
				audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
			}


			if (GUI.Button(new Rect(Screen.width*0.7f,Screen.height*0.75f,Screen.width*0.15f,Screen.width*0.15f), string.Empty,shareBtn))
			{
				audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));
				SocialNetworks.ShareURL("Racing Car in Traffic", "https://play.google.com/store/apps/details?id=com.samplestudio.racing.car");
			}
			
			// Turning sound off plays no click, while turning it back on plays the click before
			// the icon and flag change.
			if (GUI.Button(new Rect(Screen.width*0.8f,Screen.width*0.2f,Screen.width*0.15f,Screen.width*0.15f), string.Empty,soundBtn))
			{
				if (PlayerPrefs.GetInt("soundOff") == 0)
				{
					soundBtn.normal.background = Resources.Load("Sound_off") as Texture2D;
					PlayerPrefs.SetInt("soundOff",1);
				}
				else
				{
					audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));
					
					soundBtn.normal.background = Resources.Load("Sound_on") as Texture2D;
					PlayerPrefs.SetInt("soundOff",0);
				}
			}
			if (GUI.Button(new Rect(Screen.width*0.01f,Screen.width*0.4f,Screen.width*0.15f,Screen.width*0.15f), string.Empty,achievementBtn))
			{
				audio.PlayOneShot(Resources.Load<AudioClip>("soundeffects/menu button click"));
				// The callback result is ignored. The achievements screen is requested once
				// sign-in has finished.
				Social.localUser.Authenticate((bool success) => {
					Social.ShowAchievementsUI();
				});
			}


			// XP
			GUI.DrawTexture(new Rect(Screen.width*0.01f,Screen.width*0.2f,Screen.width*0.5f,Screen.width*0.5f*0.327f), XpStyle.normal.background);
			
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.width*0.28f,Screen.width*0.25f,Screen.width*0.25f*0.11f), stageEmpty);
			
			// The filled bar grows by a tenth per stage. On a 1000-pixel screen, 4 stages give
			// 1000 * 0.23 * 4 / 10 = 92 pixels, up to 230 at 10 stages.
			GUI.DrawTexture(new Rect(Screen.width*0.16f,Screen.width*0.28f,Screen.width*0.23f*xpstage/10,Screen.width*0.2f*0.11f), stageFull);
			
			// Shows the experience level read in Start, which is not read again while the menu
			// stays open.
			GUI.Label(new Rect(Screen.width*0.019f,Screen.width*0.25f,Screen.width*0.1f,Screen.width*0.1f*0.86f), string.Empty+ xp, XPtextStyle);
		}
			break;

		case mainMenuLayer.SceneLayer:
		{

			GUI.DrawTexture(new Rect(Screen.width*0.0f,Screen.width*0.2f,Screen.width*0.4f,Screen.width*0.4f*0.2f), coin);
			
			GUI.Label(new Rect(Screen.width*0.175f,Screen.width*0.21f,Screen.width*0.5f,Screen.width*0.1f*0.86f), string.Empty+ PlayerPrefs.GetInt("TotalCoins"),coinStyle);

			GUI.DrawTexture(new Rect(Screen.width*0.0f,Screen.width*0.3f,Screen.width*0.4f,Screen.width*0.4f*0.2f), daimond);

			GUI.Label(new Rect(Screen.width*0.2f,Screen.width*0.31f,Screen.width*0.365f,Screen.width*0.1f), string.Empty+ PlayerPrefs.GetInt("TotalDaimonds"),daimondStyle);
		}	
			break;

		// Quit prompt: yes closes the app, and no returns to the home layer.
		case mainMenuLayer.CarLayer:
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),quitTex);

			if (GUI.Button(new Rect(Screen.width*0.25f,Screen.height * 0.68f,Screen.width*0.15f,Screen.width*0.15f), string.Empty,yes))
			{
				Application.Quit();
			}
			
			if (GUI.Button(new Rect(Screen.width*0.6f,Screen.height * 0.68f,Screen.width*0.15f,Screen.width*0.15f), string.Empty,no))
			{
				layer = mainMenuLayer.mainLayer;
			}
		}
			break;

		}



		// Arrow hints show which way more pages lie. The car view has pages 0 to 4 and the map
		// view 0 to 3, so the right arrow hides on the last page and the left arrow on page 0.
		if (scrollViewCars.active)
		{
			if (scrollViewCars.GetComponent<ScrollSnap>().CurrentPage() < 4)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.9f,Screen.height * 0.5f,Screen.width*0.1f,Screen.width*0.1f*2.2f), rightStyle);
			}
			if (scrollViewCars.GetComponent<ScrollSnap>().CurrentPage() >0)
			{
				GUI.DrawTexture(new Rect(0,Screen.height * 0.5f,Screen.width*0.1f,Screen.width*0.1f*2.2f), leftStyle);
			}

		}

		if (scrollViewMaps.active)
		{
			if (scrollViewMaps.GetComponent<ScrollSnap>().CurrentPage() < 3)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.9f,Screen.height * 0.42f,Screen.width*0.1f,Screen.width*0.1f*2.2f), rightStyle);
			}
			if (scrollViewMaps.GetComponent<ScrollSnap>().CurrentPage() >0)
			{
				GUI.DrawTexture(new Rect(0,Screen.height * 0.42f,Screen.width*0.1f,Screen.width*0.1f*2.2f), leftStyle);
			}
			
		}

	}

	#endregion

	#region DrawNotification
	/// <summary>
	/// Quitting and pausing both schedule the same notification, with id 1 and identical text,
	/// timing and options.
	/// </summary>
	void OnApplicationQuit()
	{
		LocalNotification.SendNotification(1,
		                                   7200,
		                                   "Turbo Speed Rush",
		                                   "Turbo Speed Rush waiting for ur responce. Challenge your freinds",
		                                   new Color32(0xff, 0x44, 0x44, 255),
		                                   true,
		                                   true,
		                                   true,
		                                   string.Empty,
		                                   LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);

	}

	void OnApplicationPause(bool paused){

		// Only moving into the background schedules it; resuming does nothing here.
		if (paused) 
		{
			LocalNotification.SendNotification(1,
			                                   7200,
			                                   "Turbo Speed Rush",
			                                   "Turbo Speed Rush waiting for ur responce. Challenge your freinds",
			                                   new Color32(0xff, 0x44, 0x44, 255),
			                                   true,
			                                   true,
			                                   true,
			                                   string.Empty,
			                                   LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);

		}
	}

	#endregion

	#region Coroutine

	/// <summary>
	/// The half-second delay lets the fireworks show before allowSceneActivation lets the loaded
	/// scene replace the menu.
	/// </summary>
	IEnumerator LoadLevel()
	{
		yield return new WaitForSeconds(0.5f);
		loadingValue.allowSceneActivation = true;
		StopAllCoroutines();
	}

	/// <summary>
	/// Started once from Start. After two seconds it shows an interstitial and the banner that
	/// PlayCar later hides.
	/// </summary>
	IEnumerator WaitForSec()
	{
		yield return new WaitForSeconds(2f);
		AdsManager.ShowAdmobInterstitial();
		AdsManager.ShowBanner();
		StopCoroutine(WaitForSec());
	}

	#endregion

}
