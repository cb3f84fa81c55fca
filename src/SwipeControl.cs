using UnityEngine;

/// <summary>
/// Level selection swipe: currentValue is the level shown, counted from 0. A drag of more than
/// 50 pixels to the left shows the next level, to the right the previous one, and the medal follows.
/// </summary>
public class SwipeControl : MonoBehaviour
{
    public static SwipeControl mee;

    public int currentValue;

    float mf_pressX;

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

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            mf_pressX = Input.mousePosition.x;
        }

        if (Input.GetMouseButtonUp(0))
        {
            float _drag = Input.mousePosition.x - mf_pressX;
            int _value = _drag < -50f ? currentValue + 1 : _drag > 50f ? currentValue - 1 : currentValue;
            _value = _value > 23 ? 23 : _value < 0 ? 0 : _value;
            if (_value != currentValue)
            {
                currentValue = _value;
                LevelSelectionManager.staticscript.mb_userLevelSwipe = true;
                LevelSelectionManager.staticscript.MedalDisplay();
            }
        }
    }
}
