using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionManager : MonoBehaviour {

	public static LevelSelectionManager staticscript;
	
	[Header("Slide UI scripts"), Space(7)]
	public SlideUI script_back;
	public SlideUI script_watchVideo;
	public SlideUI script_storeBtn;

	public SlideUI script_UnlockLevels;
	public SlideUI script_more;
	public SlideUI script_select;
	
	public SlideUI script_panel;
	public SlideUI script_store;
	public SlideUI script_storeItems;

	[Header("Slide UI scripts"), Space(7)]
	public Vector2 mv_backPosi;
	public Vector2 m_watchVideoBtnPos;
	public Vector2 storeBtnPos;
	public Vector2 mv_UnlockLevelsPosi;
	public Vector2 mv_morePosi;
	public Vector2 mv_selectPosi;
	public Vector2 mv_panelPosi;
	public Vector2 mv_store;
	public Vector2 mv_storeItems;
	public GameObject	mg_levelSelectionParent;
	#region
	public bool 		mb_userLevelSwipe;
	#endregion
	public Image		mImg_badge;
	public Sprite		sprite_bronze, sprite_silver, sprite_gold;
	public BuyUnlockAnimation	script_unlockAnim;
  public Text mtext_playerMoney;
  
	public GameObject store_NoadsBtn;
	public GameObject store_unlockAllCarsBtn;
	public GameObject store_unlockAllLevelsBtn;
	public GameObject store_unlockAllCarsAndLevelsBtn;
  public GameObject restorebtn;

	public Image		mImg_storeAlpha,mImg_closeStore;
    public Text[] PriceTexts;

	void OnEnable()
    {
		if(staticscript == null)
        {
            staticscript = this;
        }
	}
	
	void OnDisable()
    {
		if(staticscript != null)
        {
            staticscript = null;
        }
	}

	void Start () 
    {
        CheckStoreButtons();

                StaticVariables.mCurrentScene = e_SCENE_STATE.LevelSelection;

        if(SoundManager.staticscript != null)
            SoundManager.staticscript.LevelSelectionPage();

        StartCoroutine(UiAllIn(0.5f));
	}

    void CheckStoreButtons()
    {
#if UNITY_ANDROID || UNITY_EDITOR
        if (AdManager.UpgradeUnlocked == 1)
        {
            store_unlockAllCarsBtn.gameObject.SetActive(false);
            store_unlockAllCarsBtn.gameObject.transform.parent.GetComponent<Button>().interactable = false;
            store_NoadsBtn.gameObject.SetActive(false);
            store_NoadsBtn.transform.parent.GetComponent<Button>().interactable = false;
        }
#endif
#if UNITY_IOS || UNITY_EDITOR

        if (PlayerPrefs.GetString("UnlockAllCars") == "true")
        {
            print ("LevelSelectionManager >>> UnlockAllCars");
            store_unlockAllCarsBtn.gameObject.SetActive(false);
            store_unlockAllCarsBtn.gameObject.transform.parent.GetComponent<Button>().interactable = false;
        }
#endif

#if UNITY_ANDROID || UNITY_EDITOR
        if (AdManager.LevelsUnlocked == 1)
        {
            store_unlockAllLevelsBtn.gameObject.SetActive(false);
            script_unlockAnim.gameObject.SetActive(false);
            store_unlockAllLevelsBtn.transform.parent.GetComponent<Button>().interactable = false;
        }
#endif

#if UNITY_IOS || UNITY_EDITOR

        if (PlayerPrefs.GetString("UnlockAllLevels") == "true")
        {
            store_unlockAllLevelsBtn.gameObject.SetActive(false);
            script_unlockAnim.gameObject.SetActive(false);
            store_unlockAllLevelsBtn.transform.parent.GetComponent<Button>().interactable = false;
        }
#endif


#if UNITY_ANDROID || UNITY_EDITOR
        if (AdManager.LevelsUnlocked == 1 && AdManager.UpgradeUnlocked == 1)
        {
            store_unlockAllCarsAndLevelsBtn.gameObject.SetActive(false);
            store_unlockAllCarsAndLevelsBtn.transform.parent.GetComponent<Button>().interactable = false;
        }
#endif

#if UNITY_IOS || UNITY_EDITOR

        if (PlayerPrefs.GetString("UnlockAllLevels") == "true" && PlayerPrefs.GetString("UnlockAllCars") == "true")
        {
            store_unlockAllCarsAndLevelsBtn.gameObject.SetActive(false);
            store_unlockAllCarsAndLevelsBtn.transform.parent.GetComponent<Button>().interactable = false;
        }
#endif


#if UNITY_ANDROID || UNITY_EDITOR
        if (PlayerPrefs.GetString("NoAds") == "true")
        {
            store_NoadsBtn.gameObject.SetActive(false);
            store_NoadsBtn.transform.parent.GetComponent<Button>().interactable = false;
        }
#endif
#if UNITY_IOS || UNITY_EDITOR
        if (PlayerPrefs.GetString("Remove_Ads") == "true")
        {
            store_NoadsBtn.gameObject.SetActive(false);
            store_NoadsBtn.transform.parent.GetComponent<Button>().interactable = false;
        }
#endif
    }

    void Update()
    {
        UpdateMoneyText(); 
    }

    public void closeunlockpopup()
    {
        StartCoroutine(UiAllIn(0.5f));
    }

    public void callunlocklvlbuy()
    {
        StartCoroutine(UiAllIn(0.5f));
    }

	public void UpdateMoneyText()
	{
        mtext_playerMoney.text = PlayerPrefs.GetInt (StaticVariables.sv_iprefMoneyEarned).ToString();
	}

	public IEnumerator UiAllIn(float _delay)
	{
        script_panel.SetSlideValue (1f, 0.3f, mv_panelPosi);

		yield return new WaitForSeconds (_delay);
        script_back.SetSlideValue(1f, 0.45f, mv_backPosi);
        script_watchVideo.SetSlideValue(1f, 0.45f, m_watchVideoBtnPos);
        script_storeBtn.SetSlideValue(1f, 0.45f, storeBtnPos);

        script_UnlockLevels.SetSlideValue(1f, 0.45f, mv_UnlockLevelsPosi);
		script_more.SetSlideValue (1f, 0.6f, mv_morePosi);
		script_select.SetSlideValue (1f, 0.6f, mv_selectPosi);
		yield return new WaitForSeconds (0.25f);
		iTween.ScaleTo (mg_levelSelectionParent, iTween.Hash("Scale",Vector3.one,
		                                                     "Time",1,
		                                                     "easetype",iTween.EaseType.easeOutBack,
		                                                     "OnComplete","StateSet","OnCompleteTarget",gameObject));
		
		SwipeControl.mee.currentValue = PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) - 1 >= 23 ? 23 : PlayerPrefs.GetInt (StaticVariables.sv_iprefLevels) - 1;
        ButtonUnlockAnim();
    }

    public void UiAllOut()
	{
        print("out");
		iTween.ScaleTo (mg_levelSelectionParent, iTween.Hash("Scale",Vector3.zero,
		                                                     "Time",1,
		                                                     "easetype",iTween.EaseType.easeOutBack,
		                                                     "OnComplete","StateSet","OnCompleteTarget",gameObject));
    }
	
	public void StateSet()
	{
		staticscript.InitialCheck ();
		StaticVariables.enum_MenuState = e_MenuState.LevelSelection;
	}

	public void BarInfo(string _funcName, float _value)
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", _value, "time", .5f, "delay", 0.12f, 
		                                         "onupdatetarget", gameObject, "onupdate", _funcName, "easeType", iTween.EaseType.linear));
	}

	public void ThemeLoad()
	{
		switch (StaticVariables.sv_iInitialLevel) 
		{
		case 1:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  1;
			break;
		case 2:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  2;
			break;
		case 3:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  3;
			break;
		case 4:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  4;
			break;
		case 5:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  5;
			break;
		case 6:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  6;
			break;
		case 7:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  7;
			break;
		case 8:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  8;
			break;
		case 9:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  9;
			break;
		case 10:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  10;
			break;
		case 11:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  11;
			break;
		case 12:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  12;
			break;
		case 13:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  13;
			break;
		case 14:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  14;
			break;
		case 15:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  15;
			break;
		case 16:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  16;
			break;
		case 17:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  17;
			break;
		case 18:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  18;
			break;
		case 19:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  19;
			break;
		case 20:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  20;
			break;
		case 21:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  21;
			break;
		case 22:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  22;
			break;
		case 23:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  23;
			break;
		case 24:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  24;
			break;
		case 25:
			StaticVariables.sv_iThemeNumber = 1;
			StaticVariables.sv_ilevelSelected =  25;
			break;
		}
		
		if (StaticVariables.sv_iThemeNumber == 1)
		{
			StaticVariables.sv_sLoadScene = "Game_Theme_1";
            SceneManager.LoadScene("LoadScene");
		}
		else if (StaticVariables.sv_iThemeNumber == 2)
		{
			StaticVariables.sv_sLoadScene = "Game_Theme_2";
            SceneManager.LoadScene("LoadScene");
		}
    }

	void InitialCheck()
	{
		switch (PlayerPrefs.GetInt (StaticVariables._levelStarsData + (SwipeControl.mee.currentValue + 1)))
		{
		case 1:
			Debug.Log ("Bronze");
            mImg_badge.sprite = sprite_bronze;
			BadgeEffect();
			break;
			
		case 2:
			Debug.Log ("Silver");
            mImg_badge.sprite = sprite_silver;
            BadgeEffect();
			break;
			
		case 3:
			Debug.Log ("Gold");
            mImg_badge.sprite = sprite_gold;
            BadgeEffect();
			break;
		}
	}

	public void MedalDisplay()
	{
		if (!mb_userLevelSwipe) 
		{
			return;
		}
		
		mb_userLevelSwipe = false;
		mImg_badge.transform.localScale = Vector3.zero;
		
		switch (PlayerPrefs.GetInt (StaticVariables._levelStarsData + (SwipeControl.mee.currentValue + 1)))
		{
		case 1:
            mImg_badge.sprite = sprite_bronze;
			BadgeEffect();
			break;
			
		case 2:
            mImg_badge.sprite = sprite_silver;
			BadgeEffect();
			break;
			
		case 3:
            mImg_badge.sprite = sprite_gold;
			BadgeEffect();
			break;
		}
	}

	public void BadgeEffect()
	{
        iTween.ScaleTo (mImg_badge.gameObject, iTween.Hash ("Scale",Vector3.one,"Time",1,
		                                                    "easeType",iTween.EaseType.easeOutBounce));
	}

	public void ButtonUnlockAnim()
	{
		script_unlockAnim.UnlockLevelBtn ();
	}
	
	private void Fade(float _fromvalue, float _toValue)
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from",_fromvalue, "to", _toValue, "time", 0.35f,"delay",0.12f, 
		                                                     "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
	}

	public void StoreIn()
	{
		UiAllOut ();
		Fade (0.0f, 1f);
		script_store.SetSlideValue (1f, 0f, mv_store);
        iTween.ScaleTo(mImg_closeStore.gameObject, iTween.Hash("Scale", Vector3.one, "Time", 1,
																"delay",.75f,"easetype",iTween.EaseType.easeOutElastic));
	}

	public void StoreOut()
	{
		StartCoroutine (UiAllIn (0.5f));
		Fade (0.75f, 0f);
		script_store.SetSlideValue (1f, 0f, new Vector2(0f,1000f));
		iTween.ScaleTo(mImg_closeStore.gameObject, iTween.Hash("Scale", Vector3.zero, "Time", 1, 
																"delay",0f,"easetype",iTween.EaseType.easeOutElastic));
	}

	public void PurchaseSuccess_Levels()
	{
        Debug.Log("unlock all levels  suc");
	}

	public void DisableCarsAndLevelsBtn()
    {
    }
}
