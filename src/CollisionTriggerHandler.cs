using UnityEngine;

/// <summary>
/// On each player car: a crash into an obstacle opens the pre-fail popup, and a parking spot
/// reached after the whole path completes the level.
/// </summary>
public class CollisionTriggerHandler : MonoBehaviour
{
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("Obstacle"))
        {
            GameManager.staticscript.PreLevelFail();
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (!col.CompareTag("Parking"))
        {
            return;
        }

        if (!PathIndicator.staticscript.CheckIfAllPathSCrossed())
        {
            UIHandler.staticscript.ParkBetterMessageIn("Follow the path to reach the parking");
            return;
        }

        // Each spot counts once; the level completes when the last one is used.
        col.gameObject.SetActive(false);
        GameManager.staticscript.mi_numberOfParkings--;
        if (GameManager.staticscript.mi_numberOfParkings <= 0)
        {
            GameManager.staticscript.LevelComplete();
        }
    }
}
