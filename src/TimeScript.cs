/*
 * Counts a level timer down once per second and writes it as plain seconds or as mm:ss, turning it
 * red below 30. A separate loop checks every half second and calls level failure when the timer is
 * at 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour {
	private float val =1f;
	private float minutes;
	private float seconds;
	private float temp;
	public Text TimerText;

	public float TimerVal;
	public bool mm_ss;
	public bool Stop;
	public bool initalized;



	// Use this for initialization
	void Start () {
		
		val = 1f / TimerVal;
		TimerText.text = TimerVal.ToString();
		}

	void OnEnable(){

		StartCoroutine (TimeCounter ());
		StartCoroutine (delayedLevelFail ());

	}

	IEnumerator TimerStart(){
		yield return new WaitForSeconds (3f);

		StartCoroutine (TimeCounter ());
	}

	IEnumerator TimeCounter() {
		yield return new WaitForSeconds (1f);

		// Stop freezes both the count and the text, but the red colour check below still runs.
		if(!Stop)
		{
			TimerVal = TimerVal - 1;
		}
			if (mm_ss) {
				// For a TimerVal of 95, minutes is 1 and seconds is 35, shown as 01:35.
				minutes = Mathf.Floor (TimerVal / 60);
				seconds = TimerVal % 60;

				if (!Stop) {
					TimerText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
				}

			} else {
				
			if (!Stop) {
					TimerText.text = TimerVal.ToString ();
				}
			}

		if (TimerVal < 30) {
			TimerText.color = Color.red;
		}

		StartCoroutine (TimeCounter ());
	}


	IEnumerator delayedLevelFail(){

		yield return new WaitForSeconds (0.5f);

		if (TimerVal == 0) {
			
			Gameplay_Script_Handler.gsh.level_fail_dailoug ();
		}

		StartCoroutine (delayedLevelFail ());


	}
}
