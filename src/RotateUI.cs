/*
 * Rotates a UI element about one axis with an iTween value tween. SetRotateValue records the axis,
 * and RotateUICall tweens from the element's current angle on that axis to the target. Each update
 * then rebuilds the rotation from that single angle.
 */
using UnityEngine;

public class RotateUI : MonoBehaviour 
{
	private RectTransform mRect_this;

    public iTween.EaseType easeTypeRotate;

    public iTween.LoopType looptypeRotation;

    private string str_axis;

	void OnEnable()
	{
        mRect_this = this.gameObject.GetComponent<RectTransform>();
    }
	// Use this for initialization
	void Start () 
	{

	}

    public void SetRotateValue(float _time, float _delay, float _rotateTo, string _axis)
    {
        // Must be set before the tween starts, because RotateUICall and every later
        // RotateCanvasElement call both read it.
        str_axis = _axis;

        RotateUICall(_time, _delay, mRect_this, _rotateTo);
    }
	
	public void RotateUICall(float animationTime, float animationDelay, RectTransform UIobject, float _rotatePosi)
    {
        // Any axis other than "x", "y" or "z" starts no tween.
        switch (str_axis)
        {
            // Euler angles read back in the range 0 to 360. An element at -90 therefore starts
            // from 270, and tweening it to 0 sweeps 270 degrees.
            case "x":
                // Starts from the matching Euler angle of the rotation; the update callback is
                // found by its string name.
                iTween.ValueTo(mRect_this.gameObject, iTween.Hash("from", mRect_this.rotation.eulerAngles.x, "to", _rotatePosi, "time", animationTime, "delay", animationDelay, "onupdatetarget", this.gameObject, "onupdate", "RotateCanvasElement", "loopType", looptypeRotation, "easeType", easeTypeRotate));
                break;

            case "y":
                iTween.ValueTo(mRect_this.gameObject, iTween.Hash("from", mRect_this.rotation.eulerAngles.y, "to", _rotatePosi, "time", animationTime, "delay", animationDelay, "onupdatetarget", this.gameObject, "onupdate", "RotateCanvasElement", "loopType", looptypeRotation, "easeType", easeTypeRotate));
                break;

            case "z":
                iTween.ValueTo(mRect_this.gameObject, iTween.Hash("from", mRect_this.rotation.eulerAngles.z, "to", _rotatePosi, "time", animationTime, "delay", animationDelay, "onupdatetarget", this.gameObject, "onupdate", "RotateCanvasElement", "loopType", looptypeRotation, "easeType", easeTypeRotate));
             
                break;


        }
	}

    /// <summary>
    /// Every axis case ends here, and the value is applied as an Euler angle about str_axis.
    /// </summary>
    public void RotateCanvasElement(float rotation)
    {
		Debug.Log ("Hello Rotate");
        // The other two axes are set to zero, so an element tilted on x loses that tilt when
        // rotated on z. For example, axis "z" with value 45 gives Euler(0, 0, 45) in world space.
        mRect_this.rotation = Quaternion.Euler(str_axis == "x" ? rotation : 0, str_axis == "y" ? rotation : 0, str_axis == "z" ? rotation : 0);
    }
}
