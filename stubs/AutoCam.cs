// Stand-in for the camera rig package's AutoCam: a component that the game switches off; the rig's
// following is not simulated.
using UnityEngine;

public class AutoCam : MonoBehaviour
{
}
