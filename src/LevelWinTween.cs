/*
 * Animates the level-win screen. On Start it slides five buttons in from 1000 units left or right
 * of their placed local x. Fade tweens the alpha of this object's Image through FadeValue. A
 * static reference is kept to the active instance while it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelWinTween : MonoBehaviour {

    public static LevelWinTween staticscript;

    public GameObject		nextBtn, unlockAlllevelsBtn, homeBtn, doubleCoinsBtn,watchVideoBtn;
    Image mImg_alpha;
    
    void OnEnable()
    {
        // The first enabled instance wins, and a later one does not replace it.
        if(staticscript == null)
        {
            staticscript = this;

        }
    }

    void OnDisable()
    {
        if(staticscript != null)
        {
            // Cleared when any instance is disabled while the reference is set.
            staticscript = null;
            
        }
    }

    // Use this for initialization
    void Start () 
    {
        // Fade depends on this assignment because FadeValue writes to mImg_alpha, so Fade should
        // only be called after Start.
        mImg_alpha = gameObject.GetComponent<Image>();
        MoveUI();
	}

	void MoveUI()
	{

		// MoveFrom places each button at the given local x and eases it back to its scene position
		// over one second.
		iTween.MoveFrom(nextBtn, iTween.Hash("x", -1000, "time", 1f,
											"islocal",true,"easetype",iTween.EaseType.easeInBounce));
		
         iTween.MoveFrom(homeBtn, iTween.Hash("x", -1000, "time", 1, 
			                                 "islocal",true,"easetype",iTween.EaseType.easeInBounce));
				
		iTween.MoveFrom(unlockAlllevelsBtn, iTween.Hash("x", 1000, "time", 1, 
		                                "islocal",true,"easetype",iTween.EaseType.easeInBounce));
		
		iTween.MoveFrom(doubleCoinsBtn, iTween.Hash("x", 1000, "time", 1,
		                                "islocal",true,"easetype",iTween.EaseType.easeInBounce));

		iTween.MoveFrom(watchVideoBtn, iTween.Hash("x", -1000, "time", 1,
                                         "islocal", true, "easetype", iTween.EaseType.easeInBounce));

    }


    public void PopFbBtn()
    {
        
    }

    void StateChange()
	{
		StaticVariables.enum_MenuState = e_MenuState.LevelWin;
	}

	public void Fade(float _fromvalue, float _toValue)
	{
		// iTween calls FadeValue by name on each update, with values going from _fromvalue to
		// _toValue over 0.35 s after a 0.12 s delay. Renaming FadeValue breaks the fade.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", this.gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
	}

	void FadeValue(float _value)
	{
        mImg_alpha.color = new Color(mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
	}
}
