/*
 * Switches off the parent's rotating object when an object tagged Player enters this trigger. It
 * is the counterpart to ObjectRotationHandler, which switches that object on.
 */
using UnityEngine;

public class StopObjRotation : MonoBehaviour 
{
	public GameObject rotationalObj;
	public RotateObject rotateScript;
	
	void Start () 
	{
		// The 0.1s wait lets the parent's Start assign rotationalObj before it is read here.
		Invoke("GetScriptsFromParent", 0.1f);
	}

	void GetScriptsFromParent()
	{
		rotationalObj = transform.parent.GetComponent<ObjectRotationHandler>().rotationalObj;
		rotateScript = rotationalObj.GetComponent<RotateObject>();
	}

	void OnTriggerEnter(Collider col)
	{
		if ((col.gameObject.CompareTag("Player")) && (rotateScript.enabled))
		{
			rotateScript.enabled = false;
		}
	}
}
