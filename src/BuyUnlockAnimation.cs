using UnityEngine;

/// <summary>
/// Draws the eye to the unlock-levels button.
/// </summary>
public class BuyUnlockAnimation : MonoBehaviour
{
    public void UnlockLevelBtn()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
    }
}
