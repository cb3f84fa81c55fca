// Stand-in for the car physics package (Realistic Car Controller): the car controller holds the
// values the scripts set, and the camera keeps the player car it is given. No driving is simulated.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public bool repairNow;
    public float handbrakeInput;
}

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetPlayerCar(GameObject player) { playerCar = player; }
}
