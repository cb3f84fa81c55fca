using UnityEngine;

/// <summary>
/// On the game camera: once LevelFailRoateCam is set, on fail and on complete, the camera circles
/// slowly.
/// </summary>
public class CameraTouchMovementControl : MonoBehaviour
{
    public static CameraTouchMovementControl Instance;

    public bool LevelFailRoateCam;
    public float mf_rotateSpeed = 10f;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (LevelFailRoateCam)
        {
            transform.Rotate(0f, mf_rotateSpeed * Time.deltaTime, 0f);
        }
    }
}
