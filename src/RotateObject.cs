using UnityEngine;

/// <summary>
/// While enabled, the object turns by mv_rotationSpeed degrees per second.
/// </summary>
public class RotateObject : MonoBehaviour
{
    public Vector3 mv_rotationSpeed = new Vector3(0f, 45f, 0f);

    void Update()
    {
        transform.Rotate(mv_rotationSpeed * Time.deltaTime);
    }
}
