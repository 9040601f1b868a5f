/*
 * When a Player enters, it shows the breakfast canvas and the next task; the trigger stays enabled
 * for later entries.
 */
using UnityEngine;

public class Active_breakfastCanvas : MonoBehaviour
{
    public GameObject breakfastCanvas;
    public GameObject NextTask;
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            breakfastCanvas.SetActive(true);
            NextTask.SetActive(true);
        }
    }
}
