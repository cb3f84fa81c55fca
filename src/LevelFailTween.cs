/*
 * Slides the level fail panel's buttons in and routes them to GameManager. Continue shows a reward
 * video and resumes only on success, while close ends the level. The static staticscript is set
 * only while the panel is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LevelFailTween : MonoBehaviour {

	public static LevelFailTween staticscript;

	public GameObject retryBtn;
	public GameObject unlockAllCarsBtn;
	public GameObject homeBtn;
	public GameObject moregamesBtn;
	public GameObject watchVideoBtn;

	Image mImg_alpha;

	void OnEnable()
	{
		if (staticscript == null) {
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if (staticscript != null) {
			staticscript = null;
		}
	}

	void Start(){
		mImg_alpha = gameObject.GetComponent<Image> ();


		MoveUI ();
	}

	void MoveUI(){
		// Each button slides over one second to its own local position from 1000 units to the
		// left, right or below.
		iTween.MoveFrom (retryBtn, iTween.Hash ("x", -1000, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInBounce));
		iTween.MoveFrom (unlockAllCarsBtn, iTween.Hash ("y", -1000, "time", 1, "islocal", true, "easetype", iTween.EaseType.easeInBounce));
		iTween.MoveFrom (homeBtn, iTween.Hash ("x", 1000, "time", 1, "islocal", true, "easetype", iTween.EaseType.easeInBounce));
		iTween.MoveFrom (moregamesBtn, iTween.Hash ("y", -1000, "time", 1, "islocal", true, "easetype", iTween.EaseType.easeInBounce));
		iTween.MoveFrom (watchVideoBtn, iTween.Hash ("x", -1000, "time", 1, "islocal", true, "easetype", iTween.EaseType.easeInBounce));
	}

	void StateChange(){
		StaticVariables.enum_MenuState = e_MenuState.LevelFail;
	}

	void FadeValue(float _value){
		mImg_alpha.color = new Color (mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
	}

	public void ContinueButtonClicked(){
		
		// Only a successful video sets the resume flag and continues; a false result does nothing
		// here.
		AdManager.instance.ShowRewardVideoWithCallback (delegate(bool result) {
			if (result) {
				GameManager.staticscript.checkLevelFailVideo = true;
				GameManager.staticscript.RewardVideoAndGo ();
			}		
		});
		Debug.Log ("continue button clicked");

		GameObject temp_Pivote = GameObject.Find("Pivot");
	}

	/// <summary>
	/// Takes the same resume path without showing a video.
	/// </summary>
	public void DummyContinueForShiva(){
		GameManager.staticscript.checkLevelFailVideo = true;
		GameManager.staticscript.RewardVideoAndGo ();
	}

	public void CloseButtonClicked(){
		Debug.Log ("close button clicked");
		// Goes straight to the final failure, skipping the rest of the popup countdown.
		GameManager.staticscript.LevelFail ();
	}

	void ShowLFAd(){
		
	}

	public void WatchVideoFree(){
	}


}
