/*
 * On player entry, turns on auto-action on this object's vTriggerAction for a moment, hides the
 * marker, held plants and footprints, then activates the next trigger; a coroutine spaces these
 * steps over about two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pianoplay : MonoBehaviour
{

    public GameObject pianopanel;
    public GameObject pianotrigger;
    public GameObject thirdpersoncontrol;
    public GameObject completepanel;
    public GameObject Nexttrigger;
    public GameObject triggeryellow;
    public GameObject Plantsinhand;
    public GameObject Footprints;

    // Start is called before the first frame update
    void Start()
    {
        // Footprints start visible and stay so until the coroutine hides them after the player
        // arrives.
        Footprints.SetActive(true);
    }
    private void OnTriggerEnter(Collider other)
    {


        if (other.CompareTag("Player"))
        {

            // autoAction is on for only half a second; delayedNextTrigger switches it back off.
            gameObject.GetComponent<vTriggerAction>().autoAction = true;

            StartCoroutine(delayedNextTrigger());
        }
    }

    IEnumerator delayedNextTrigger()
    {
        triggeryellow.SetActive(false);
        Plantsinhand.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<vTriggerAction>().autoAction = false; 
        Footprints.SetActive(false);
        // Nexttrigger turns on 1.5 s after entry (0.5 + 1).
        yield return new WaitForSeconds(1);
        Nexttrigger.SetActive(true);
        yield return new WaitForSeconds(1);

    }
}
