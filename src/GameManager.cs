/*
 * Runs one gameplay session. It spawns the chosen player car and applies the active level's start
 * pose, mission type and skybox. While the shared StaticVariables.enum_GameState is Gameplay,
 * Update runs either a countdown timer or a play clock. SetLevelData must run before any Gameplay
 * frame, since Update reads script_levelData, and DelayInGameStart is what moves the state into
 * Gameplay. A run ends through LevelComplete, which awards stars and unlocks the next level, or
 * through PreLevelFail. That popup counts down five seconds to LevelFail unless a reward video
 * resumes the car at the last save point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;
/// <summary>
/// Session phases. The value lives in StaticVariables.enum_GameState, and LevelComplete and
/// PreLevelFail act only while it is Gameplay.
/// </summary>
public enum e_GameState {
	None,
	Intro,
	Gameplay,
	Pause,
	MovingTrailer,
	LevelFail,
	LevelComplete,
	Tutorial
}

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake only when empty and cleared in OnDisable, so other scripts reach whichever
	/// instance registered first.
	/// </summary>
	public static GameManager staticscript;

	public Text mtext_timer;

	public int mi_carSelected;
	/// <summary>
	/// When true, RewardVideoAndGo resumes from the last save point instead of failing the level.
	/// PreLevelFailUI sets it when the UnlockResumes key exists, and so does a successful reward
	/// video.
	/// </summary>
	public bool checkLevelFailVideo;

	/// <summary>
	/// Seconds left in a TimerBased mission, lowered each Gameplay frame by DeductionOfTime.
	/// </summary>
	float mf_remainingTime;
	/// <summary>
	/// Seconds elapsed in a Crash mission, raised each Gameplay frame by CalculationGameTime.
	/// </summary>
	float mf_playTime;

	[HideInInspector]
	public int mi_numberOfParkings;

	GameObject[] mg_parkingSpots;
	/// <summary>
	/// Starting time of a TimerBased mission, kept as the denominator of the star percentage in
	/// LevelComplete.
	/// </summary>
	float mf_timeSetInitial;

	public Image fadeImage;
	public Image helpImage;

	public Image fadeImageRetry;
	[Header("Handheld Help")]
	public GameObject checkPointText;
	public GameObject handHelp;

	[Header("Pre level fail and video")]
	public Transform mainCamera;
	public GameObject mg_preLevelFailUI;
	public GameObject Watch_Video;
	public GameObject Unlock_Resume;
	public GameObject Resume_Text;
	public GameObject Watch_Video_InGame;

	/// <summary>
	/// Indexed by the selected car number minus one; a null slot means that car has no trailer to
	/// reset on resume.
	/// </summary>
	public GameObject[] mg_playerCarArrayTrailer;
	private Rigidbody RCCCUrrentTrailerRigidBody;

	public GameObject resumeNowBtn;
	public GameObject watchVideoToContinueText;
	public GameObject rccPivote;
	/// <summary>
	/// While true, Update pins the camera pivot every frame; unFreezCam clears it.
	/// </summary>
	private bool resetCam;
	[Header("SkyBoxDeclararation")]
	public Material sunnySkyBox;
	public Material sunnySkyBox_2;
	public Material rainySkyBox;
	public Material nightSkyBox;

	public Material skybox_1;
	public Material skybox_2;
	public Material skybox_3;
	public Material skybox_4;

	LevelData script_levelData;

	RCC_CarControllerV3 RCCCUrrentCar;
	ConfigurableJoint RCCCUrrentTrailer;

	public GameObject myPlayer;

	public Image closeBtn;

	void Awake()
	{
		fadeImage.GetComponent<Image>().enabled = true;

		// ImageFadeOne brings the fade image to full alpha at once, then ImageFadeZero waits 0.6 s
		// and fades it out over 1 s.
		StartCoroutine("ImageFadeOne");
		// After five seconds the AutoCam on the object found by the name "Car Camera Rig" is
		// switched off.
		StartCoroutine("AutoCamDeactivate");

		// Help sequence when the preference is 1: the image appears after 2 s and fades 3 s later,
		// then the hand hint shows for 5 s.
		if (PlayerPrefs.GetInt(StaticVariables.sv_helpShow) == 1) {
			PlayerPrefs.SetInt (StaticVariables.sv_helpShow, 1);
			StartCoroutine ("fadeInHelpImage");
		} else {
			helpImage.GetComponent<Image> ().enabled = false;
		}
		if (staticscript == null) {
			staticscript = this;
		}

		// Nothing ticks in None; DelayInGameStart later switches to Gameplay.
		StaticVariables.enum_GameState = e_GameState.None;
	}

	IEnumerator fadeInHelpImage()
	{
		yield return new WaitForSeconds(2);
		Debug.Log ("show help here");
		helpImage.GetComponent<Image> ().enabled = true;

		helpImage.CrossFadeAlpha (1, 0.5f, false);
		StartCoroutine ("fadeOutHelpImage");
	}

	private IEnumerator fadeOutHelpImage()
	{
		yield return new WaitForSeconds (3);
		helpImage.CrossFadeAlpha (0, 0.5f, false);
		ShowHandHelp ();
	}

	void ShowHandHelp()
	{
		handHelp.SetActive (true);
		Invoke ("HideHandHelp", 5f);
	}

	void HideHandHelp()
	{
		handHelp.SetActive (false);
	}

	IEnumerator AutoCamDeactivate()
	{
		yield return new WaitForSeconds (5);
		GameObject.Find ("Car Camera Rig").GetComponent<AutoCam> ().enabled = false;
	}

	public IEnumerator ImageFadeOne()
	{
		yield return new WaitForSeconds (0f);
		fadeImage.CrossFadeAlpha (1, 0.5f, false);
		StartCoroutine ("ImageFadeZero");
	}

	IEnumerator ImageFadeZero()
	{
		yield return new WaitForSeconds (0.6f);
		fadeImage.CrossFadeAlpha (0, 1, false);
	}


	void OnDisable()
	{
		if (staticscript != null) {
			staticscript = null;
		}
	}

	void Start()
	{
		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.InGame, 1, 0);
		}
	}

	void ResetCamera()
	{
		resetCam = true;
	}

	// Update is called once per frame
	void Update () {

		// Each frame of the freeze rewrites the pivot rotation and queues another unFreezCam. The
		// first queued call, two seconds after ResetCamera, ends the freeze.
		if (resetCam == true) {
			rccPivote.transform.rotation = Quaternion.Euler(20f, 0f, 0f);
			Debug.Log ("freez cam");
			Invoke ("unFreezCam", 2f);
		}
		// Only one clock runs, chosen by mission type, and both stay frozen outside Gameplay.
		if (StaticVariables.enum_GameState == e_GameState.Gameplay) {
			if (script_levelData.enum_missionType == e_MissionType.TimerBased) {
				DeductionOfTime ();
			} else if (script_levelData.enum_missionType == e_MissionType.Crash) {
				CalculationGameTime ();
			}
		}

	}

	void unFreezCam()
	{
		resetCam = false;
	}
	public void SetLevelData(GameObject _levelDataGameObject)
	{
		// The prefab is loaded from Resources as "PlayerCar_" plus the selected car number and
		// handed to the RCC camera to follow.
		myPlayer = Instantiate(Resources.Load("PlayerCar_"+ StaticVariables.sv_iselectedCar)) as GameObject;
		FindObjectOfType<RCC_Camera>().SetPlayerCar(myPlayer);
		// Both clocks restart at zero for each level.
		mf_remainingTime = mf_playTime = 0;

		script_levelData = _levelDataGameObject.GetComponent<LevelData> ();
		myPlayer.transform.position = script_levelData.mt_startPosition.position;
		myPlayer.transform.rotation = script_levelData.mt_startPosition.rotation;
		mi_numberOfParkings = script_levelData.mi_numberOfParkings;
		// Copies the level's parking path references into a new array of the same length.
		mg_parkingSpots = new GameObject[script_levelData.mg_parkingPathArray.Length];

		for (int i = 0; i < mg_parkingSpots.Length; i++) {
			mg_parkingSpots [i] = script_levelData.mg_parkingPathArray [i];
		}

		if (script_levelData.enum_missionType == e_MissionType.TimerBased) {
			

			// Only the first entry of the level's timer array is used; for example, 90 gives a
			// 1:30 countdown and also becomes the star denominator.
			mf_timeSetInitial = mf_remainingTime = script_levelData.mf_timer [0];

		} else if (script_levelData.enum_missionType == e_MissionType.Crash) {
			// Crash missions hide the timer text's parent, the whole timer panel.
			mtext_timer.gameObject.transform.parent.gameObject.SetActive (false);
		} else
			Debug.LogError ("Mission Type Not Set");

		RCCCUrrentCar = myPlayer.GetComponent<RCC_CarControllerV3> ();
		// Car numbers start at 1, hence the minus one.
		if (mg_playerCarArrayTrailer [StaticVariables.sv_iselectedCar - 1] != null) {
			RCCCUrrentTrailer = mg_playerCarArrayTrailer [StaticVariables.sv_iselectedCar - 1].GetComponent<ConfigurableJoint> ();
			RCCCUrrentTrailerRigidBody = mg_playerCarArrayTrailer [StaticVariables.sv_iselectedCar - 1].GetComponent<Rigidbody> ();
		}
		// Picks the skybox material from the level's setting. Rainy and night also change the
		// ambient sky color, and rainy turns on the main camera's first child.
		if (script_levelData.Skyboxsky == skyBoxSky.sunny) {
			RenderSettings.skybox = sunnySkyBox;
		}
		else if(script_levelData.Skyboxsky == skyBoxSky.rainy){
			RenderSettings.skybox = rainySkyBox;
			RenderSettings.ambientSkyColor = new Color32(000,000,000,000);
			Camera.main.transform.GetChild (0).gameObject.SetActive (true);
		}
		else if (script_levelData.Skyboxsky == skyBoxSky.sunny2)
		{
			RenderSettings.skybox = sunnySkyBox_2;;
		}
		else if(script_levelData.Skyboxsky == skyBoxSky.night){
			RenderSettings.skybox = nightSkyBox;
			RenderSettings.ambientSkyColor = new Color(0f, 0.2f, 0.3f, 0f);
		} else if (script_levelData.Skyboxsky == skyBoxSky.skybox_1) {
			RenderSettings.skybox = skybox_1;
		} else if (script_levelData.Skyboxsky == skyBoxSky.skybox_2) {
			RenderSettings.skybox = skybox_2;
		} else if (script_levelData.Skyboxsky == skyBoxSky.skybox_3) {
			RenderSettings.skybox = skybox_3;
		} else if (script_levelData.Skyboxsky == skyBoxSky.skybox_4) {
			RenderSettings.skybox = skybox_4;
		}
	}

	public void LevelComplete()
	{
		// Completes a level only once, because the state change below blocks repeat calls and also
		// halts both clocks.
		if (StaticVariables.enum_GameState != e_GameState.Gameplay) {
			return;
		}
		StaticVariables.enum_GameState = e_GameState.LevelComplete;
		// In Crash missions every play time range awards 3 stars, written both directly and
		// through StarCheck.
		if (script_levelData.enum_missionType == e_MissionType.Crash) {
			float m = Mathf.Floor (mf_playTime / 60);
			float s = mf_playTime % 60;
			if (mf_playTime <= 45)
			{
				UIHandler.staticscript.LevelCompleteUI (3);
				PlayerPrefs.SetInt (StaticVariables._levelStarsData+StaticVariables.sv_ilevelSelected.ToString (), 3);
				StarCheck (3);
			} else if (mf_playTime > 45 && mf_playTime <= 90)
			{
				UIHandler.staticscript.LevelCompleteUI (3);
				PlayerPrefs.SetInt (StaticVariables._levelStarsData+StaticVariables.sv_ilevelSelected.ToString (), 3);
				StarCheck (3);
			} else if (mf_playTime > 90)
			{
				UIHandler.staticscript.LevelCompleteUI (3);
				PlayerPrefs.SetInt (StaticVariables._levelStarsData+StaticVariables.sv_ilevelSelected.ToString (), 3);
				StarCheck (3);
			}
		} else if (script_levelData.enum_missionType == e_MissionType.TimerBased){
			// Stars come from the truncated percentage of time left. With a 120 s start and 30 s
			// left the percentage is 25, so 2 stars are given; 10 or less gives 1 star and above
			// 60 gives 3.
			if ((int)((mf_remainingTime / mf_timeSetInitial) * 100) <= 10) {
				UIHandler.staticscript.LevelCompleteUI (1);
				StarCheck (1);
			} else if ((int)((mf_remainingTime / mf_timeSetInitial) * 100) > 10
			           && (int)((mf_remainingTime / mf_timeSetInitial) * 100) <= 60) {
				UIHandler.staticscript.LevelCompleteUI (2);
				StarCheck (2);
			} else if ((int)((mf_remainingTime / mf_timeSetInitial) * 100) > 60) {
				UIHandler.staticscript.LevelCompleteUI (3);
				StarCheck (3);
			}
		}

		// Unlocks the next level. If level 4 is selected and 3 is stored, 5 is written, while a
		// stored value above 5 is kept.
		if (PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) <= StaticVariables.sv_ilevelSelected+1) {
			PlayerPrefs.SetInt (StaticVariables.sv_iprefLevels, StaticVariables.sv_ilevelSelected +1);
		}

		bool alllevelscomplete = true;
		for (int i = 1; i < 25; i++) {
			if (PlayerPrefs.GetInt (StaticVariables._levelStarsData + i.ToString ()) != 3) {
				alllevelscomplete = false;
			}
		}
	}

	public void StarCheck(int _star){
		// Stars only rise: with 2 stored, StarCheck(1) changes nothing and StarCheck(3) stores 3.
		if (PlayerPrefs.GetInt (StaticVariables._levelStarsData+StaticVariables.sv_ilevelSelected.ToString()) < _star) {
			PlayerPrefs.SetInt (StaticVariables._levelStarsData+StaticVariables.sv_ilevelSelected.ToString(), _star);
		}
	}


	public void PreLevelFail()
	{
		// The pre-fail ad actions run before the state guard, so they fire even outside Gameplay.
		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.PreLF, 1, 0);
		}

		if (StaticVariables.enum_GameState != e_GameState.Gameplay) {
			return;
		}
		Debug.Log ("pre game fail");
		PreLevelFailUI ();
		StartCoroutine ("ClosePrefailPopUpAutomatic");
		// The fail sound plays only when the UnlockResumes key is absent, the same case in which
		// PreLevelFailUI leaves the video offer visible.
		if (!PlayerPrefs.HasKey ("UnlockResumes")) {
			SoundManager.staticscript.LevelFail ();
		}
	}

	/// <summary>
	/// Seconds elapsed on the pre-fail popup, reset whenever the countdown stops.
	/// </summary>
	int cnt = 0;
	/// <summary>
	/// Each run waits one second, raises cnt and starts a fresh run, so cnt counts seconds. At 5 it
	/// stops the countdown and calls LevelFail.
	/// </summary>
	public IEnumerator ClosePrefailPopUpAutomatic()
	{
		yield return new WaitForSeconds (1f);
		cnt++;
		StartCoroutine ("ClosePrefailPopUpAutomatic");
		if (cnt >= 5) {
			cnt = 0;
			StopCountCoroutine ();

			staticscript.LevelFail ();
		}
	}
	public void StopCountCoroutine()
	{
		cnt = 0;
		// Stopping by name halts every pending run of the countdown started from this component.
		StopCoroutine ("ClosePrefailPopUpAutomatic");
	}
	/// <summary>
	/// Has no state guard, so the timer, the countdown and the close button can each end the level.
	/// Switching to LevelFail also halts the clocks in Update.
	/// </summary>
	public void LevelFail()
	{
		Debug.LogError ("Show level fail");
		StopCountCoroutine ();
		SoundManager.staticscript.StopIngameSound ();
		StaticVariables.enum_GameState = e_GameState.LevelFail;
		UIHandler.staticscript.LevelFailUI ();
		AdManager.instance.RunActions(AdManager.PageType.LF, StaticVariables.sv_ilevelSelected, 0);
	}

	public void Resume()
	{
		StaticVariables.enum_GameState = e_GameState.Gameplay;
	}

	public void Pause()
	{
		StaticVariables.enum_GameState = e_GameState.Pause;
	}

	void DeductionOfTime()
	{
		mf_remainingTime -= Time.deltaTime;
		if (mf_remainingTime <= 0)
		{
			// LevelFail leaves Gameplay, so a timeout fails the level once even though the time
			// keeps dropping below zero.
			if (StaticVariables.enum_GameState == e_GameState.Gameplay)
			{
				LevelFail();

			}
		}
		else
		{
			// Shows minutes and whole seconds; for example, 75.4 s displays as 1:15.
			float m = Mathf.Floor(mf_remainingTime / 60);
			float s = Mathf.Floor(mf_remainingTime % 60);
			mtext_timer.text = string.Format("{0:0}:{1:00}", m, s);;
		}
	}

	void CalculationGameTime()
	{
		mf_playTime += Time.deltaTime;
	}

	/// <summary>
	/// Switching to Gameplay starts the clocks in Update and lets LevelComplete and PreLevelFail
	/// act. Music plays only if a SoundManager exists.
	/// </summary>
	public IEnumerator DelayInGameStart(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		StaticVariables.enum_GameState = e_GameState.Gameplay;
		if (SoundManager.staticscript != null) {
			SoundManager.staticscript.InGameMusic ();
		}
	}

	/// <summary>
	/// The retry cover is shown at once, fades out over 1 s after 1.2 s, and is disabled 2 s after
	/// that.
	/// </summary>
	public void FadeRetryImageOn()
	{
		fadeImageRetry.GetComponent<Image> ().enabled = true;
		Invoke ("FadeRetryImageOff", 1.2f);
	}

	public void FadeRetryImageOff()
	{
		fadeImageRetry.CrossFadeAlpha (0, 1, false);
		Invoke ("DeactivateRetryFadeImage", 2);
	}
	void DeactivateRetryFadeImage()
	{
		fadeImageRetry.GetComponent<Image> ().enabled = false;
	}

	public void PreLevelFailUI ()
	{
		
		mg_preLevelFailUI.SetActive (true);

	
		// With the UnlockResumes key set, the video prompts are hidden and the plain resume button
		// is shown. The flag set here makes RewardVideoAndGo resume.
		if (PlayerPrefs.HasKey ("UnlockResumes")) 
		{
			checkLevelFailVideo = true;
			Watch_Video.SetActive (false);
			Unlock_Resume.SetActive (false);
			Resume_Text.SetActive (false);
			watchVideoToContinueText.SetActive (false);
			resumeNowBtn.SetActive (true);
		}
	}

	public void PreLevelFailUIOFF()
	{
		Debug.Log ("prelevefailui off");

		StopCountCoroutine ();
		mg_preLevelFailUI.SetActive (false);
	}


	public void WatchVideoToResumePreFail()
	{
			FadeRetryImageOn ();
		// Without a save point the whole scene reloads. Otherwise the car is repaired, braked,
		// stopped, moved to the save point with gravity off, and UndoingResets releases the brake
		// and restores gravity one second later.
		if (SavePointHandler._instance.LastSavePointTransform == null) {
			Application.LoadLevel (Application.loadedLevel);
		}
		else {
			
			RCCCUrrentCar.repairNow = true;
			RCCCUrrentCar.handbrakeInput = 1000000f;
			RCCCUrrentCar.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			Invoke ("UndoingResets", 1f);
			RCCCUrrentCar.transform.position = SavePointHandler._instance.LastSavePointTransform.position;
			RCCCUrrentCar.transform.rotation = SavePointHandler._instance.LastSavePointTransform.rotation;
			RCCCUrrentCar.GetComponent<Rigidbody> ().useGravity = false;
		} 
		// A trailer, if the car has one, gets its swing axes locked, its motion cleared and
		// gravity off. ResettingTrailers frees the axes and restores gravity 0.2 s later.
		if(RCCCUrrentTrailer)
		{if (RCCCUrrentTrailer.gameObject != null) {
				
			RCCCUrrentTrailer.angularXMotion = ConfigurableJointMotion.Locked;
			RCCCUrrentTrailer.angularYMotion = ConfigurableJointMotion.Locked;

			RCCCUrrentTrailerRigidBody.velocity = Vector3.zero;
			RCCCUrrentTrailerRigidBody.angularVelocity = Vector3.zero;
			RCCCUrrentTrailerRigidBody.useGravity = false;

			Invoke ("ResettingTrailers", .2f);
		}
		}
		// Holds the camera pivot at a fixed tilt for two seconds after the car is moved.
		ResetCamera ();
	}

	void ResettingTrailers()
	{
		RCCCUrrentTrailer.angularXMotion = ConfigurableJointMotion.Limited;
		RCCCUrrentTrailer.angularYMotion = ConfigurableJointMotion.Limited;
		RCCCUrrentTrailerRigidBody.useGravity = true;
	}

	void UndoingResets (){
		RCCCUrrentCar.repairNow = false;
		RCCCUrrentCar.handbrakeInput = 0;
		RCCCUrrentCar.GetComponent<Rigidbody> ().useGravity = true;
	}

	public void SelectVehicle(int index)
	{
		selectedCarIndex = index;
	}

	int selectedCarIndex;
	public RCC_CarControllerV3[] selectableVehicles;

	/// <summary>
	/// Called after a reward video or from the popup. The flag chooses between resuming at the save
	/// point and the final failure.
	/// </summary>
	public void RewardVideoAndGo()
	{
		
		if (checkLevelFailVideo == true) {
			Debug.Log ("Game continued");
			PreLevelFailUIOFF ();
			WatchVideoToResumePreFail ();
		} else {
			Debug.Log ("game fail");
			LevelFail ();
		}	
	}
}
