/*
 * On player entry, waits 0.7 s, disables this box collider and hides the previous footprints, then
 * 0.3 s later swaps to the next footprints, trigger and item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class vaccumeScript : MonoBehaviour
{
    public GameObject Prev_Footpair;
    public GameObject Next_Footpair;
    public GameObject prev_trigger;
    public GameObject next_trigger;
    public GameObject Itemtohide;
    public GameObject Itemtoshow;

    private void OnTriggerEnter(Collider other)
    {


        if (other.CompareTag("Player"))
        {
            StartCoroutine(delayedBoxOff());
        }
    }

    IEnumerator delayedBoxOff()
    {
        yield return new WaitForSeconds(0.7f);
        // Turning the collider off blocks later entries; entries inside the first 0.7 s each still
        // start a coroutine.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        Prev_Footpair.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        prev_trigger.SetActive(false);
        Next_Footpair.SetActive(true);
        Itemtoshow.SetActive(true);
        Itemtohide.SetActive(false);
        next_trigger.SetActive(true);

    }
}
