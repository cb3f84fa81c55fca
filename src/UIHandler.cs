/*
 * Shows the in-game result, pause and warning panels and keeps the on-screen money in step with
 * the saved total. A static reference set in OnEnable lets other scripts reach the active
 * instance. LevelCompleteUI computes a reward from the star count and level, adds it to the
 * PlayerPrefs money total, counts it up on screen through an iTween value tween that feeds
 * ShowCashText, and plays the win sound and fade after a short delay. DoubleCoins can add the same
 * reward again after a rewarded video. Pause and resume pair panel tweens with delayed coroutines
 * that switch the panels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SgLib;

public class UIHandler : MonoBehaviour
{
	public static UIHandler staticscript;

	[Header("InGame UI")]
	public GameObject mg_playArea;
	public GameObject mg_levelFailUI;
	public GameObject mg_levelCompleteUI;
	public GameObject mg_pauseUI;
	public GameObject mg_parkBetterUI;
	public Text mtext_warningText;
	public Text mtext_cashEarned;
	public GameObject	ratePopUp;
	public GameObject	sharePopUp;
	public Text mtext_playerMoney;
    public Text totalScoreTxt;
	/// <summary>
	/// Last computed level reward; ShowCashText compares against it and DoubleCoins adds it again.
	/// </summary>
	private int _cashValue;
	

	void OnEnable()
	{
		// Only the first enabled instance claims the static reference; a later one leaves it in
		// place.
		if(staticscript == null)
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if(staticscript != null)
		{
			// Clears the shared reference whenever this component is disabled.
			staticscript = null;
		}
	}

	void Start()
	{
	}

	/// InGame Setup Start --->
	public void LevelCompleteUI(int _starValue)
	{
		PlayerManager.staticscript.StopCar ();
        mg_playArea.SetActive(false);
        mg_levelCompleteUI.SetActive(true);

		CameraTouchMovementControl.Instance.LevelFailRoateCam = true;
        // Reward is 500 plus a per-level amount that grows with the star count, e.g. level 4 with
        // 2 stars gives 500 + 275 * 4 = 1600.
        if (_starValue == 1)
        {
			_cashValue = (int)(500f + 125f * StaticVariables.sv_ilevelSelected);
		}
		else if (_starValue == 2)
        {
			_cashValue = (int)(500f + 275f * StaticVariables.sv_ilevelSelected);
        }
        else if (_starValue == 3)
        {
			_cashValue = (int)(500f + 425f * StaticVariables.sv_ilevelSelected);
        }

		// The reward is saved before the count-up starts, so the totals shown by ShowCashText
		// already include it. A star value outside 1 to 3 runs no branch above and reuses the
		// previous _cashValue; level 3 with 3 stars gives 500 + 425 * 3 = 1775.
		PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned) + _cashValue);
        CashTextTween(_cashValue);
		StartCoroutine (LevelWinDelay (_starValue, 0.5f));
    }

    public void LevelFailUI()
    {
        GameManager.staticscript.mg_preLevelFailUI.SetActive(false);
        mg_levelFailUI.SetActive(true);

		CameraTouchMovementControl.Instance.LevelFailRoateCam = true;
		StartCoroutine (LevelFailDelay (0.5f));
    }

    public void PauseUI()
    {
		Debug.Log ("ui pause");
        mg_playArea.SetActive(false);
        mg_pauseUI.SetActive(true);
        PauseUITween.staticscript.Fade(0, 0.75f);
        StartCoroutine(PauseUITween.staticscript.SlideInPanelIn(0.15f));

		if (GameManager.staticscript.helpImage) {
			GameManager.staticscript.helpImage.enabled = false;
		}
    }

    public void ResumeUI()
    {
		Debug.Log ("ui resume");
		GameManager.staticscript.fadeImage.GetComponent<Image> ().enabled = false;
        PauseUITween.staticscript.Fade(0.75f, 0);
        StartCoroutine(PauseUITween.staticscript.SlideInPanelOut(0.15f));
		// The panel slides out over 0.15 seconds, the pause panel is switched off at 1 second and
		// the play area returns at 1.25 seconds.
		StartCoroutine (PauseFalseDelay (1));
		StartCoroutine (ControlTrueDelay (1.25f));
    }

    public void ParkBetterMessageIn(string _warning)
    {
        mtext_warningText.text = _warning;

        // While a scale tween is still running on the panel, a new warning only replaces the text
        // and does not restart the animation.
        if (mg_parkBetterUI.GetComponent<iTween>() == null)
        {
            iTween.ScaleTo(mg_parkBetterUI, iTween.Hash(
                    "Scale", Vector3.one,
                    "time", 0.25f,
                    "easetype", iTween.EaseType.linear,
                    "OnComplete", "ParkBetterMessageOut",
                    "OnCompleteTarget", this.gameObject
                ));
        }
    }

    public void ParkBetterMessageOut()
    {
        // Runs when the grow tween finishes; it waits 3 seconds, then shrinks the panel to zero
        // over 0.25 seconds.
        iTween.ScaleTo(mg_parkBetterUI, iTween.Hash(
          "Scale", Vector3.zero,
          "delay", 3,
          "time", 0.25,
          "easetype", iTween.EaseType.linear

          ));
    }

	IEnumerator PauseFalseDelay(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		mg_pauseUI.SetActive (false);
	}

	IEnumerator LevelWinDelay(int _starValue,float _delay)
	{
		yield return new WaitForSeconds (_delay);

		if(SoundManager.staticscript != null)
		{
			SoundManager.staticscript.StopIngameSound();
			SoundManager.staticscript.LevelWin();
		}
		LevelWinTween.staticscript.Fade(0, 0.75f);
	}

	IEnumerator LevelFailDelay(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		if(SoundManager.staticscript != null)
		{
			SoundManager.staticscript.LevelFail ();
		}
	}

	IEnumerator ControlTrueDelay(float _delay)
	{
		yield return new WaitForSeconds (_delay);
		mg_playArea.SetActive (true);
	}

	void CashTextTween(int _value)
	{
        // Counts from 0 to the reward over 0.5 seconds after a 0.2 second delay, passing each
        // interpolated value to ShowCashText.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", _value, "time", 0.5f,"delay", 0.2f, "onupdatetarget", this.gameObject, "onupdate", "ShowCashText"
			, "easeType", iTween.EaseType.linear));

	}

	void ShowCashText (float _value)
	{
		mtext_cashEarned.text = ((int)_value).ToString ();
		mtext_playerMoney.text = PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned).ToString();

		totalScoreTxt.text = PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned).ToString ();

		Debug.LogError ("coins__" + PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned));
		Debug.LogError ("cash value__" + _cashValue);


		// Runs on every tween update; the ad actions run once, when the count-up reaches the reward.
		if (AdManager.instance && _value == _cashValue)
			AdManager.instance.RunActions(AdManager.PageType.LC, StaticVariables.sv_ilevelSelected, PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned));
	}

    public void UpdateCashText()
    {
		mtext_playerMoney.text = PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned).ToString ();
    }

    public void DoubleCoins()
    {
		// double coins video

		AdManager.instance.ShowRewardVideoWithCallback (delegate (bool result) {
			if (result) {
				// A successful video adds the level reward a second time, so a 1775 reward puts
				// 3550 into the total; the button is then found by name and hidden.
				PlayerPrefs.SetInt (StaticVariables.sv_iprefMoneyEarned, PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned) + _cashValue);
                UpdateCashText();
				GameObject.Find ("DoubleCoinsBtn").SetActive(false);
			}
		});
    }

	/// <--- InGame Setup End
}
