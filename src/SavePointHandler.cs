using UnityEngine;

/// <summary>
/// On each player car: remembers the last save point driven through, where a continue puts the car
/// back.
/// </summary>
public class SavePointHandler : MonoBehaviour
{
    public static SavePointHandler _instance;

    public Transform LastSavePointTransform;
    public Transform LastSavePointTransformTrailer;

    void Awake()
    {
        _instance = this;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("SavePoint"))
        {
            LastSavePointTransform = col.transform;
        }
    }
}
