/*
 * Switches control when a collider whose root has a third-person controller enters this trigger.
 * It disables the trigger, starts a fade to black on the shared gameplay handler, and two seconds
 * later hands control to the car or back to third-person control. The level number held by the
 * handler decides which cameras and vehicles change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;

public class PlayerEntering_Car : MonoBehaviour {

	public bool enableCarControls;
	public bool enableThirdPersonControl;
	public GameObject disableNeighbor;

	void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.GetComponent<vThirdPersonController> ()) {
			// Turning off this object's box collider makes the switch fire only once.
			GetComponent<BoxCollider> ().enabled = false;
			StartCoroutine (Gameplay_Script_Handler.gsh.initFadeToBlack (1f));

			// Car controls win when both flags are set. With neither flag set, only the fade runs.
			if (enableCarControls) {
				StartCoroutine (delayedEnableCarControls ());
			} else if (enableThirdPersonControl) {
				StartCoroutine (delayedEnableThirdPersonControls ());
			}
		}
	}

	IEnumerator delayedEnableCarControls()
	{
		yield return new WaitForSeconds (2f);

		// Level 1 also makes the fire truck drivable, and level 4 also hides the neighbor object.
		// Both then go on to the general car setup below.
		if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 1) {
			Gameplay_Script_Handler.gsh.playerFireTruck.GetComponent<RCC_CarControllerV3> ().canControl = true;
		}

		if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 4) {
			disableNeighbor.SetActive (false);
		}

		// Level 6 differs from the general setup only in the camera: it turns the vehicle camera
		// off and the car camera on.
		if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 6) {
			Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3> ().canControl = true;
			Gameplay_Script_Handler.gsh.vehicleCam.SetActive (false);
			Gameplay_Script_Handler.gsh.carcam.SetActive (true);
			Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive (false);
			Gameplay_Script_Handler.gsh.thirdPersonPlayer_MOM.SetActive (false);
			Gameplay_Script_Handler.gsh.playerCarEnter.SetActive (false);
			Gameplay_Script_Handler.gsh.enableLevelCompleteTrigger ();
			Gameplay_Script_Handler.gsh.playerTruckEnter.SetActive (false);
			Gameplay_Script_Handler.gsh.loadCarControls ();
		} else {
			Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3> ().canControl = true;
			Gameplay_Script_Handler.gsh.vehicleCam.SetActive (true);
			Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive (false);
			Gameplay_Script_Handler.gsh.thirdPersonPlayer_MOM.SetActive (false);
			Gameplay_Script_Handler.gsh.playerCarEnter.SetActive (false);
			Gameplay_Script_Handler.gsh.enableLevelCompleteTrigger ();
			Gameplay_Script_Handler.gsh.playerTruckEnter.SetActive (false);
			Gameplay_Script_Handler.gsh.loadCarControls ();
		}
	}

	IEnumerator delayedEnableThirdPersonControls()
	{
		yield return new WaitForSeconds (2f);

		Gameplay_Script_Handler.gsh.loadThirdPersonControls ();
	}
}
