/*
 * On enable it picks one button at random and pulses it up to scale 1.2 in a spring ping-pong
 * loop. On disable it stops that tween and resets the button to unit scale.
 */
using UnityEngine;

using UnityEngine.UI;
public class RandomButtonsTween : MonoBehaviour 
{
    public GameObject[] buttons;

    int randomNum;


    void OnEnable()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            randomNum = Random.Range(0, buttons.Length);
            iTween.ScaleTo(buttons[randomNum], iTween.Hash("x", 1.2, "y", 1.2, "time", 0.25f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.spring));
            break;
        }
    }

    void OnDisable()
    {
        // randomNum still holds the button picked on enable, so the same one is stopped.
        iTween.Stop(buttons[randomNum].gameObject);
        buttons[randomNum].transform.localScale = new Vector3(1, 1, 1);
    }
}
