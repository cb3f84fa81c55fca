/*
 * Exposes the player car's driving switch through a static instance. StopCar and StartCar toggle
 * canControl on the RCC_CarControllerV3 on the same object, which is cached in Start.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour 
{
    public static PlayerManager staticscript;

    private CollisionTriggerHandler script_coltrig;
    private RCC_CarControllerV3 script_rccController;

   
    void OnEnable()
    {
        // Only the first enabled instance registers. Disabling clears the reference, so callers
        // see null until an instance is enabled again.
        if (staticscript == null)
        {
            staticscript = this;
        }
    }

    void OnDisable()
    {
        if (staticscript != null)
        {
            staticscript = null;
        }
    }
    void Start()
    {
        script_rccController = this.gameObject.GetComponent<RCC_CarControllerV3>();
        script_coltrig = this.gameObject.GetComponent<CollisionTriggerHandler>();
    }

    public void StopCar()
    {
        script_rccController.canControl = false;
    }

    public void StartCar()
    {
        script_rccController.canControl = true;
    }
}
