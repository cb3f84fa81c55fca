/*
 * Drives a car forward along its own facing at a fixed speed. At two named trigger objects it
 * turns the car by setting its yaw to -90 or 90, keeping its x and z angles.
 */
using UnityEngine;

public class TrafficCar : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter (Collider col) 
	{
        Debug.Log("Car triggered to :" + col.gameObject.name + " angle :"+this.transform.localEulerAngles);

        // Triggers are matched by object name, so renaming those objects stops the turns.
        if (col.gameObject.name == "CarTrigger_1")
        {
            Debug.Log(this.transform.localEulerAngles.y);
            if(this.transform.localEulerAngles.y >= 90)
            {
                Debug.Log("Car triggered toqqqqqqqqqqqqqqqq :" + col.gameObject.name + " angle11111111111 :" + this.transform.localRotation.y);
                // For example, a car at yaw 180 that hits CarTrigger_1 passes the 90 test and
                // turns to -90, which reads back as 270.
                this.transform.rotation = Quaternion.Euler(this.transform.localEulerAngles.x, -90, this.transform.localEulerAngles.z);
            }
        }

        if (col.gameObject.name == "CarTrigger_2")
        {
            Debug.Log(this.transform.localEulerAngles.y);
            if (this.transform.localEulerAngles.y >= -90)
            {
                Debug.Log("Car triggered toqqqqqqqqqqqqqqqq :" + col.gameObject.name + " angle11111111111 :" + this.transform.localRotation.y);
                this.transform.rotation = Quaternion.Euler(this.transform.localEulerAngles.x, 90, this.transform.localEulerAngles.z);
            }
        }

    }

    void Update()
    {
        // Translate uses local space by default, so the car moves 10 units per second along its
        // own forward axis.
        transform.Translate(Vector3.forward * 10 * Time.deltaTime);
    }
}
