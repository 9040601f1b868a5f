/*
 * Runs one gameplay scene. On Awake it treats each child of totalLevels_Parent as a level root,
 * reads the selected level from PlayerPrefs, activates that root and places the player and
 * vehicles on the root's spawn children, then shows a loading screen followed by the objective
 * dialogs. Buttons and level objects call the public methods to switch between on-foot and vehicle
 * controls, spray or vacuum, open doors and advance a per-level task counter. The static gsh
 * reference lets other scripts, such as LevelCompletehandler's trigger, reach this instance and
 * ask for level completion. Completion and failure share one flag, so only the first of them runs
 * per scene load; either one then nearly freezes Time.timeScale and requests a single
 * interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class Gameplay_Script_Handler : MonoBehaviour 
{
    /////////////////////////Objective Screens and Objective text/////////////
    [Header("### Objective Screens and Objective Text ###")]
    public GameObject       objective_dailoug;
    public GameObject       small_dailoug;
	public GameObject		secObjective_dailoug;

    /// <summary>
    /// Read at index selectedLevel_Prefs - 1 in initializeObjective_Text, so element 0 belongs to
    /// level 1 and the array needs an entry for every level that can load.
    /// </summary>
    public string[]         objectiveText;
	/// <summary>
	/// Indexed directly by the argument to openSecondaryObjective; taskHandler only passes 0.
	/// </summary>
	public string[]         secObjective;
    /// <summary>
    /// Uses the same minus-one indexing as objectiveText.
    /// </summary>
    public string[]         smallobjtext;
    /////////////////////////////////////////////////
    /////////////////////////Game Play Buttons////////////// 
    [Header("### Assign Gameplay Button ###")]
    public GameObject       gp_1;
    public GameObject       gp_2;
    public GameObject       gp_3;

	public Material			day_skybox;
	public Material			night_skybox;
    /////////////////////////////////////////////////////
    /////////////////////////Loading Screen Object///////////////////////
    [Header("### Loading Screen ###")]
    public GameObject       loadingScreenObject;
    //////////////////////////////////////////////
    /////////////////////////Pause Dailoug//////////////// 
    [Header("### Level Paused Dialoug ###")]
    public GameObject       pause_dailoug;
    ///////////////////////////////////
    ///////////////////////Level Fail///////////////////
    [Header("### Level Failed Dialoug ###")]
    public GameObject       level_fail;
    ////////////////////////////////////////////////
    /////////////////////////Level Complete Dialoug//////////
    [Header("### Level Complete Dialoug ###")]
    public GameObject       level_complete;
    /////////////////////////////////////
    /////////////////////////Total Levels/////////////////////
    /////////////////////////Assign all levels parent game object//////////
    [Header("### Total Levels in Scene ###")]
    [Header("-- No need to assign levels here automatically assigned on runtime --")]
    [SerializeField]
    GameObject[]            totalLevels;
    /// <summary>
    /// Each direct child is one level root, and its child index is the level number. Inside a root,
    /// child 0 is a car spawn, child 1 the on-foot player spawn, child 2 a truck or car spawn, and
    /// the last child the level-complete trigger.
    /// </summary>
    public GameObject       totalLevels_Parent;
    ////////////////////////////////////////////////////////////
    public GameObject DoorOpenBtn;
    /// <summary>
    /// Indexed by GameConstants.HouseNo in DoorOpenBtnPressed, so that value must stay inside this
    /// array.
    /// </summary>
    public GameObject[] Door;
    /////////////////////////////Other GamePlay Variables//////////
    [Header("### Other Gameplay Variables ###")]
    public bool level_complete_or_fail_event = false;
    /// <summary>
    /// Limits showAds to one interstitial per scene load, even if completion and failure paths both
    /// reach it.
    /// </summary>
    public bool displayAdsOnce = false;

    /// <summary>
    /// Inspector switches for testing: Update runs the complete or fail dialog once, then clears
    /// the flag.
    /// </summary>
    public bool level_complete_test = false;
    public bool level_fail_test = false;
	public bool sprayingWater = false;

    public GameObject rate_us_dialoug;
    ///////////////////////////////////////////////////////////

    public int selectedLevel_Prefs = 0;
    public int unlockedLevel_Prefs = 0;

	/// <summary>
	/// Counts taskHandler(2) calls in this scene; each call picks its branch from the current
	/// value, then adds one.
	/// </summary>
	public int levelTasks = 0;


	public GameObject	fadeToBlack;
	public GameObject vehicleControls;
	public GameObject thirdPersonControl;
	public GameObject thirdPersonPlayerCam;
	public GameObject vehicleCam;
	public GameObject thirdPersonPlayer_MOM;
    public GameObject thirdPersonPlayer_DAD;
    public GameObject playerCar;
    public GameObject playerFireTruck;
    //// Car
	public GameObject	playerCarEnter;
    public GameObject playerTruckEnter;
	public GameObject fireFighterClothes;
	public GameObject	civilClothes;
public GameObject	timerBg;

	public GameObject	hoseInHand_Person;
    public GameObject sprayWater;
	public GameObject vaccumbutton;

	public Texture civilClothes_tex;
	public Texture firefighterClothes_tex;

	public Material	pantsMaterial;
	/////////
	public Image imageParent;
	public Image imageFiller;

	public GameObject ActionButton;
    public GameObject carcam;
	public Slider fireSlider;
	public GameObject[] fireInLevels;

	/// <summary>
	/// Assigned in Awake so scripts such as LevelCompletehandler can reach the scene's handler
	/// without a reference.
	/// </summary>
	public static  Gameplay_Script_Handler gsh;
    public GameObject sofa;
    public GameObject tablechair;
    public GameObject bed;
    /// <summary>
    /// Update reads only element 1, as the aim point for the hose on level 6.
    /// </summary>
    public GameObject[] Water;
    public GameObject VaccumMan;
       
    public GameObject env;
    private void Awake()
    {
        env.SetActive(true);
       

        gsh = this;

        // Rebuilt from the hierarchy on every load, replacing whatever the inspector held, so
        // adding or reordering children of totalLevels_Parent changes the level numbering.
        totalLevels = new GameObject[totalLevels_Parent.transform.childCount];

        for (int i = 0; i < totalLevels_Parent.transform.childCount; i++)
        {
            totalLevels[i] = totalLevels_Parent.transform.GetChild(i).gameObject;
        }

        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.gpSound);
        // Completion and failure turn this listener off, so it is turned back on for each new
        // scene.
        SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = true;
        }
        Debug.Log("Hide Banner and Log Screen Event Call Sent");

        ConsoliGSSUtills.hideBanner();

        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        CustomAnalytics.logDesignEvent("User started playing : " + selectedLevel_Prefs);

		// Level 10 uses the night skybox and three ambient colours parsed from hex strings; every
		// other level only gets the day skybox, and the ambient colours are left as they were.
		if (selectedLevel_Prefs == 10) {
			Color color = new Color ();
			RenderSettings.skybox = night_skybox;


			ColorUtility.TryParseHtmlString ("#3A3737", out color);
			RenderSettings.ambientSkyColor = color;
			ColorUtility.TryParseHtmlString ("#727272", out color);
			RenderSettings.ambientEquatorColor = color;
			ColorUtility.TryParseHtmlString ("#262424", out color);
			RenderSettings.ambientGroundColor = color;

		} else 
		{
			RenderSettings.skybox = day_skybox;
		}

        unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
        // Time.timeScale carries across scene loads, and the pause, fail and complete paths set it
        // almost to zero, so it is reset here.
        Time.timeScale = 1;

        // Set to 1 at scene start and in showAds; next_button_pressed sets it to 0 only when
        // leaving after the last level.
        PlayerPrefs.SetInt("ChartBoastPart", 1);

        // Values up to Length - 1 are the ones that load.
        if (selectedLevel_Prefs < totalLevels.Length)
        {
            // With 11 children (indices 0 to 10), selected levels 1 to 10 load a root; a stored 11
            // skips loadLevel, but the loading screen and objective text still run.
            loadLevel(selectedLevel_Prefs);
        }

        // Started whether or not a level was loaded; the objective dialogs appear once this
        // two-second wait ends.
        StartCoroutine(loadScreenDisplay());
    }
    /// <summary>
    /// Activates the root at levelNumber, then for levels 1 to 10 shows the on-foot player with
    /// third-person controls and moves the player and vehicles onto that root's spawn children.
    /// Positions are read from totalLevels[selectedLevel_Prefs]; Awake passes that same value, so
    /// both refer to one root. Any other number only activates the root.
    /// </summary>
    private void loadLevel(int levelNumber)
    {
        totalLevels[levelNumber].SetActive(true);

		// Levels 1, 5, 8, 9 and 10 hide the car, show the truck entry point and use child 2 for
		// the fire truck. The car is still moved to child 0 while hidden.
		if(levelNumber == 1)
		{
			playerCar.SetActive (false);
			playerTruckEnter.SetActive (true);

			thirdPersonPlayer_MOM.SetActive (true);
			loadThirdPersonControls ();
			thirdPersonPlayerCam.SetActive (true);
			playerCar.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (0).position;
			playerCar.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (0).rotation;


			thirdPersonPlayer_MOM.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer_MOM.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;

			playerFireTruck.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (2).position;
			playerFireTruck.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (2).rotation;
		} 
		else if(levelNumber == 2)
		{
			// Levels 2 to 4 show the car and its entry point, hide the fire truck and use child 2
			// as the car spawn.
			playerCar.SetActive (true);
			playerFireTruck.SetActive (false);
			playerCarEnter.SetActive (true);


            thirdPersonPlayer_MOM.SetActive (true);
			loadThirdPersonControls ();
			thirdPersonPlayerCam.SetActive (true);


			thirdPersonPlayer_MOM.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer_MOM.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;

			playerCar.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (2).position;
			playerCar.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (2).rotation;

		}
        else if (levelNumber == 3)
        {
            playerCar.SetActive(true);
            playerFireTruck.SetActive(false);
            playerCarEnter.SetActive(true);


            thirdPersonPlayer_MOM.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);


            thirdPersonPlayer_MOM.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer_MOM.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;

            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
        }

        else if (levelNumber == 4)
        {
            playerCar.SetActive(true);
            playerFireTruck.SetActive(false);
            playerCarEnter.SetActive(true);


            thirdPersonPlayer_MOM.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);


            thirdPersonPlayer_MOM.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer_MOM.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;

            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;

        }
		else if(levelNumber == 5)
		{
			playerCar.SetActive (false);
			playerFireTruck.SetActive (false);
			playerTruckEnter.SetActive (true);

			thirdPersonPlayer_MOM.SetActive (true);
			loadThirdPersonControls ();
			thirdPersonPlayerCam.SetActive (true);
			playerCar.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (0).position;
			playerCar.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (0).rotation;


			thirdPersonPlayer_MOM.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer_MOM.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;

			playerFireTruck.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (2).position;
			playerFireTruck.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (2).rotation;
		} 

        else if (levelNumber == 6)
        {
            // Levels 6 and 7 hide both vehicles and only place the player on child 1, so their
            // roots need at least two children.
            playerCar.SetActive(false);
            playerFireTruck.SetActive(false);

          
            thirdPersonPlayer_MOM.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);
         


            thirdPersonPlayer_MOM.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer_MOM.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;

         
        }


        else if (levelNumber == 7)
        {
            playerCar.SetActive(false);
            playerFireTruck.SetActive(false);


            thirdPersonPlayer_MOM.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);



            thirdPersonPlayer_MOM.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer_MOM.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        }
        else if (levelNumber == 8)
        {
            playerCar.SetActive(false);
            playerTruckEnter.SetActive(true);

            thirdPersonPlayer_MOM.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;


            thirdPersonPlayer_MOM.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer_MOM.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;

            playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
        }
        else if (levelNumber == 9)
        {
            playerCar.SetActive(false);
            playerTruckEnter.SetActive(true);

            thirdPersonPlayer_MOM.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;


            thirdPersonPlayer_MOM.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer_MOM.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;

            playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
        }

        else if (levelNumber == 10)
        {
            playerCar.SetActive(false);
            playerTruckEnter.SetActive(true);

            thirdPersonPlayer_MOM.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;


            thirdPersonPlayer_MOM.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer_MOM.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;

            playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
        }

    }

	/// <summary>
	/// Only taskNum 2 has an effect. With levelTasks at 0 it fades to black; at 1 it opens
	/// secondary objective 0; at 2 it moves the player onto the truck entry point and returns to
	/// on-foot controls and camera. The counter still grows at 3 and above, where nothing else
	/// happens.
	/// </summary>
	public void taskHandler(int taskNum)
	{
		if (taskNum == 2)
		{
			if (levelTasks == 0)
			{
				StartCoroutine (initFadeToBlack (1));
			} else if (levelTasks == 1) {
				openSecondaryObjective (0);
			} else if (levelTasks == 2) {
				// The player is moved before SetActive so it appears at the truck entry point
				// instead of where it was last hidden.
				thirdPersonPlayer_MOM.transform.position = playerTruckEnter.transform.position;
				thirdPersonPlayer_MOM.transform.rotation = playerTruckEnter.transform.rotation;
				thirdPersonPlayer_MOM.SetActive (true);
				loadThirdPersonControls ();
				thirdPersonPlayerCam.SetActive (true);
				vehicleCam.SetActive (false);
			} else if (levelTasks == 3) {
				
			}

			levelTasks++;
		}

	}
    public void showDoorOpenBtn()
    {
        DoorOpenBtn.SetActive(true);
    }
	/// <summary>
	/// Sets the flag that Update uses to aim the hose on level 6, and locks the joystick and hides
	/// gp_3 while the fire slider is shown.
	/// </summary>
	public void sprayWater_ON()
	{
        sprayingWater = true;
        sprayWater.GetComponent<AudioSource> ().Play ();
		hoseInHand_Person.SetActive (true);
		fireSlider.gameObject.SetActive (true);
	    hideAllControls();
    }

    /// <summary>
    /// Works like sprayWater_ON but uses the vacuum objects and does not set sprayingWater, so
    /// Update does not aim anything.
    /// </summary>
    public void Vaccuum_On ()
    {
        vaccumbutton.GetComponent<AudioSource>().Play();
        VaccumMan.SetActive(true);
        fireSlider.gameObject.SetActive(true);
        hideAllControls();
    }
    public void sprayWater_OFF()
	{
        sprayingWater = false;
        if(sprayWater.GetComponent<AudioSource> ().isPlaying)
        {
            sprayWater.GetComponent<AudioSource> ().Stop ();
        }

		// Controls and the slider are restored only if the hose was showing, so a repeat call
		// after the hose is off only clears the flag and audio.
		if (hoseInHand_Person.activeSelf) {
			hoseInHand_Person.SetActive (false);
          	loadThirdPersonControls ();
			fireSlider.gameObject.SetActive (false);
		}

	}


    public void Vaccum_Off()
    {
        if (vaccumbutton.GetComponent<AudioSource>().isPlaying)
        {
            vaccumbutton.GetComponent<AudioSource>().Stop();
        }

        // Restores controls only when the vacuum object was active, in the same way as
        // sprayWater_OFF.
        if (VaccumMan.activeSelf)
        {
            VaccumMan.SetActive(false);
            loadThirdPersonControls();
            fireSlider.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// The level-complete trigger is by convention the last child of the current level root; it
    /// stays inactive until this call.
    /// </summary>
    public void enableLevelCompleteTrigger()
	{
		totalLevels [selectedLevel_Prefs].transform.GetChild (totalLevels [selectedLevel_Prefs].transform.childCount - 1).gameObject.SetActive (true);

	}
    public void DoorOpenBtnPressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        // Enabling the door's Animator plays its open animation, and turning its collider into a
        // trigger lets the player walk through.
        Door[GameConstants.HouseNo].transform.GetComponent<Animator>().enabled = true;
        Door[GameConstants.HouseNo].transform.GetComponent<BoxCollider>().isTrigger = true;

        DoorOpenBtn.SetActive(false);
    }
	/// <summary>
	/// Changes the shared pantsMaterial rather than a renderer's copy, so every renderer using that
	/// material switches texture.
	/// </summary>
	public void civilClothesHandler ()
	{
		civilClothes.SetActive (true);
		fireFighterClothes.SetActive (false);
		pantsMaterial.mainTexture = civilClothes_tex;
	}
	public void fireFighterClothesHandler()
	{
		civilClothes.SetActive (false);
		fireFighterClothes.SetActive (true);
		pantsMaterial.mainTexture = firefighterClothes_tex;
	}

	/// <summary>
	/// Only 1 and -1 do anything. A call with 1 shows the overlay, waits two seconds, then starts
	/// the -1 pass, which sets the Animator bool and hides the overlay two seconds later. The whole
	/// fade takes about four seconds of scaled time.
	/// </summary>
	public IEnumerator initFadeToBlack(float animSpeed)
	{
		if (animSpeed == 1) {
			fadeToBlack.SetActive (true);
			yield return new WaitForSeconds (2);
			StartCoroutine (initFadeToBlack (-1));
		}
		else if (animSpeed == -1)
		{
			fadeToBlack.GetComponent<Animator> ().SetBool ("fadeToBlack", true);
			yield return new WaitForSeconds (2);
			fadeToBlack.SetActive (false);
		}


	}
	/// <summary>
	/// Relies on the hierarchy path child 1, then its child 2, under thirdPersonControl holding the
	/// InvectorJoystick; changing that layout breaks each method that uses the same path.
	/// </summary>
	public void hideAllControls()
	{
		thirdPersonControl.transform.GetChild (1).GetChild (2).GetComponent<InvectorJoystick> ().stopMovement = true;
		gp_3.SetActive (false);
	}
	/// <summary>
	/// The reverse of hideAllControls: frees the joystick and shows gp_3.
	/// </summary>
	public void showAllControls()
	{

        // This is the only use of the joystick path that first checks thirdPersonControl.
        if (thirdPersonControl)
        {
            thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
        }
        
        gp_3.SetActive (true);
	}
	public void loadCarControls()
	{

		// The joystick is stopped before its parent is deactivated, so it is already stopped when
		// the parent is next enabled.
		thirdPersonControl.transform.GetChild (1).GetChild (2).GetComponent<InvectorJoystick> ().stopMovement = true;
		vehicleControls.SetActive (true);

		thirdPersonControl.SetActive (false);
	}
	public void loadThirdPersonControls()
	{

		// stopMovement is cleared here as well, so switching back from hideAllControls or the car
		// controls frees the joystick.
		thirdPersonControl.transform.GetChild (1).GetChild (2).GetComponent<InvectorJoystick> ().stopMovement = false;
		vehicleControls.SetActive (false);

		thirdPersonControl.SetActive (true);
	}
    private IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive(true);
        // Scaled seconds, so the loading screen waits longer if timeScale is below 1.
        yield return new WaitForSeconds(2.0f);
        loadingScreenObject.SetActive(false);

        initializeObjective_Text();
    }
    private void initializeObjective_Text()
    {
        // For level 1 this reads objectiveText[0] and smallobjtext[0]; a stored level of 0 would
        // give index -1 and throw.
        objective_text(objectiveText[selectedLevel_Prefs - 1]);
        objective_dailoug.SetActive(true);

        smallobjective_text(smallobjtext[selectedLevel_Prefs - 1]);
        small_dailoug.SetActive(true);
    }

    private void Update()
    {
        ///////////////////////////////////   For Testing     /////////////
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pause_game_play();
        }

        if (level_complete_test)
        {
            level_complete_test = false;
            level_complete_dailoug(1.0f);
        }

        if (level_fail_test)
        {
            level_fail_test = false;
            level_fail_dailoug();
        }
		// While spraying on level 6, the hose is turned toward Water[1] every frame.
		if(sprayingWater && selectedLevel_Prefs == 6)
		{
           
            hoseInHand_Person.transform.LookAt (Water[1].transform.position);
		}
        //////////////////////////////////////////////////////////////////
    }
    public void rateUSButton()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        CustomAnalytics.logDesignEvent("User Rated from Gameplay");
        ConsoliGSSUtills.openRateApp();
    }
    public void hide_all_game_play_buttons()
    {
        gp_1.SetActive(false);
        gp_2.SetActive(false);
        gp_3.SetActive(false);
    }
    public void show_all_game_play_buttons()
    {
        gp_1.SetActive(true);
        gp_2.SetActive(true);
        gp_3.SetActive(true);
    }
    /////////////////////Objective Dialoug////////
    void objective_text(string text)
    {
        // The text component must sit at child 1, then its child 0, of the objective dialog; the
        // secondary dialog uses the same path.
        objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = text;
    }
    void smallobjective_text(string text)
    {
		
        // The small dialog keeps its Text directly on child 0.
        small_dailoug.transform.GetChild(0).GetComponent<Text>().text = text;
    }
	void objective_textSec(int index)
	{
		secObjective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = secObjective [index];
	}

    public void openSecondaryObjective(int index)
    {
		secObjective_dailoug.SetActive (true);
        objective_textSec(index);
    }
	public void Ok_dailoug_pressed()
	{
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}

		objective_dailoug.SetActive (false);


		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}

        // The gameplay buttons return two scaled seconds after the objective dialog closes.
        StartCoroutine(delayed_show_game_play_buttons(2.0f));
    }
    public void Ok_dailoug_pressedSec()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        secObjective_dailoug.SetActive(false);


        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
		// On level 2, closing the secondary objective in firefighter clothes enables the fire
		// truck and its entry point, and starts the timer at 400.
		if (selectedLevel_Prefs == 2 && fireFighterClothes.activeSelf) {
			playerFireTruck.SetActive (true);
			playerTruckEnter.SetActive (true);
			timerBg.GetComponent<TimeScript> ().TimerVal = 400f;
			timerBg.SetActive (true);

		}
    }
    ////////////////////////////////////////////////////
    private IEnumerator delayed_show_game_play_buttons(float delay)
    {
        yield return new WaitForSeconds(delay);

        show_all_game_play_buttons();
    }
    //////////////////Pause Game/////////////////////////////
    public void pause_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Stop();
        }

        // Buttons are hidden only while the on-foot player is inactive in the hierarchy;
        // resume_game_play uses the same test to show them again.
        if (!thirdPersonPlayer_MOM.activeInHierarchy) {
            hide_all_game_play_buttons ();
        }
        // The coroutine waits 0.5 s before slowing time, so pressing resume within that window
        // skips both the slowdown and the ad request.
        StartCoroutine(delayedTimeScaler_Pause());  /// for interstital ad
        
        pause_dailoug.SetActive(true);
    }
    private IEnumerator delayedTimeScaler_Pause()
    {
        yield return new WaitForSeconds(0.5f);
        if (!pause_dailoug.activeSelf) yield break;
        // A tiny nonzero scale rather than zero; resume_game_play restores 1.
        Time.timeScale = 0.0001f;
        Debug.Log("Interstitial Call Sent Now Show Ad = Pause Interstitial");
        ConsoliGSSUtills.showAd(3);
    }
    public void resume_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }

		if (!thirdPersonPlayer_MOM.activeInHierarchy) {
			show_all_game_play_buttons ();
		}

        Time.timeScale = 1.0f;
        pause_dailoug.SetActive(false);
    }
	public void restart_game_play()
	{
		// Clears the joystick lock and timeScale before reloading, since timeScale survives the
		// scene load.
		thirdPersonControl.transform.GetChild (1).GetChild (2).GetComponent<InvectorJoystick> ().stopMovement = false;
		if (SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		Time.timeScale = 1.0f;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
    public void home()
    {
		thirdPersonControl.transform.GetChild (1).GetChild (2).GetComponent<InvectorJoystick> ().stopMovement = false;
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        Time.timeScale = 1.0f;
        // Build index 0 is loaded after the same joystick and timeScale reset as restart.
        SceneManager.LoadScene(0);
    }
    //////////////Level Fail/////////////////////       
    public void not_now_rate ()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        // Declining the rating dialog falls through to the normal level-complete screen.
        rate_us_dialoug.SetActive(false);
        level_complete.SetActive(true);
    }

    public void level_fail_dailoug()
    {

        if (!level_complete_or_fail_event)
        {
			
            // Everything below runs once per scene, guarded by level_complete_or_fail_event.
            CustomAnalytics.logLevelFailed("User Failed LevelNo : ", selectedLevel_Prefs.ToString());

            level_complete_or_fail_event = true;
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gp_Sound_Stop();
              
                SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelFail);
            
            }
            Handheld.Vibrate();

            level_fail.SetActive(true);
            // The current level root is hidden behind the fail dialog.
            totalLevels[selectedLevel_Prefs].SetActive(false);



            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
            }

            // After one scaled second time nearly stops and showAds runs.
            StartCoroutine(delayedTimeScaler_CompleteFail());
        }
    }
    //////////////////////////////////////////////
    /////////////////////Level Complete////////////
    public void level_complete_dailoug(float delay)
    {
        StartCoroutine(CompleteLevel(delay));
    }
    IEnumerator CompleteLevel(float delay)
    {

        yield return new WaitForSeconds(delay);

        // Checked after the delay, so a failure during the wait takes the flag first and this
        // completion is dropped.
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;
            
            CustomAnalytics.logDesignEvent("User Completed LevelNo : " + selectedLevel_Prefs);

            // The next level unlocks only when the selected level is the highest unlocked one:
            // selected 3 with unlock 3 makes unlock 4, while replaying level 2 with unlock 4
            // changes nothing.
            if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
            {
                PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
                unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
            }

            Handheld.Vibrate();

            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gp_Sound_Stop();

                SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelComplete);
               
            }

            // The first time level 10 is completed, the rate-us dialog is shown instead of the
            // complete screen. Every later completion shows the complete screen.
            if (PlayerPrefs.GetInt("Selected_level", 1) == 10 && PlayerPrefs.GetInt("rateDialoug_show") != 1)
            {
                PlayerPrefs.SetInt("rateDialoug_show", 1);
                rate_us_dialoug.SetActive(true);
            }
            else
            {
                rate_us_dialoug.SetActive(false);
                level_complete.SetActive(true);
            }

            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
            }

            // The level root is hidden behind the dialog, as on failure.
            totalLevels[selectedLevel_Prefs].SetActive(false);
            StartCoroutine(delayedTimeScaler_CompleteFail());
        }
        StopCoroutine(CompleteLevel(delay));
    }
    private IEnumerator delayedTimeScaler_CompleteFail()
    {
        // Runs in scaled time before the slowdown, so the dialog appears first and time freezes
        // one second later.
        yield return new WaitForSeconds(1.0f);
        // A tiny nonzero scale rather than zero; next, restart and home each reset it to 1 before
        // loading a scene.
        Time.timeScale = 0.0000001f;
        showAds();
    }
    public void next_button_pressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }


        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.Stop_levelFail_Or_CompleteSound();
        }
        // With 11 roots, level 9 moves to 10 and reloads this scene; at level 10, 11 < 11 fails,
        // so build index 0 loads with "Coming_From_GP" set to "Yes".
        if (selectedLevel_Prefs + 1 < totalLevels.Length)
        {
            PlayerPrefs.SetInt("Selected_level", PlayerPrefs.GetInt("Selected_level", 1) + 1);
            selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else
        {
            PlayerPrefs.SetString("Coming_From_GP", "Yes");
            PlayerPrefs.SetInt("ChartBoastPart", 0);
            SceneManager.LoadScene(0);
        }

    }
    void showAds()
    {
        // Once displayAdsOnce is set, later calls in this scene do nothing; it resets only when
        // the scene reloads.
        if (!displayAdsOnce)
        {
            displayAdsOnce = true;
            PlayerPrefs.SetInt("ChartBoastPart", 1);
            Debug.Log("Interstitial Call Sent Now Show Ad = Gameplay(Fail/Complete) Interstitial");
            ConsoliGSSUtills.showAd(2);
        }
    }

	public int options_count;
}
