/*
 * When the player enters, this hides the off-vacuum object and this mesh, turns off third-person
 * control, and shows the vacuum button.
 */
using UnityEngine;

public class VaccumOnOff : MonoBehaviour {

	public GameObject VacuumButton;
	public GameObject off_vaccume;

void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Player")) {
			off_vaccume.SetActive (false);
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
			Gameplay_Script_Handler.gsh.thirdPersonControl.SetActive (false);
			VacuumButton.SetActive (true);
		}
	}

}
