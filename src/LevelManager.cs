/*
 * When enabled, turns on the level object for the selected level, whose numbers start at 1. In
 * Start it passes that object to GameManager, whose instance must be registered by then.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{

	public static LevelManager staticscript;

	public GameObject[] mg_levelDataArray;
	public int mi_levelSelected;
	public bool mb_istestLevel;

	void OnEnable ()
	{
		if (staticscript == null) {
			staticscript = this;
		}

		ActivateLevel ();
	}

	void OnDisable ()
	{
		if (staticscript != null) {
			staticscript = null;
		}
	}

	void ActivateLevel ()
	{
		mg_levelDataArray [StaticVariables.sv_ilevelSelected - 1].SetActive (true);
	}

	// Use this for initialization
	void Start ()
	{
		SendLevelData ();
	}

	void SendLevelData ()
	{
		GameManager.staticscript.SetLevelData (mg_levelDataArray [StaticVariables.sv_ilevelSelected - 1]);
	}
}
