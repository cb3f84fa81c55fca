/*
 * Slides a UI element to an anchored position with an iTween value tween. The tween interpolates
 * from the current anchoredPosition and writes each step back through MoveCanvasElement.
 */
using UnityEngine;

public class SlideUI : MonoBehaviour
{
    private RectTransform mRect_this;

    public iTween.EaseType easeTypeSlide;

    public iTween.LoopType looptypeSlide;

    void OnEnable()
    {
        mRect_this = this.gameObject.GetComponent<RectTransform>();
    }
    // Use this for initialization
    void Start()
    {

    }

    public void SetSlideValue(float _time, float _delay, Vector3 _moveTo)
    {
        // The Vector3 target becomes a Vector2 here, so its z is dropped.
        SlideUICall(_time, _delay, mRect_this, _moveTo);
    }

    public void SlideUICall(float animationTime, float animationDelay, RectTransform UIobject, Vector2 _targetPosition)
    {
        // If no RectTransform is cached (before OnEnable, or on a non-UI object), no tween starts.
        if (mRect_this == null)
            return;

        iTween.ValueTo(this.gameObject, iTween.Hash("from", mRect_this.anchoredPosition, "to", _targetPosition, "time", animationTime, "delay", animationDelay, "onupdatetarget", this.gameObject, "onupdate", "MoveCanvasElement", "loopType", looptypeSlide, "easeType", easeTypeSlide));
    }
    public void MoveCanvasElement(Vector2 position)
    {
        mRect_this.anchoredPosition = position;
    }
}
