/*
 * Keeps the RotateObject on the first child switched off until an object tagged Player enters this
 * trigger; DisableRotateObj turns it off again from outside.
 */
using UnityEngine;

public class ObjectRotationHandler : MonoBehaviour 
{
	public GameObject rotationalObj;
	private RotateObject rotateScript;
	
	void Start () 
	{
		// Public so that a StopObjRotation on a child can read it after this Start runs.
		rotationalObj = transform.GetChild(0).gameObject;
		rotateScript = rotationalObj.GetComponent<RotateObject>();
		
		if(rotateScript.enabled)
		{
			rotateScript.enabled = false;
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if ((col.gameObject.CompareTag("Player")) && (!rotateScript.enabled))
		{
			rotateScript.enabled = true;
		}
	}

    public void DisableRotateObj()
    {
        if (rotateScript.enabled)
        {
            rotateScript.enabled = false;
        }
    }
}
