/*
 * Fades a title image in and pops a set of menu buttons into view with staggered scale tweens.
 * After a pause it starts a ping-pong effect on the fifth button. Awake hides the title, so
 * Start's one-second fade always begins from fully transparent.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class MenuPopUpEffects : MonoBehaviour 
{
    public GameObject[] MenuButtons;
    public Image[] title;

    void Awake()
    {
        title[0].CrossFadeAlpha(0, 0, false);
    }

    void Start()
    {
        title[0].CrossFadeAlpha(1, 1, false);
        Invoke("ButtonsTwn", 0f);
    }
    void ButtonsTwn()
    {
        for(int i =0; i < MenuButtons.Length; i++)
        {
            // Each button grows from zero over 1s. The delay (i + 1.2) * 0.2 gives 0.24s for the
            // first button and 0.44s for the second.
            iTween.ScaleFrom(MenuButtons[i].gameObject, iTween.Hash("x",0 , "y", 0, "time", 1, "islocal", true, "delay", (i + 1.2) * 0.2, "easetype", iTween.EaseType.easeOutBack));
            Invoke("StartPingPong", 3);
        }
        StartCoroutine("CarFade");
    }

    IEnumerator CarFade()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("CarFade0");
    }
    IEnumerator CarFade0()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("CarFade");
    }
    void StartPingPong()
    {
        // Needs at least five buttons, and the fifth must carry a PingPong component.
        MenuButtons[4].gameObject.GetComponent<PingPong>().enabled = true;
    }
}
