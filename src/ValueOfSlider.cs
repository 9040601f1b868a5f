/*
 * Drains the shared fire slider in levels 6 and 7. Each frame, a forward ray of length rayDistance
 * looks for a collider tagged water, and in level 7 the slider also drains every frame without a
 * hit. When the slider reaches 0, it is hidden and the level-complete coroutine runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ValueOfSlider : MonoBehaviour {
	public float rayDistance;
	void LateUpdate () {

		if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 6 || Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 7) {
			RaycastHit hit;

			Vector3 fwd = transform.TransformDirection (Vector3.forward);

			if (Physics.Raycast (transform.position, fwd, out hit, rayDistance)) {

				Debug.Log (hit.collider.name);
		
				Debug.DrawRay (transform.position, fwd * rayDistance, Color.red);

				if (hit.collider.CompareTag ("water")) {
				
					Debug.Log ("watering");
					// Starting from 1, taking 0.004 per frame empties the slider in about 250
					// frames.
					Gameplay_Script_Handler.gsh.fireSlider.value -= 0.004f;

					// A Unity slider clamps its value at its minimum, so repeated subtraction
					// settles there rather than going below.
					if (Gameplay_Script_Handler.gsh.fireSlider.value == 0f) {
						Gameplay_Script_Handler.gsh.fireSlider.gameObject.SetActive (false);


						if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 6) {

							StartCoroutine (delayedLevelComplete ());

						}
					}
				}
			}

			// This drain runs whether or not the ray hit water, so a frame with a water hit drains
			// twice.
			if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 7) {
				Gameplay_Script_Handler.gsh.fireSlider.value -= 0.004f;
				if (Gameplay_Script_Handler.gsh.fireSlider.value == 0f) {
					Gameplay_Script_Handler.gsh.fireSlider.gameObject.SetActive (false);

					if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 7) {

						StartCoroutine (delayedLevelComplete ());

					}
				}
			}
		}
	}

	/// <summary>
	/// Controls and spray are hidden before the half-second wait, then the complete dialogue opens.
	/// The script stops at once, so the slider held at 0 does not start this again.
	/// </summary>
	IEnumerator delayedLevelComplete(){

		enabled = false;
		Gameplay_Script_Handler.gsh.hideAllControls ();
		Gameplay_Script_Handler.gsh.hide_all_game_play_buttons ();

		Gameplay_Script_Handler.gsh.sprayWater.SetActive (false);
		yield return new WaitForSeconds (0.5f);

		Gameplay_Script_Handler.gsh.level_complete_dailoug (1f);
	}
}
