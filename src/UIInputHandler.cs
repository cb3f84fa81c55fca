/*
 * Routes each UI button press, identified by a string name, to the menu, car selection, level
 * selection, in-game and ad handlers. Scene changes set the target name in StaticVariables and
 * then load the shared LoadScene. Presses are dropped while the menu state is Loading, and names
 * with no case, like the several empty cases, do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SgLib;

public class UIInputHandler : MonoBehaviour
{

    public SelectedLevel selectedLevelRefs;

    // Use this for initialization
    void Start()
    {

    }

	public void InputRecieved(string _inputName)
	{
		if (StaticVariables.enum_MenuState == e_MenuState.Loading)
			return;

		switch (_inputName)
		{
		case "Video200":
			Debug.LogError ("Show reward Video");

			AdManager.instance.ShowRewardVideoWithCallback (delegate (bool result) {
				if (result) {
					// Coins are granted only when the callback reports a true result.
					MenuManager.AddCoins (200);
				}
			});

			break;

		case "Settings":
			if (StaticVariables.enum_MenuState == e_MenuState.Menu)
			{
			}
			break;

		case "Store":
			Debug.Log ("store ");

			if (StaticVariables.enum_MenuState == e_MenuState.Menu)
			{
				Debug.Log ("store ");
			}
			break;

		case "MenuHome":
			if (StaticVariables.enum_MenuState == e_MenuState.Settings)
			{
				MenuManager.staticscript.SettingsOut();
			}
			else if (StaticVariables.enum_MenuState == e_MenuState.Store)
			{
			}
			break;

		case "Play":
			StaticVariables.sv_sLoadScene = "CarSelection";
			SceneManager.LoadScene ("LoadScene");
			break;

		case "RateUs":
			Debug.Log ("rate here");
			AdManager.instance.ShowRatePopUp();

			break;
		case "About":
			break;

		case "LevelSelect":

			// currentValue + 1 is the level number, e.g. currentValue 2 selects level 3, which
			// loads only if the saved count is at least 3; otherwise the press is ignored.
			if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) >= SwipeControl.mee.currentValue+1) {
				StaticVariables.sv_iInitialLevel = SwipeControl.mee.currentValue + 1;
				LevelSelectionManager.staticscript.ThemeLoad();
			}

			break;

		case "LevelBack":
			StaticVariables.sv_sLoadScene = "CarSelection";
			SceneManager.LoadScene ("LoadScene");
			break;

		case "NextCar":
            SoundManager.staticscript.NextCarClick();
			CameraHandler.staticscript.NextCar();
			break;

		case "PrevCar":
            SoundManager.staticscript.NextCarClick();
			CameraHandler.staticscript.PrevCar();
			break;

		case "CarBack":
			StaticVariables.sv_sLoadScene = "MenuScene";
			SceneManager.LoadScene ("LoadScene");
			break;

		case "CarSelect":
			// CarSelect stores CarSelected() as it is, while BuyCar below passes CarSelected() -
			// 1.
			StaticVariables.sv_iselectedCar = CameraHandler.staticscript.CarSelected();
			CarSelectionUIHandler.staticscript.LoadLevelSelectionPage();
			break;

		case "BuyCar":
			CarSelectionUIHandler.staticscript.BuyVehicle(CameraHandler.staticscript.CarSelected() - 1);
			break;

		case "CarStore":
			break;

		case "CloseStore":
			break;

		case "LevelStore":
			Debug.Log ("store levelselection");
			LevelSelectionManager.staticscript.StoreIn();
			break;

		case "CloseStoreLevel":
			LevelSelectionManager.staticscript.StoreOut();
			break;

		case "Retry":
			// Retry goes through the game manager's level-fail path and then hides the pause
			// panel.
			GameManager.staticscript.LevelFail();
			UIHandler.staticscript.mg_pauseUI.SetActive(false);
			break;

		case "Home":
			StaticVariables.sv_sLoadScene = "MenuScene";
			SceneManager.LoadScene ("LoadScene");
			break;

		case "Resume":
			// Restarts the car and the game before starting the resume panel tweens; Pause below
			// stops both before showing its panel.
			PlayerManager.staticscript.StartCar();
			GameManager.staticscript.Resume();
			UIHandler.staticscript.ResumeUI();
			break;

		case "Pause":
			Debug.Log ("Pause click");
			PlayerManager.staticscript.StopCar();
			GameManager.staticscript.Pause();
			UIHandler.staticscript.PauseUI();
			break;

		case "Next":
			StaticVariables.sv_sLoadScene = "LevelSelection";
			SceneManager.LoadScene ("LoadScene");
			Debug.LogError ("level is ::" + StaticVariables.sv_ilevelSelected);
			// After levels 25 and 26 the target is overwritten with MenuScene and LoadScene is
			// requested a second time.
			if ((StaticVariables.sv_ilevelSelected) == 25 || (StaticVariables.sv_ilevelSelected) == 26) {
				Debug.Log ("scene menu");
				StaticVariables.sv_sLoadScene = "MenuScene";
				SceneManager.LoadScene ("LoadScene");
			}
			break;

		case "Upgrade":
			StaticVariables.sv_sLoadScene = "CarSelection";
			SceneManager.LoadScene ("LoadScene");
			break;

		case "MoreGames":
			AdManager.instance.ShowMoreGames();
			break;

		case "NoAds":
			break;

		case "UnlockAllLevels":
			
			break;

		case "UnlockAllCars":
			
			break;

		case "unlockalllevelscars":
			
			break;

		case "Restore":
			break;
		}
	}
}
