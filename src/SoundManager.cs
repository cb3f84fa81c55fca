/*
 * Holds one AudioSource per game sound and plays or stops it on request through a static instance.
 * At Start it picks the background music by which scene singleton exists: menu music when
 * MenuManager is registered, otherwise in-game music when GameManager is, and none if neither is.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource audio_menu;
    public AudioSource audio_btn;
    public AudioSource audio_levelSelection;
    public AudioSource audio_carSelection;
    public AudioSource audio_levelFail;
    public AudioSource audio_levelWin;
    public AudioSource audio_inGame;
    public AudioSource audio_nextCarClick;
    public AudioSource audio_pregameFail;
    public AudioSource audio_nextLevelSet;

    public static SoundManager staticscript;

    void OnEnable()
    {
        // The first enabled instance wins. Disabling clears it, so calls through staticscript need
        // it to be non-null.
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
    // Use this for initialization
    void Start()
    {
        if (MenuManager.staticscript != null)
        {
            MenuMusic();
        }
        else if (GameManager.staticscript != null)
        {
            InGameMusic();
        }
    }

    public void MenuMusic()
    {
        // AudioSource.Play restarts a source that is already playing, so repeated calls begin the
        // sound again from the start.
        audio_menu.Play();
    }

    public void InGameMusic()
    {
        audio_inGame.Play();
    }

    public void Ambience()
    {

    }

    public void ButtonSound()
    {
        audio_btn.Play();
    }

    public void LevelSelectionPage()
    {
        audio_levelSelection.Play();
    }

    public void CarSelectionPage()
    {
        audio_carSelection.Play();
    }

    public void LevelWin()
    {
        audio_levelWin.Play();
    }

    public void LevelFail()
    {
        audio_levelFail.Play();
    }

    public void NextCarClick()
    {
        audio_nextCarClick.Play();
    }

    public void PreGameFailSound()
    {
        audio_pregameFail.Play();
    }

    public void NextLevelSetClick()
    {
        audio_nextLevelSet.Play();
    }

    public void StopIngameSound()
    {
        // The in-game track is the only one with a stop call here.
        audio_inGame.Stop();
    }
}
