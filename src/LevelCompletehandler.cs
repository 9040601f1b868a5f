using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Completion trigger on a level: when the player enters, it shows its child effect and then asks
/// the handler to complete the level.
/// </summary>
public class LevelCompletehandler : MonoBehaviour {
    
    public GameObject Arrow;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            StartCoroutine(ShowParticles());
        }
    }
    IEnumerator ShowParticles()
    {
        // The marker mesh is hidden at once so it does not stay visible while the 2.5-second wait
        // runs, and the trigger is turned off so a second entry does not start this again.
        GetComponent<MeshRenderer>().enabled=false;
        GetComponent<Collider>().enabled=false;
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 4)
        {
            Arrow.SetActive(false);
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 5)
        {
            Arrow.SetActive(false);
        }
        yield return new WaitForSeconds(2.5f);
        this.transform.GetChild(0).gameObject.SetActive(true);
        Gameplay_Script_Handler.gsh.gp_2.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        this.transform.GetChild(0).gameObject.SetActive(false);

        Gameplay_Script_Handler.gsh.level_complete_dailoug(1.0f);

    }


}
