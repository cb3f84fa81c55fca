/*
 * Drives a first-run tutorial as a numbered step machine. Start reads a saved PlayerPrefs flag and
 * either begins at step one or schedules the game start after three seconds. Each later call to
 * TutorialStart advances mi_step and shows that step's finger hint, button pulse or instruction
 * text. The last steps show a completion message, save the flag through EndTutorial and start the
 * game after one second. FuelInstruction and TrafficInstructions reuse the same page for single
 * hints.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialHandler : MonoBehaviour 
{

    private bool mb_tutShow;

	public GameObject mg_tutorialPage;
    public GameObject mg_btnOk;
	public Text mtext_instructions;
    public Image mImg_finger1, mImg_finger2, mImg_finger3, mImg_finger4;
    public GameObject mg_btnD,mg_btnR,mg_btnP;
	public GameObject mg_btnControl,mg_tutorialAlpha;

    public int mi_step;

    public GameObject tutorialPannel;

    // Use this for initialization
    void Start ()
    {
		// Any value other than 1, including the 0 returned for a key that was never saved, counts
		// as not yet seen.
		if (PlayerPrefs.GetInt (StaticVariables.sv_ipreftutorial) != 1) {
            // Reset to 0 so the increment in TutorialStart lands on step 1.
            mi_step = 0;
			TutorialStart ();
			StaticVariables.enum_GameState = e_GameState.Tutorial;
		} else {
			StartCoroutine (GameManager.staticscript.DelayInGameStart (3));
		}
    }

    public void TutorialStart()
    {
        // Once the flag is saved, further calls only hide the page and leave mi_step unchanged.
        if (PlayerPrefs.GetInt(StaticVariables.sv_ipreftutorial) == 1)
        {
            RemoveTuts();
            return;
        } 

        // Incremented before the switch, so the first call after Start handles case 1, and every
        // call past step 6 reaches the default branch.
        mi_step++;

        switch(mi_step)
        {
        case 1:
            Debug.Log ("case:" + mi_step);
            StaticVariables.enum_GameState = e_GameState.Tutorial;
		
			mg_tutorialPage.SetActive(true);
		
			mImg_finger1.gameObject.SetActive(true);

			mg_tutorialAlpha.gameObject.SetActive (true);
			break;
        case 2:
			mImg_finger1.gameObject.SetActive (false);
			mImg_finger2.gameObject.SetActive (true);
			mtext_instructions.text = "Tap and hold the accelerator to move ahead";
                
			break;

		case 3:
			mImg_finger2.gameObject.transform.localPosition = new Vector3 (370.8f, -342f, 0f);
			mtext_instructions.text = "Tap and hold the brake to slow down or reverse";
			break;

		case 4:
			// A running iTween on the P button is removed before its scale is set to 4, so no
			// tween overwrites that scale.
			if (mg_btnP.GetComponent<iTween>()) {
				Destroy (mg_btnP.GetComponent<iTween> ());
			}
			mImg_finger2.gameObject.SetActive (false);
			mg_btnP.transform.localScale = new Vector3 (4, 4, 4);

			iTween.ScaleTo (mg_btnControl, iTween.Hash (
				"Name", "Control_btn",
				"x", 1.25f,
				"y", 1.25f,
				"easetype", iTween.EaseType.linear,
				"looptype", iTween.LoopType.pingPong,
				"Time", 0.5
			));
			mtext_instructions.text = "Tap this button to switch the driving controls.";
			break;
		
		case 5:
			// Stops the ping-pong pulse started in step 4 and puts the button back to its normal
			// scale.
			if (mg_btnControl.GetComponent<iTween>()) {
				Destroy (mg_btnControl.GetComponent<iTween> ());
			}
			mg_btnControl.transform.localScale = new Vector3 (1, 1, 1);
			mImg_finger3.gameObject.SetActive (false);
			mtext_instructions.text = "Swipe the center of the screen to rotate camera for a better viewing angle.";
			mImg_finger4.gameObject.SetActive (true);
			iTween.MoveAdd (mImg_finger4.gameObject, iTween.Hash (
				"x", 200,
				"time", 2,
				"looptype", iTween.LoopType.pingPong,
				"easetype", iTween.EaseType.linear
			));
			break;
		case 6:
			// The Ok button is hidden here and shown again 0.2 seconds later by endtutorial,
			// together with the completion text.
			Invoke ("endtutorial", 0.2f);
			mImg_finger4.gameObject.SetActive (false);
			mg_btnOk.SetActive (false);
			break;

		default:
			Debug.LogError ("endddd");

			// Removes the looping swipe tween from step 5 before the finger is hidden.
			if (mImg_finger4.GetComponent<iTween> ()) {
				Destroy (mImg_finger4.GetComponent<iTween> ());
			}

			mImg_finger4.gameObject.SetActive (false);

			tutorialPannel.SetActive (false);
			EndTutorial ();
			StartCoroutine (GameManager.staticscript.DelayInGameStart (1));
			break;
        }
    }

	void endtutorial()
	{
		mg_btnOk.SetActive (true);
		mtext_instructions.text = "Congratulations . Tutorial Completed.";
	}

    public void EndTutorial()
    {
        mg_tutorialPage.SetActive(false);
        // Saving 1 makes both Start and TutorialStart skip the tutorial on later runs.
        PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial, 1);
		mg_tutorialAlpha.gameObject.SetActive(false);
    }

    public void RemoveTuts()
    {
        mg_tutorialPage.SetActive(false);
    }


    public void FuelInstruction()
    {
        mg_tutorialPage.SetActive(true);
        mtext_instructions.text = "When your fuel is low Drive to the nearest Gas Station.";
    }

    public void TrafficInstructions()
    {
        mg_tutorialPage.SetActive(true);
        mtext_instructions.text = "Observe the traffic light, you will be penalised for breaking the law.";
    }
}
