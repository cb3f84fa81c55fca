/*
 * Slides the more-games, store and settings menu buttons onto their set positions, or off to the
 * left, through SlideUI, each with its own delay. A static reference points to the enabled
 * instance.
 */
using UnityEngine;

public class MenuButtonSlideHandler : MonoBehaviour {

    public static MenuButtonSlideHandler staticscript;

    [Header ("Menu Button SLide Effect"), Space (4)] 
    public SlideUI script_play;
    public SlideUI script_moreGames, script_settings, script_store;

    [Header("Menu Button SLide positions"), Space(4)]
    public Vector2 mv_playPosi;
    public Vector2 mv_mgPosi, mv_storePosi, mv_stsPosi;

    public float mf_animationTime;

    void OnEnable () 
	{
		if(staticscript == null)
		{
			staticscript = this;
		}
	}
	
	void OnDisable () 
	{
		if(staticscript != null)
		{
			staticscript = null;
		}
	}

    void Start() 
    {

	}

    /// <summary>
    /// playDelay is not used here. MenuManager passes delays of 0.3, 0.6 and 0.9, so the buttons
    /// arrive one after another.
    /// </summary>
    public void CallMenuButtonSlide (float playDelay, float mgDelay, float storeDelay, float stsDelay)
    {
       script_moreGames.SetSlideValue (mf_animationTime, mgDelay, mv_mgPosi);
       script_store.SetSlideValue (mf_animationTime, storeDelay, mv_storePosi);
       script_settings.SetSlideValue (mf_animationTime, stsDelay, mv_stsPosi);
    }

    public void OutMenuButton (float playDelay, float mgDelay, float storeDelay, float stsDelay)
    {
        // All three buttons go to (-2000, 121) in one second. MenuManager's delays of 0.45, 0.3
        // and 0.15 make settings leave first.
        script_moreGames.SetSlideValue(1f, mgDelay, new Vector2(-2000f, 121f));
        script_store.SetSlideValue(1f, storeDelay, new Vector2(-2000f, 121f));
        script_settings.SetSlideValue(1f, stsDelay, new Vector2(-2000f, 121f));
    }
}
