/*
 * Animates the pause screen: it slides the panel and two side elements in or out through SlideUI,
 * pops three buttons with elastic scale tweens, and fades this object's image alpha. The slide
 * coroutines must be run with StartCoroutine. Each ends by invoking a button tween whose last
 * callback sets StaticVariables.enum_MenuState to Pause on the way in or Gameplay on the way out.
 * Callbacks are found by string name, so renaming them breaks the chain.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class PauseUITween : MonoBehaviour 
{
    public static PauseUITween staticscript;

    [Header("btn GameObjects")]
    public GameObject mg_resume;
    public GameObject mg_retry;
    public GameObject mg_sound;

    [Header("Slide UI")]
    public SlideUI script_Panel;
    public SlideUI script_more;
    public SlideUI script_home;

    [Header("Slide Position")]
    public Vector2 mv_Panel;
    public Vector2 mv_more;
    public Vector2 mv_home;

    [Header("SlideOut Position")]
    public Vector2 mv_PanelOut;
    public Vector2 mv_moreOut;
    public Vector2 mv_homeOut;
    private Image mImg_alpha;

    void OnEnable()
    {
        if (staticscript == null)
        {
            staticscript = this;
        }
    }

    void OnDisable()
    {
        if (staticscript != null)
        {
            staticscript = null;
        }
    }
    void Start()
    {
       mImg_alpha = this.gameObject.GetComponent<Image>() ;
    }

    public void PopBtnIn()
    {
        iTween.ScaleTo(mg_resume, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(mg_retry, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.3f, "Easetype", iTween.EaseType.easeOutElastic));
        // The delays space the three buttons 0.15s apart. The sound button finishes last, at
        // 1.45s, and only its completion changes the state.
        iTween.ScaleTo(mg_sound, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", 0.45f, "Easetype", iTween.EaseType.easeOutElastic, "OnComplete", "StateChange", "OnCompleteTarget", this.gameObject));
    }

    void StateChange()
    {
        StaticVariables.enum_MenuState = e_MenuState.Pause;
    }

    public IEnumerator SlideInPanelIn(float _delay)
    {
        script_Panel.SetSlideValue(1, 0.15f, mv_Panel);
        
        // Timeline with _delay = 0.5: the panel slide starts at 0.15s, home at 0.65s and more at
        // 0.8s. The buttons start popping at 1.35s, and the last one finishes at 2.8s.
        yield return new WaitForSeconds(_delay);
        
        script_home.SetSlideValue(1, 0.15f, mv_home);
        script_more.SetSlideValue(1, 0.30f, mv_more);
        Invoke("PopBtnIn",  0.85f);
    }

    public void Fade(float _fromvalue,float _toValue)
    {
        // Tweens alpha from _fromvalue to _toValue over 0.35s after a 0.12s delay. FadeValue
        // applies each value and needs the Image cached in Start.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", this.gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
    }

    void FadeValue(float _value)
    {
        // Only alpha changes; the image's RGB is kept.
        mImg_alpha.color = new Color(mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
    }

    public void PauseUIOut()
    {
    }

    public void PopBtnOut()
    {
        iTween.ScaleTo(mg_resume, iTween.Hash("Scale", Vector3.zero, "time", 1, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(mg_retry, iTween.Hash("Scale", Vector3.zero, "time", 1, "delay", 0.3f, "Easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(mg_sound, iTween.Hash("Scale", Vector3.zero, "time", 1, "delay", 0.45f, "Easetype", iTween.EaseType.easeOutElastic,"OnComplete","StateChangeOut" ,"OnCompleteTarget", this.gameObject));
    }
    void StateChangeOut()
    {
        StaticVariables.enum_MenuState = e_MenuState.Gameplay;
    }

    public IEnumerator SlideInPanelOut(float _delay)
    {
        // Runs in the reverse order of SlideInPanelIn: the side elements leave first and the panel
        // follows after _delay.
        script_home.SetSlideValue(1, 0.15f, mv_homeOut);
        script_more.SetSlideValue(1, 0.30f, mv_moreOut);

        yield return new WaitForSeconds(_delay);

        script_Panel.SetSlideValue(1, 0.15f, mv_PanelOut);
       
        Invoke("PopBtnOut", 0.85f);
    }
}
