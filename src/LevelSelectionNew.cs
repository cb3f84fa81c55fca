/*
 * Shows the level-select grid as horizontal pages of levels, opens levels up to the saved
 * progress, and starts a chosen level. OnEnable refreshes the money label and calls
 * LevelImagesUnlock, which hides the second child of each reached level and jumps LevelsParent to
 * the page holding the newest reached level. NextClick and PreviousClick then shift the grid one
 * 1280-unit page at a time, and lvlIndex tracks the current local x. SelectLevel either loads the
 * game scene or passes a locked level to the purchase flow.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionNew : MonoBehaviour {

    public static LevelSelectionNew instance;

    public Text playerMoney;

    public GameObject LevelsParent;

   /// <summary>
   /// Local x target of LevelsParent. It moves in steps of 1280 between 0 and -5120, which gives
   /// five page positions.
   /// </summary>
   public int lvlIndex;


   public GameObject[] levels;
   public GameObject loading;

   /// <summary>
   /// Width of one page of levels in local units. It matches the gaps between the fixed page
   /// offsets used in LevelImagesUnlock.
   /// </summary>
   int nextSetVal = 1280;

    #region MONOBEHAVIOUR METHODS
    
    void Awake () 
    {
        instance = this;		
	}
	
	void Start () 
    {
	
	}

    void OnEnable () 
    {
        // Hides the second child of the first level entry, whatever the saved progress is.
        levels[0].transform.GetChild(1).gameObject.SetActive(false);
        UpdateMoneyText();
        Debug.Log("latest level unlock :" + PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels));
        
        LevelImagesUnlock();
    }

    #endregion



    #region LEVEL-UNLOCK-METHODS


    public void LevelImagesUnlock()
    {
        // Each level index below the saved count has its second child hidden. A saved count of 4
        // affects levels[0] to levels[3].
        for(int i=0;i< PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels);i++)
        {
            levels[i].transform.GetChild(1).gameObject.SetActive(false);    
        }
        // Picks the page from the saved count, testing from the highest threshold down. A count of
        // 8 fails >12 and >9 and passes >6, so the grid moves to -2560, the third page. A count of
        // 3 or less leaves the grid and lvlIndex where they are.
        if( PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) > 12 )
        {
            Debug.Log("_______________");
            iTween.MoveTo(LevelsParent, iTween.Hash("x", -5120, "y", 0, "time", 0.2f,
                             "islocal", true, "easetype", iTween.EaseType.linear));

            lvlIndex = -5120;
        }
        else if( PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) > 9)
        {
            Debug.Log("_______________");
            iTween.MoveTo(LevelsParent, iTween.Hash("x", -3840, "y", 0, "time", 0.2f,
                             "islocal", true, "easetype", iTween.EaseType.linear));

            lvlIndex = -3840;
        }
        else if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) > 6) 
        {
            Debug.Log("_______________");
            iTween.MoveTo(LevelsParent, iTween.Hash("x", -2560, "y", 0, "time", 0.2f,
                             "islocal", true, "easetype", iTween.EaseType.linear));

            lvlIndex = -2560;
        }
        else if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) > 3) 
        {
            iTween.MoveTo(LevelsParent, iTween.Hash("x", -1280, "y", 0, "time", 0.2f,
                                             "islocal", true, "easetype", iTween.EaseType.linear));

            lvlIndex = -1280;
        }
    }
    #endregion

    public void OpenLevelSelectionPage()
    {
    }

    public void NextClick()
    {
        // Stops at the last page. Otherwise the grid steps one page left, so -2560 becomes -3840.
        if(lvlIndex <= -5120)
        {
            return;// normal
        }
        else
        {
            SoundManager.staticscript.NextLevelSetClick();
            lvlIndex-= nextSetVal;

            iTween.MoveTo(LevelsParent, iTween.Hash("x", lvlIndex, "y", 0, "time", 0.2f,
                                             "islocal", true, "easetype", iTween.EaseType.linear));
        }
	}

    public void PreviousClick()
    {
        // At the first page (0) nothing happens. Otherwise the grid steps one page back toward 0.
        if(lvlIndex >= 0)
        {
            return; // normal
        }
        else
        {
            SoundManager.staticscript.NextLevelSetClick();
            lvlIndex+= nextSetVal;

            iTween.MoveTo(LevelsParent, iTween.Hash("x", lvlIndex, "y", 0, "time", 0.2f,
                                             "islocal", true, "easetype", iTween.EaseType.linear));
        }
			
	}

    


    public void UpdateMoneyText()
    {
        playerMoney.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString(); 
    }

    public void CheckLevelImages()
    {
        for(int i=0;i< PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels);i++)
        {
            levels[i].transform.GetChild(1).gameObject.SetActive(false);    
        }
    }

    public void SelectLevel(int CurrentLevel)
    {
        // Levels up to and including the saved count can be played. A higher number goes to
        // AdManager.BuyItem instead.
        if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) >= CurrentLevel)
        {
            StaticVariables.sv_iInitialLevel = CurrentLevel;
            loading.SetActive(true);
            Application.LoadLevel("Game_Theme_1");
            StaticVariables.sv_ilevelSelected = CurrentLevel;
            
        }
        else
        {
            Debug.Log("Level Is Locked Open Inapp");
            AdManager.instance.BuyItem(2,true);
        }
   
    }

}
