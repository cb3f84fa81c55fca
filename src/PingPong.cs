using UnityEngine;

/// <summary>
/// While enabled, the object's scale pulses between 1 and 1 + mf_scaleAmount.
/// </summary>
public class PingPong : MonoBehaviour
{
    public float mf_speed = 0.5f;
    public float mf_scaleAmount = 0.1f;

    void Update()
    {
        float scale = 1f + Mathf.PingPong(Time.time * mf_speed, mf_scaleAmount);
        transform.localScale = new Vector3(scale, scale, scale);
    }
}
