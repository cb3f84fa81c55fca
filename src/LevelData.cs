/*
 * Holds one level's settings, read by GameManager.SetLevelData: mission type, start pose, timer
 * seconds, parking paths and skybox.
 */
using UnityEngine;

public enum e_MissionType {
	TimerBased,
	Crash
}
public enum skyBoxSky{
	sunny = 0,
	night = 1,
	rainy = 2,
	sunny2 = 3,
	skybox_1 = 4,
	skybox_2 = 5,
	skybox_3 = 6,
	skybox_4 = 7
}
public class LevelData : MonoBehaviour {

	public e_MissionType enum_missionType;
	public Transform mt_startPosition;
	public float[] mf_timer;
	public int mi_numberOfParkings;

	public GameObject[] mg_parkingPathArray;
	public skyBoxSky Skyboxsky;

}
