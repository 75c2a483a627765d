/*
 * Keeps one controller across scene loads, reached through the static controller field, holding
 * shared flags, high scores, energy and music. Awake reads the mute preference and the saved
 * GameData into the energy manager. Save copies high scores and energy back before writing.
 * Chartboost events set and clear AdShowing, which the back key, buttons and ShowAd check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;

public class GameController : MonoBehaviour {

	public static GameController controller;

	public string Level;
	public IDictionary<string, HighScoreLevel> HighScores;

	public bool DialogShowing;

	public bool RestartLevel;
	public GearType RestartLevelGear;

	public AudioScript MusicScript;

	public bool AdShowing;

	public EnergyManager Energy;

	public int SceneIdMenu;
	public int SceneIdMain;
	public int SceneIdSplash;
	public int SceneIdShop;

	private GameData _gameData;
	public bool FacebookInitialized;
	public bool _audioMute;
	/// <summary>
	/// The stored preference is inverted: 0 means muted and 1 means sound on, which matches the
	/// default of 1 that Load reads.
	/// </summary>
	public bool AudioMute{
		set { 
			_audioMute = value;
			if(_audioMute){
				PlayerPrefs.SetInt("AudioMute", 0);
			} else {
				PlayerPrefs.SetInt("AudioMute", 1);
			}
		}
		get { return _audioMute;}
	}
	/// <summary>
	/// The first instance survives scene loads, and any later duplicate is destroyed, so the static
	/// field keeps pointing at the original.
	/// </summary>
	void Awake () {
		if (controller == null) {
			DontDestroyOnLoad (gameObject);
			controller = this;
		} else if (controller != this) {
			Destroy (gameObject);
		}

		Load ();
	}

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Facebook
		FB.Init(OnFacebookInitialized);
		
		// Chartboost.
		Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.LevelStart);
	}

    void OnFacebookInitialized()
    {
        FacebookInitialized = true;
    }
	
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape quits only outside the main scene and only while no ad is showing.
			if(Application.loadedLevel != SceneIdMain && !AdShowing){
				Application.Quit ();
			}
		}
	}

	/// <summary>
	/// Reads the manager's current values into the GameData object that Load returned, so Energy
	/// must already be assigned.
	/// </summary>
	public void Save()
	{
		_gameData.HighScores = HighScores;
		_gameData.Energy = Energy.Energy;
		_gameData.EnergyLastUpdate = Energy.EnergyLastUpdate;

		DataManager.Save (_gameData);
	}

	public void Load()
	{
		int audioMute = PlayerPrefs.GetInt("AudioMute", 1);
		if (audioMute == 0) {
			_audioMute = true;	
		} else {
			_audioMute = false;
		}
		
		_gameData = DataManager.Load ();
		HighScores = _gameData.HighScores;

		Energy.Energy = _gameData.Energy;
		Energy.EnergyLastUpdate = _gameData.EnergyLastUpdate;
	}

	void OnEnable(){
		//Listen for any Chartboost Interstitial events you want to be informed of.
		ChartboostSDK.Chartboost.didDismissInterstitial += CloseChartboostAd;
		ChartboostSDK.Chartboost.didFailToLoadInterstitial += ErrorChartboostAd;
		ChartboostSDK.Chartboost.didFailToRecordClick += ErrorChartboostAd;
		ChartboostSDK.Chartboost.didDisplayInterstitial += DisplayedInterstitial;
	}
	
	void OnDisable(){
		//Remove event handlers
		ChartboostSDK.Chartboost.didDismissInterstitial -= CloseChartboostAd;
		ChartboostSDK.Chartboost.didFailToLoadInterstitial -= ErrorChartboostAd;
		ChartboostSDK.Chartboost.didFailToRecordClick -= ErrorChartboostAd;
		ChartboostSDK.Chartboost.didDisplayInterstitial -= DisplayedInterstitial;
	}
	
	private void ErrorChartboostAd(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error)
	{
		Debug.Log ("/// FAILED ///");
		// A failed load or a failed click record clears the flag, so that buttons respond again.
		AdShowing = false;
	}
	
	private void CloseChartboostAd(ChartboostSDK.CBLocation location)
	{
		AdShowing = false;

		// Caches the next interstitial as soon as one closes, so that ShowAd has one ready.
		Chartboost.cacheInterstitial (CBLocation.LevelStart);
	}
	
	private void DisplayedInterstitial(ChartboostSDK.CBLocation location)
	{
		AdShowing = true;
	}
	
	public void ShowAd()
	{
		// Zeigt nur die AD ein Mal.
		if (!AdShowing) {
			Chartboost.showInterstitial (ChartboostSDK.CBLocation.LevelStart);
		}
	}
}
