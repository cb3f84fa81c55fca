using UnityEngine;

/// <summary>
/// Level selection swipe: currentValue is the level shown, counted from 0.
/// </summary>
public class SwipeControl : MonoBehaviour
{
    public static SwipeControl mee;

    public int currentValue;

    void OnEnable()
    {
        if (mee == null)
        {
            mee = this;
        }
    }

    void OnDisable()
    {
        if (mee != null)
        {
            mee = null;
        }
    }
}
