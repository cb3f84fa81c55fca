/*
 * Registers the most recently awakened instance in Instance and keeps one parameterless gear
 * callback, set through ReferenceToGear.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggle Gears in Rigid body car controller.
/// </summary>
public class GearTogglesUI : MonoBehaviour {

	public static GearTogglesUI Instance;

	public ToggleGroup GearToggles;
	public int Gearval;
	/// <summary>
	/// Holds only the latest callback; each ReferenceToGear call replaces it.
	/// </summary>
	GearTogglesUI.GearReference gearCall;
	void Awake(){
		Instance = this;
	}

	void Start(){
		Invoke ("Call_after_Delay", 2);
	}

	void Call_after_Delay(){
	}
	public delegate void GearReference();	//callingReference
	public void ReferenceToGear(GearTogglesUI.GearReference callBack)
	{
		this.gearCall = callBack;
	}
}
