/*
 * Builds and runs the game's 2D screens with UIToolkit sprites, buttons and text: main menu,
 * options, help, high scores, pause, game over, level-up banners, a yes/no dialog, and the loading
 * and tap-to-continue screens. Start builds the widgets up front and leaves most of them hidden,
 * moved off-screen or at zero alpha, then starts PetlaGUIs, which checks guiType and guiAction
 * each frame and launches the matching In or Out coroutine. Button handlers ask for a screen
 * either by setting those two fields or by starting coroutines directly, and several coroutines
 * turn buttons back on only from an animation's onComplete, so input stays blocked while panels
 * move. Score and lives come from a GameManager found by getManager, local high scores from
 * GameSateData, settings from PlayerPrefs, and online scores from WWW replies split on a </next>
 * marker. Audio pitch, enemy speed and Time.timeScale are ramped or frozen by pitchIn, pitchOut,
 * the pause coroutines and the tap-to-continue screen.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Holds every widget reference as a field, so builders, animations and button delegates all work
/// on shared state. Awake keeps this object and uiObj alive across scene loads, so the interface
/// survives the switch to scene 2. The paths that go back to the menu load scene 1 and then destroy
/// both objects with DestroyImmediate.
/// </summary>
public class GUIs : MonoBehaviour {

	/// <summary>
	/// Screen state. PetlaGUIs reads it only when guiAction is set, while the yes and no handlers
	/// read it directly to choose between quitting, leaving a game or answering the new-game
	/// prompt. newGameConfirm and fullVerInfo have no case in the dispatcher; they are set by
	/// continuedOrNotIn and fullInfoIn, and while either is set the escape-key check in PetlaGUIs
	/// does not fire.
	/// </summary>
	public enum gui{levelLoad, mainMenu, options, pause, inGameOptions, isInGame, highScores, gOver, newGameConfirm, onlineHighScores, help, fullVerInfo};


	/// <summary>
	/// When false, screen changes load, show, hide, refresh or destroy AdmobAd banners, and
	/// mainMenuIn shows and enables the getFullVersion button; when true the calls gated on this
	/// flag are skipped.
	/// </summary>
	public bool isFullVersion;

	/// <summary>
	/// When true, game over keeps the restart button disabled and, 1.5 seconds after the panel
	/// arrives, gameOverIn opens the full-version info panel; fullInfoIn and fullInfoOut then leave
	/// guiType alone instead of switching to the menu.
	/// </summary>
	public bool freeVerEnd;
	/// <summary>
	/// imagesSpritesSheet supplies the full-screen pictures (menu image, help and splash images),
	/// escapesSheet supplies panels, buttons and labels, and TextKit is the font atlas that each
	/// UIText here is built from.
	/// </summary>
	public UIToolkit imagesSpritesSheet;
	public UIToolkit escapesSheet;
	public UIToolkit TextKit;
	public UIText mainMenuTxt;
	public UIText scoresTxt;
	public UIText Lives;
	public UIText optionsTxt;
	public UIText highScoresTxt;
	
	private UIText name1Txt;
	private UIText scores1Txt;
	private UIText name2Txt;
	private UIText scores2Txt;
	private UIText name3Txt;
	private UIText scores3Txt;
	private UIText name4Txt;
	private UIText scores4Txt;
	private UIText name5Txt;
	private UIText scores5Txt;
	private UIText name6Txt;
	private UIText scores6Txt;
	private UIText name7Txt;
	private UIText scores7Txt;
	private UIText name8Txt;
	private UIText scores8Txt;
	private UIText name9Txt;
	private UIText scores9Txt;
	private UIText name10Txt;
	private UIText scores10Txt;

	
	private UIText warningTxt;
	private UIText actualLevel;
	private UIText actualNumber;
	private UIText continuedTxt;
	private UIText fullVerInfoTxt;
	private UIText highScoresWarningTxt;
	private UIText OptionsWarningTxt;
	/// <summary>
	/// These two instances are rewritten every frame by modifyScoresCash while gManager is set.
	/// </summary>
	public UITextInstance mainMenuTest;
	public UITextInstance scores;
	public UITextInstance lives;

	public UITextInstance optionsMusicSound;
	public UITextInstance HudScores;
	public UITextInstance HudCash;
	public UITextInstance aLevelNumber;
	public UITextInstance aLevel;
	public UITextInstance exitToMainMenu;
	public UITextInstance fullVer;
	public UITextInstance highScoreWarnings;
	public UITextInstance optionsWarning;
	public UITextInstance name1;
	public UITextInstance score1;
	public UITextInstance name2;
	public UITextInstance score2;
	public UITextInstance name3;
	public UITextInstance score3;
	public UITextInstance name4;
	public UITextInstance score4;
	public UITextInstance name5;
	public UITextInstance score5;
	public UITextInstance name6;
	public UITextInstance score6;
	public UITextInstance name7;
	public UITextInstance score7;
	public UITextInstance name8;
	public UITextInstance score8;
	public UITextInstance name9;
	public UITextInstance score9;
	public UITextInstance name10;
	public UITextInstance score10;
	
	public Color fontColor;
	public Color warningColor;
	
	public Color fullVerInfoColor = new Color(178,178,178,1);	
	public Color levelUpColor = new Color(178,178,178,1);		
	
	/// <summary>
	/// Drawn as-is by the fullVer text instance in the full-version panel, so each newline starts a
	/// new centred line.
	/// </summary>
	[System.NonSerialized]public string fullVersionInfoText = "TAKE THE CHALLENGE IN\nFULL VERSION\n ESCAPE FROM HELL,\nMORE HELL CIRCLES\nWILL MAKE YOU PLAY\nFOR EVER!!!";
	[System.NonSerialized]public string onlineErrorHighscroes = "connection error";
	[System.NonSerialized]public string getFullVerUrl = "https://play.google.com/store/apps/details?id=com.example.EscapeFromHell";
	[System.NonSerialized]public string GetMoreGames = "http://www.studio.example";
	/// <summary>
	/// onlineHighScoresIn puts highscoreOfflineWarning under the table when the OnlineHighScores
	/// pref is 0, highscoreOnlineWarning when it is 1 and the last probe succeeded, and
	/// internetConnectionFailed when it is 1 and the probe failed.
	/// </summary>
	[System.NonSerialized]public string highscoreOfflineWarning = " ";
	[System.NonSerialized]public string highscoreOnlineWarning = " ";
	[System.NonSerialized]public string internetConnectionFailed = "It seems that you have\na problem with your Internet\nconnection.\nCheck your network settings\nor try later...";
	/// <summary>
	/// Shown as the options warning text, which optionsWarnings fades in when the online toggle is
	/// not selected and out when it is.
	/// </summary>
	[System.NonSerialized]public string optionsInfoWarning = " ";
	[System.NonSerialized]public string rank2Name = string.Empty;
	[System.NonSerialized]public string rank3Name = string.Empty;
	[System.NonSerialized]public string rank4Name = string.Empty;
	[System.NonSerialized]public string rank5Name = string.Empty;
	[System.NonSerialized]public string rank6Name = string.Empty;
	[System.NonSerialized]public string rank7Name = string.Empty;
	[System.NonSerialized]public string rank8Name = string.Empty;
	[System.NonSerialized]public string rank9Name = string.Empty;
	[System.NonSerialized]public string rank10Name= string.Empty;
	[System.NonSerialized]public string rank1Name;
	[System.NonSerialized]public int rank1Scores;
	[System.NonSerialized]public int rank2Scores;
	[System.NonSerialized]public int rank3Scores;
	[System.NonSerialized]public int rank4Scores;
	[System.NonSerialized]public int rank5Scores;
	[System.NonSerialized]public int rank6Scores;
	[System.NonSerialized]public int rank7Scores;
	[System.NonSerialized]public int rank8Scores;
	[System.NonSerialized]public int rank9Scores;
	[System.NonSerialized]public int rank10Scores;
	
	private UISprite escapeLogo;
	private UISprite optionsLabel;
	private UISprite soundLabel;
	private UISprite musicLabel;
	private UISprite highScoresLabel;
	private UISprite optionsNull;
	private UISprite optionsTlo;
	private UISprite optionsLabelTlo;

	private UISprite hudNull;
	private UISprite hudScores;
	private UISprite hudLives;
	
	private UISprite highScorLabel;
	private UISprite highTlo;
	private UISprite contentNull;
	private UISprite highRank;
	private UISprite highName;
	private UISprite highScore;
	private UIButton highOk;
	private UISprite highTextField;
	private UISprite highScrRank1,highScrRank2,highScrRank3,highScrRank4,highScrRank5,highScrRank6,highScrRank7,highScrRank8,highScrRank9,highScrRank10;

	private UISprite recordRank;
	
	private UISprite eHighLabel;
	private UISprite eHighNull;
	private UISprite eHighRank;
	private UISprite eHighName;
	private UISprite eHighScore;
	private UIButton eHighOk;
	
	private UIText eHighRanksTxt;
	private UIText eHighNamesTxt;
	private UIText eHighScoresTxt;
	private UITextInstance eHighScoreRanks;
	private UITextInstance eHighScoreNames;
	private UITextInstance eHighScoreScores;
	private string HiScoreRank;
	private string HiNamesRank;
	
	private UISprite newHighScoreRecord;
	private UISprite newRecordTlo;
	
	private UISprite overTlo;
	private UISprite overNull;
	private UISprite gameOver;
	[System.NonSerialized]public UIButton overRestart;
	private UIButton overMainMenu;
	private UISprite overDots;

	private UISprite pauseTlo;
	private UISprite pauseNull;
	private UIButton pauseResume;
	private UIButton pauseMainMenu;
	private UISprite pauseLabel;
	private UISprite pauseDots;

	private UISprite helpLabel;
	private UISprite helpNull;
	private UIButton helpBack;
	private UISprite helpImg;

	private UISprite LevelUpTlo;
	private UISprite LevelUpTlo2;

	private UISprite jeden;
	private UISprite dwa;
	private UISprite trzy;
	private UISprite cztery;
	private UISprite piec;
	private UISprite szejsc;
	private UISprite siedem;
	private UISprite osiem;
	private UISprite dziewiec;
	private UISprite dziesiec;

	private UISprite blackTlo;	
	private UISprite splashImg;
	private UISprite howToplay;
	private UISprite loadingImg;
	private UISprite buttonsNull;
	private UISprite OfflineSmall;
	private UIToggleButton OnlineSmall;
	private UISprite anAdrenaline;
	
	/// <summary>
	/// Set to the inverse of OnlineSmall's toggle value; mainMenu reads it once, before any toggle
	/// can happen, so it is still false then.
	/// </summary>
	private bool online_offline;
	
	private UISprite pauseMenuNull;
	private UIButton tapToContinue;
	private UISprite tapToContinueTxT;

	private UIButton getFullVer;
	private UIButton getFullVerMainMenu;
	private UISprite getFullVerTlo;

	private UIButton playButton;
	private UIButton optionsButton;
	private UIButton highScores;
	private UIButton helpButton;
	private UIButton getFullVersion;
	private UIButton fullVersionInfo;
	private UISprite fullVersionInfoLabel;
	private UIButton fullVersionInfoBack;
	private UISprite fullVersionInfoNull;
	private UISprite fullVersionInfoTlo;
	private UIButton fullVersionInfoBuy;
	
	private UISprite continuedNull;
	private UISprite choiceTime;
	private UISprite choiceDoots;
	private UISprite continuedTlo;
	private UISprite choiceTlo2;
	private UIButton continueButton;
	private UIButton newGameButton;
	
	private UIButton resume;
	private UIButton toMainMenu;
	private UIToggleButton soundOnOff;
	private UIToggleButton musicOnOff;
	private UIToggleButton onlineHiScoreOnOff;

	private UISprite yesOrNoTlo;
	private UISprite yesOrNoTlo2;
	private UISprite hDoots;
	private UISprite yesOrNoNull;
	private UIButton yes;
	private UIButton no;
	private UISprite exitFromGame;
	private UISprite exitMM;
	private UISprite newEscape;
	private UIButton Left;
	private UIButton Right;
	private UISprite angelR1;
	private UISprite angelR2;
	private UISprite angelL1;
	private UISprite angelL2;
	/// <summary>
	/// True from the start of angelsShow until its exit fade completes; lets other components tell
	/// whether the angel sprites are on screen.
	/// </summary>
	public bool isAngels;
	private UISprite devilsR2;
	private UISprite devilsL1;
	private UISprite devilsL2;
	/// <summary>
	/// True from the start of devilsShow until the left devil's exit move completes.
	/// </summary>
	public bool isDevils;
	private UISprite mmTlo;
	private UISprite Loading;
	private UIButton BannerOffline;
	private UISprite bannerRemoveAds;
	
	
	/// <summary>
	/// These three flags are written by the toggle callbacks in Options; the values saved to
	/// PlayerPrefs come from the toggles' selected state in optionsOut, not from these fields.
	/// </summary>
	[System.NonSerialized]public bool soundDisabled;
	[System.NonSerialized]public bool musicDisabled;
	public bool onlineHiScoresDisabled;
	
	private UIButton inGameSaveOptions;
	private UIButton pause;
	
	/// <summary>
	/// score and live are copied from gManager each frame in Update; left and right are true from
	/// touch-down until touch-up inside the invisible half-screen buttons built in controlls.
	/// </summary>
	[System.NonSerialized]public int score;
	[System.NonSerialized]public int live;
	[System.NonSerialized]public bool left;
	[System.NonSerialized]public bool right;

	public gui guiType;
	/// <summary>
	/// 4 on HD and 2 otherwise, set in Start.
	/// </summary>
	private int ratio;
	
	/// <summary>
	/// Full-screen overlays are sized Screen.width and Screen.height plus this value, so a centred
	/// overlay extends 100 px past each edge.
	/// </summary>
	private int screenOffset = 200;
	/// <summary>
	/// Pixels a panel is moved away while parked. Builders shift panels up (Loading shifts left) by
	/// this amount and the In coroutines move them back by the same amount. Help uses animOffset +
	/// 250 (750 px), the full-version panel animOffset + 150 (650 px), and the online high-score
	/// screen animOffset * 1.7 (850 px).
	/// </summary>
	private int animOffset = 500;
	
	/// <summary>
	/// Computed once in Start from the screen size and rounded to one decimal; builders multiply
	/// most localScale values by it, so it must be set before any builder runs.
	/// </summary>
	private 	float GlobalScale = 1;
	public GameObject manager;
	public GameObject uiObj;
	public GameManager gManager;
	/// <summary>
	/// One-shot trigger. PetlaGUIs acts on guiType when this is true and clears it straight after,
	/// so a handler sets guiType first and then sets this to true.
	/// </summary>
	public bool guiAction;
	/// <summary>
	/// Decides whether the HUD pause button runs pauseIn or pauseOut; set by pauseIn, cleared when
	/// pauseOut finishes and by the game-over restart button.
	/// </summary>
	private bool isPaused = false;
	public bool isLoading = true;
	
	public GameSateData gameStateScr;
	
	/// <summary>
	/// newRecord says whether the last game over produced a high score; highScoreRank holds the
	/// local rank 1 to 10 that getHighScoreRank found.
	/// </summary>
	public bool newRecord;
	public int highScoreRank;
	
	/// <summary>
	/// loadingTimeOffset waits until this is true before it leaves the loading screen; it is set
	/// there for the full version and for a free version with no internet connection.
	/// </summary>
	public bool adsIsOk;
	
	int exitParm = 0;
	
	/// <summary>
	/// Checked in the onComplete of pauseOut and gameOverOut; when true they reload scene 1 and
	/// destroy the interface.
	/// </summary>
	public bool gameover;
	
	/// <summary>
	/// PostScore appends secretKey to name and score before hashing; the two URLs receive the
	/// posted score and return the score list.
	/// </summary>
	[System.NonSerialized]public string secretKey = "YOUR_SECRET_KEY";
	[System.NonSerialized]public string PostScoreUrl = "http://www.scores.example/unityHighscore/postScore.php";
	[System.NonSerialized]public string GetHighscoreUrl = "http://www.scores.example/unityHighscore/getHighscore.php";
	string WindowTitel = "";
	/// <summary>
	/// Raw reply text of the last score fetch; cleared before each request.
	/// </summary>
	public string Score = "";
	public int maxNameLength = 10;
	/// <summary>
	/// Sent as the limit form field with each score request. The parsers read 20 parts of the
	/// reply, which is ten name and score pairs.
	/// </summary>
	public int getLimitScore = 15;
	
	/// <summary>
	/// intro is played once through PlayOneShot when the menu opens; music becomes the clip when
	/// PetlaGUIs enters isInGame.
	/// </summary>
	public AudioClip intro;
	public AudioClip music;
	public int soundd;
	public int musicc;
	
	/// <summary>
	/// Frame-to-frame real time kept in Update; pitchIn and pitchOut step by deltaRealtime.
	/// </summary>
	float prevTime;
	float timeNow;
	float deltaRealtime;
	public bool test;
	public int test2;
	public int test3;
	public string test4;
	public float pitchTest;
	public float pitchIncrease;
	public float timePassed;
	public int htest;
	
	FXs fxScr;
	
	public float myPitch;
	/// <summary>
	/// Only one ramp runs at a time: starting pitchIn clears pitchingOut and the reverse, so the
	/// other loop exits at its next check.
	/// </summary>
	bool pitchingIn;
	bool pitchingOut;
	
	public string player_name;
	public int player_score;
	public bool highScoresIsOnline;
	
	bool timeScalingIn;
	bool timeScalingOut;
	
	public float tempEnemySpeed;
	public float realEnemySpeed;
	public float actualSpeed;
	
	public int PlayerPrefsTest;
	
	public int startFromLevel;
	
	WWW www;
	
	/// <summary>
	/// Set by googleConnection and anarchyConnection from whether their request returned an error;
	/// getOnlineHighScores also updates anarchyConnected.
	/// </summary>
	public bool internetConnection;
	public bool anarchyConnected;
	/// <summary>
	/// Probe targets; only whether the request fails matters, the reply body is not read.
	/// </summary>
	string internetAdress = "http://google.com";
	string anarchyAdress = "http://scores.example";
	
	int hiScorPref;
	
	/// <summary>
	/// Marks both objects to survive scene loads, since loadGame loads scene 2 while the interface
	/// keeps running.
	/// </summary>
	void Awake(){
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(uiObj);
	}
	
	/// <summary>
	/// Must be called after the GameManager-tagged object exists and before gameplay screens are
	/// used: Update, the pause and game-over paths and the tap handler use gManager, and angelsShow
	/// and the pitch ramps use fxScr. Also hands the same GameManager to gameStateScr.
	/// </summary>
	public void getManager(){
		manager = GameObject.FindWithTag("GameManager");
		gManager = manager.GetComponent<GameManager>();
		gameStateScr.gManage = manager.GetComponent<GameManager>();
		fxScr = manager.GetComponent<FXs>();
	}
	
	/// <summary>
	/// Depth values passed as the last argument when sprites are created; tloDepth, mainMenuDepth
	/// and hudDepth keep the int default of 0.
	/// </summary>
	int tloDepth;
	int mainMenuDepth;
	int hudDepth;
	int optionsDepth = -5;
	int fadeInOutDepth = 10;
	
	
	/// <summary>
	/// Builds the interface in a fixed order: PlayerPrefs defaults, GlobalScale, then every widget
	/// builder, then PetlaGUIs. Builders must run after GlobalScale is known and before PetlaGUIs,
	/// because its first pass calls mainMenuIn, which touches the menu widgets.
	/// </summary>
	void Start () {	
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so these defaults make sound, music and
		// online scores start as on (1) on first launch.
		if(!PlayerPrefs.HasKey("soundOnOff")){
			PlayerPrefs.SetInt("soundOnOff", 1);
		}
		if(!PlayerPrefs.HasKey("musicOnOff")){
			PlayerPrefs.SetInt("musicOnOff", 1);
		}		
		if(!PlayerPrefs.HasKey("OnlineHighScores")){
			PlayerPrefs.SetInt("OnlineHighScores", 1);
		}
		// Long side divided by short side, so it is at least 1 in either orientation.
		float ekran;
		
	
		if (Screen.width > Screen.height){ 
			ekran  = (float)Screen.width / Screen.height;
		} else {
			ekran  = (float)Screen.height / Screen.width;
		}
		
		if(UI.isHD){
			ratio = 4;
		}else{
			ratio = 2;
		}

		
		// Both branches reduce to the short screen side: in landscape Screen.width / ekran equals
		// Screen.height. For 1280x720, ekran is about 1.78 and 1280 / 1.78 gives 720, which is
		// then divided by UI.instance's HD or SD maximum.
		if(Screen.width > Screen.height){
			
		if(UI.isHD){
			GlobalScale = (Screen.width / ekran)/UI.instance.maxWidthOrHeightForHD;
		}else{
			GlobalScale = (Screen.width / ekran)/UI.instance.maxWidthOrHeightForSD;
		}
		}else{
			if(UI.isHD){
				GlobalScale = (Screen.height / ekran)/UI.instance.maxWidthOrHeightForHD;
			}else{
				GlobalScale = (Screen.height / ekran)/UI.instance.maxWidthOrHeightForSD;
			}
		}
	
		// Rounds to one decimal: if the division gave 1.125, then 11.25 rounds to 11 and
		// GlobalScale becomes 1.1.
		GlobalScale = Mathf.Round(GlobalScale * 10) / 10;

		// Has to come before LoadHighScores, which calls gameStateScr.LoadData.
		gameStateScr = GetComponent<GameSateData>();
		Debug.Log("GlobalScale " + GlobalScale);
		// Both probes run in the background; internetConnection and anarchyConnected stay false
		// until each request completes.
		StartCoroutine(googleConnection());
		StartCoroutine(anarchyConnection());
		
		// blackFadeInOff runs first, so the fade overlay exists before anything can call FadeIn or
		// FadeOut.
		blackFadeInOff();
		mainMenu();
		HUD();
		Options();
		Pause();
		
		LoadHighScores();
		
		Images();	
		controlls();
		levels();
		GameOver();
		HighScoreRecord();
		yesOrNo();
		splashScreen();
		LoadingInfo();
		StartCoroutine(GetScoreFromDB());
		TapToContinued();
		GetScore();
		continuedOrNotContinued();
		helpScreen();
		fullVerInfo();
		Angels();
		Devils();

		// Opens the main menu through the dispatcher as soon as PetlaGUIs runs for the first time.
		guiType = gui.mainMenu;
		guiAction = true;
		StartCoroutine(PetlaGUIs());
		
		
				//flurry init
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", true, true);
	}
	
	/// <summary>
	/// Creates the two mirrored devil sprites (the left one flipped by a negative x scale) and
	/// parks them: a near-instant move of 100 px outward and 50 px down, alpha 0, hidden.
	/// </summary>
	void Devils(){
		devilsR2 = escapesSheet.addSprite("devil.png",0,0,-3);
		devilsR2.centerize();
		devilsR2.localScale =  new Vector3(1.38f * GlobalScale,1.38f * GlobalScale,1);
		devilsR2.positionFromBottomRight(0.33f,-0.2f);
		
		devilsR2.positionTo(0.001f,new Vector3(devilsR2.position.x + 100, devilsR2.position.y -50,devilsR2.position.z),Easing.Bounce.easeOut);
		devilsR2.alphaTo(0.01f,0,Easing.Linear.easeIn);
		
		devilsL2 = escapesSheet.addSprite("devil.png",0,0,-3);
		devilsL2.centerize();
		devilsL2.localScale =  new Vector3(-1.38f * GlobalScale,1.38f * GlobalScale,1);
		devilsL2.positionFromBottomLeft(0.43f,0.3f);
		
		devilsL2.positionTo(0.001f,new Vector3(devilsL2.position.x - 100, devilsL2.position.y -50,devilsL2.position.z),Easing.Bounce.easeOut);
		devilsL2.alphaTo(0.01f,0,Easing.Linear.easeIn);
		
		devilsR2.hidden = true;
		devilsL2.hidden = true;
	}
	
	/// <summary>
	/// Public trigger for the devil animation.
	/// </summary>
	public void devils(){
		StartCoroutine(devilsShow());
	}
	
	/// <summary>
	/// Plays the devil appearance. Each sprite moves 100 px inward and 50 px down over 1.5 s while
	/// fading in, the right one 0.2 s after the left; after the hold both move back by the same
	/// offsets and fade out. The exit mirrors the entry, so the sprites end at their parked
	/// position and the next call repeats the same path.
	/// </summary>
	public IEnumerator devilsShow(){
		devilsR2.hidden = false;
		devilsL2.hidden = false;
		isDevils = true;
		
		var ani4 = devilsL2.positionTo(1.5f,new Vector3(devilsL2.position.x + 100, devilsL2.position.y -50,devilsL2.position.z),Easing.Quintic.easeOut);
		ani4.autoreverse = false;
		var ani = devilsL2.alphaTo(0.3f,1,Easing.Linear.easeIn);
		ani.autoreverse = false;
		
		yield return new WaitForSeconds(0.2f);
		
		var ani2 = devilsR2.positionTo(1.5f,new Vector3(devilsR2.position.x - 100, devilsR2.position.y -50,devilsR2.position.z),Easing.Quintic.easeOut);
		ani2.autoreverse = false;
		var ani3 = devilsR2.alphaTo(0.3f,1,Easing.Linear.easeIn);
		ani3.autoreverse = false;
		
		// The right devil's 1.5 s entry move finishes here, so the exit reads its final position.
		yield return new WaitForSeconds(1.5f);
		
		ani2 = devilsR2.positionTo(0.8f,new Vector3(devilsR2.position.x + 100, devilsR2.position.y + 50,devilsR2.position.z),Easing.Quintic.easeIn);
		ani2.autoreverse = false;
		ani4 = devilsL2.positionTo(0.8f,new Vector3(devilsL2.position.x - 100, devilsL2.position.y + 50,devilsL2.position.z),Easing.Quintic.easeIn);
		ani4.autoreverse = false;
		
		// The 0.8 s exit move is still running when the 0.5 s fade starts, so the sprites fade out
		// while they leave.
		yield return new WaitForSeconds(0.5f);
		
		ani3 = devilsR2.alphaTo(0.5f,0,Easing.Linear.easeIn);
		ani3.autoreverse = false;
		ani = devilsL2.alphaTo(0.5f,0,Easing.Linear.easeIn);
		ani.autoreverse = false;
		
		// Hiding and clearing isDevils wait for the left devil's exit move to end, so they happen
		// after the sprites are already transparent.
		ani4.onComplete = delegate(){
			devilsR2.hidden = true;
			devilsL2.hidden = true;
			isDevils = false;
		};
		yield return null;
	}
	
	/// <summary>
	/// Creates four angel sprites (two per side, the left pair flipped) and parks them: the near
	/// pair 150 px outward, the far pair 400 px outward, all 50 px down, alpha 0, hidden.
	/// </summary>
	void Angels(){
		angelR2 = escapesSheet.addSprite("angel.png",0,0,-3);
		angelR2.centerize();
		angelR2.localScale =  new Vector3(1.15f * GlobalScale,1.15f * GlobalScale,1);
		angelR2.positionFromBottomRight(0.53f,-0.07f);
		
		
		angelR1 = escapesSheet.addSprite("angel.png",0,0,-3);
		angelR1.centerize();
		angelR1.localScale =  new Vector3(1f * GlobalScale,1f * GlobalScale,1);
		angelR1.positionFromBottomRight(0.3f,-0.06f);
		
		
		angelR1.positionTo(0.001f,new Vector3(angelR1.position.x + 150, angelR1.position.y -50,angelR1.position.z),Easing.Bounce.easeOut);
		angelR2.positionTo(0.001f,new Vector3(angelR2.position.x + 400, angelR2.position.y -50,angelR2.position.z),Easing.Bounce.easeOut);
		
		angelR2.alphaTo(0.01f,0,Easing.Linear.easeIn);
		angelR1.alphaTo(0.01f,0,Easing.Linear.easeIn);
		
		angelL2 = escapesSheet.addSprite("angel.png",0,0,-3);
		angelL2.centerize();
		angelL2.localScale =  new Vector3(-1.15f * GlobalScale,1.15f * GlobalScale,1);
		angelL2.positionFromBottomLeft(0.53f,0.32f);
		
		
		angelL1 = escapesSheet.addSprite("angel.png",0,0,-3);
		angelL1.centerize();
		angelL1.localScale =  new Vector3(-1f * GlobalScale,1f * GlobalScale,1);
		angelL1.positionFromBottomLeft(0.3f,0.25f);
		
		angelL1.positionTo(0.001f,new Vector3(angelL1.position.x - 150, angelL1.position.y -50,angelL1.position.z),Easing.Bounce.easeOut);
		angelL2.positionTo(0.001f,new Vector3(angelL2.position.x - 400, angelL2.position.y -50,angelL2.position.z),Easing.Bounce.easeOut);
		
		angelL1.alphaTo(0.01f,0,Easing.Linear.easeIn);
		angelL2.alphaTo(0.01f,0,Easing.Linear.easeIn);
		
		angelR2.hidden = true;
		angelR1.hidden = true;
		angelL1.hidden = true;
		angelL2.hidden = true;
	}
	
	public void angels(){
		StartCoroutine(angelsShow());
	}
	
	/// <summary>
	/// Plays a quick angel sweep: all four move inward by their parking offsets and fade in within
	/// 0.3 s, then leave along the mirrored path at slightly staggered times. The sprites and
	/// isAngels are reset when the left near angel's fade-out completes.
	/// </summary>
	public IEnumerator angelsShow(){
		// Uses fxScr, which is only set by getManager, so that must have run first.
		fxScr.angelParticleEffect();
		angelR2.hidden = false;
		angelR1.hidden = false;
		angelL1.hidden = false;
		angelL2.hidden = false;
		isAngels = true;
		
		
		var ani = angelR1.positionTo(0.2f,new Vector3(angelR1.position.x - 150, angelR1.position.y -50,angelR1.position.z),Easing.Quintic.easeOut);
		ani.autoreverse = false;
		
		var ani5 = angelR1.alphaTo(0.3f,1,Easing.Quintic.easeOut);
		ani5.autoreverse = false;
		
		var ani2 = angelR2.positionTo(0.3f,new Vector3(angelR2.position.x - 400, angelR2.position.y -50,angelR2.position.z),Easing.Quintic.easeOut);
		ani2.autoreverse = false;
		var ani6 = angelR2.alphaTo(0.3f,1,Easing.Quintic.easeOut);
		ani6.autoreverse = false;
		
		var ani3 = angelL1.positionTo(0.2f,new Vector3(angelL1.position.x + 150, angelL1.position.y -50,angelL1.position.z),Easing.Quintic.easeOut);
		ani3.autoreverse = false;
		var ani7 = angelL1.alphaTo(0.3f,1,Easing.Quintic.easeOut);
		ani7.autoreverse = false;
		
		var ani4 = angelL2.positionTo(0.3f,new Vector3(angelL2.position.x + 400, angelL2.position.y -50,angelL2.position.z),Easing.Quintic.easeOut);
		ani4.autoreverse = false;
		var ani8 = angelL2.alphaTo(0.3f,1,Easing.Quintic.easeOut);
		ani8.autoreverse = false;
		
		
		// The exit starts at 0.25 s, while the 0.3 s entry moves of the far pair are still
		// running.
		yield return new WaitForSeconds(0.25f);
		
		ani2 = angelR2.positionTo(0.5f,new Vector3(angelR2.position.x + 400, angelR2.position.y +50,angelR2.position.z),Easing.Quintic.easeIn);
		ani2.autoreverse = false;
		
		ani5 = angelR1.alphaTo(0.5f,0,Easing.Quintic.easeIn);
		ani5.autoreverse = false;
		
		ani4 = angelL2.positionTo(0.4f,new Vector3(angelL2.position.x - 400, angelL2.position.y +50,angelL2.position.z),Easing.Quintic.easeIn);
		ani4.autoreverse = false;
		
		ani6 = angelR2.alphaTo(0.4f,0,Easing.Quintic.easeIn);
		ani6.autoreverse = false;
	
		yield return new WaitForSeconds(0.1f);
		
		ani = angelR1.positionTo(0.5f,new Vector3(angelR1.position.x + 150, angelR1.position.y +50,angelR1.position.z),Easing.Quintic.easeIn);
		ani.autoreverse = false;
		
		ani7 = angelL1.alphaTo(0.5f,0,Easing.Quintic.easeIn);
		ani7.autoreverse = false;
		
		ani3 = angelL1.positionTo(0.3f,new Vector3(angelL1.position.x - 150, angelL1.position.y +50,angelL1.position.z),Easing.Quintic.easeIn);
		ani3.autoreverse = false;
		
		ani8 = angelL2.alphaTo(0.3f,0,Easing.Quintic.easeIn);
		ani8.autoreverse = false;
		
		// Final cleanup hangs on the 0.5 s fade of the left near angel, which is the last fade
		// started.
		ani7.onComplete = delegate(){
			angelR2.hidden = true;
			angelR1.hidden = true;
			angelL1.hidden = true;
			angelL2.hidden = true;
			isAngels = false;
		};
		yield return null;
	}
	
	/// <summary>
	/// Runs for the lifetime of the object and yields once per frame. When guiAction is set it
	/// starts the coroutine for guiType and clears the flag, so each request is handled once.
	/// options, highScores and onlineHighScores all start mainMenuOut, which opens the next screen
	/// by reading guiType when its own animation ends.
	/// </summary>
	public IEnumerator PetlaGUIs(){
		while(true){
			if(guiAction){
				switch(guiType){
					case gui.levelLoad:
						StartCoroutine(loadLevelScreenIn());
					break;
					case gui.mainMenu:
						StartCoroutine(mainMenuIn());
					break;
					case gui.options:
						StartCoroutine(mainMenuOut());
					break;
					// Entering the game switches the clip to the looping music and plays it only
					// if the musicOnOff pref is 1.
					case gui.isInGame:
					audio.clip = music;
					if(PlayerPrefs.GetInt("musicOnOff") == 1){
						audio.Play();
					}else{
						audio.Stop();
					}
					break;
					case gui.pause:
						StartCoroutine(blackFadeIn());
					break;
					case gui.gOver:
						StartCoroutine(gameOverIn());
					break;
					case gui.highScores:
						StartCoroutine(mainMenuOut());
					break;
					case gui.onlineHighScores:
						StartCoroutine(mainMenuOut());
					break;
					case gui.help:
						StartCoroutine(HelpScreenIn());
					break;
				}
				guiAction = false;
			}
			// Input.GetKey stays true while the key is held, so the dialog coroutine is started
			// again on each frame of the hold; it only sets hidden and disabled flags, so the
			// repeats leave the same state. Code 1 shows the exit-game title and the dark overlay.
			if(Input.GetKey("escape") && guiType == gui.mainMenu){
				StartCoroutine(yesOrNoIn(1));
				
				playButton.disabled = true;
				optionsButton.disabled = true;
				helpButton.disabled = true;
				highScores.disabled = true;
				getFullVersion.disabled = true;
			}
			yield return null;
		}
	}
	
	void adMobAds(int bannerType,bool hide,bool destroy){
		if(bannerType == 1){
				if(!hide && !hide){	
						AdmobAd.Instance().LoadBannerAd(AdmobAd.BANNER,AdmobAd.BANNER_HORIZONTAL_CENTER);
				}
			}
			
			if(bannerType == 2){
				if(!hide && !hide){	
					AdmobAd.Instance().LoadInterstitialAd(true);
				}
			}
			
			if(bannerType < 10){
					if(!hide){
						AdmobAd.Instance().HideBannerAd();
					}
				
				
			}
	}
	
	/// <summary>
	/// Public way to re-run the internet probe and update internetConnection.
	/// </summary>
	public void connectionCheckt(){
			StartCoroutine(googleConnection());
	}
	
	/// <summary>
	/// Creates the loading indicator at the bottom right and parks it animOffset px to the left;
	/// LoadingInfoAnim slides it back in and out.
	/// </summary>
	void LoadingInfo(){
		Loading = escapesSheet.addSprite("loading.png",0,0,-5);
		Loading.centerize();
		Loading.positionCenter();
		Loading.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		Loading.positionFromBottomRight(0.1f, 0.05f);
		Loading.positionTo(0.001f,new Vector3(Loading.position.x - animOffset, Loading.position.y,Loading.position.z),Easing.Linear.easeInOut);
		Loading.hidden = true;
	}
	
	/// <summary>
	/// Creates the two images shown while the game scene loads; they start at alpha 0 and hidden,
	/// and loadLevelScreenIn and loadLevelScreenOut fade them.
	/// </summary>
	void splashScreen(){
		splashImg = imagesSpritesSheet.addSprite("helpScreen.png",0,0,0);
		splashImg.centerize();
		splashImg.positionCenter();
		splashImg.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		howToplay = imagesSpritesSheet.addSprite("howToPlay.png",0,0,0);
		howToplay.centerize();
		howToplay.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		howToplay.positionFromTop(0.05f);
		
		howToplay.alphaTo(0.01f,0,Easing.Linear.easeIn);
		splashImg.alphaTo(0.01f,0,Easing.Linear.easeIn);
		splashImg.hidden = true;
		howToplay.hidden = true;
	}
	
	/// <summary>
	/// Builds the shared confirmation dialog. Three titles (exit game, exit to menu, start a new
	/// game) sit at the same spot under yesOrNoNull and exactly one is unhidden by whoever opens
	/// the dialog. The yes and no handlers decide what to do from guiType at the moment of the tap.
	/// </summary>
	void yesOrNo(){
		yesOrNoTlo = escapesSheet.addSprite("tlo.png",0,0,-7);
		if(UI.isHD){
			yesOrNoTlo.setSize(Screen.width + 10, 300);
		}else{
			yesOrNoTlo.setSize(Screen.width + 10, 150);
		}
		yesOrNoTlo.centerize();
		yesOrNoTlo.positionCenter();
		// Only the height is scaled by GlobalScale; the strip is already sized to the screen width
		// plus 10 px.
		yesOrNoTlo.localScale =  new Vector3(1,1 * GlobalScale,-7);
		
		// Full-screen dark layer, used only when the dialog is opened from the menu with the
		// escape key (code 1) and removed again by code 5.
		yesOrNoTlo2 = escapesSheet.addSprite("tloCzarne.png",0,0,-3);
		yesOrNoTlo2.setSize(Screen.width + 10, Screen.height + screenOffset);
		yesOrNoTlo2.centerize();
		yesOrNoTlo2.positionCenter();
		

		
		// Invisible container sized like the strip; the titles, dots and buttons are positioned as
		// fractions of it.
		yesOrNoNull = escapesSheet.addSprite("bialy.png",0,0,-7);
		yesOrNoNull.centerize();
		yesOrNoNull.setSize(Screen.width,(int)yesOrNoTlo.height);
		yesOrNoNull.positionCenter();
		yesOrNoNull.hidden = true;
		
		exitFromGame = escapesSheet.addSprite("exitGame.png",0,0,-7);
		exitFromGame.centerize();
		exitFromGame.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		exitFromGame.parentUIObject = yesOrNoNull;
		exitFromGame.positionFromTop(-0.3f);
		
		exitMM	= escapesSheet.addSprite("exitToMm.png",0,0,-5);
		exitMM.centerize();
		exitMM.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		exitMM.parentUIObject = yesOrNoNull;
		exitMM.positionFromTop(-0.33f);
		
		newEscape	= escapesSheet.addSprite("deleteAllSaves.png",0,0,-7);
		newEscape.centerize();
		newEscape.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		newEscape.parentUIObject = yesOrNoNull;
		newEscape.positionFromTop(-0.33f);
		
		hDoots = escapesSheet.addSprite("hDoots.png",0,0,-7);
		hDoots.centerize();
		hDoots.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		hDoots.parentUIObject = yesOrNoNull;
		hDoots.positionFromTop(0.3f);
		
		yes = UIButton.create(escapesSheet,"yes.png","yes.png",0,0,-8);
		yes.centerize();
		yes.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		yes.parentUIObject = yesOrNoNull;
		yes.positionFromTopLeft(0.35f,0.22f);
		yes.highlightedTouchOffsets = new UIEdgeOffsets(30);
		yes.onTouchDown += onTouchDownInsideButtons;
		
		// On the menu, ends the FlurryAndroid session and quits. From pause or game over, it
		// clears the record flags, calls Breed.Instance().RemoveAll(), loads scene 1, resets
		// Time.timeScale, drops the free version's banner and destroys both persistent objects. On
		// the new-game prompt it runs yesOrNoOut(7).
		yes.onTouchUpInside += delegate(UIButton sender) {
			if(guiType == gui.mainMenu){
				
					FlurryAndroid.onEndSession();
				
					Application.Quit();
				}
			if(guiType == gui.pause){
				gameover = true;
				newRecord = false;
				gameover = false;
				Breed.Instance().RemoveAll();
				Application.LoadLevel(1);
				// Time.timeScale is global and survives scene loads; pause leaves it at 0, so it
				// is put back to 1 here.
				Time.timeScale = 1;
				
				if(!isFullVersion){
					AdmobAd.Instance().DestroyBannerAd();
				}
					
					DestroyImmediate(gameObject);
					DestroyImmediate(uiObj);
			}
			
			if(guiType == gui.gOver){
				gameover = true;
				newRecord = false;
				gameover = false;
				Breed.Instance().RemoveAll();
				Application.LoadLevel(1);
				Time.timeScale = 1;
				
				if(!isFullVersion){
					AdmobAd.Instance().DestroyBannerAd();
				}
					
					DestroyImmediate(gameObject);
					DestroyImmediate(uiObj);
			}
			
			if(guiType == gui.newGameConfirm){
				StartCoroutine(yesOrNoOut(7));
			}
			
		};
		
		no = UIButton.create(escapesSheet,"no.png","no.png",0,0,-8);
		no.centerize();
		no.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		no.parentUIObject = yesOrNoNull;
		no.positionFromTopRight(0.35f,0.28f);
		no.highlightedTouchOffsets = new UIEdgeOffsets(30);
		no.onTouchDown += onTouchDownInsideButtons;
		// Closes the dialog and puts back the panel it covered: code 3 restores the game-over
		// panel, 4 the pause panel, 5 re-enables the main menu and fades the dark layer away, and
		// 6 restores the continue-or-new-game choice.
		no.onTouchUpInside += delegate(UIButton sender) {
			if(guiType == gui.gOver){
				StartCoroutine(yesOrNoOut(3));
			}
			
			if(guiType == gui.pause){
				StartCoroutine(yesOrNoOut(4));
			}
			
			if(guiType == gui.mainMenu){
				StartCoroutine(yesOrNoOut(5));
			}
			
			if(guiType == gui.newGameConfirm){
				StartCoroutine(yesOrNoOut(6));
			}
			
		};
		
		
		hDoots.hidden = true;
		exitMM.hidden = true;
		exitFromGame.hidden = true;
		newEscape.hidden = true;
		yesOrNoTlo.hidden = true;
		yes.hidden = true;
		no.hidden = true;
		
		yesOrNoTlo2.hidden = true;
		
		// The dark layer starts transparent, so yesOrNoIn(1) can fade it up to 0.8.
		yesOrNoTlo2.alphaTo(0.01f,0,Easing.Linear.easeIn);
		
		

	}
	
	/// <summary>
	/// Creates the new-high-score banner near the top and parks it animOffset px above;
	/// HighScoreRecordIn slides it down and HighScoreRecordOut back up.
	/// </summary>
	void HighScoreRecord(){
		newRecordTlo = escapesSheet.addSprite("tlo.png",0,0,5);
		newRecordTlo.centerize();
		if(UI.isHD){
			newRecordTlo.setSize(Screen.width + 10, 200);
		}else{
			newRecordTlo.setSize(Screen.width + 10, 100);
		}
		newRecordTlo.positionCenter();
		newRecordTlo.positionFromTop(0.2f);
		
		
		newHighScoreRecord = escapesSheet.addSprite("highscores2.png",0,0,5);
		newHighScoreRecord.centerize();
		newRecordTlo.localScale =  new Vector3(1,1 * GlobalScale,1);
		newHighScoreRecord.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		newHighScoreRecord.parentUIObject = newRecordTlo;
		newHighScoreRecord.positionCenter();
		
		
		// The target is computed from the child label's position, but the move is applied to the
		// strip that carries it.
		newRecordTlo.positionTo(0.01f,new Vector3(newHighScoreRecord.position.x , newHighScoreRecord.position.y + animOffset,newHighScoreRecord.position.z),Easing.Bounce.easeOut);
		newHighScoreRecord.hidden = true;
		newRecordTlo.hidden = true;
	}
	
	/// <summary>
	/// Reloads saved scores into gameStateScr.myData before reloadHighScoreTxt copies the top
	/// entry.
	/// </summary>
	public void LoadHighScores () {
		gameStateScr.LoadData();
		StartCoroutine(reloadHighScoreTxt());
	}

	/// <summary>
	/// Called from Update each frame. Score is zero-padded to six digits (4250 gives "004250"); a
	/// score of seven digits or more shows in full. Lives get a leading space. The scales are
	/// written again on every call.
	/// </summary>
	public void modifyScoresCash(){
		scores.text = gManager.score.ToString("000000");
		
		lives.text = " " + live;
		
		scores.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		lives.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
	}

	/// <summary>
	/// Creates the two level-up panels (the circle name under the roman number) at alpha 0 and
	/// hidden. The text size is 0.8 on HD and 1.2 otherwise; the number text is 0.3 larger.
	/// </summary>
	public void levels(){
		float LevelUpUmiejscowienieTextu;
		if(UI.isHD){
			LevelUpUmiejscowienieTextu = 0.8f;
		}else{
			LevelUpUmiejscowienieTextu = 1.2f;
		}
		LevelUpTlo2 = escapesSheet.addSprite("tlo.png",0,0,1);
		if(UI.isHD){
			LevelUpTlo2.setSize(1100, 300);
		}else{
			LevelUpTlo2.setSize(550, 150);
		}
		LevelUpTlo2.centerize();
		
		// Placeholder text; levelUp replaces both texts before showing the panels.
		string blackHole = 	"Avaricious\nand\nProdigal";
		actualLevel = new UIText(TextKit,"arcade","arcade.png");
		aLevel = actualLevel.addTextInstance(blackHole,0,0,LevelUpUmiejscowienieTextu,0,levelUpColor,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
		
		aLevel.parentUIObject = LevelUpTlo2;
		
		aLevel.positionCenter();
		
		LevelUpTlo = escapesSheet.addSprite("tlo.png",0,0,1);
		if(UI.isHD){
			LevelUpTlo.setSize(400, 140);
		}else{
			LevelUpTlo.setSize(200, 70);
		}
		LevelUpTlo.centerize();
		
		actualNumber = new UIText(TextKit,"arcade","arcade.png");
		aLevelNumber = actualNumber.addTextInstance("IIV",0,0,LevelUpUmiejscowienieTextu + 0.3f,0,levelUpColor,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
		
		aLevelNumber.parentUIObject = LevelUpTlo;
		
		aLevelNumber.positionCenter();
		
		LevelUpTlo.positionFromTop(0.1f);
		LevelUpTlo.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);

		LevelUpTlo2.positionFromTop(0.2f);
		LevelUpTlo2.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		

		LevelUpTlo2.alphaTo(0.01f,0,Easing.Linear.easeIn);
		aLevel.alphaTo(0.01f,0,Easing.Linear.easeIn);
		LevelUpTlo2.hidden = true;
		aLevel.hidden = true;
		
		LevelUpTlo.alphaTo(0.01f,0,Easing.Linear.easeIn);
		aLevelNumber.alphaTo(0.01f,0,Easing.Linear.easeIn);
		LevelUpTlo.hidden = true;
		aLevelNumber.hidden = true;
		

		
	}
	
	/// <summary>
	/// Maps levels 1 to 10 to a circle name; any other level gives an empty name. Saves the level
	/// in the actualLevel pref, which the play button reads later to decide between starting fresh
	/// and offering to continue, then starts the banner and logs the name as an analytics event.
	/// </summary>
	public void levelplus (int level) {
		
		string hellCircle = string.Empty;
		
		if(level == 1){
			hellCircle = "Limbo";
		}
		
		if(level == 2){
			hellCircle = "Lustful";
		}
				
		if(level == 3){
			hellCircle = "Gluttonous";
		}
		
		if(level == 4){
			hellCircle = "Avaricious & Prodigal";
		}
		
		if(level == 5){
			hellCircle = "Wrathful & Sullen";
		}
		
		if(level == 6){
			hellCircle = "Heretical";
		}
		
		if(level == 7){
			hellCircle = "Violent";
		}
		
		if(level == 8){
			hellCircle = "Fraudulent";
		}
		
		if(level == 9){
			hellCircle = "Treacherous";
		}
		
		if(level == 10){
			hellCircle = "HellCenter";
		}
		
		Debug.Log("levelplus " + level);
		PlayerPrefs.SetInt("actualLevel",level);
		StartCoroutine(levelUp(level,hellCircle));
		
		FlurryAndroid.logEvent(hellCircle);
	}

	// Update is called once per frame
	void Update () {
		// gManager stays null on the menu until getManager runs; the Unity null check skips the
		// HUD update until then.
		if(gManager){
			score = gManager.score;
			live = gManager.lives;
			modifyScoresCash();
		}
		// realtimeSinceStartup ignores Time.timeScale, so deltaRealtime keeps growing while the
		// game is paused or frozen and the pitch ramps still advance.
		timeNow = Time.realtimeSinceStartup;
		deltaRealtime = timeNow - prevTime;
		prevTime = timeNow;
	}
	/// <summary>
	/// Creates two invisible touch areas, each half the screen wide and 70 percent of its height,
	/// anchored at the bottom corners. They stay hidden until hudIn shows them.
	/// </summary>
	void controlls(){

		Left = UIButton.create(escapesSheet, "tloCzarne.png",  "tloCzarne.png", 0, 0);
		Left.setSize(Screen.width * 0.5f,Screen.height * 0.7f);
		Left.positionFromBottomLeft(0,0);
		Left.highlightedTouchOffsets = new UIEdgeOffsets(30);
		
		// Touch-down sets the flag and briefly disables the other side, so a single touch near the
		// middle cannot press both halves at once.
		Left.onTouchDown += delegate(UIButton sender) { 
			left = true;
			StartCoroutine(leftControll());
		};
		
		// Only a touch-up inside clears the flag, since no other release event is handled here.
		Left.onTouchUpInside += delegate(UIButton sender) {
			left = false;
		};
		
		// Alpha 0 keeps the area invisible even after hudIn unhides it.
		Left.alphaTo(0.01f,0,Easing.Linear.easeIn);
		Left.hidden = true;
		
		Right = UIButton.create(escapesSheet, "tloCzarne.png",  "tloCzarne.png", 0, 0);
		Right.setSize(Screen.width * 0.5f,Screen.height * 0.7f);
		Right.positionFromBottomRight(0,0);
		
		Right.highlightedTouchOffsets = new UIEdgeOffsets(30);
		Right.onTouchDown += delegate(UIButton sender) { 
			right = true;
			StartCoroutine(rightControll());
		};
		
		Right.onTouchUpInside += delegate(UIButton sender) {
			right = false;
		};
		
		Right.alphaTo(0.01f,0,Easing.Linear.easeIn);
		Right.hidden = true;
	}
	
	/// <summary>
	/// Creates the black overlay used by FadeIn, FadeOut and blackFadeIn, 200 px larger than the
	/// screen in each direction and drawn at fadeInOutDepth.
	/// </summary>
	void blackFadeInOff(){
		blackTlo = escapesSheet.addSprite("tloCzarne.png",0,0,fadeInOutDepth);
		blackTlo.centerize();
		blackTlo.setSize(Screen.width + screenOffset, Screen.height + screenOffset);
		blackTlo.positionCenter();
		blackTlo.hidden = true;
	}


	
	/// <summary>
	/// Creates the full-screen menu picture at alpha 0 and hidden; mmTloAnim fades it in for the
	/// menu and out, then destroys it, when a game starts.
	/// </summary>
	void Images(){
		mmTlo =  imagesSpritesSheet.addSprite("tloMm.png",0,0,fadeInOutDepth + 20);
		mmTlo.centerize();
		mmTlo.setSize(Screen.width + 8, Screen.height + 8);
		mmTlo.positionCenter();
		mmTlo.alphaTo(0.01f,0,Easing.Linear.easeOut);
		mmTlo.hidden = true;
	
	}
	
	/// <summary>
	/// Builds the full-version panel: title, text, a buy button that opens getFullVerUrl, and an OK
	/// button that runs fullInfoOut. The panel and its container are parked 650 px (animOffset +
	/// 150) above, and both buttons stay disabled until fullInfoIn finishes sliding.
	/// </summary>
	void fullVerInfo(){
		fullVersionInfoTlo = escapesSheet.addSprite("tlo.png",0,0,optionsDepth);
		if(UI.isHD){
			fullVersionInfoTlo.setSize(Screen.width + 10, 600);
		}else{
			fullVersionInfoTlo.setSize(Screen.width + 10, 300);
		}
		fullVersionInfoTlo.centerize();
		
		fullVersionInfoTlo.localScale =  new Vector3(1,1 * GlobalScale,1);
		
		fullVersionInfoNull = escapesSheet.addSprite("bialy.png",0,0,optionsDepth);
		fullVersionInfoNull.centerize();
		fullVersionInfoNull.setSize((int)fullVersionInfoTlo.width,(int)fullVersionInfoTlo.height);
		fullVersionInfoNull.hidden = true;
		
		fullVersionInfoLabel = escapesSheet.addSprite("fullVerInfo.png",0,0,optionsDepth);
		fullVersionInfoLabel.centerize();
		fullVersionInfoLabel.parentUIObject = fullVersionInfoNull;
		fullVersionInfoLabel.positionFromTop(-0.22f);	

		fullVersionInfoLabel.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		
		float fullVerInfoAlignment;
		if(UI.isHD){
			fullVerInfoAlignment =  0.455f;
		}else{
			fullVerInfoAlignment =  0.91f;
		}


		fullVerInfoTxt = new UIText(TextKit,"arcade","arcade.png");
		// Text size 0.455 on HD and 0.91 otherwise, which halves the size on the larger sprite
		// set.
		fullVer = fullVerInfoTxt.addTextInstance(fullVersionInfoText,0,0,fullVerInfoAlignment,optionsDepth-1,fullVerInfoColor,UITextAlignMode.Center,UITextVerticalAlignMode.Top);
		fullVer.parentUIObject = fullVersionInfoNull;
		fullVer.positionFromTop(0.2f);
		
		fullVersionInfoBuy = UIButton.create(escapesSheet,"getTheFullVersion.png","getTheFullVersion.png",0,0,optionsDepth);
		fullVersionInfoBuy.centerize();
		fullVersionInfoBuy.parentUIObject = fullVersionInfoNull;
		fullVersionInfoBuy.positionFromBottom(-0.205f);
		fullVersionInfoBuy.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		fullVersionInfoBuy.highlightedTouchOffsets = new UIEdgeOffsets(30);
		fullVersionInfoBuy.onTouchUpInside += delegate(UIButton sender) {
			Application.OpenURL(getFullVerUrl);
		};
		
		fullVersionInfoBack = UIButton.create(escapesSheet,"ok2.png","ok2.png",0,0,optionsDepth);
		fullVersionInfoBack.centerize();
		fullVersionInfoBack.parentUIObject = fullVersionInfoNull;
		fullVersionInfoBack.positionFromBottom(-0.48f);
		fullVersionInfoBack.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		fullVersionInfoBack.highlightedTouchOffsets = new UIEdgeOffsets(30);
		fullVersionInfoBack.onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine(fullInfoOut());
		};
		
		
		fullVersionInfoTlo.localScale =  new Vector3(1,1 * GlobalScale,1);

		fullVersionInfoTlo.positionFromTop(0.37f);
		fullVersionInfoNull.positionFromTop(0.37f);
		fullVersionInfoLabel.hidden = true;
		fullVersionInfoTlo.hidden = true;
		fullVersionInfoBack.hidden = true;
		fullVer.hidden = true;
		fullVersionInfoBuy.hidden = true;
		fullVersionInfoBuy.disabled = true;
		fullVersionInfoBack.disabled = true;
		
		// The container and the strip are moved separately because the strip is not parented to
		// the container; fullInfoIn and fullInfoOut move both by the same amount.
		fullVersionInfoNull.positionTo(0.01f,new Vector3(fullVersionInfoNull.position.x , fullVersionInfoNull.position.y + (animOffset + 150) ,fullVersionInfoNull.position.z),Easing.Bounce.easeOut);
		fullVersionInfoTlo.positionTo(0.01f,new Vector3(fullVersionInfoTlo.position.x , fullVersionInfoTlo.position.y + (animOffset + 150) ,fullVersionInfoTlo.position.z),Easing.Bounce.easeOut);
		
	}

	/// <summary>
	/// Builds the title, subtitle and the column of menu buttons parented to buttonsNull, whose
	/// size (384x500 on HD, 192x250 otherwise) makes the fractional positions work. The buttons
	/// start hidden, transparent and disabled; mainMenuIn shows them and enables them once its
	/// fades end.
	/// </summary>
	void mainMenu(){

		buttonsNull = escapesSheet.addSprite("bialy.png",0,0,mainMenuDepth);			
		buttonsNull.hidden = true;
		if(UI.isHD){
			buttonsNull.setSize(384,500);
		}else{
			buttonsNull.setSize(192,250);
		}
		buttonsNull.centerize();
		
		escapeLogo = escapesSheet.addSprite("escapeLogo.png",0,0,mainMenuDepth);
		escapeLogo.centerize();
		escapeLogo.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		escapeLogo.positionFromTop(0.05f);
		
		anAdrenaline = escapesSheet.addSprite("anAdrenalineHorror.png",0,0,mainMenuDepth);
		anAdrenaline.centerize();
		anAdrenaline.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		anAdrenaline.positionFromTop(0.2f);
		
		playButton = UIButton.create(escapesSheet,"play.png","play.png",0,0,mainMenuDepth);
		playButton.centerize();
		playButton.parentUIObject = buttonsNull;
		playButton.positionFromTop(0);

		
		playButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		playButton.onTouchDown += onTouchDownInsideButtons;
		
		playButton.alphaTo(0.01f,0,Easing.Linear.easeIn);
		// Chooses by the saved level: an unset pref (0) or level 1 starts loading at once and
		// fades the audio pitch to 0, while level 3, for example, opens the continue-or-new-game
		// choice instead. In both cases the menu buttons are disabled so a second tap cannot start
		// another path.
		playButton.onTouchUpInside += delegate(UIButton sender) {
			
			if(PlayerPrefs.GetInt("actualLevel") < 2 && PlayerPrefs.GetInt("actualLevel") < 11){
				StartCoroutine(loadGame());
				StartCoroutine(pitchOut(0.7f,false));
			}else{
				StartCoroutine(continuedOrNotIn(0.5f,1));
			}
			
			if(!isFullVersion){
				getFullVersion.hidden = true;
			}
				playButton.disabled = true;
				optionsButton.disabled = true;
				helpButton.disabled = true;
				highScores.disabled = true;
		};
		
		
		optionsButton = UIButton.create(escapesSheet,"options.png","options.png",0,0,mainMenuDepth);
		optionsButton.centerize();
		optionsButton.parentUIObject = buttonsNull;
		optionsButton.positionFromTop(0.5f);
		optionsButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		optionsButton.onTouchDown += onTouchDownInsideButtons;
		
		optionsButton.alphaTo(0.01f,0,Easing.Linear.easeIn);
		// Handled by PetlaGUIs: mainMenuOut runs first, then opens optionsIn because guiType is
		// options.
		optionsButton.onTouchUpInside += delegate(UIButton sender) {
			guiType = gui.options;
			guiAction = true;
		};
		
		highScores = UIButton.create(escapesSheet,"highscores.png","highscores.png",0,0,mainMenuDepth);
		highScores.centerize();
		highScores.parentUIObject = buttonsNull;
		highScores.highlightedTouchOffsets = new UIEdgeOffsets(30);
		highScores.onTouchDown += onTouchDownInsideButtons;
		highScores.positionFromTop(0.8f);
		// Uses the onlineHighScores state, which makes mainMenuOut open onlineHighScoresIn.
		highScores.onTouchUpInside += delegate(UIButton sender) {
			guiType = gui.onlineHighScores;
			guiAction = true;
		};
		
		highScores.alphaTo(0.01f,0,Easing.Linear.easeIn);
		
		// Small online/offline indicator. It is disabled, so the player cannot toggle it;
		// mainMenuIn sets its selected state from the OnlineHighScores pref.
		OnlineSmall = UIToggleButton.create(escapesSheet,"offlineSmall.png","onlineSmall.png","offlineSmall.png",0,0,mainMenuDepth);
		OnlineSmall.centerize();
		OnlineSmall.parentUIObject = buttonsNull;
		
		OnlineSmall.positionFromTopRight(0.95f,-0.6f);
		
		OnlineSmall.disabled = true;
		
		OnlineSmall.onToggle += delegate(UIToggleButton sender, bool newValue){
			online_offline = !newValue;
		};
		
		if(online_offline){
				OnlineSmall.selected = false;
			}else{
				OnlineSmall.selected = true;
			}
			OnlineSmall.alphaTo(0.01f,0,Easing.Linear.easeIn);
		
		helpButton = UIButton.create(escapesSheet,"help.png","help.png",0,0,mainMenuDepth);
		helpButton.centerize();
		helpButton.parentUIObject = buttonsNull;
		helpButton.positionFromTop(1.1f);
		helpButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		helpButton.onTouchDown += onTouchDownInsideButtons;
		helpButton.onTouchUpInside += delegate(UIButton sender) {
			guiType = gui.help;
			guiAction = true;
		};
		
		helpButton.alphaTo(0.01f,0,Easing.Linear.easeIn);
		
		getFullVersion = UIButton.create(escapesSheet,"getFullVersion.png","getFullVersion.png",0,0,mainMenuDepth);
		getFullVersion.centerize();
		getFullVersion.parentUIObject = buttonsNull;
		
		getFullVersion.positionFromTopLeft(-0.7f,-0.75f);
		
		getFullVersion.highlightedTouchOffsets = new UIEdgeOffsets(30);
		getFullVersion.onTouchDown += onTouchDownInsideButtons;
		// Opens the full-version panel; fullInfoIn also slides the menu away because guiType is
		// still mainMenu.
		getFullVersion.onTouchUpInside += delegate(UIButton sender) {
			
			StartCoroutine(fullInfoIn());
		};
		getFullVersion.hidden = true;
		getFullVersion.disabled = true;
		
		// Starts transparent so mainMenuIn can fade it in with the other buttons.
		getFullVersion.alphaTo(0.001f,0,Easing.Linear.easeOut);
		
		buttonsNull.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		buttonsNull.positionFromTop(0.5f);
		OnlineSmall.hidden = true;
		playButton.hidden = true;
		optionsButton.hidden = true;
		helpButton.hidden = true;
		highScores.hidden = true;
		escapeLogo.hidden = true;
		anAdrenaline.hidden = true;
		
		// Disabled until mainMenuIn's last fade completes.
		playButton.disabled = true;
		optionsButton.disabled = true;
		helpButton.disabled = true;
		highScores.disabled = true;
		
		
		anAdrenaline.alphaTo(0.01f,0,Easing.Linear.easeIn);
		
		// The logo is parked animOffset px above its place; mainMenuIn drops it down and
		// mainMenuOut and loadGame lift it back.
		escapeLogo.positionTo(0.001f,new Vector3(escapeLogo.position.x , escapeLogo.position.y + animOffset ,escapeLogo.position.z),Easing.Bounce.easeOut);
		
		if(!isFullVersion){
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BANNER,AdmobAd.BANNER_HORIZONTAL_CENTER);
		}
	}
	/// <summary>
	/// Builds the continue-or-new-game prompt over a dark full-screen layer. Continue resumes from
	/// the saved level; New Game opens the yes/no dialog in code 3. The widgets start transparent,
	/// hidden and disabled, and continuedOrNotIn enables the buttons only after its fade ends.
	/// </summary>
	void continuedOrNotContinued(){
		
		choiceTlo2 = escapesSheet.addSprite("tloCzarne.png",0,0,optionsDepth);
		choiceTlo2.centerize();
		choiceTlo2.setSize(Screen.width + screenOffset, Screen.height + screenOffset);
		choiceTlo2.positionCenter();
		
		
		continuedTlo = escapesSheet.addSprite("tlo.png",0,0,optionsDepth);
		continuedTlo.centerize();
		if(UI.isHD){
			continuedTlo.setSize(Screen.width + 10, 500);
		}else{
			continuedTlo.setSize(Screen.width + 10, 250);
		}
		
		continuedTlo.positionCenter();
	
	
		continuedNull = escapesSheet.addSprite("bialy.png",0,0,optionsDepth);
		continuedNull.hidden = true;
		continuedNull.positionCenter();
		
		// Sized after the strip, so the container matches the strip's unscaled height.
		continuedNull.setSize(Screen.width,(int)continuedTlo.height);
	
		continuedTlo.localScale =  new Vector3(1,1 * GlobalScale,1);
		
			choiceTime = escapesSheet.addSprite("choiceTime.png",0,0,optionsDepth);
			choiceTime.centerize();
			choiceTime.parentUIObject = continuedNull;

			choiceTime.positionFromTop(-0.18f);
			
		
		continueButton = UIButton.create(escapesSheet,"continuedLastEscape.png","continuedLastEscape.png",0,0,optionsDepth);
		continueButton.centerize();
		continueButton.parentUIObject = continuedNull;

		continueButton.positionFromTop(0.13f);
		continueButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		continueButton.onTouchDown += onTouchDownInsideButtons;
		// Copies the saved level into startFromLevel, then fades the prompt away;
		// continuedOrNotOut starts loadGame when its fade ends.
		continueButton.onTouchUpInside += delegate(UIButton sender) { 
			FlurryAndroid.logEvent("Continued Game");
			startFromLevel = PlayerPrefs.GetInt("actualLevel");
			StartCoroutine(continuedOrNotOut(0.5f, 0));
			StartCoroutine(pitchOut(0.7f,false));
			
			playButton.disabled = true;
			optionsButton.disabled = true;
			helpButton.disabled = true;
			highScores.disabled = true;
		};
		
		choiceDoots = escapesSheet.addSprite("dots.png",0,0,optionsDepth);
		choiceDoots.centerize();
		choiceDoots.parentUIObject = continuedNull;
		choiceDoots.positionFromTop(0.5f);
		
		newGameButton = UIButton.create(escapesSheet,"newGame.png","newGame.png",0,0,optionsDepth);
		newGameButton.centerize();
		newGameButton.parentUIObject = continuedNull;

		newGameButton.positionFromBottom(0.13f);
		newGameButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		newGameButton.onTouchDown += onTouchDownInsideButtons;
		// Asks for confirmation before the saved level is dropped; the yes answer runs
		// yesOrNoOut(7), which resets the level to 1.
		newGameButton.onTouchUpInside += delegate(UIButton sender) { 
			StartCoroutine(yesOrNoIn(3));
			StartCoroutine(pitchOut(0.7f,false));
			playButton.disabled = true;
			optionsButton.disabled = true;
			helpButton.disabled = true;
			highScores.disabled = true;
			FlurryAndroid.logEvent("NewGame");
		};
		continuedNull.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		continuedTlo.alphaTo(0.01f,0,Easing.Linear.easeOut);
		continueButton.alphaTo(0.01f,0,Easing.Linear.easeOut);
		newGameButton.alphaTo(0.01f,0,Easing.Linear.easeOut);
		choiceTime.alphaTo(0.01f,0,Easing.Linear.easeOut);
		continueButton.alphaTo(0.01f,0,Easing.Linear.easeOut);
		choiceDoots.alphaTo(0.01f,0,Easing.Linear.easeOut);
		newGameButton.alphaTo(0.01f,0,Easing.Linear.easeOut);
		choiceTlo2.alphaTo(0.01f,0,Easing.Linear.easeOut);
		choiceTime.hidden = true;
		continueButton.hidden = true;
		choiceDoots.hidden = true;
		newGameButton.hidden = true;
		choiceTlo2.hidden = true;
		continuedTlo.hidden = true;
		continueButton.hidden = true;
		newGameButton.hidden = true;
		continueButton.disabled = true;
		newGameButton.disabled = true;
		
		
	}

	/// <summary>
	/// Builds the in-game HUD: pause button at the top right, score and lives text on the hudNull
	/// container at the top left. Everything starts hidden; hudIn reveals it after the level loads.
	/// </summary>
	void HUD(){
		
		hudNull = escapesSheet.addSprite("bialy.png",0,0,5);
		hudNull.centerize();
		if(UI.isHD){
			hudNull.setSize(400,200);
		}else{
			hudNull.setSize(200,100);
		}
		hudNull.positionFromTopLeft(0,0);
		hudNull.hidden = true;
		
		pause = UIButton.create(escapesSheet,"pauseButton.png","pauseButton.png",0,0);
		pause.centerize();
		pause.pixelsFromTopRight(5,10);
		pause.highlightedTouchOffsets = new UIEdgeOffsets(30);
		pause.onTouchDown += onTouchDownInsideButtons;
		// One button both pauses and resumes, choosing by isPaused. Passing true lets the pitch
		// ramp drag gManager.pitch along with the audio, so the game slows to a stop when pausing
		// and speeds back up when resuming.
		pause.onTouchUpInside += delegate(UIButton sender) {
				
					if(!isPaused){
						StartCoroutine(pitchOut(0.5f,true));
						StartCoroutine(pauseIn());
					}else{
						StartCoroutine(pitchIn(0.5f,true));
						StartCoroutine(pauseOut());
					}
		};
		pause.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		hudScores = escapesSheet.addSprite("hudScores.png",0,0,5);
		hudScores.centerize();
		hudScores.parentUIObject = hudNull;
		hudScores.positionFromTopLeft(0,0.01f);

		scoresTxt = new UIText(TextKit,"arcade","arcade.png");
		if(UI.isHD){
			// Same six-digit padding as modifyScoresCash, so the first frame already shows
			// "000000".
			scores = scoresTxt.addTextInstance(string.Format ("{0:000000}",score),0,0,1.1f,-5,Color.white,UITextAlignMode.Left,UITextVerticalAlignMode.Top);
		}else{
			scores = scoresTxt.addTextInstance(string.Format ("{0:000000}",score),0,0,1.4f,-5,Color.white,UITextAlignMode.Left,UITextVerticalAlignMode.Top);
		}
		scores.parentUIObject = hudNull;
		if(UI.isHD){
			scores.positionFromTopLeft(0.27f,0.4f);
		}else{
		scores.positionFromTopLeft(0.27f,0.4f);
		}
		
		hudLives = escapesSheet.addSprite("hudLives.png",0,0,5);
		hudLives.centerize();
		hudLives.parentUIObject = hudNull;
		hudLives.positionFromTopLeft(0.75f,0.09f);
		
		Lives = new UIText(TextKit,"arcade","arcade.png");
		if(UI.isHD){
			lives = Lives.addTextInstance(" " + live,0,0,1.1f,-5,fontColor,UITextAlignMode.Left,UITextVerticalAlignMode.Top);
		}else{
			lives = Lives.addTextInstance(" " + live,0,0,1.4f,-5,fontColor,UITextAlignMode.Left,UITextVerticalAlignMode.Top);
		}
		lives.parentUIObject = hudNull;
		if(UI.isHD){
			lives.positionFromTopLeft(0.88f,0.21f);
		}else{
		lives.positionFromTopLeft(0.88f,0.22f);
		}
		
			hudNull.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);

			pause.hidden = true;
			scores.hidden = true;
			lives.hidden = true;
			hudScores.hidden = true;
			hudLives.hidden = true;
	}

	/// <summary>
	/// Builds the pause panel and parks it animOffset px above. Resume reverses the pause; Main
	/// Menu swaps the panel for the yes/no dialog while guiType stays pause, so yes leaves the game
	/// and no (code 4) brings the pause panel back.
	/// </summary>
	void Pause () {
		
		pauseTlo = escapesSheet.addSprite("tlo.png",0,0,10);
		pauseTlo.centerize();
		if(UI.isHD){
			pauseTlo.setSize(Screen.width + 10, 450);
		}else{
			pauseTlo.setSize(Screen.width + 10, 225);
		}
		pauseTlo.positionCenter();
		
		
		pauseNull = escapesSheet.addSprite("bialy.png",0,0,10);
		pauseNull.centerize();
		
		
		pauseNull.setSize(Screen.width + 10,(int)pauseTlo.height);
		pauseNull.positionCenter();
		pauseNull.hidden = true;
		
		
		pauseLabel = escapesSheet.addSprite("pause.png",0,0,10);
		pauseLabel.centerize();
		pauseLabel.parentUIObject = pauseNull;
		pauseLabel.positionFromTop(-0.22f);
		
		pauseResume = UIButton.create(escapesSheet,"pauseResume.png","pauseResume.png",0,0);
		pauseResume.centerize();
		pauseResume.parentUIObject = pauseNull;
		pauseResume.onTouchUpInside += delegate(UIButton sender) { 
			StartCoroutine(pauseOut());
			StartCoroutine(pitchIn(0.5f,true));
		};
		pauseResume.positionFromTop(0.23f);
		
		pauseDots = escapesSheet.addSprite("dots.png",0,0,10);
		pauseDots.centerize();
		pauseDots.parentUIObject = pauseNull;
		pauseDots.positionFromTop(0.5f);
		
		
		pauseMainMenu = UIButton.create(escapesSheet,"pauseMainMenu.png","pauseMainMenu.png",0,0);
		pauseMainMenu.centerize();
		pauseMainMenu.parentUIObject = pauseNull;
		// Opens the dialog by setting flags directly instead of through yesOrNoIn, so no dark
		// layer is used and the exit-to-menu title is the one shown.
		pauseMainMenu.onTouchUpInside += delegate(UIButton sender) {
					pause.disabled = true;
			 
			 	yesOrNoTlo.hidden = false;
				hDoots.hidden = false;
				yes.hidden = false;
				no.hidden = false;
				exitMM.hidden = false;
				
				pauseResume.disabled = true;
				pauseMainMenu.disabled = true;
				pauseDots.hidden = true;
				pauseTlo.hidden = true;
				pauseResume.hidden = true;
				pauseMainMenu.hidden = true;
				pauseLabel.hidden = true;
				
		};
		pauseMainMenu.positionFromTop(0.65f);
		
		pauseNull.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		pauseTlo.localScale =  new Vector3(1,1 * GlobalScale,1);

		
		pauseDots.hidden = true;
	
		pauseTlo.hidden = true;
		pauseResume.hidden = true;
		pauseMainMenu.hidden = true;
		pauseLabel.hidden = true;
		
		pauseTlo.positionTo(0.01f,new Vector3(pauseTlo.position.x , pauseTlo.position.y + animOffset ,pauseTlo.position.z),Easing.Bounce.easeIn);
		pauseNull.positionTo(0.01f,new Vector3(pauseNull.position.x , pauseNull.position.y + animOffset ,pauseNull.position.z),Easing.Bounce.easeIn);
	}
	
	/// <summary>
	/// Builds the game-over panel and parks it animOffset px above. Restart resumes play; Main Menu
	/// opens the yes/no dialog with guiType gOver, so no (code 3) restores this panel. Both buttons
	/// stay disabled until the high-score check in gameOverIn or isNewRecord enables them.
	/// </summary>
	void GameOver () {
		overTlo = escapesSheet.addSprite("tlo.png",0,0,0);
		overTlo.centerize();
		if(UI.isHD){
			overTlo.setSize(Screen.width + 10, 450);
		}else{
			overTlo.setSize(Screen.width + 10, 225);
		}
		overTlo.positionCenter();
		
		
		overNull = escapesSheet.addSprite("bialy.png",0,0,0);
		overNull.centerize();
		
		
		overNull.setSize(Screen.width + 10,(int)overTlo.height);
		overNull.positionCenter();
		overNull.hidden = true;
		
		
		gameOver = escapesSheet.addSprite("gameOver.png",0,0,0);
		gameOver.centerize();
		gameOver.parentUIObject = overNull;
		gameOver.positionFromTop(-0.22f);

		
		overRestart = UIButton.create(escapesSheet,"continued.png","continued.png",0,0,0);
		overRestart.centerize();
		overRestart.parentUIObject = overNull;
		// Restarts music if the pref allows, slides the panel away and clears isPaused;
		// gManager.Restart runs one second later through restartTimeOffset.
		overRestart.onTouchUpInside += delegate(UIButton sender) {
			
			if(PlayerPrefs.GetInt("musicOnOff") == 1){
			audio.Play();
			}
			
			StartCoroutine(gameOverOut());
			isPaused = false;
			StartCoroutine(restartTimeOffset());
		};
		overRestart.positionFromTop(0.23f);
		
		overDots = escapesSheet.addSprite("dots.png",0,0,0);
		overDots.centerize();
		overDots.parentUIObject = overNull;
		overDots.positionFromTop(0.5f);
		
		
		overMainMenu = UIButton.create(escapesSheet,"pauseMainMenu.png","pauseMainMenu.png",0,0,0);
		overMainMenu.centerize();
		overMainMenu.parentUIObject = overNull;
		overMainMenu.onTouchUpInside += delegate(UIButton sender) {
				
				exitMM.hidden = false;
				hDoots.hidden = false;
				yesOrNoTlo.hidden = false;
				yes.hidden = false;
				no.hidden = false;
				overRestart.disabled = true;
				overMainMenu.disabled = true;
				overDots.hidden = true;
				overTlo.hidden = true;
				gameOver.hidden = true;
				overRestart.hidden = true;
				overMainMenu.hidden = true;
		};
		overMainMenu.positionFromTop(0.65f);
		
		overTlo.localScale =  new Vector3(1,1 * GlobalScale,1);
		overNull.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		overDots.hidden = true;
	
		overTlo.hidden = true;
		gameOver.hidden = true;
		overRestart.hidden = true;
		overMainMenu.hidden = true;
		
		overRestart.disabled = true;
		overMainMenu.disabled = true;
		
		overTlo.positionTo(0.01f,new Vector3(overTlo.position.x , overTlo.position.y + animOffset ,overTlo.position.z),Easing.Linear.easeIn);
		overNull.positionTo(0.01f,new Vector3(overNull.position.x , overNull.position.y + animOffset ,overNull.position.z),Easing.Linear.easeIn);
	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time; gameOverOut has set Time.timeScale to 1 before this
	/// coroutine starts.
	/// </summary>
	IEnumerator restartTimeOffset(){
		yield return new WaitForSeconds(1);
		gManager.Restart();
		yield return null;
	}
	
	/// <summary>
	/// Public entry for the game manager: the dispatcher runs gameOverIn on the next frame.
	/// </summary>
	public void gOver(){
		guiType = gui.gOver;
		guiAction = true;
	}
	/// <summary>
	/// Builds the options panel with three toggles (sound, music, online scores) and a save button.
	/// For these toggles, selected means off: optionsIn selects a toggle when its pref is 0, and
	/// optionsOut stores 0 for a selected toggle. The panel is parked animOffset px above.
	/// </summary>
	void Options(){

		
		optionsTlo = escapesSheet.addSprite("tlo.png",0,0,optionsDepth);
		if(UI.isHD){
			optionsTlo.setSize(Screen.width + 10, 650);
		}else{
			optionsTlo.setSize(Screen.width + 10, 325);
		}
		optionsTlo.centerize();
		
		optionsTlo.localScale =  new Vector3(1,1 * GlobalScale,1);
		
		optionsNull = escapesSheet.addSprite("bialy.png",0,0,optionsDepth);
		optionsNull.centerize();
		optionsNull.setSize((int)optionsTlo.width,(int)optionsTlo.height);
		optionsNull.hidden = true;
		
		optionsLabel = escapesSheet.addSprite("options2.png",0,0,optionsDepth);
		optionsLabel.centerize();
		optionsLabel.parentUIObject = optionsNull;
		optionsLabel.positionFromTopLeft(-0.15f,0.07f);
		optionsLabel.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		soundLabel = escapesSheet.addSprite("sound.png",0,0,optionsDepth);
		soundLabel.centerize();
		soundLabel.parentUIObject = optionsNull;
		soundLabel.positionFromTopLeft(0.25f,0.03f);
		soundLabel.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		soundOnOff = UIToggleButton.create(escapesSheet,"on.png","off.png","on.png",0,0,optionsDepth);
		soundOnOff.parentUIObject = optionsNull;
		soundOnOff.positionFromTopLeft(0.25f,0.71f);
		soundOnOff.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		soundOnOff.highlightedTouchOffsets = new UIEdgeOffsets(30);
	
		soundOnOff.onToggle += delegate(UIToggleButton sender, bool newValue){
			soundDisabled = !newValue;
		};
		
		// optionsIn sets these selections again from PlayerPrefs each time the panel opens.
		if(soundDisabled) {
			soundOnOff.selected = false;
		} else {
			soundOnOff.selected = true;
		}
		
		
		musicLabel = escapesSheet.addSprite("music.png",0,0,optionsDepth);
		musicLabel.centerize();
		musicLabel.parentUIObject = optionsNull;
		musicLabel.positionFromTopLeft(0.46f,0.03f);
		musicLabel.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
	
		musicOnOff = UIToggleButton.create(escapesSheet,"on.png","off.png","on.png",0,0,optionsDepth);
		musicOnOff.parentUIObject = optionsNull;
		musicOnOff.positionFromTopLeft(0.46f,0.71f);
		musicOnOff.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		musicOnOff.highlightedTouchOffsets = new UIEdgeOffsets(30);
		
		musicOnOff.onToggle += delegate(UIToggleButton sender, bool newValue){
			musicDisabled = !newValue;
		};
		if(musicDisabled){
			musicOnOff.selected = false;
		}else{
			musicOnOff.selected = true;
		}
		
		highScoresLabel = escapesSheet.addSprite("onlineOnOff.png",0,0,optionsDepth);
		highScoresLabel.centerize();
		highScoresLabel.parentUIObject = optionsNull;
		highScoresLabel.positionFromTopLeft(0.65f,0.03f);
		highScoresLabel.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		float optionsWarningScale;
		if(UI.isHD){
			optionsWarningScale = 0.8f;
		}else{
			optionsWarningScale = 1f;
		}
		OptionsWarningTxt = new UIText(TextKit,"arcade","arcade.png");
		optionsWarning = OptionsWarningTxt.addTextInstance(optionsInfoWarning,0,0,optionsWarningScale,optionsDepth-1,warningColor,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
		optionsWarning.parentUIObject = optionsNull;
		optionsWarning.positionFromTop(-0.5f);
		optionsWarning.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		onlineHiScoreOnOff = UIToggleButton.create(escapesSheet,"on.png","off.png","on.png",0,0,optionsDepth);
		onlineHiScoreOnOff.parentUIObject = optionsNull;
		onlineHiScoreOnOff.positionFromTopLeft(0.65f,0.71f);
		onlineHiScoreOnOff.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		onlineHiScoreOnOff.highlightedTouchOffsets = new UIEdgeOffsets(30);
		
		onlineHiScoreOnOff.onToggle += delegate(UIToggleButton sender, bool newValue){
			onlineHiScoresDisabled = !newValue;
		};
		
		if(onlineHiScoresDisabled){
			onlineHiScoreOnOff.selected = false;
		}else{
			onlineHiScoreOnOff.selected = true;
		}
		
		// Second callback on the same toggle: switching online scores on (not selected) fades the
		// warning in, switching off fades it out.
		onlineHiScoreOnOff.onToggle += delegate(UIToggleButton sender, bool newValue){
			if(onlineHiScoreOnOff.selected){
				StartCoroutine(optionsWarnings(0));
			} else {
				StartCoroutine(optionsWarnings(1));
			} 
		};
		
		inGameSaveOptions = UIButton.create(escapesSheet,"save.png","save.png",0,0,optionsDepth);
		inGameSaveOptions.centerize();
		inGameSaveOptions.parentUIObject = optionsNull;
		inGameSaveOptions.positionFromBottom(-0.1f);
		inGameSaveOptions.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		inGameSaveOptions.highlightedTouchOffsets = new UIEdgeOffsets(30);
		inGameSaveOptions.onTouchDown += onTouchDownInsideButtons;
		inGameSaveOptions.onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine(optionsOut());
			// optionsOut runs up to its first yield inside StartCoroutine, so the new prefs are
			// already stored when these analytics events read them.
			if(PlayerPrefs.GetInt("musicOnOff") == 0){
					FlurryAndroid.logEvent("Options | Music Off");
			}else if(PlayerPrefs.GetInt("musicOnOff") == 1){
					FlurryAndroid.logEvent("Options | Music On");
			}
			if(PlayerPrefs.GetInt("soundOnOff") == 0){
					FlurryAndroid.logEvent("Options | Sound Off");
			}else if(PlayerPrefs.GetInt("soundOnOff") == 1){
					FlurryAndroid.logEvent("Options | Sound On");
			}
			
			if(PlayerPrefs.GetInt("OnlineHighScores") == 0){
					FlurryAndroid.logEvent("Options | Offline");
			}else if(PlayerPrefs.GetInt("OnlineHighScores") == 1){
					FlurryAndroid.logEvent("Options | Online");
			}
		};
		
		optionsTlo.localScale =  new Vector3(1,1 * GlobalScale,1);
		optionsTlo.positionCenter();
		optionsNull.positionFromLeft(0);
		highScoresLabel.hidden = true;
		onlineHiScoreOnOff.hidden = true;
		optionsLabel.hidden = true;
		soundLabel.hidden = true;
		musicLabel.hidden = true;
		optionsTlo.hidden = true;
		soundOnOff.hidden = true;
		musicOnOff.hidden = true;
		inGameSaveOptions.hidden = true;
		optionsWarning.hidden = true;
		soundOnOff.disabled = true;
		musicOnOff.disabled = true;
		inGameSaveOptions.disabled = true;
		
		optionsNull.positionTo(0.01f,new Vector3(optionsNull.position.x , optionsNull.position.y + animOffset ,optionsNull.position.z),Easing.Bounce.easeOut);
		optionsTlo.positionTo(0.01f,new Vector3(optionsTlo.position.x , optionsTlo.position.y + animOffset ,optionsTlo.position.z),Easing.Bounce.easeOut);
	}
	
	/// <summary>
	/// Code 1 fades the warning to full alpha over 0.3 s; any other code fades it out and hides it
	/// when done.
	/// </summary>
	IEnumerator optionsWarnings(int parm){
		
		
		optionsWarning.hidden = false;
			if(parm == 1){
				var ani = optionsWarning.alphaTo(0.3f,1,Easing.Linear.easeIn);
				ani.autoreverse = false;
			}else{
				var ani = optionsWarning.alphaTo(0.3f,0,Easing.Linear.easeOut);
				ani.autoreverse = false;
				ani.onComplete = delegate(){
					optionsWarning.hidden = true;
				};
			}
		
		yield return null;
	}
	
	/// <summary>
	/// Finds the local rank by checking each gap between stored scores from rank 10 upward, so the
	/// stored scores must run from highest (scores1) to lowest (scores10). With scores3 = 700 and
	/// scores2 = 800, a score of 750 gives rank 3. A score equal to a stored one matches no branch
	/// and leaves newRecord and highScoreRank as they were; a score below scores10 does the same.
	/// </summary>
	public void getHighScoreRank(){
		if(gManager.score > gameStateScr.myData.highScores.scores10 && gManager.score < gameStateScr.myData.highScores.scores9){
				newRecord = true;
				highScoreRank = 10;
				Debug.Log("you have highScore - rank 10");
				
				}else	
			
			if(gManager.score > gameStateScr.myData.highScores.scores9 && gManager.score < gameStateScr.myData.highScores.scores8){
				newRecord = true;
				highScoreRank = 9;
				Debug.Log("you have highScore - rank 9");
			}else
			
			if(gManager.score > gameStateScr.myData.highScores.scores8 && gManager.score < gameStateScr.myData.highScores.scores7){
				newRecord = true;
				highScoreRank = 8;
				Debug.Log("you have highScore - rank 8");
			}else
			
			if(gManager.score > gameStateScr.myData.highScores.scores7 && gManager.score < gameStateScr.myData.highScores.scores6){
				newRecord = true;
				highScoreRank = 7;
				
				StartCoroutine(rankShow(highScrRank7,1));
				
				Debug.Log("you have highScore - rank 7");
			}else
			
			if(gManager.score > gameStateScr.myData.highScores.scores6 && gManager.score < gameStateScr.myData.highScores.scores5){
				newRecord = true;
				highScoreRank = 6;
				Debug.Log("you have highScore - rank 6");
			}else
			
			if(gManager.score > gameStateScr.myData.highScores.scores5 && gManager.score < gameStateScr.myData.highScores.scores4){
				newRecord = true;
				highScoreRank = 5;
				Debug.Log("you have highScore - rank 5");
			}else
			
			if(gManager.score > gameStateScr.myData.highScores.scores4 && gManager.score < gameStateScr.myData.highScores.scores3){
				newRecord = true;
				highScoreRank = 4;
				Debug.Log("you have highScore - rank 4");
			}else
			
			if(gManager.score > gameStateScr.myData.highScores.scores3 && gManager.score < gameStateScr.myData.highScores.scores2){
				newRecord = true;
				highScoreRank = 3;
				Debug.Log("you have highScore - rank 3");
			}else
			
			if(gManager.score > gameStateScr.myData.highScores.scores2 && gManager.score < gameStateScr.myData.highScores.scores1){
				newRecord = true;
				highScoreRank = 2;
				Debug.Log("you have highScore - rank 2");
			}else
			if(gManager.score > gameStateScr.myData.highScores.scores1){
				newRecord = true;
				highScoreRank = 1;
				Debug.Log("you have highScore - rank 1");
			}
	}
	
	/// <summary>
	/// Builds the help screen on a container the size of the screen and parks it 750 px (animOffset
	/// + 250) above; its OK button runs HelpScreenOut.
	/// </summary>
	void helpScreen(){
		
		helpNull = escapesSheet.addSprite("bialy.png",0,0,optionsDepth);
	
		helpNull.centerize();
		helpNull.positionCenter();
		helpNull.setSize(Screen.width,Screen.height);
		
		helpNull.hidden = true;
		
		helpLabel = escapesSheet.addSprite("help2.png",0,0,optionsDepth);
		helpLabel.centerize();
		helpLabel.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		helpLabel.parentUIObject = helpNull;
		helpLabel.positionFromTop(0.05f);
		
		helpImg = imagesSpritesSheet.addSprite("helpScreen.png",0,0,optionsDepth);
		helpImg.centerize();
		helpImg.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		helpImg.parentUIObject = helpNull;
		helpImg.positionFromTop(0.123f);
		
		
		
		helpBack = UIButton.create(escapesSheet,"ok.png","ok.png",0,0,optionsDepth);
		helpBack.centerize();
		helpBack.parentUIObject = helpNull;
		helpBack.positionFromBottom(0.15f);
		helpBack.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		helpBack.highlightedTouchOffsets = new UIEdgeOffsets(30);
		helpBack.onTouchDown += onTouchDownInsideButtons;
		helpBack.onTouchUpInside += delegate(UIButton sender) {
			
			StartCoroutine(HelpScreenOut());
		};
		helpNull.positionTo(0.01f,new Vector3(helpNull.position.x , helpNull.position.y + (animOffset + 250) ,helpNull.position.z),Easing.Bounce.easeOut);
		
		helpLabel.hidden = true;
		helpBack.hidden = true;
		helpBack.disabled = true;
		helpImg.hidden = true;
	}
	
	/// <summary>
	/// Builds the high-score screen: headers, three text columns (a fixed rank column plus name and
	/// score columns filled by onlineHighScoresIn) and a warning line. The container is parked 850
	/// px (animOffset * 1.7) above.
	/// </summary>
	void GetScore () {
		StartCoroutine(GetScoreFromDB());
		
		float rankPositMod = 0.18f;
		float namePositMod = 0.25f;
		
		eHighLabel = escapesSheet.addSprite("highscores2.png",0,0,optionsDepth);
		eHighLabel.centerize();
		eHighLabel.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		eHighLabel.positionFromTop(0.05f);
		
		eHighNull = escapesSheet.addSprite("bialy.png",0,0,optionsDepth);
		eHighNull.centerize();
		eHighNull.positionCenter();
		eHighNull.setSize(Screen.width,Screen.height);
		eHighNull.hidden = true;		
		eHighLabel.parentUIObject = eHighNull;
		
		eHighRank = escapesSheet.addSprite("rank.png",0,0,optionsDepth);
		eHighRank.centerize();
		eHighRank.parentUIObject = eHighNull;
		eHighRank.positionFromTopLeft(rankPositMod,0.002f);
		
		
		eHighRank.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);	
		
		
		
		eHighName = escapesSheet.addSprite("name.png",0,0,optionsDepth);
		eHighName.centerize();
		eHighName.parentUIObject = eHighNull;
		
		eHighName.positionFromTopLeft(rankPositMod,0.35f);
		eHighName.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		eHighScore = escapesSheet.addSprite("scores.png",0,0,optionsDepth);
		eHighScore.centerize();
		eHighScore.parentUIObject = eHighNull;
		eHighScore.positionFromTopRight(rankPositMod,0.004f);
		eHighScore.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		eHighOk = UIButton.create(escapesSheet,"ok.png","ok.png",0,0,optionsDepth);
		eHighOk.centerize();
		eHighOk.parentUIObject = eHighNull;
		eHighOk.positionFromBottom(0.15f);
		eHighOk.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		eHighOk.highlightedTouchOffsets = new UIEdgeOffsets(30);
		eHighOk.onTouchDown += onTouchDownInsideButtons;
		eHighOk.onTouchUpInside += delegate(UIButton sender) {
			
			StartCoroutine(onlineHighScoresOut());
		};
		
		eHighRanksTxt = new UIText(TextKit,"arcade","arcade.png");
		eHighNamesTxt = new UIText(TextKit,"arcade","arcade.png");
		eHighScoresTxt = new UIText(TextKit,"arcade","arcade.png");
		
		float LevelUpUmiejscowienieTextu;
		if(UI.isHD){
			LevelUpUmiejscowienieTextu = 0.8f;
		}else{
			LevelUpUmiejscowienieTextu = 1;
		}

		
		// Rank numbers never change; the trailing newline gives this column an eleventh, empty
		// line.
		eHighScoreRanks = eHighRanksTxt.addTextInstance("1 \n2 \n3 \n4 \n5 \n6 \n7 \n8 \n9 \n10\n ",0,0,LevelUpUmiejscowienieTextu,optionsDepth,fontColor,UITextAlignMode.Left,UITextVerticalAlignMode.Top);
		eHighScoreRanks.parentUIObject = eHighNull;
		eHighScoreRanks.positionFromTopLeft(namePositMod,0.03f);
		eHighScoreRanks.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		eHighScoreNames = eHighNamesTxt.addTextInstance("Names",0,0,LevelUpUmiejscowienieTextu,optionsDepth,fontColor,UITextAlignMode.Left,UITextVerticalAlignMode.Top);
		eHighScoreNames.parentUIObject = eHighNull;
		eHighScoreNames.positionFromTopLeft(namePositMod,0.21f);
		eHighScoreNames.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		eHighScoreScores = eHighScoresTxt.addTextInstance("000000",0,0,LevelUpUmiejscowienieTextu,optionsDepth,fontColor,UITextAlignMode.Left,UITextVerticalAlignMode.Top);
		eHighScoreScores.parentUIObject = eHighNull;
		eHighScoreScores.positionFromTopLeft(namePositMod,0.78f);
		eHighScoreScores.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		
		highScoresWarningTxt = new UIText(TextKit,"arcade","arcade.png");
		highScoreWarnings = highScoresWarningTxt.addTextInstance("Warning",0,0,LevelUpUmiejscowienieTextu,optionsDepth,levelUpColor,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
		highScoreWarnings.parentUIObject = eHighNull;
		highScoreWarnings.positionFromTop(0.6f);
		highScoreWarnings.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		
		
		
		eHighLabel.hidden = true;
		eHighOk.hidden = true;
		eHighScore.hidden = true;
		eHighName.hidden = true;
		eHighRank.hidden = true;
		highScoreWarnings.hidden = true;
		highScoreWarnings.alphaTo(0.01f,0,Easing.Linear.easeOut);
		eHighScoreRanks.hidden = true;
		eHighScoreNames.hidden = true;
		eHighScoreScores.hidden = true;
		
		eHighOk.disabled = true;
		
		eHighNull.positionTo(0.001f,new Vector3(eHighNull.position.x , eHighNull.position.y + animOffset *1.7f ,eHighNull.position.z),Easing.Bounce.easeOut);
	}
	
	/// <summary>
	/// Builds a full-screen button over a dark layer with a centred prompt. A tap restores
	/// Time.timeScale, fades it away, ramps the audio pitch back up and calls gManager.startGame.
	/// </summary>
	void TapToContinued(){
		tapToContinue = UIButton.create(escapesSheet,"tloCzarne.png","tloCzarne.png",0,0,-5);
		tapToContinue.setSize(Screen.width + screenOffset, Screen.height + screenOffset);
		tapToContinue.centerize();
		tapToContinue.positionCenter();
		// Time.timeScale is set back to 1 before anything else, because TapToContinueIn freezes it
		// at 0 while waiting.
		tapToContinue.onTouchUpInside += delegate(UIButton sender) { 
			
			Debug.Log("Tap OK");
			Time.timeScale = 1;
			StartCoroutine(TapToContinueOut());
			StartCoroutine(pitchIn(0.5f,false));
			gManager.startGame();
		};
		
		tapToContinueTxT = escapesSheet.addSprite("tapToContinue.png",0,0,-6);
		tapToContinueTxT.centerize();
		tapToContinueTxT.localScale =  new Vector3(1 * GlobalScale,1 * GlobalScale,1);
		tapToContinueTxT.positionCenter();
		tapToContinue.hidden = true;	
		tapToContinueTxT.hidden = true;
		tapToContinue.alphaTo(0.01f,0,Easing.Linear.easeOut);
		tapToContinueTxT.alphaTo(0.01f,0,Easing.Linear.easeOut);
	}
	
	/// <summary>
	/// int.Parse throws FormatException on a score string that is not a whole number, so callers
	/// must pass digits.
	/// </summary>
	public void postOnlineScores(string name,string score){
		StartCoroutine(PostScore(name,int.Parse(score)));
		name = string.Empty;
		score = string.Empty;
	}
	
	/// <summary>
	/// Copies the top saved name and score into test4 and test3.
	/// </summary>
	public IEnumerator reloadHighScoreTxt(){
		test4 = gameStateScr.myData.highScores.name1;
		test3 = gameStateScr.myData.highScores.scores1;
		
		yield return null;
	}
	
	/// <summary>
	/// Brings the dark layer to 0.95 alpha at once and fades the prompt in over 0.5 s; when the
	/// prompt is fully shown, Time.timeScale is set to 0 so the freshly loaded level waits for the
	/// tap.
	/// </summary>
	private IEnumerator TapToContinueIn(){
		tapToContinue.hidden = false;
		tapToContinueTxT.hidden = false;
		var ani = tapToContinue.alphaTo(0.01f,0.95f,Easing.Linear.easeOut);
		ani.autoreverse = false;
		ani = tapToContinueTxT.alphaTo(0.5f,1,Easing.Linear.easeOut);
		ani.autoreverse = false;
		ani.onComplete = delegate(){
			Time.timeScale = 0;
		};
		yield return null;
	}
	
	/// <summary>
	/// Fades both layers out over 0.5 s, then hides them, makes sure time runs and removes the free
	/// version's banner.
	/// </summary>
	private IEnumerator TapToContinueOut(){
		var ani = tapToContinue.alphaTo(0.5f,0,Easing.Linear.easeOut);
		ani.autoreverse = false;
		ani = tapToContinueTxT.alphaTo(0.5f,0,Easing.Linear.easeOut);
		ani.autoreverse = false;
		ani.onComplete = delegate(){
			Time.timeScale = 1;
			tapToContinue.hidden = true;
			tapToContinueTxT.hidden = true;
			
			if(!isFullVersion){
				AdmobAd.Instance().DestroyBannerAd();
			}
		};
		yield return null;
	}

	/// <summary>
	/// Yielding the WWW waits until the request finishes; any error string counts as no connection.
	/// The result only goes into internetConnection and an analytics event.
	/// </summary>
	IEnumerator googleConnection() {
		WWW www = new WWW(internetAdress);
 		yield return www;
		if (www.error != null) {
			internetConnection = false;
			FlurryAndroid.logEvent("InternetConnection FAILED");
		} else{
			internetConnection = true;
			FlurryAndroid.logEvent("InternetConnection OK");
		}
	}
	
	/// <summary>
	/// Same probe as googleConnection against the score host, reported through anarchyConnected.
	/// </summary>
	IEnumerator anarchyConnection() {
		WWW www = new WWW(anarchyAdress);
 		yield return www;
		if (www.error != null) {
			anarchyConnected = false;
			FlurryAndroid.logEvent("AnarchyConnection FAILED");
		} else{
			anarchyConnected = true;
			FlurryAndroid.logEvent("AnarchyConnection OK");
		}
	}
	
	/// <summary>
	/// alpha 1 waits one second, unhides the sprite and recordRank and fades them in; alpha 0 fades
	/// them out and hides them when the fade ends.
	/// </summary>
	public IEnumerator rankShow(UISprite sprite,float alpha){
	
		if(alpha == 1){
			yield return new WaitForSeconds(1);
		}
		
		
		if(alpha == 1){
		sprite.hidden = false;
		recordRank.hidden = false;
		}
		
		var ani = sprite.alphaTo(0.5f,alpha,Easing.Linear.easeIn);
		ani.autoreverse = false;
		var ani2 = recordRank.alphaTo(0.5f,alpha,Easing.Linear.easeIn);
		ani2.autoreverse = false;
		
		ani.onComplete = delegate(){
			if(alpha == 0){
				sprite.hidden = true;
				recordRank.hidden = true;
			}
		};
		
		yield return null;
	}
	
	public IEnumerator writeName(){
		
		Debug.Log("write");
		yield return null;
	}
	
	/// <summary>
	/// Raises audio pitch by deltaRealtime * time per frame, so the ramp lasts 1 / time seconds of
	/// real time: time 0.5 at 60 fps adds about 0.0083 per frame and reaches 1 in about 2 s, even
	/// at timeScale 0. Clamp01 makes the value land exactly on 1, which ends the loop. With
	/// enemySpeed, gManager.pitch follows the audio pitch.
	/// </summary>
	public IEnumerator pitchIn(float time,bool enemySpeed){
		
		pitchingIn = true;
		pitchingOut = false;
		if(fxScr){
			fxScr.changeSpeed = true;
		}
		
		while(pitchingIn){
			audio.pitch = Mathf.Clamp01(audio.pitch + deltaRealtime*time);
		if(enemySpeed){
			gManager.pitch = audio.pitch;
		}
			if(fxScr){
				fxScr.runChangeSpeed();
			}
			
			if(audio.pitch == 1){
				
				pitchingIn = false;
				fxScr.changeSpeed = false;
			}
			
			yield return null;
		}
		yield return null;
	}
	
	/// <summary>
	/// Mirror of pitchIn down to exactly 0. time 0.7, used when a game starts, takes about 1.4 s;
	/// time 0.5 for pause and game over takes about 2 s.
	/// </summary>
	public IEnumerator pitchOut(float time,bool enemySpeed){
		
		pitchingOut = true;
		pitchingIn = false;
		if(fxScr){
			fxScr.changeSpeed = true;
		}
		while(pitchingOut){
			audio.pitch = Mathf.Clamp01(audio.pitch - deltaRealtime*time);

			if(enemySpeed){
				gManager.pitch = audio.pitch;
			}
			if(fxScr){
				fxScr.runChangeSpeed();
			}	

			if(audio.pitch == 0){
				pitchingOut = false;
				if(fxScr){
					fxScr.changeSpeed = false;
				}
			}
			
			yield return null;
		}
		yield return null;
	}
	
	
	
	/// <summary>
	/// Sets the roman number and the circle name for levels 1 to 10, with 0 shown as level I; other
	/// values keep the previous text. After 2.5 s the panels fade in over 0.2 s to 0.5 alpha for
	/// the strips and 0.8 for the text, stay for 3 s and fade out, so they are visible from about
	/// 2.5 s to 5.7 s after the call in scaled time.
	/// </summary>
	public IEnumerator levelUp(int level,string hellCircle){
		
		if(level == 1 || level == 0){
			aLevelNumber.text = "I";
			aLevel.text = "Limbo";
		}
		
		if(level == 2){
			aLevelNumber.text = "II";
			aLevel.text = "Lustful";
		}
		
		if(level == 3){
			aLevelNumber.text = "III";
			aLevel.text = "Gluttonous";
		}
		
		if(level == 4){
			aLevelNumber.text = "IV";
			aLevel.text = "Avaricious\n&\nProdigal";
		}
		
		if(level == 5){
			aLevelNumber.text = "V";
			aLevel.text = "Wrathful\n&\nSullen";
		}
        
        if(level == 6){
			aLevelNumber.text = "VI";
			aLevel.text = "Heretical";
		}
		
		if(level == 7){
			aLevelNumber.text = "VII";
			aLevel.text = "Violent";
		}

		if(level == 8){
			aLevelNumber.text = "VIII";
			aLevel.text = "Fraudulent";
		}

		if(level == 9){
			aLevelNumber.text = "IX";
			aLevel.text = "Treacherous";
		}
		
		if(level == 10){
			aLevelNumber.text = "X";
			aLevel.text = "HellCenter";
		}
		
		yield return new WaitForSeconds(2.5f);
		
		LevelUpTlo2.hidden = false;
		aLevel.hidden = false;
		LevelUpTlo.hidden = false;
		aLevelNumber.hidden = false;
		
		var ani = LevelUpTlo2.alphaTo(0.2f,0.5f,Easing.Linear.easeIn);
		ani.autoreverse = false;
		var ani2 = aLevel.alphaTo(0.2f,0.8f,Easing.Linear.easeIn);
		ani2.autoreverse = false;
		
		var ani3 = LevelUpTlo.alphaTo(0.2f,0.5f,Easing.Linear.easeIn);
		ani3.autoreverse = false;
		var ani4 = aLevelNumber.alphaTo(0.2f,0.8f,Easing.Linear.easeIn);
		ani4.autoreverse = false;
		
		yield return new WaitForSeconds(3);
		
		ani = LevelUpTlo2.alphaTo(0.2f,0,Easing.Linear.easeOut);
		ani.autoreverse = false;
		ani2 = aLevel.alphaTo(0.2f,0,Easing.Linear.easeOut);
		ani2.autoreverse = false;
		
		ani3 = LevelUpTlo.alphaTo(0.2f,0,Easing.Linear.easeOut);
		ani3.autoreverse = false;
		ani4 = aLevelNumber.alphaTo(0.2f,0,Easing.Linear.easeOut);
		ani4.autoreverse = false;
		
		ani4.onComplete = delegate(){
			LevelUpTlo2.hidden = true;
			aLevel.hidden = true;
			LevelUpTlo.hidden = true;
			aLevelNumber.hidden = true;
		};

		Debug.Log("levelUP "+hellCircle);

		yield return null;
	}
	
	/// <summary>
	/// Disables the right area for 0.02 s; rightControll does the reverse for the left area.
	/// </summary>
	public IEnumerator leftControll(){
		Right.disabled = true;
		yield return new WaitForSeconds(0.02f);
		Right.disabled = false;
	}
	
	public IEnumerator rightControll(){
		Left.disabled = true;
		yield return new WaitForSeconds(0.02f);
		Left.disabled = false;
	}
	
	/// <summary>
	/// Code 0 fades the menu picture out over 0.3 s and destroys it, and does nothing if it is
	/// already hidden; code 1 unhides it and fades it in over 1 s.
	/// </summary>
	IEnumerator mmTloAnim(int parm){
		if(parm == 0 && !mmTlo.hidden){
			var ani = mmTlo.alphaTo(0.3f,0,Easing.Linear.easeIn);
			ani.autoreverse = false;
			ani.onComplete = delegate(){
				mmTlo.hidden = true;
				mmTlo.destroy();
			};
		}
		
		if(parm == 1){
			mmTlo.hidden = false;
			var ani = mmTlo.alphaTo(1f,1,Easing.Linear.easeOut);
			ani.autoreverse = false;
		}
		yield return null;
	}
	
	/// <summary>
	/// Sets guiType to newGameConfirm so the yes/no handlers treat the next answer as the new-game
	/// prompt. The dark layer always fades to 0.8, whatever alpha is passed, and the two buttons
	/// are enabled only when that fade ends.
	/// </summary>
	public IEnumerator continuedOrNotIn(float time,float alpha){
		guiType = gui.newGameConfirm;
		continuedTlo.hidden = false;
		choiceTime.hidden = false;
		continueButton.hidden = false;
		choiceDoots.hidden = false;
		newGameButton.hidden = false;
		choiceTlo2.hidden = false;
		
		var ani = continuedTlo.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani.autoreverse = false;
		var ani2 = continueButton.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani2.autoreverse = false;
		var ani3 = newGameButton.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani3.autoreverse = false;
		
		var ani4 = choiceTime.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani4.autoreverse = false;
		var ani5 = choiceDoots.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani5.autoreverse = false;
		var ani6 = choiceTlo2.alphaTo(time,0.8f,Easing.Linear.easeOut);
		ani6.autoreverse = false;
		
		ani6.onComplete = delegate(){
			continueButton.disabled = false;
			newGameButton.disabled = false;
		};
		yield return null;
	}
	
	/// <summary>
	/// Fades the prompt to alpha and fades the menu picture away. When the dots finish fading,
	/// loadGame starts, the prompt is hidden and the banner is destroyed.
	/// </summary>
	public IEnumerator continuedOrNotOut(float time,float alpha){
		var ani = continuedTlo.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani.autoreverse = false;
		var ani2 = continueButton.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani2.autoreverse = false;
		var ani3 = newGameButton.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani3.autoreverse = false;
		var ani4 = choiceTime.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani4.autoreverse = false;
		var ani5 = choiceDoots.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani5.autoreverse = false;
		var ani6 = choiceTlo2.alphaTo(time,alpha,Easing.Linear.easeOut);
		ani6.autoreverse = false;
		
		StartCoroutine(mmTloAnim(0));
		
		ani5.onComplete = delegate(){
			StartCoroutine(loadGame());
			continuedTlo.hidden = true;
			choiceTime.hidden = true;
			continueButton.hidden = true;
			choiceDoots.hidden = true;
			newGameButton.hidden = true;
			choiceTlo2.hidden = true;
			AdmobAd.Instance().DestroyBannerAd();
		};	
		yield return null;
	}
	
	
	IEnumerator getOnlineHighScores(){
	
		if(PlayerPrefs.GetInt("OnlineHighScores") == 1){
			Score = string.Empty;
			WWWForm form = new WWWForm();
			form.AddField("limit",getLimitScore);
			WWW www = new WWW(GetHighscoreUrl,form);
			yield return www;
			if(www.text == string.Empty){
				Debug.Log("There was an error getting the high score: " + www.error);
				anarchyConnected = false;
			}else{
				anarchyConnected = true;
				Score = www.text;
				string[] received_data = Regex.Split(www.data,"</next>");
				
				if(gManager.score > int.Parse(received_data[1]) || gManager.score > int.Parse(received_data[3]) || gManager.score > int.Parse(received_data[5]) || gManager.score > int.Parse(received_data[7]) || gManager.score > int.Parse(received_data[9]) || gManager.score > int.Parse(received_data[11]) || gManager.score > int.Parse(received_data[13]) || gManager.score > int.Parse(received_data[15]) || gManager.score > int.Parse(received_data[17]) || gManager.score > int.Parse(received_data[19])){
					newRecord = true;
				}else{
					StartCoroutine(HighScoreRecordIn());
				}
				
			}
		}
	}
	
	/// <summary>
	/// Checks a finished game against the high-score list. With the OnlineHighScores pref at 1, it
	/// fetches the list, waits a further second, decides newRecord and turns the game-over buttons
	/// back on. With the pref at 0, it calls getHighScoreRank without yielding, so newRecord is
	/// updated before StartCoroutine returns to gameOverIn. In both cases a record slides in the
	/// banner.
	/// </summary>
	IEnumerator isNewRecord(){
	
		if(PlayerPrefs.GetInt("OnlineHighScores") == 1){
			Score = string.Empty;
			WWWForm form = new WWWForm();
			form.AddField("limit",getLimitScore);
			WWW www = new WWW(GetHighscoreUrl,form);
			yield return www;
			if(www.text == string.Empty){
				Debug.Log("There was an error getting the high score: " + www.error);
			}else{
				Score = www.text;
				string[] received_data = Regex.Split(www.data,"</next>");

				
				// This one-second pause keeps the game-over buttons disabled after the reply
				// arrives.
				yield return new WaitForSeconds(1f);
				if(PlayerPrefs.GetInt("OnlineHighScores") == 0&&gManager.score > int.Parse(received_data[1]) || gManager.score > int.Parse(received_data[3]) || gManager.score > int.Parse(received_data[5]) || gManager.score > int.Parse(received_data[7]) || gManager.score > int.Parse(received_data[9]) || gManager.score > int.Parse(received_data[11]) || gManager.score > int.Parse(received_data[13]) || gManager.score > int.Parse(received_data[15]) || gManager.score > int.Parse(received_data[17]) || gManager.score > int.Parse(received_data[19])){
					newRecord = true;
				}else{
					newRecord = false;
				}
				overMainMenu.disabled = false;
				
			}
			// With a record, the buttons are instead enabled by HighScoreRecordIn when the banner
			// lands; freeVerEnd keeps restart off.
			if(!newRecord && !freeVerEnd){
				overRestart.disabled = false;
				overMainMenu.disabled = false;
			}
		}else{
			getHighScoreRank();
		}
		
		if(newRecord){
				StartCoroutine(HighScoreRecordIn());
		}
	}
	
	/// <summary>
	/// Fills HiNamesRank and HiScoreRank, ten lines each, for the high-score screen. In online mode
	/// it fetches the list: a reply like
	/// "p1&lt;/next&gt;1500&lt;/next&gt;p2&lt;/next&gt;900&lt;/next&gt;…" gives names "p1\np2…" and
	/// scores "001500\n000900…". An empty reply fills ten "Connection Error" names and unpadded "0"
	/// scores. In offline mode it reads the ten saved entries in gameStateScr.myData.
	/// </summary>
	IEnumerator GetScoreFromDB() {
		if(PlayerPrefs.GetInt("OnlineHighScores") == 1){
			// Starts a fresh probe so onlineHighScoresIn can choose its warning text; that probe
			// ends on its own schedule, so it may still be running when the score request
			// finishes.
			StartCoroutine(googleConnection());
			
			Score = string.Empty;
			WWWForm form = new WWWForm();
			form.AddField("limit",getLimitScore);
			WWW www = new WWW(GetHighscoreUrl,form);
			yield return www;
			if(www.text == string.Empty){
				string errorName = "Connection Error";
				string errorScore = "0";
				HiNamesRank = errorName + "\n" + errorName + "\n" + errorName + "\n" + errorName + "\n" + errorName + "\n" + errorName + "\n" + errorName + "\n" + errorName + "\n" + errorName + "\n" + errorName;
				HiScoreRank = errorScore + "\n" + errorScore + "\n" + errorScore + "\n" + errorScore + "\n" + errorScore + "\n" + errorScore + "\n" + errorScore + "\n" + errorScore + "\n" + errorScore + "\n" + errorScore;
				Debug.Log("There was an error getting the high score: " + www.error);
			}else{
				Score = www.text;
				string[] received_data = Regex.Split(www.data,"</next>");

				HiNamesRank = received_data[0] + "\n" + received_data[2] + "\n" + received_data[4] + "\n" + received_data[6] + "\n" + received_data[8] + "\n" + received_data[10] + "\n" + received_data[12] + "\n" + received_data[14] + "\n" + received_data[16] + "\n" + received_data[18];
				HiScoreRank = int.Parse(received_data[1]).ToString("000000") + "\n" + int.Parse(received_data[3]).ToString("000000") + "\n" + int.Parse(received_data[5]).ToString("000000") + "\n" + int.Parse(received_data[7]).ToString("000000") + "\n" + int.Parse(received_data[9]).ToString("000000") + "\n" + int.Parse(received_data[11]).ToString("000000") + "\n" + int.Parse(received_data[13]).ToString("000000") + "\n" + int.Parse(received_data[15]).ToString("000000") + "\n" + int.Parse(received_data[17]).ToString("000000") + "\n" + int.Parse(received_data[19]).ToString("000000");

			}
		}else{
			HiNamesRank = gameStateScr.myData.highScores.name1 + "\n" + gameStateScr.myData.highScores.name2 + "\n" + gameStateScr.myData.highScores.name3 + "\n" + gameStateScr.myData.highScores.name4 + "\n" + gameStateScr.myData.highScores.name5 + "\n" + gameStateScr.myData.highScores.name6 + "\n" + gameStateScr.myData.highScores.name7 + "\n" + gameStateScr.myData.highScores.name8 + "\n" + gameStateScr.myData.highScores.name9 + "\n" + gameStateScr.myData.highScores.name10;
			HiScoreRank = gameStateScr.myData.highScores.scores1.ToString("000000") + "\n" + gameStateScr.myData.highScores.scores2.ToString("000000") + "\n" + gameStateScr.myData.highScores.scores3.ToString("000000") + "\n" + gameStateScr.myData.highScores.scores4.ToString("000000") + "\n" + gameStateScr.myData.highScores.scores5.ToString("000000") + "\n" + gameStateScr.myData.highScores.scores6.ToString("000000") + "\n" + gameStateScr.myData.highScores.scores7.ToString("000000") + "\n" + gameStateScr.myData.highScores.scores8.ToString("000000") + "\n" + gameStateScr.myData.highScores.scores9.ToString("000000") + "\n" + gameStateScr.myData.highScores.scores10.ToString("000000");

		}
	}
	
	/// <summary>
	/// Posts name, score and an MD5 hash of name, score and secretKey joined as text. Only a reply
	/// body of exactly "done" counts as success and triggers a refresh of the score list; anything
	/// else records an error message in WindowTitel.
	/// </summary>
	IEnumerator PostScore(string name,int score) {
		// Md5Sum returns upper-case hex, so it is lowered here; the hash input is the decimal text
		// of score between name and key.
		string hash = Md5Sum(name + score + secretKey).ToLower();
		WWWForm form = new WWWForm();
		form.AddField("name",name);
		form.AddField("score",score);
		form.AddField("hash",hash);
		WWW www = new WWW(PostScoreUrl,form);
		WindowTitel = "Wait";
		yield return www;
		if(www.text == "done"){
			StartCoroutine("GetScoreFromDB");
		}else{
			print("There was an error posting the high score: " + www.error);
			WindowTitel = "There was an error posting the high score";
		}
	}
	
	
	/// <summary>
	/// Hashes the ASCII bytes of input and writes each of the 16 hash bytes as two upper-case hex
	/// digits, giving 32 characters (a byte of 10 becomes "0A"). Encoding.ASCII turns any non-ASCII
	/// character into '?' before hashing.
	/// </summary>
	public string Md5Sum(string input)
	{
		MD5 md5 = System.Security.Cryptography.MD5.Create();
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		byte[] hash = md5.ComputeHash(inputBytes);
		StringBuilder sb = new StringBuilder();
		for (int i=0; i<hash.Length; i++)
		{
			sb.Append(hash[i].ToString("X2"));
		}
		return sb.ToString();
	}
	
	/// <summary>
	/// Scales imgWidth by the ratio of screen height to imgHeight and truncates: with Screen.height
	/// 720, imgHeight 360 and imgWidth 500 the ratio is 2.0 and the result is 1000.
	/// </summary>
	public int newWidth(int maxHeight,int imgHeight,int imgWidth){
		
		double aspect = (double)Screen.height / imgHeight;

		return (int)(imgWidth * aspect);
	}	

	/// <summary>
	/// Opens the yes/no dialog. Code 0 shows the exit-to-menu title, code 3 the new-game title (and
	/// hides the continue prompt under it), and any other code the exit-game title; code 1 also
	/// fades in the dark layer. Every code disables the pause and menu buttons so only yes and no
	/// respond.
	/// </summary>
	IEnumerator yesOrNoIn(int parm){

		if(parm == 0){
			exitMM.hidden = false;
		}else if(parm == 3){
		
		}else{
			exitFromGame.hidden = false;
		}

		
		if(parm == 1){
			yesOrNoTlo2.hidden = false;
			yesOrNoTlo2.alphaTo(0.5f,0.8f,Easing.Linear.easeOut);
		}
		
		if(parm == 3){
			newGameButton.disabled = true;
			continueButton.disabled = true;
			newGameButton.hidden = true;
			continueButton.hidden = true;
			continuedTlo.hidden = true;
			choiceTime.hidden = true;
			choiceDoots.hidden = true;
			newGameButton.hidden = true;
			newEscape.hidden = false; 
		}
		
		pause.disabled = true;
		hDoots.hidden = false;
		yesOrNoTlo.hidden = false;
		yes.hidden = false;
		no.hidden = false;
		playButton.disabled = true;
		optionsButton.disabled = true;
		helpButton.disabled = true;
		highScores.disabled = true;
		
		yield return null;
	}
	
	/// <summary>
	/// Closes the dialog and acts on the code: 1 quits; 0 leaves for scene 1 and destroys the
	/// interface; 3 restores the game-over panel; 4 restores the pause panel; 5 re-enables the menu
	/// and fades the dark layer out over 0.5 s; 6 restores the continue prompt; 7 resets the saved
	/// level to 1 and fades the prompt out, which then starts loadGame.
	/// </summary>
	IEnumerator yesOrNoOut(int parm){
		pause.disabled = false;
		exitMM.hidden = true;
		exitFromGame.hidden = true;
		newEscape.hidden = true; 
		hDoots.hidden = true;
		yesOrNoTlo.hidden = true;
		yes.hidden = true;
		no.hidden = true;
		pauseResume.disabled = false;
		pauseMainMenu.disabled = false;
		
		
		
		if(parm == 1){ 
			Application.Quit();
		}
		
		if(parm == 0){
			gameover = true;
			newRecord = false;
			gameover = false;
			Breed.Instance().RemoveAll();
			Application.LoadLevel(1);
			DestroyImmediate(gameObject);
			DestroyImmediate(uiObj);
		}
		
		
		if(parm == 3){
		
			overDots.hidden = false;
			overTlo.hidden = false;
			gameOver.hidden = false;
			overRestart.hidden = false;
			overMainMenu.hidden = false;
			overRestart.disabled = false;
			overMainMenu.disabled = false;
		// On the game-over screen the HUD pause button stays disabled even though the first step
		// re-enabled it.
		if(guiType == gui.gOver){
			pause.disabled = true;
		}
		
		if(freeVerEnd){
			overRestart.disabled = true;
		}
		}
		
		if(parm == 4){
			pause.disabled = false;
			pauseDots.hidden = false;
			pauseTlo.hidden = false;
			pauseResume.hidden = false;
			pauseMainMenu.hidden = false;
			pauseLabel.hidden = false;
		}
		
		if(parm == 5){
			playButton.disabled = false;
			optionsButton.disabled = false;
			helpButton.disabled = false;
			highScores.disabled = false;
			getFullVersion.disabled = false;

			yesOrNoTlo2.hidden = false;
			yesOrNoTlo2.alphaTo(0.5f,0,Easing.Linear.easeOut);
			yield return new WaitForSeconds(0.5f);
			yesOrNoTlo2.hidden = true;
		}
		
		if(parm == 6){
			newGameButton.disabled = false;
			continueButton.disabled = false;
			newGameButton.hidden = false;
			continueButton.hidden = false;
			continuedTlo.hidden = false;
			choiceTime.hidden = false;
			choiceDoots.hidden = false;
			newGameButton.hidden = false;
		}
		
		if(parm == 7){
			PlayerPrefs.SetInt("actualLevel",1);
			StartCoroutine(continuedOrNotOut(0.3f,0));
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Saves the high-score data first, then slides the banner down over 1 s. Restart and Main Menu
	/// become usable only when it lands, and restart stays off when freeVerEnd is set.
	/// </summary>
	private IEnumerator HighScoreRecordIn(){
		gameStateScr.SaveData();
		newHighScoreRecord.hidden = false;
		newRecordTlo.hidden = false;
		
		
		
		var ani = newRecordTlo.positionTo(1f,new Vector3(newRecordTlo.position.x , newRecordTlo.position.y - animOffset ,newRecordTlo.position.z),Easing.Bounce.easeOut);
		ani.onComplete = delegate(){
			if(!freeVerEnd){
				overRestart.disabled = false;
			}else{
				overRestart.disabled = true;			
			}
			overMainMenu.disabled = false;
		};
		
		yield return null;
	}
	
	/// <summary>
	/// Slides the banner back up by animOffset and hides it when the move ends.
	/// </summary>
	private IEnumerator HighScoreRecordOut(){
		var ani = newRecordTlo.positionTo(1f,new Vector3(newRecordTlo.position.x , newRecordTlo.position.y + animOffset ,newRecordTlo.position.z),Easing.Bounce.easeOut);
		ani.onComplete = delegate(){
			newHighScoreRecord.hidden = true;
			newRecordTlo.hidden = true;
		};
		
		yield return null;
	}
	
	/// <summary>
	/// Slides the full-version panel down 650 px, sliding the menu away first when it was open.
	/// With freeVerEnd it dims restart and disables the game-over and pause buttons. The panel's
	/// buttons are enabled on arrival, and guiType becomes fullVerInfo unless freeVerEnd is set.
	/// </summary>
	private IEnumerator fullInfoIn(){
		if(guiType == gui.mainMenu){
			StartCoroutine(mainMenuOut());
		}
		
		if(freeVerEnd){
			overRestart.alphaTo(0.5f,0.2f,Easing.Linear.easeOut);
			overRestart.disabled = true;
			overMainMenu.disabled = true;
			pause.disabled = true;
		}
		
		fullVersionInfoLabel.hidden = false;
		fullVersionInfoTlo.hidden = false;
		fullVersionInfoBack.hidden = false;
		fullVer.hidden = false;
		fullVersionInfoBuy.hidden = false;
		
		var ani = fullVersionInfoNull.positionTo(1f,new Vector3(fullVersionInfoNull.position.x , fullVersionInfoNull.position.y - (animOffset + 150) ,fullVersionInfoNull.position.z),Easing.Bounce.easeOut);
		var ani2 = fullVersionInfoTlo.positionTo(1f,new Vector3(fullVersionInfoTlo.position.x , fullVersionInfoTlo.position.y - (animOffset + 150) ,fullVersionInfoTlo.position.z),Easing.Bounce.easeOut);
		
		ani.onComplete = delegate(){
			fullVersionInfoBack.disabled = false;
			fullVersionInfoBuy.disabled = false;
			if(!freeVerEnd){
				guiType = gui.fullVerInfo;
			}
		};
		
		if(!isFullVersion){
			AdmobAd.Instance().RefreshBannerAd();
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Reverses fullInfoIn: disables the panel buttons, brings back the menu unless freeVerEnd is
	/// set, slides the panel up 650 px and hides it. With freeVerEnd, only the game-over Main Menu
	/// button is enabled afterwards.
	/// </summary>
	private IEnumerator fullInfoOut(){
		fullVersionInfoBack.disabled = true;
		overMainMenu.disabled = true;
		fullVersionInfoBuy.disabled = true;
		
		if(!freeVerEnd){
			StartCoroutine(mainMenuIn());
		}
		
		var ani = fullVersionInfoNull.positionTo(1f,new Vector3(fullVersionInfoNull.position.x , fullVersionInfoNull.position.y + (animOffset + 150) ,fullVersionInfoNull.position.z),Easing.Bounce.easeOut);
		var ani2 = fullVersionInfoTlo.positionTo(1f,new Vector3(fullVersionInfoTlo.position.x , fullVersionInfoTlo.position.y + (animOffset + 150) ,fullVersionInfoTlo.position.z),Easing.Bounce.easeOut);
		ani.onComplete = delegate(){
			
			fullVersionInfoLabel.hidden = true;
			fullVersionInfoTlo.hidden = true;
			fullVersionInfoBack.hidden = true;
			fullVer.hidden = true;
			fullVersionInfoBuy.hidden = true;
			
			if(freeVerEnd){
				overRestart.disabled = true;
				overMainMenu.disabled = false;
				pause.disabled = true;
			}
			
			if(!freeVerEnd){
				guiType = gui.mainMenu;
			}
		};
		
		yield return null;
	}
	
	/// <summary>
	/// Slides the menu away and drops the help screen 750 px; the OK button is enabled only when
	/// the drop ends.
	/// </summary>
	private IEnumerator HelpScreenIn(){
	
		helpLabel.hidden = false;
		helpBack.hidden = false;
		helpImg.hidden = false;
		
		StartCoroutine(mainMenuOut());
		
		var ani = helpNull.positionTo(1f,new Vector3(helpNull.position.x , helpNull.position.y - (animOffset + 250) ,helpNull.position.z),Easing.Bounce.easeOut);

		
		ani.onComplete = delegate(){
			helpBack.disabled = false;
			overMainMenu.disabled = false;
			FlurryAndroid.logEvent("Help Screen");
		};
		
		if(!isFullVersion){
			AdmobAd.Instance().RefreshBannerAd();
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Brings the menu back, lifts the help screen, then hides it and sets guiType to mainMenu,
	/// which lets the escape-key check work again.
	/// </summary>
	private IEnumerator HelpScreenOut(){
		helpBack.disabled = true;
		StartCoroutine(mainMenuIn());
		
		var ani = helpNull.positionTo(1f,new Vector3(helpNull.position.x , helpNull.position.y + (animOffset + 250) ,helpNull.position.z),Easing.Bounce.easeOut);
		
		ani.onComplete = delegate(){
			helpLabel.hidden = true;
			helpBack.hidden = true;
			helpImg.hidden = true;
			
			guiType = gui.mainMenu;
		};
		
		yield return null;
	}
	
	
	/// <summary>
	/// Waits for GetScoreFromDB to finish by yielding the nested coroutine, so the name and score
	/// columns get the new text before the screen drops in over 0.8 s. The warning line and the OK
	/// button appear only when the drop ends, and the warning text is picked from the pref and
	/// internetConnection.
	/// </summary>
	private IEnumerator onlineHighScoresIn(){
	
		yield return StartCoroutine(GetScoreFromDB());

		
	
		eHighScoreNames.text = HiNamesRank;
		eHighScoreScores.text = HiScoreRank;
		
		var ani2 = eHighNull.positionTo(0.8f,new Vector3(eHighNull.position.x , eHighNull.position.y - animOffset *1.7f ,eHighNull.position.z),Easing.Bounce.easeOut);
		ani2.autoreverse = false;
		
		eHighOk.disabled = true;
		eHighLabel.hidden = false;
		eHighOk.hidden = false;
		eHighScore.hidden = false;
		eHighName.hidden = false;
		eHighRank.hidden = false;
		eHighScoreRanks.hidden = false;
		eHighScoreNames.hidden = false;
		eHighScoreScores.hidden = false;
		


		
		ani2.onComplete = delegate(){
			if(PlayerPrefs.GetInt("OnlineHighScores") == 0){
				highScoreWarnings.text = highscoreOfflineWarning;
			}
			
			if(PlayerPrefs.GetInt("OnlineHighScores") == 1 && internetConnection){
				highScoreWarnings.text = highscoreOnlineWarning;
			}
			
			if(PlayerPrefs.GetInt("OnlineHighScores") == 1 && !internetConnection){
				highScoreWarnings.text = internetConnectionFailed;
			}
			highScoreWarnings.hidden = false;
			var ani = highScoreWarnings.alphaTo(0.3f,1,Easing.Linear.easeOut);
			ani.autoreverse = false;
			
			eHighOk.disabled = false;
			FlurryAndroid.logEvent("HighScores Screen");
		};
		
		if(!isFullVersion){
			AdmobAd.Instance().RefreshBannerAd();
		}

		yield return null;
	}
	
	/// <summary>
	/// Lifts the screen 850 px and starts mainMenuIn directly. guiType is set to mainMenu at once,
	/// not through guiAction, so the dispatcher does not open the menu a second time.
	/// </summary>
	private IEnumerator onlineHighScoresOut(){
		
		var ani2 = eHighNull.positionTo(0.8f,new Vector3(eHighNull.position.x , eHighNull.position.y + animOffset *1.7f ,eHighNull.position.z),Easing.Bounce.easeOut);
		ani2.autoreverse = false;
		
		eHighOk.disabled = true;
		StartCoroutine(mainMenuIn());
		
		guiType = gui.mainMenu;
		
			
		
		ani2.onComplete = delegate(){

			eHighLabel.hidden = true;
			eHighOk.hidden = true;
			eHighScore.hidden = true;
			eHighName.hidden = true;
			eHighRank.hidden = true;
			eHighScoreRanks.hidden = true;
			eHighScoreNames.hidden = true;
			eHighScoreScores.hidden = true;
			highScoreWarnings.hidden = true;
		};
		yield return null;
	}

	/// <summary>
	/// Runs after the level has loaded: after 2 s the pause button, then 0.1 s later the score and
	/// lives block, drop in from animOffset px above; the touch areas become active. The free
	/// version swaps the banner for a newly loaded one.
	/// </summary>
	private IEnumerator hudIn(){
	
		yield return new WaitForSeconds(2.0f);
		
		var ani = pause.positionFrom(1f,new Vector3(pause.position.x , pause.position.y + animOffset ,0),Easing.Bounce.easeOut);
		
		yield return new WaitForSeconds(0.1f);
		var ani2 = hudNull.positionFrom(1f,new Vector3(hudNull.position.x , hudNull.position.y + animOffset ,0),Easing.Bounce.easeOut);
		
		pause.hidden = false;
		scores.hidden = false;
		lives.hidden = false;
		hudScores.hidden = false;
		hudLives.hidden = false;
		Left.hidden = false;
		Right.hidden = false;
		
		if(!isFullVersion){
			AdmobAd.Instance().DestroyBannerAd();
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BANNER,AdmobAd.BANNER_HORIZONTAL_CENTER,true);
		}
	}
	
	/// <summary>
	/// Drops the pause panel in 0.02 s, darkens the screen to 0.8 alpha and takes control from the
	/// player. Time.timeScale goes to 0 only in onComplete, after the drop, and the pause, resume
	/// and menu buttons are enabled then, while the touch areas stay off.
	/// </summary>
	private IEnumerator pauseIn(){
		var ani = pauseTlo.positionTo(0.02f,new Vector3(pauseTlo.position.x , pauseTlo.position.y - animOffset ,pauseTlo.position.z),Easing.Bounce.easeOut);
		ani.autoreverse = false;
		var ani2 = pauseNull.positionTo(0.02f,new Vector3(pauseNull.position.x , pauseNull.position.y - animOffset ,pauseNull.position.z),Easing.Bounce.easeOut);
		ani2.autoreverse = false;
		
		isPaused = true;
		guiType = gui.pause;
		pauseResume.disabled = true;
		pauseMainMenu.disabled = true;

		StartCoroutine(FadeIn(0.8f,0.1f));
		pause.disabled = true;

		pauseDots.hidden = false;
		pauseTlo.hidden = false;
		pauseLabel.hidden = false;
		pauseResume.hidden = false;
		pauseMainMenu.hidden = false;
		
		gManager.playerScr.canControll = false;
		
		ani2.onComplete = delegate(){
			pause.disabled = false;
			Left.disabled = true;
			Right.disabled = true;
			pauseResume.disabled = false;
			pauseMainMenu.disabled = false;
			
			Time.timeScale = 0;
		};
		
		if(!isFullVersion){
			AdmobAd.Instance().ShowBannerAd();
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Lifts the pause panel and fades the dark layer out. Time.timeScale returns to 1 straight
	/// away, while input, player control and guiType isInGame come back only when the lift ends. If
	/// gameover was set meanwhile, it goes back to scene 1 and destroys the interface.
	/// </summary>
	private IEnumerator pauseOut(){
		var ani = pauseTlo.positionTo(0.02f,new Vector3(pauseTlo.position.x , pauseTlo.position.y + animOffset ,pauseTlo.position.z),Easing.Bounce.easeIn);
		ani.autoreverse = false;
		var ani2 = pauseNull.positionTo(0.02f,new Vector3(pauseNull.position.x , pauseNull.position.y + animOffset ,pauseNull.position.z),Easing.Bounce.easeIn);
		ani2.autoreverse = false;
		
		pauseResume.disabled = true;
		pauseMainMenu.disabled = true;
		pause.disabled = true;

		StartCoroutine(FadeOut(0.5f));
		
		Time.timeScale = 1;
		
		ani.onComplete = delegate(){
			Left.disabled = false;
			Right.disabled = false;
			pauseResume.disabled = false;
			pauseMainMenu.disabled = false;
			pause.disabled = false;
			pauseDots.hidden = true;
			pauseTlo.hidden = true;
			pauseLabel.hidden = true;
			pauseResume.hidden = true;
			pauseMainMenu.hidden = true;
			
			gManager.playerScr.canControll = true;
			guiType = gui.isInGame;
			isPaused = false;
			if(gameover){
					gameover = false;
					Breed.Instance().RemoveAll();
					Application.LoadLevel(1);
					DestroyImmediate(gameObject);
					DestroyImmediate(uiObj);
	
			}
			if(!isFullVersion){
				AdmobAd.Instance().HideBannerAd();
			}
		};
		
		yield return null;
	}
	
	/// <summary>
	/// Slows the audio, drops the game-over panel over 0.5 s, takes control from the player and
	/// darkens the screen. When the panel lands, isNewRecord runs; in offline mode its result is
	/// already known, so without a record and without freeVerEnd the buttons are enabled right
	/// away. After 1.5 s, freeVerEnd opens the full-version panel, and the music stops.
	/// </summary>
	private IEnumerator gameOverIn(){
		StartCoroutine(pitchOut(0.5f,false));
		var ani = overTlo.positionTo(0.5f,new Vector3(overTlo.position.x , overTlo.position.y - animOffset ,overTlo.position.z),Easing.Bounce.easeOut);
		ani.autoreverse = false;
		var ani2 = overNull.positionTo(0.5f,new Vector3(overNull.position.x , overNull.position.y - animOffset ,overNull.position.z),Easing.Bounce.easeOut);
		ani2.autoreverse = false;
		
		
		overDots.hidden = false;
		overTlo.hidden = false;
		gameOver.hidden = false;
		overRestart.hidden = false;
		overMainMenu.hidden = false;

		gManager.playerScr.canControll = false;
		
		overRestart.disabled = true;
		overMainMenu.disabled = true;
		pause.disabled = true;
		
		StartCoroutine(FadeIn(0.8f,0.5f));

		ani2.onComplete = delegate(){
				StartCoroutine(isNewRecord());
				if(!newRecord && !freeVerEnd && PlayerPrefs.GetInt("OnlineHighScores") == 0){
					overRestart.disabled = false;
					overMainMenu.disabled = false;
				}
		};
		
		if(!isFullVersion && !freeVerEnd){
			AdmobAd.Instance().ShowBannerAd();
		}
		
		yield return new WaitForSeconds(1.5f);
		
		if(freeVerEnd){
			StartCoroutine(fullInfoIn());
			overRestart.disabled = true;
			overMainMenu.disabled = true;
		}
		
		audio.Stop();
		
		yield return null;
	}
	
	/// <summary>
	/// Lifts the game-over panel and the record banner if shown, restores time and ramps the pitch
	/// and enemy speed back up. When the lift ends, the player regains control and guiType becomes
	/// isInGame; a set gameover flag instead goes back to scene 1.
	/// </summary>
	private IEnumerator gameOverOut(){
		var ani = overTlo.positionTo(0.5f,new Vector3(overTlo.position.x , overTlo.position.y + animOffset ,overTlo.position.z),Easing.Bounce.easeIn);
		ani.autoreverse = false;
		var ani2 = overNull.positionTo(0.5f,new Vector3(overNull.position.x , overNull.position.y + animOffset ,overNull.position.z),Easing.Bounce.easeIn);
		ani2.autoreverse = false;
		overRestart.disabled = true;  
		overMainMenu.disabled = true;

		StartCoroutine(FadeOut(0.5f));
		
		if(!newHighScoreRecord.hidden){
			StartCoroutine(HighScoreRecordOut());
		}
		
		Time.timeScale = 1;
		StartCoroutine(pitchIn(0.5f,true));
		ani2.onComplete = delegate(){
			pause.disabled = false;
			newRecord = false;
			overDots.hidden = true;
			overTlo.hidden = true;
			gameOver.hidden = true;
			overRestart.hidden = true;
			overMainMenu.hidden = true;

			gManager.playerScr.canControll = true;
			
			if(gameover){
				newRecord = false;
					gameover = false;
					Breed.Instance().RemoveAll();
					Application.LoadLevel(1);
					DestroyImmediate(gameObject);
					DestroyImmediate(uiObj);
			}
			guiType = gui.isInGame;
			
			if(!isFullVersion){
				AdmobAd.Instance().HideBannerAd();
			}
		};
		
		yield return null;
	}
	
	/// <summary>
	/// After 0.1 s, slides the loading indicator animOffset px right to show it or left to park it;
	/// it is hidden only after the outward slide ends.
	/// </summary>
	private IEnumerator LoadingInfoAnim(bool loadingIn){
		yield return new WaitForSeconds(0.1f);
		
		if(loadingIn){
			Loading.hidden = false;
		}
		
		UIAnimation ani;
		if(loadingIn){
			ani = Loading.positionTo(0.5f,new Vector3(Loading.position.x + animOffset, Loading.position.y,Loading.position.z),Easing.Bounce.easeOut);
		}else{
			ani = Loading.positionTo(0.5f,new Vector3(Loading.position.x - animOffset, Loading.position.y,Loading.position.z),Easing.Bounce.easeOut);
		}
		
		ani.onComplete = delegate(){
			if(!loadingIn){
				Loading.hidden = true;
			}
		};
		
		yield return null;
	}
	
	/// <summary>
	/// Fades out the menu picture and fades in the splash and how-to-play images over 1 s while the
	/// game scene loads; the free version's banner is removed.
	/// </summary>
	private IEnumerator loadLevelScreenIn(){
		StartCoroutine(mmTloAnim(0));
		
		splashImg.hidden = false;
		howToplay.hidden = false;
		
		var ani = splashImg.alphaTo(1f,1,Easing.Linear.easeIn);
		ani.autoreverse = false;
		var ani2 = howToplay.alphaTo(1f,1,Easing.Linear.easeIn);
		ani2.autoreverse = false;
		
		if(!isFullVersion){
			AdmobAd.Instance().DestroyBannerAd();
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Fades the splash images out over 1 s while the tap-to-continue screen fades in above them,
	/// then clears the black overlay.
	/// </summary>
	private IEnumerator loadLevelScreenOut(){
		
		var ani = splashImg.alphaTo(1f,0,Easing.Linear.easeOut);
		ani.autoreverse = false;
		var ani2 = howToplay.alphaTo(1f,0,Easing.Linear.easeOut);
		ani2.autoreverse = false;
		
		StartCoroutine(TapToContinueIn());
		
		ani.onComplete = delegate(){
			splashImg.hidden = true;
			howToplay.hidden = true;
			StartCoroutine(FadeOut(0.5f));
		};
		yield return null;
	}

	
	/// <summary>
	/// Fades the menu away, turns the screen fully black in 0.5 s and slides in the loading
	/// indicator. When the help button's fade ends, it shows the splash images, hides the menu,
	/// loads scene 2 and starts loadingTimeOffset, which reveals the game.
	/// </summary>
	private IEnumerator loadGame(){
		var ani = escapeLogo.positionTo(0.7f,new Vector3(escapeLogo.position.x , escapeLogo.position.y + animOffset ,escapeLogo.position.z),Easing.Bounce.easeIn);
		ani.autoreverse = false;
		
		var ani7 = OnlineSmall.alphaTo(0.3f,0,Easing.Linear.easeIn);
		ani7.autoreverse = false;
		
		var ani6 = anAdrenaline.alphaTo(0.3f,0,Easing.Linear.easeOut);
		ani6.autoreverse = false;
		
		var ani2 = playButton.alphaTo(0.3f,0,Easing.Linear.easeInOut);
		ani2.autoreverse = false;
		
		var ani3 = optionsButton.alphaTo(0.3f,0,Easing.Linear.easeInOut);
		ani3.autoreverse = false;
		
		var ani4 = highScores.alphaTo(0.3f,0,Easing.Linear.easeInOut);
		ani4.autoreverse = false;
		
		var ani5 = helpButton.alphaTo(0.3f,0,Easing.Linear.easeInOut);
		ani5.autoreverse = false;
		
		StartCoroutine(FadeIn(1,0.5f));
		
		StartCoroutine(LoadingInfoAnim(true));
		
		ani5.onComplete = delegate(){
			StartCoroutine(loadLevelScreenIn());
			
			
			playButton.hidden = true;
			optionsButton.hidden = true;
			helpButton.hidden = true;
			highScores.hidden = true;
			escapeLogo.hidden = true;
			helpButton.hidden = true;
			OnlineSmall.hidden = true;
			anAdrenaline.hidden = true;
			

				Application.LoadLevel(2);
				StartCoroutine(loadingTimeOffset());	
			
		};
		
	
		yield return null;
	}
	
	/// <summary>
	/// Waits at least 4 s, then checks each frame until the scene has finished loading and adsIsOk
	/// is true. It then removes the loading screen, shows tap-to-continue, switches guiType to
	/// isInGame so music starts, brings in the HUD and shows the free version's interstitial ad.
	/// </summary>
	private IEnumerator loadingTimeOffset(){
		StartCoroutine(googleConnection());
		
		if(!isFullVersion){
			AdmobAd.Instance().LoadInterstitialAd(true);
			adsIsOk = false;
		}else{
			adsIsOk = true;
		}
		// The probe started above has not finished yet, so this reads the result of the previous
		// probe.
		if(!isFullVersion && !internetConnection){
					adsIsOk = true;
		}
				
		yield return new WaitForSeconds(4);
		bool loading = true;
		while(loading){
			if(!Application.isLoadingLevel && adsIsOk){
				StartCoroutine(LoadingInfoAnim(false));
				StartCoroutine(loadLevelScreenOut());
				guiType = gui.isInGame;
				guiAction = true;
				StartCoroutine(hudIn());
				loading = false;
				if(!isFullVersion){
				AdmobAd.Instance().ShowInterstitialAd();
				}
			}
			yield return null;
		}
		
	yield return null;
	}
	
	/// <summary>
	/// Plays the intro after 0.5 s when music is on, fades in the menu picture and drops the logo,
	/// then fades the buttons in 0.1 s apart. Buttons are enabled when the getFullVersion fade
	/// ends, about 2.1 s after the start with music on and 1.6 s without; that fade runs in the
	/// full version too, on the hidden button.
	/// </summary>
	private IEnumerator mainMenuIn(){
	
		if(PlayerPrefs.GetInt("musicOnOff") == 1){
		yield return new WaitForSeconds(0.5f);
			audio.PlayOneShot(intro,1);
			audio.pitch = 1;
		}else{
			audio.Stop();
		}
		
		yield return new WaitForSeconds(0.2f);
		
		StartCoroutine(mmTloAnim(1));
		
		if(!isFullVersion){
			getFullVersion.hidden = false;
		}

		playButton.hidden = false;
		optionsButton.hidden = false;
		helpButton.hidden = false;
		highScores.hidden = false;
		escapeLogo.hidden = false;
		OnlineSmall.hidden = false;
		anAdrenaline.hidden = false;
		
		// selected here means online, the opposite of the options toggle.
		if(PlayerPrefs.GetInt("OnlineHighScores") < 1){
			OnlineSmall.selected = false;
		}else{
			OnlineSmall.selected = true;
		}
		
		var ani = escapeLogo.positionTo(1,new Vector3(escapeLogo.position.x , escapeLogo.position.y - animOffset ,escapeLogo.position.z),Easing.Bounce.easeOut);
		ani.autoreverse = false;
		
		UIAnimation ani7;
		ani.onComplete = delegate(){
			ani7 = anAdrenaline.alphaTo(0.5f,1,Easing.Linear.easeOut);
			ani7.autoreverse = false;
			
		};
		yield return new WaitForSeconds(0.1f);
		var ani2 = playButton.alphaTo(0.5f,1,Easing.Linear.easeInOut);
		ani2.autoreverse = false;
		
		yield return new WaitForSeconds(0.1f);
		var ani3 = optionsButton.alphaTo(0.5f,1,Easing.Linear.easeInOut);
		ani3.autoreverse = false;
		
		yield return new WaitForSeconds(0.1f);
		var ani4 = highScores.alphaTo(0.5f,1,Easing.Linear.easeInOut);
		ani4.autoreverse = false;
		
		yield return new WaitForSeconds(0.1f);
		var ani5 = helpButton.alphaTo(0.5f,1,Easing.Linear.easeInOut);
		ani5.autoreverse = false;
		
		yield return new WaitForSeconds(0.5f);
		var ani6 = getFullVersion.alphaTo(0.5f,1,Easing.Linear.easeOut);
		var ani8 = OnlineSmall.alphaTo(0.3f,1,Easing.Linear.easeIn);
		ani8.autoreverse = false;
		
		ani6.onComplete = delegate(){
			playButton.disabled = false;
			optionsButton.disabled = false;
			helpButton.disabled = false;
			highScores.disabled = false;
			if(!isFullVersion){
				getFullVersion.disabled = false;
			}
		};
		
		yield return null;
	}
	
	/// <summary>
	/// Disables and fades out the menu, with the same 0.1 s staggering as mainMenuIn. After the
	/// fades are started, guiType decides whether the high-score screen or the options panel opens
	/// next; the menu widgets are hidden when the help button's fade ends.
	/// </summary>
	private IEnumerator mainMenuOut(){
		
		if(!isFullVersion){
			getFullVersion.disabled = true;
		}
		
		playButton.disabled = true;
		optionsButton.disabled = true;
		helpButton.disabled = true;
		highScores.disabled = true;
		
		var ani = escapeLogo.positionTo(1,new Vector3(escapeLogo.position.x , escapeLogo.position.y + animOffset ,escapeLogo.position.z),Easing.Bounce.easeIn);
		ani.autoreverse = false;
		
		var ani7 = anAdrenaline.alphaTo(0.5f,0,Easing.Linear.easeOut);
		ani7.autoreverse = false;
		
		var ani6 = getFullVersion.alphaTo(0.5f,0,Easing.Linear.easeOut);
		
		yield return new WaitForSeconds(0.1f);
		var ani2 = playButton.alphaTo(0.5f,0,Easing.Linear.easeInOut);
		ani2.autoreverse = false;
		
		yield return new WaitForSeconds(0.1f);
		var ani3 = optionsButton.alphaTo(0.5f,0,Easing.Linear.easeInOut);
		ani3.autoreverse = false;
		var ani8 = OnlineSmall.alphaTo(0.3f,0,Easing.Linear.easeIn);
		ani8.autoreverse = false;
		yield return new WaitForSeconds(0.1f);
		var ani4 = highScores.alphaTo(0.5f,0,Easing.Linear.easeInOut);
		ani4.autoreverse = false;
		
		yield return new WaitForSeconds(0.1f);
		var ani5 = helpButton.alphaTo(0.5f,0,Easing.Linear.easeInOut);
		ani5.autoreverse = false;
		
		if(guiType == gui.onlineHighScores){
			StartCoroutine(onlineHighScoresIn());
		}
		
		if(guiType == gui.options){
			StartCoroutine(optionsIn());
		}
	
		
		ani5.onComplete = delegate(){
			
			playButton.hidden = true;
			optionsButton.hidden = true;
			helpButton.hidden = true;
			highScores.hidden = true;
			escapeLogo.hidden = true;
			anAdrenaline.hidden = true;
			OnlineSmall.hidden = true;
			if(!isFullVersion){
				getFullVersion.hidden = true;
			}
			

		};
		yield return null;
	}
	
	/// <summary>
	/// Sets each toggle from its pref (0 selects it, 1 clears it) and the warning to match, then
	/// drops the panel; the toggles and the save button are enabled when the drop ends.
	/// </summary>
	private IEnumerator optionsIn(){
		if(PlayerPrefs.GetInt("soundOnOff") == 0){
			soundOnOff.selected = true;
		}
		if(PlayerPrefs.GetInt("soundOnOff") == 1){
			soundOnOff.selected = false;
		}
		
		if(PlayerPrefs.GetInt("musicOnOff") == 0){
			musicOnOff.selected = true;
		}
		if(PlayerPrefs.GetInt("musicOnOff") == 1){
			musicOnOff.selected = false;
		}
		
		if(PlayerPrefs.GetInt("OnlineHighScores") == 0){
			onlineHiScoreOnOff.selected = true;
			StartCoroutine(optionsWarnings(0));
		}
		if(PlayerPrefs.GetInt("OnlineHighScores") == 1){
			onlineHiScoreOnOff.selected = false;
			StartCoroutine(optionsWarnings(1));
		}
		
		var ani = optionsNull.positionTo(1f,new Vector3(optionsNull.position.x , optionsNull.position.y - animOffset ,optionsNull.position.z),Easing.Bounce.easeOut);
		ani.autoreverse = false;
		var ani2 = optionsTlo.positionTo(1f,new Vector3(optionsTlo.position.x , optionsTlo.position.y - animOffset ,optionsTlo.position.z),Easing.Bounce.easeOut);
		ani2.autoreverse = false;
		

		optionsLabel.hidden = false;
		soundLabel.hidden = false;
		musicLabel.hidden = false;
		optionsTlo.hidden = false;
		soundOnOff.hidden = false;
		musicOnOff.hidden = false;
		inGameSaveOptions.hidden = false;
		
		highScoresLabel.hidden = false;
		onlineHiScoreOnOff.hidden = false;
		
		ani2.onComplete = delegate(){
			soundOnOff.disabled = false;
			musicOnOff.disabled = false;
			onlineHiScoreOnOff.disabled = false;
			inGameSaveOptions.disabled = false;
		};
		
		if(!isFullVersion){
			AdmobAd.Instance().RefreshBannerAd();
		}

		yield return null;
	}
	
	/// <summary>
	/// Writes the toggles back to PlayerPrefs (selected stores 0), lifts the panel and asks the
	/// dispatcher for the main menu. When the lift ends and online scores are on, the list is
	/// fetched again.
	/// </summary>
	private IEnumerator optionsOut(){
		
		if(soundOnOff.selected){
			PlayerPrefs.SetInt("soundOnOff",0);
		}else{
			PlayerPrefs.SetInt("soundOnOff",1);
		}
		
		if(musicOnOff.selected){
			PlayerPrefs.SetInt("musicOnOff",0);
		}else{
			PlayerPrefs.SetInt("musicOnOff",1);
		}
		
		if(onlineHiScoreOnOff.selected){
			PlayerPrefs.SetInt("OnlineHighScores",0);
		}else{
			PlayerPrefs.SetInt("OnlineHighScores",1);
		}
		
		var ani = optionsNull.positionTo(0.8f,new Vector3(optionsNull.position.x , optionsNull.position.y + animOffset ,optionsNull.position.z),Easing.Bounce.easeIn);
		var ani2 = optionsTlo.positionTo(0.8f,new Vector3(optionsTlo.position.x , optionsTlo.position.y + animOffset ,optionsTlo.position.z),Easing.Bounce.easeIn);
		ani2.autoreverse = false;
		soundOnOff.disabled = true;
		musicOnOff.disabled = true;
		inGameSaveOptions.disabled = true;
		onlineHiScoreOnOff.disabled = true;
		
		guiType = gui.mainMenu;
		guiAction = true;
		ani2.onComplete = delegate(){
			optionsLabel.hidden = true;
			soundLabel.hidden = true;
			musicLabel.hidden = true;
			optionsTlo.hidden = true;
			soundOnOff.hidden = true;
			musicOnOff.hidden = true;
			inGameSaveOptions.hidden = true;
			
			highScoresLabel.hidden = true;
			onlineHiScoreOnOff.hidden = true;
			optionsWarning.hidden = true;
			
			if(PlayerPrefs.GetInt("OnlineHighScores") == 1){
				StartCoroutine(GetScoreFromDB());
			}
		};

		yield return null;
	}
	
	/// <summary>
	/// Arguments are the target alpha first and the duration second: FadeIn(0.8f, 0.1f) darkens to
	/// 80 percent in 0.1 s and FadeIn(1, 0.5f) goes fully black in 0.5 s. The overlay stays visible
	/// until FadeOut hides it.
	/// </summary>
	private IEnumerator FadeIn(float alpha,float time){
		blackTlo.hidden = false;
		var ani = blackTlo.alphaTo(time,alpha,Easing.Linear.easeIn);
		ani.autoreverse = false;
		
		yield return null;
	}
	
	/// <summary>
	/// Fades the overlay to 0 over time seconds and hides it when done.
	/// </summary>
	private IEnumerator FadeOut(float time){
		blackTlo.hidden = false;
		var ani = blackTlo.alphaTo(time,0,Easing.Linear.easeOut);
		ani.autoreverse = false;
		
		ani.onComplete = delegate(){
			blackTlo.hidden = true;
		};
		yield return null;
	}
	
	/// <summary>
	/// A full black blink: yielding chain() holds this coroutine until the 0.5 s fade to black
	/// finishes, then the overlay fades back out and is hidden.
	/// </summary>
	private IEnumerator blackFadeIn(){
		blackTlo.hidden = false;
		var ani = blackTlo.alphaTo(0.5f,1,Easing.Linear.easeIn);
		ani.autoreverse = false;
		 
		yield return ani.chain();

		var ani2 = blackTlo.alphaTo(0.5f,0,Easing.Linear.easeOut);
		ani2.autoreverse = false;
		ani2.onComplete = delegate(){
			blackTlo.hidden = true;
			
		};
		
		yield return null;
	}

	/// <summary>
	/// Shared touch-down feedback: tints the button red over 0.1 s and autoreverse brings back its
	/// earlier colour.
	/// </summary>
	public void onTouchDownInsideButtons(UIButton sender) {
		UIAnimation anim = sender.colorTo(0.1f,Color.red, Easing.Sinusoidal.easeInOut);
		anim.autoreverse = true;
	}
}
