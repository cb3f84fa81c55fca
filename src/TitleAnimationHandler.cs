/*
 * Plays the title as a chain of image fills. ReverseCall fills the reverse image, and its
 * completion starts RPCall. RPCall's completion starts ParkingCall, whose completion calls
 * CarGame. Each step tweens Image.fillAmount from 0 to 1 over 0.5s through an update callback
 * named by string, so those names must match the methods here.
 */
using UnityEngine;

using UnityEngine.UI;

public class TitleAnimationHandler : MonoBehaviour 
{
    public static TitleAnimationHandler staticscript;

    [Header("Title object for Animation")]
    public GameObject mg_RP;
    public GameObject mg_reverse;
    public GameObject mg_parking;
    public GameObject mg_carGame;

    private Image mImg_reverse;
    private Image mImg_parking;
    private Image mImg_RP;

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
        // The images are cached here, so the chain should start only after Start has run.
        mImg_reverse = mg_reverse.GetComponent<Image>();
        mImg_parking = mg_parking.GetComponent<Image>();
        mImg_RP = mg_RP.GetComponent<Image>();
    }

    

    public void RPCall()
    {
        // The tween runs on mg_RP, but updates and completion are sent to this object, where the
        // fill methods live.
        iTween.ValueTo(mg_RP, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "delay", 0f, "onupdatetarget", this.gameObject, "onupdate", "RPFill", "easeType", iTween.EaseType.linear,"OnComplete", "ParkingCall", "OnCompleteTarget", this.gameObject));
    }
	
	
	public void ReverseCall()
    {
        // Started from here, the sequence takes 0.6s + 0.5s + 0.62s and finishes about 1.72s
        // later.
        iTween.ValueTo(mg_reverse, iTween.Hash("from", 0, "to", 1, "time", 0.5f,"delay",0.1f, "onupdatetarget", this.gameObject, "onupdate", "ReverseFill", "easeType", iTween.EaseType.linear, "OnComplete", "RPCall", "OnCompleteTarget", this.gameObject));
        
    }

    public void ParkingCall()
    {
        
        iTween.ValueTo(mg_parking, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "delay", 0.12f, "onupdatetarget", this.gameObject, "onupdate", "ParkingFill", "easeType", iTween.EaseType.linear, "OnComplete",  "CarGame","OnCompleteTarget", this.gameObject));               
    }
     

     public void CarGame()
     {
         

     }

    public void ReverseFill(float _value)
    {
        mImg_reverse.fillAmount = _value;
    }
    public void RPFill(float _value)
    {
        mImg_RP.fillAmount = _value;
    }
    public void ParkingFill(float _value)
    {
        mImg_parking.fillAmount = _value;
    }
}
