/*
 * When the player enters, this hides the previous footprints and shows a dialogue box. A timed
 * sequence then disables this trigger and the cube at 0.7 s, shows the next task and switches to
 * the second box at 3.2 s, and hides that box at 5.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class YellingScript : MonoBehaviour {
	public GameObject next_task, prev_Footpair,Dialoguebox,Dialoguebox1,controls,cube;

	void OnTriggerEnter(Collider other){

		if (other.CompareTag("Player"))

		{	prev_Footpair.SetActive(false);
			Dialoguebox.SetActive(true);

			StartCoroutine(delayedBoxOff());
		
		}
	}

	IEnumerator delayedBoxOff()
	{
		yield return new WaitForSeconds (.7f);

		gameObject.GetComponent<BoxCollider>().enabled=false;
		cube.SetActive(false);

		yield return new WaitForSeconds (1.5f);
		Dialoguebox.SetActive(true);

		yield return new WaitForSeconds (1f);

		next_task.SetActive (true);
		Dialoguebox.SetActive (false);
		Dialoguebox1.SetActive (true);

		yield return new WaitForSeconds (2f);

		Dialoguebox1.SetActive (false);
	}
}
