/*
 * When a Player enters, it hides the previous footprints at once; 0.7 s later it shows the
 * birthday cake canvas, swaps one group of persons for another, and reveals the next target, hand
 * bag and indicator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CakeMenuCardScript : MonoBehaviour
{
    public GameObject prev_Footpair;
    public GameObject indicator;
    public GameObject BirthdayCakeCanvas;
    public GameObject next_Target;
    public GameObject handBag;
    public GameObject Persons_hide;
    public GameObject Persons_active;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            prev_Footpair.SetActive(false);
            // The collider stays enabled, so each entry starts its own delayed reveal.
            StartCoroutine(delayedShowCakeCanvas());
        }
    }
    IEnumerator delayedShowCakeCanvas()
    {
        yield return new WaitForSeconds(0.7f);
        BirthdayCakeCanvas.SetActive(true);
        Persons_hide.SetActive(false);
        Persons_active.SetActive(true);
        next_Target.SetActive(true);
        handBag.SetActive(true);
        prev_Footpair.SetActive(false);
        indicator.SetActive(true);
    }
}
