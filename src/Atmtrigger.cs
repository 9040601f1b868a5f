/*
 * When a Player enters, it shows the ATM panel and runs two timed coroutines side by side: one
 * shuts this trigger and moves the task markers on, and the other hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Atmtrigger : MonoBehaviour
{
    public GameObject atmpanel;
    public GameObject arrow;
    public GameObject stars;
    public GameObject foot_prints;
    public GameObject clothing_Triger;
    public GameObject bag;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            gameObject.GetComponent<vTriggerAction>().autoAction = true;
            atmpanel.SetActive(true);
            StartCoroutine(AutoAction());
            StartCoroutine(delayedPanelOff());
        }
    }

    IEnumerator AutoAction()
    {
        yield return new WaitForSeconds(0.5f);
        // The autoAction flag stays true for 0.5 s after entry and is cleared here, just before
        // the collider is disabled so the trigger cannot fire again.
        gameObject.GetComponent<vTriggerAction>().autoAction = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        arrow.SetActive(false);
        foot_prints.SetActive(false);
        clothing_Triger.SetActive(true);
        stars.SetActive(false);
        yield return new WaitForSeconds(5f);
        // The bag appears 5.5 s after entry (0.5 + 5), half a second before the panel hides at 6
        // s.
        bag.SetActive(true);
    }
    IEnumerator delayedPanelOff()
    {

        yield return new WaitForSeconds(6f);
        atmpanel.SetActive(false);

    }
}
