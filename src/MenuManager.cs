/*
 * Runs the main menu. On enable it registers a static instance and seeds any missing PlayerPrefs
 * keys. On Start it chains MenuIn and MenuUIBtn, so the title animation reverses at once and, 1.5
 * seconds later, the menu UI is activated and its buttons slide in through MenuButtonSlideHandler.
 * BarOut schedules the slide-out of those buttons, and AddCoins updates the saved money total that
 * the level-select screens display.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

    private delegate void CallFunction ();
	public static MenuManager staticscript;

     	[Header ("PopEffect GameObjects"), Space (4)]
	public MenuPopUpEffects script_menuUI;
	public MenuPopUpEffects script_settingsUI, script_storeUI;

	[Header ("SlideEffect GameObject"), Space (4)]
	public SlideUI script_settingsPanel;
	public SlideUI script_store, script_topBar,script_btmBar,script_dailyBonus,script_storeItems;

	[Header ("Slide Effect Positions"), Space (4)]
	public Vector3 mv_settingPanelSlide;
	public Vector3 mv_storePanelSlide, mv_topBarSlide, mv_btmBarSlide,mv_dailyBonus,mv_storeItems;
	public Image 	 mImg_alpha, mImg_aboutInfo, mImg_integerInfo;

	private CallFunction callBack;
	
	[HideInInspector]
	public bool		 b_about;

	void OnEnable () 
	{
		if(staticscript == null)
		{
			staticscript = this;
		}
        // Seeding in OnEnable puts the keys in place before this object's Start runs. Keys that
        // already exist keep their values.
        PlayerPrefsSet();
    }
	
	void OnDisable () 
	{
		if(staticscript != null)
		{
			staticscript = null;
		}
	}

	void Start () 
	{
		CallMenuUI ();
	}

    void Update()
    {
    } 

    public void CallMenuUI ()
	{
        StartCoroutine (MenuIn (0.0f));
	}

	public void BarIn()
	{
		script_topBar.SetSlideValue (1f, 0f, mv_topBarSlide);
		script_btmBar.SetSlideValue (1f, 0f, mv_btmBarSlide);
	}

	public void BarOut()
	{
		// Invoke finds MenuOut by name after 0.25 s, so renaming MenuOut stops the buttons from
		// sliding out.
		Invoke ("MenuOut", 0.25f);
	}

	public IEnumerator MenuIn (float _delay)
	{
		yield return new WaitForSeconds (_delay);
		// TitleAnimationHandler's static instance must be set by this point.
		TitleAnimationHandler.staticscript.ReverseCall ();
		// The title reversal and the button wait start in the same frame. The buttons begin moving
		// 1.5 s after MenuIn's own delay.
		StartCoroutine (MenuUIBtn (1.5f));
	}


	public void MenuOut ()
	{
		MenuButtonSlideHandler.staticscript.OutMenuButton (0.6f, 0.45f, 0.3f, 0.15f);
	}

	public IEnumerator MenuUIBtn (float _delay)
	{
		yield return new WaitForSeconds (_delay);
		script_menuUI.gameObject.SetActive (true);
       
        // The handler ignores the first argument. The other three stagger the buttons by 0.3 s
        // each.
        MenuButtonSlideHandler.staticscript.CallMenuButtonSlide (1.5f, 0.3f, .60f, 0.9f);
    }

	public IEnumerator SettingsIn (float _delay)
	{
		yield return new WaitForSeconds (_delay);
		Fade (0.0f, 0.75f);
	}

	public void SettingsOut ()
	{
	}

	void Fade(float _fromvalue, float _toValue)
	{
		// iTween sends each tweened value to FadeValue by name.
		iTween.ValueTo (gameObject, iTween.Hash ("from",_fromvalue, "to", _toValue, "time", 0.35f,"delay",0.12f, 
		                                         "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
	}

	public void FadeValue(float _value)
	{
	}

	void SlideInSettings()
	{
	}

	void SlideOutSettings()
	{
	}

	public void AboutInfoIn()
	{
		// Proceeds only when neither info image has an iTween component attached.
		if (mImg_integerInfo.GetComponent<iTween>() == null && mImg_aboutInfo.GetComponent<iTween>() == null)
        {
		}
	}

	public void AboutInfoOut()
	{
	}

	void Fade(string _functCall,float _fromvalue, float _toValue)
	{
	}

	public void IntergerInfo(float _value)
	{
	}

	public void AboutInfo(float _value)
	{
	}

	public IEnumerator StoreIn (float _delay)
	{
		
		yield return new WaitForSeconds (_delay);
	}

	void SlideInStore()
	{
	}

	public void StoreOut ()
	{
	}

	public void SlideOutStore ()
	{
	}

	public void DailyBonusIn()
	{
	}

	public void DailyBonusOut()
	{
	}

    private void PlayerPrefsSet()
    {
        
        if (!PlayerPrefs.HasKey(StaticVariables.sv_iprefLevels))
        {
            // New players start with level 1 reached and 0 money. The vehicle key gets a fixed
            // default string.
            PlayerPrefs.SetInt(StaticVariables.sv_iprefLevels, 1);
        }

        if (!PlayerPrefs.HasKey(StaticVariables.sv_iprefMoneyEarned))
        {
            PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, 0);
        }

        if (!PlayerPrefs.HasKey(StaticVariables.sv_prefVehiclesBought))
        {
            PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, "1000000000000000000000000");
        }
    }

    public void onDailyBonusClaim()
    {
    }

    /// <summary>
    /// Adds to the saved coins, e.g. the 200 that the menu's reward video gives.
    /// </summary>
    public static void AddCoins(int _coins)
    {
        // Reads the total and then writes it back. A negative amount lowers it, and no bound is
        // applied.
        PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned) + _coins);
    }
}
