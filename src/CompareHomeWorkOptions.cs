using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CompareHomeWorkOptions : MonoBehaviour
{
    public int value;
    public int selectedValue;
    public Button btn;
    public Button btn2;
    public Sprite correct;
    public Sprite wrong;
    public GameObject Canavs;
    public GameObject ok_button;
    public GameObject homeWorkCanvasTrigger;
    public GameObject next_footpair;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// A correct pick shows the correct sprite on btn and locks btn and btn2. A wrong pick
    /// locks btn itself.
    /// </summary>
    public void CompareClickedValues()
    {
        if (value == selectedValue)
        {
            // The count lives on the shared Gameplay_Script_Handler.gsh, so correct picks from
            // every option script add to the same total.
            Gameplay_Script_Handler.gsh.options_count += 1;
            btn.gameObject.GetComponent<Image>().overrideSprite = correct;
            btn.interactable = false;
            btn2.interactable = false;

            // This checks for exactly 3, so ok is enabled on the third correct pick.
            if (Gameplay_Script_Handler.gsh.options_count == 3)
            {
                ok_button.transform.GetComponent<Button>().interactable = true;
            }
        }
        else
        {
            btn.gameObject.GetComponent<Image>().overrideSprite = wrong;
            btn.interactable = false;
        }
    }

    public void ok_btn()
    {
       homeWorkCanvasTrigger.SetActive(false);
        next_footpair.SetActive(true);
        Canavs.SetActive(false);
    }
}
