/*
 * Loading screen. After a two-second wait it starts an asynchronous load of the scene named in
 * StaticVariables.sv_sLoadScene, and Update fills the progress bar from that operation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour {

	public Image 	_progressBar = null;
    public Text _LoadingText = null;

    AsyncOperation _AsyncProcess;

    public Image[] _FootArray;
    public Sprite _enabledSpr;

    // Use this for initialization
    void Start () 
	{
        GameObject _newObj = new GameObject();
        iTween.MoveTo(_newObj, iTween.Hash("x",10,"time" ,1f));

        if (_progressBar)
			_progressBar.fillAmount = 0f;
        StartCoroutine(ChangeSceneWithDelay(2f));

    }

    IEnumerator ChangeSceneWithDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		_AsyncProcess = SceneManager.LoadSceneAsync(StaticVariables.sv_sLoadScene);
		_AsyncProcess.allowSceneActivation = true;
    }

    
	
	// Update is called once per frame
	void Update () 
	{
		if(_AsyncProcess != null)
		{
			if (_progressBar)
				_progressBar.fillAmount = (_AsyncProcess.progress / 0.9f);
		
				_LoadingText.text = "loading... ";
        }
	}
}
