/*
 * When a Player-tagged collider enters this trigger, it shows the barbecue canvas and the next
 * task, and swaps the previous footprints for the next ones.
 */
using UnityEngine;

public class ActiveBBQ_Canvas : MonoBehaviour
{

    public GameObject bbqCanavs;
    public GameObject NextTask;
    public GameObject next_footPrints;
    public GameObject prev_footPrints;
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            bbqCanavs.SetActive(true);
            prev_footPrints.SetActive(false);
            NextTask.SetActive(true);
            next_footPrints.SetActive(true);
        }
    }
}
