/*
 * When a Player enters, it runs a timed sequence that shuts this trigger and hides objects, then
 * starts the fire and reveals the next target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CookingBBQ_Trigger : MonoBehaviour
{

    public GameObject FireParticles;
    public GameObject NextTarget;
    public GameObject Itemtoshow;
    public GameObject cube;
    public GameObject Itemtohide;
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine(delayedBoxOff());
        }
    }
    IEnumerator delayedBoxOff()
    {

        // Steps land at 0.7 s, 1.0 s and 2.2 s after entry; each entry before the collider is
        // disabled at 0.7 s starts its own sequence.
        yield return new WaitForSeconds(0.7f);
        GetComponent<BoxCollider>().enabled = false;
        cube.SetActive(false);

        yield return new WaitForSeconds(0.3f);
        Itemtohide.SetActive(false);

        yield return new WaitForSeconds(1.2f);
        FireParticles.SetActive(true);
        NextTarget.SetActive(true);
        Itemtoshow.SetActive(true);
    }
}
