// One test for each job the game offers, through the scene that the example builds, then the rules and
// branches those jobs rest on.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests that drive the gameplay handler through a simulated scene. Play clears stored preferences,
/// sends console output to a per-test log and starts a level from the menu. Each test then calls
/// handler methods, moves objects into trigger zones, or advances simulated time with Wait, and
/// checks object activity, sound, time scale and stored values. Parallelization across test classes
/// is turned off by the assembly attribute because the tests share static state: PlayerPrefs,
/// Time.timeScale, the console writer, and the static handler and sound instances.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test gets an empty log. It keeps
    /// growing across repeated Play calls within one test.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    static GameObject O(string name) => GameplayScene.Find(name);
    static void Wait(float seconds) => Engine.Run(seconds);
    /// <summary>
    /// These checks read activeSelf, not activeInHierarchy, so an object passes On even while one
    /// of its parents is inactive.
    /// </summary>
    static void On(params GameObject[] objects) => Assert.All(objects, o => Assert.True(o.activeSelf, o.name + " is off"));
    static void Off(params GameObject[] objects) => Assert.All(objects, o => Assert.False(o.activeSelf, o.name + " is on"));
    /// <summary>
    /// The joystick is looked up again on every access, so after a restart this reaches whichever
    /// InvectorJoystick the scene holds at that moment.
    /// </summary>
    static InvectorJoystick Stick => O("InvectorJoystick").GetComponent<InvectorJoystick>();
    static SoundManager_Script Sound => SoundManager_Script._instance;
    static bool Drivable(GameObject vehicle) => vehicle.GetComponent<RCC_CarControllerV3>().canControl;
    /// <summary>
    /// Counts literal, non-overlapping occurrences. Escaping keeps the parentheses in "showAd(3)"
    /// from being read as a regex group.
    /// </summary>
    int Logged(string text) => Regex.Matches(log.ToString(), Regex.Escape(text)).Count;

    /// <summary>Starts a level from the menu with a fresh store, as a first run would.</summary>
    Gameplay_Script_Handler Play(int level, int unlocked = 1)
    {
        // The redirect comes before the menu call, so messages written while the level starts,
        // such as "User started playing", are counted.
        Console.SetOut(log);
        // Wiping all stored values also clears anything left by an earlier Play in the same test,
        // so unlockLevel is always exactly the value passed in.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("unlockLevel", unlocked);
        // Pause and fail paths leave the static time scale near zero, and it would otherwise carry
        // into the next level or test.
        Time.timeScale = 1;
        GameplayScene.Menu(level, 0);
        // Returns whatever the static field holds after loading; the tests treat that as the new
        // level's handler.
        return Gameplay_Script_Handler.gsh;
    }

    /// <summary>Puts an object on another's position for one frame, as walking or driving there would.</summary>
    static void Walk(string who, string where)
    {
        // Teleports the object. The following frame gives trigger callbacks a chance to run before
        // any assertion.
        O(who).transform.position = O(where).transform.position;
        Wait(Engine.FrameSeconds);
    }

    /// <summary>
    /// Zones react to the mother's third-person model, so "entering" means moving that object.
    /// </summary>
    static void Enter(string zone) => Walk("thirdPersonPlayer_MOM", zone);
    /// <summary>
    /// Works only when the zone object is named exactly after its component's class.
    /// </summary>
    static T Zone<T>() => O(typeof(T).Name).GetComponent<T>();

    [Fact]
    public void Level_start_sets_up_the_stored_level()
    {
        var h = Play(3);

        // Level 3 starts even though only level 1 is unlocked, so the start path does not check
        // the unlock value.
        On(O("Level3"), h.playerCar, h.playerCarEnter, h.thirdPersonControl, h.thirdPersonPlayerCam, h.loadingScreenObject);
        Off(O("Level2"), h.playerFireTruck, h.vehicleControls, h.objective_dailoug);
        Assert.Equal(O("Level3.playerSpawn").transform.position, h.thirdPersonPlayer_MOM.transform.position);
        Assert.Equal(O("Level3.otherVehicleSpawn").transform.position, h.playerCar.transform.position);
        Assert.Equal(1, Time.timeScale);
        Assert.Same(h.day_skybox, RenderSettings.skybox);
        Assert.True(Sound.musicSource.isPlaying && Sound.GetComponent<AudioListener>().enabled);
        Assert.Equal(1, Logged("User started playing : 3"));

        // The loading screen is gone and the objectives are up after two seconds. Their texts are
        // read from fixed child indices, so reordering those UI children breaks the lookups.
        Wait(2);
        Off(h.loadingScreenObject);
        On(h.objective_dailoug, h.small_dailoug);
        Assert.Equal("Objective of level 3", h.objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Small objective of level 3", h.small_dailoug.transform.GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void Level_kinds_place_truck_car_or_nothing_and_level_10_is_at_night()
    {
        // Level 1 puts the fire truck on the vehicle spawn, level 6 places no vehicle, and level
        // 10 switches to the night sky.
        var h = Play(1);
        On(h.playerTruckEnter, h.playerFireTruck);
        Off(h.playerCar);
        Assert.Equal(O("Level1.otherVehicleSpawn").transform.position, h.playerFireTruck.transform.position);

        h = Play(6);
        Off(h.playerCar, h.playerFireTruck, h.playerCarEnter, h.playerTruckEnter);
        On(h.thirdPersonPlayer_MOM);

        h = Play(10);
        Assert.Same(h.night_skybox, RenderSettings.skybox);
        // The parse is asserted so that a bad hex string cannot turn the colour comparison into a
        // check against a default Color.
        Assert.True(ColorUtility.TryParseHtmlString("#727272", out Color equator));
        Assert.Equal(equator, RenderSettings.ambientEquatorColor);

        // A level number beyond 10 still brings up the loading screen, and no log text may contain
        // "Exception" across all four starts.
        h = Play(11);
        On(h.loadingScreenObject);
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void Objective_dialogs_close_and_the_second_brings_the_truck_in_firefighter_clothes()
    {
        var h = Play(2);
        Wait(2);
        h.Ok_dailoug_pressed();
        Off(h.objective_dailoug);
        // The gameplay buttons return about two seconds after OK: still off at 1.9 s, on at 2.0 s.
        Wait(1.9f);
        Off(h.gp_1);
        Wait(0.1f);
        On(h.gp_1, h.gp_2, h.gp_3);

        h.openSecondaryObjective(0);
        On(h.secObjective_dailoug);
        Assert.Equal("Second objective", h.secObjective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        // The same OK handler acts differently by outfit: in civil clothes it hides the truck and
        // timer, and after the switch to firefighter clothes it brings in the truck with a 400
        // countdown.
        h.Ok_dailoug_pressedSec();
        Off(h.secObjective_dailoug, h.playerFireTruck, h.timerBg);

        h.fireFighterClothesHandler();
        h.Ok_dailoug_pressedSec();
        On(h.playerFireTruck, h.playerTruckEnter, h.timerBg);
        Assert.Equal(400, h.timerBg.GetComponent<TimeScript>().TimerVal);
    }

    [Fact]
    public void Pause_freezes_the_game_and_resume_brings_it_back()
    {
        var h = Play(2);
        h.show_all_game_play_buttons();
        // Music stops on the pause frame, but the time scale reaches 0.0001 and the ad call is
        // logged only after half a second.
        Engine.PressKey(KeyCode.Escape);
        Wait(Engine.FrameSeconds);
        On(h.pause_dailoug, h.gp_1);
        Assert.False(Sound.musicSource.isPlaying);
        Wait(0.5f);
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(1, Logged("showAd(3)"));
        h.resume_game_play();
        Off(h.pause_dailoug);
        Assert.True(Sound.musicSource.isPlaying);
        Assert.Equal(1, Time.timeScale);

        // With the player model inactive, pausing hides all three button groups and resuming shows
        // them again.
        h.thirdPersonPlayer_MOM.SetActive(false);
        h.pause_game_play();
        Off(h.gp_1, h.gp_2, h.gp_3);
        h.resume_game_play();
        On(h.gp_1, h.gp_2, h.gp_3);
    }

    [Fact]
    public void Restart_loads_the_level_anew_and_home_loads_the_menu()
    {
        var h = Play(4);
        // The old joystick is captured before restart so the check can see that restart released
        // it.
        var stick = Stick;
        h.hideAllControls();
        Time.timeScale = 0.0001f;
        h.restart_game_play();
        Assert.False(stick.stopMovement);
        // Unity's bool conversion is false for a destroyed object, so this confirms the old
        // handler is gone and a new one took over the static field.
        Assert.False(h);
        Assert.True(Gameplay_Script_Handler.gsh);
        On(O("Level4"));
        Assert.Equal(1, Time.timeScale);

        // Home loads build index 0 and resets the frozen time scale.
        Time.timeScale = 0.0001f;
        Gameplay_Script_Handler.gsh.home();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Level_fail_shows_the_fail_dialog_once()
    {
        var h = Play(2);
        // The flag makes the handler fail the level on the next frame. The dialog appears at once,
        // while the time freeze and ad follow one second later.
        h.level_fail_test = true;
        Wait(Engine.FrameSeconds);
        On(h.level_fail);
        Off(O("Level2"));
        Assert.False(Sound.GetComponent<AudioListener>().enabled);
        Assert.Same(Sound.levelFail, Sound.effectsSource.clip);
        Assert.Equal(1, Logged("Vibrate"));
        Wait(1);
        Assert.True(Time.timeScale < 0.001f);
        Assert.Equal(1, Logged("showAd(2)"));

        // A second fail call adds no vibration; the count stays at one.
        h.level_fail_dailoug();
        Assert.Equal(1, Logged("Vibrate"));
    }

    [Fact]
    public void Level_complete_shows_the_complete_dialog_and_unlocks_the_next_level()
    {
        var h = Play(3, unlocked: 3);
        h.level_complete_test = true;
        Wait(Engine.FrameSeconds);
        // Unlike a fail, the completion dialog is held back for one second.
        Off(h.level_complete);
        Wait(1);
        On(h.level_complete);
        Off(O("Level3"));
        Assert.Same(Sound.levelComplete, Sound.effectsSource.clip);
        Assert.Equal(1, Logged("Vibrate"));
        // With levels unlocked up to 3, completing level 3 stores 4.
        Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
        Wait(1);
        Assert.True(Time.timeScale < 0.001f);
        Assert.Equal(1, Logged("showAd(2)"));

        h.level_complete_dailoug(0);
        Wait(Engine.FrameSeconds);
        // Completing again after the dialog is shown does not vibrate a second time.
        Assert.Equal(1, Logged("Vibrate"));
    }

    [Fact]
    public void Only_the_highest_level_unlocks_and_level_10_asks_for_a_rating_once()
    {
        // Completing level 2 while 4 is unlocked leaves the value at 4; only the highest unlocked
        // level raises it.
        var h = Play(2, unlocked: 4);
        h.level_complete_dailoug(0);
        Wait(Engine.FrameSeconds);
        On(h.level_complete);
        Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));

        h = Play(10, unlocked: 10);
        h.level_complete_dailoug(0);
        Wait(Engine.FrameSeconds);
        // Restart, not Play, keeps stored values, so the second level 10 completion goes straight
        // to the complete dialog without the rating prompt.
        h.restart_game_play();
        h = Gameplay_Script_Handler.gsh;
        h.level_complete_dailoug(0);
        Wait(Engine.FrameSeconds);
        On(h.level_complete);
        Off(h.rate_us_dialoug);
    }

    [Fact]
    public void Fail_and_complete_exclude_each_other()
    {
        var h = Play(2);
        // After a completion call with 1, a fail arriving before the dialog shows wins. After a
        // completion with 0 has shown its dialog, a later fail is ignored.
        h.level_complete_dailoug(1);
        h.level_fail_dailoug();
        Wait(1.1f);
        On(h.level_fail);
        Off(h.level_complete);

        h = Play(2);
        h.level_complete_dailoug(0);
        Wait(Engine.FrameSeconds);
        h.level_fail_dailoug();
        On(h.level_complete);
        Off(h.level_fail);
    }

    [Fact]
    public void Next_starts_the_next_level_and_after_the_last_goes_to_the_menu()
    {
        // From level 9, Next stores 10 and starts it. From level 10, it marks the return in stored
        // values and loads the menu scene.
        Play(9).next_button_pressed();
        Assert.Equal(10, PlayerPrefs.GetInt("Selected_level"));
        On(O("Level10"));

        Gameplay_Script_Handler.gsh.next_button_pressed();
        Assert.Equal("Yes", PlayerPrefs.GetString("Coming_From_GP"));
        // The default of 1 makes the 0 prove that the key was actually written.
        Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart", 1));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Rate_us_after_the_first_level_10_completion()
    {
        var h = Play(10, unlocked: 10);
        // On the first completion of level 10, the rating dialog replaces the complete dialog. Not
        // now hides it and brings the complete dialog back.
        h.level_complete_dailoug(0);
        Wait(Engine.FrameSeconds);
        On(h.rate_us_dialoug);
        Off(h.level_complete);
        h.rateUSButton();
        Assert.Equal(1, Logged("openRateApp"));
        h.not_now_rate();
        Off(h.rate_us_dialoug);
        On(h.level_complete);
    }

    [Fact]
    public void Clothes_switch_with_the_pants_texture()
    {
        var h = Play(2);
        // Each outfit switch also swaps the shared pants material's texture.
        h.fireFighterClothesHandler();
        On(h.fireFighterClothes);
        Off(h.civilClothes);
        Assert.Same(h.firefighterClothes_tex, h.pantsMaterial.mainTexture);
        h.civilClothesHandler();
        On(h.civilClothes);
        Off(h.fireFighterClothes);
        Assert.Same(h.civilClothes_tex, h.pantsMaterial.mainTexture);
    }

    [Fact]
    public void Fade_to_black_shows_the_overlay_for_four_seconds()
    {
        var h = Play(1);
        var animator = h.fadeToBlack.GetComponent<Animator>();
        h.StartCoroutine(h.initFadeToBlack(1));
        On(h.fadeToBlack);
        // The overlay shows at once, but the animator flag is set only later. By the two-second
        // mark it is set, and by four seconds the overlay is off.
        Assert.False(animator.GetBool("fadeToBlack"));
        Wait(2);
        Assert.True(animator.GetBool("fadeToBlack"));
        On(h.fadeToBlack);
        Wait(2);
        Off(h.fadeToBlack);
    }

    [Fact]
    public void Control_modes_switch_the_controls_and_the_joystick()
    {
        var h = Play(1);
        h.loadCarControls();
        Assert.True(Stick.stopMovement);
        On(h.vehicleControls);
        Off(h.thirdPersonControl);
        h.loadThirdPersonControls();
        Assert.False(Stick.stopMovement);
        On(h.thirdPersonControl);
        Off(h.vehicleControls);

        h.show_all_game_play_buttons();
        // hideAllControls hides gp_3 and stops the joystick but leaves gp_1 visible, unlike
        // hide_all_game_play_buttons, which turns off all three groups.
        h.hideAllControls();
        Assert.True(Stick.stopMovement);
        Off(h.gp_3);
        On(h.gp_1);
        h.showAllControls();
        Assert.False(Stick.stopMovement);
        On(h.gp_3);

        h.hide_all_game_play_buttons();
        Off(h.gp_1, h.gp_2, h.gp_3);
    }

    [Fact]
    public void Story_task_2_fades_opens_the_second_objective_then_leaves_the_truck()
    {
        var h = Play(1);
        // In level 1, task 1 leaves levelTasks at 0. Three calls with task 2 step through fading,
        // the secondary objective, and finally leaving the vehicle, which puts the player at the
        // truck's entry zone.
        h.taskHandler(1);
        Assert.Equal(0, h.levelTasks);
        h.taskHandler(2);
        On(h.fadeToBlack);
        h.taskHandler(2);
        On(h.secObjective_dailoug);

        h.thirdPersonPlayer_MOM.SetActive(false);
        h.vehicleCam.SetActive(true);
        h.loadCarControls();
        h.taskHandler(2);
        On(h.thirdPersonPlayer_MOM, h.thirdPersonControl, h.thirdPersonPlayerCam);
        Off(h.vehicleCam);
        Assert.Equal(h.playerTruckEnter.transform.position, h.thirdPersonPlayer_MOM.transform.position);
    }

    [Fact]
    public void Door_button_opens_the_chosen_house_door()
    {
        var h = Play(1);
        // The static house number picks which door the button opens; only Door[1] animates here.
        GameConstants.HouseNo = 1;
        h.showDoorOpenBtn();
        On(h.DoorOpenBtn);
        h.DoorOpenBtnPressed();
        Assert.True(h.Door[1].GetComponent<Animator>().enabled && h.Door[1].GetComponent<BoxCollider>().isTrigger);
        Assert.False(h.Door[0].GetComponent<Animator>().enabled);
        Off(h.DoorOpenBtn);
    }

    [Fact]
    public void Fire_hose_sprays_turned_to_the_fire_in_level_6()
    {
        var h = Play(6);
        var spray = h.sprayWater.GetComponent<AudioSource>();
        h.sprayWater_ON();
        Assert.True(spray.isPlaying && Stick.stopMovement);
        On(h.hoseInHand_Person, h.fireSlider.gameObject);
        Wait(Engine.FrameSeconds);
        var hose = h.hoseInHand_Person.transform;
        // A dot product above 0.999 means the hose's forward axis is within about 2.6 degrees of
        // the direction to Water[1].
        Assert.True(Vector3.Dot(hose.TransformDirection(Vector3.forward), (h.Water[1].transform.position - hose.position).normalized) > 0.999f);

        h.sprayWater_OFF();
        Assert.False(spray.isPlaying || Stick.stopMovement);
        Off(h.hoseInHand_Person, h.fireSlider.gameObject);
        // Turning the spray off while in car controls leaves the vehicle controls visible.
        h.loadCarControls();
        h.sprayWater_OFF();
        On(h.vehicleControls);
    }

    [Fact]
    public void Vacuum_turns_on_and_off_with_its_sound()
    {
        var h = Play(7);
        var sound = h.vaccumbutton.GetComponent<AudioSource>();
        h.Vaccuum_On();
        Assert.True(sound.isPlaying && Stick.stopMovement);
        On(h.VaccumMan, h.fireSlider.gameObject);
        h.Vaccum_Off();
        Assert.False(sound.isPlaying || Stick.stopMovement);
        Off(h.VaccumMan, h.fireSlider.gameObject);
    }

    [Fact]
    public void Level_completion_zone_shows_its_effect_then_completes()
    {
        var h = Play(4);
        h.show_all_game_play_buttons();
        h.enableLevelCompleteTrigger();
        // On foot, the zone only hides its mesh and arrow. Once the car arrives, the effect is on
        // by 0.5 s and off again by 2 s, and the complete dialog appears a second after that.
        Enter("Level4.LevelCompletehandler");
        Assert.False(O("Level4.LevelCompletehandler").GetComponent<MeshRenderer>().enabled);
        Off(O("Level4.Arrow"));
        Wait(2);
        Walk("playerCar", "Level4.LevelCompletehandler");
        Wait(0.5f);
        On(O("Level4.effect"));
        Off(h.gp_2);
        Wait(1.5f);
        Off(O("Level4.effect"), h.level_complete);
        Wait(1);
        On(h.level_complete);
        Off(O("Level4.effect"));
    }

    [Fact]
    public void Boarding_the_car_hands_over_to_car_controls()
    {
        var h = Play(2);
        // Boarding disables the entry collider and fades out; the car becomes drivable only after
        // two seconds.
        Enter("playerCarEnter");
        Assert.False(h.playerCarEnter.GetComponent<BoxCollider>().enabled || Drivable(h.playerCar));
        On(h.fadeToBlack);
        Wait(2);
        Assert.True(Drivable(h.playerCar));
        On(h.vehicleCam, h.vehicleControls, O("Level2.LevelCompletehandler"));
        Off(h.thirdPersonPlayer_MOM, h.thirdPersonPlayerCam, h.playerCarEnter, h.playerTruckEnter);
    }

    [Fact]
    public void Boarding_branches_for_levels_1_4_6_on_foot_zones_and_other_colliders()
    {
        var h = Play(1);
        Enter("playerTruckEnter");
        Wait(2);
        Assert.True(Drivable(h.playerFireTruck));

        // Branches by level: level 1 boards the truck, level 4 turns off disableNeighbor, and
        // level 6 uses carcam instead of vehicleCam.
        Play(4);
        Enter("playerCarEnter");
        Wait(2);
        Off(O("disableNeighbor"));

        h = Play(6);
        h.playerCarEnter.SetActive(true);
        Enter("playerCarEnter");
        Wait(2);
        On(h.carcam);
        Off(h.vehicleCam);

        h = Play(2);
        // A car moved into the zone leaves its collider enabled, so only the player triggers
        // boarding.
        Walk("playerCar", "playerCarEnter");
        Assert.True(h.playerCarEnter.GetComponent<BoxCollider>().enabled);
        var zone = h.playerCarEnter.GetComponent<PlayerEntering_Car>();
        (zone.enableCarControls, zone.enableThirdPersonControl) = (false, true);
        h.loadCarControls();
        Enter("playerCarEnter");
        Wait(2);
        On(h.thirdPersonControl, h.thirdPersonPlayer_MOM);
        Assert.False(Drivable(h.playerCar));
    }

    [Fact]
    public void Countdown_ticks_turns_red_freezes_and_fails_the_level_at_0()
    {
        var h = Play(2);
        var timer = h.timerBg.GetComponent<TimeScript>();
        // Starting at 32: 00:30 after two seconds, still not red; 00:29 one second later, now red.
        timer.TimerVal = 32;
        h.timerBg.SetActive(true);
        Wait(2);
        Assert.Equal("00:30", timer.TimerText.text);
        Assert.NotEqual(Color.red, timer.TimerText.color);
        Wait(1);
        Assert.Equal("00:29", timer.TimerText.text);
        Assert.Equal(Color.red, timer.TimerText.color);

        // Stop freezes the display. With mm_ss off, plain seconds are shown: from 2, "1" after one
        // second, and the fail dialog follows once the count runs out.
        timer.Stop = true;
        Wait(2);
        Assert.Equal("00:29", timer.TimerText.text);
        (timer.Stop, timer.mm_ss, timer.TimerVal) = (false, false, 2);
        Wait(1);
        Assert.Equal("1", timer.TimerText.text);
        Off(h.level_fail);
        Wait(1.5f);
        On(h.level_fail);
    }

    [Fact]
    public void Fire_slider_drained_by_the_hose_completes_level_6()
    {
        var h = Play(6);
        h.show_all_game_play_buttons();
        h.sprayWater_ON();
        Wait(Engine.FrameSeconds);
        // One frame of spraying in reach takes 0.004 off the slider.
        Assert.Equal(0.996f, h.fireSlider.value, 4);
        Wait(5);
        // Once drained, the slider, buttons and spray are hidden and the joystick stays stopped.
        // The complete dialog follows about 1.6 s later.
        Off(h.fireSlider.gameObject, h.gp_1, h.sprayWater, h.level_complete);
        Assert.True(Stick.stopMovement);
        h.show_all_game_play_buttons();
        Wait(Engine.FrameSeconds);
        On(h.gp_1);
        Wait(1.6f);
        On(h.level_complete);
    }

    [Fact]
    public void Slider_drains_every_frame_in_level_7_only_on_water_in_reach_in_level_6_and_not_elsewhere()
    {
        var h = Play(7);
        h.Vaccuum_On();
        Wait(0.2f);
        // In level 7 the slider drops 0.04 within 0.2 s without needing water in reach.
        Assert.Equal(0.96f, h.fireSlider.value, 4);
        Wait(5);
        h.show_all_game_play_buttons();
        Wait(Engine.FrameSeconds);
        On(h.gp_1);

        h = Play(6);
        // Twenty units back puts the water out of reach, so the slider stays full.
        h.thirdPersonPlayer_MOM.transform.position += new Vector3(0, 0, -20);
        h.sprayWater_ON();
        Wait(0.2f);
        Assert.Equal(1, h.fireSlider.value);

        h = Play(6);
        h.hoseInHand_Person.SetActive(true);
        // A non-water object in front of the hose does not drain the slider.
        h.Door[0].transform.position = h.hoseInHand_Person.transform.position + new Vector3(0, 0, 5);
        Wait(0.2f);
        Assert.Equal(1, h.fireSlider.value);

        h = Play(2);
        h.sprayWater_ON();
        Wait(0.2f);
        Assert.Equal(1, h.fireSlider.value);
    }

    [Fact]
    public void Homework_quiz_marks_picks_and_opens_ok_on_the_third_right_one()
    {
        Play(1);
        // Clicks only while the button is interactable, the same way a player could not press a
        // disabled button.
        static CompareHomeWorkOptions Pick(string name)
        {
            var option = O("homework." + name).GetComponent<CompareHomeWorkOptions>();
            if (option.btn.interactable) option.CompareClickedValues();
            return option;
        }
        var ok = O("homework.ok_button").GetComponent<CompareHomeWorkOptions>();

        var right = Pick("right1");
        // The repeated pick of right1 does not count again: after right1, wrong2 and right2 the OK
        // button is still disabled, and only right3 enables it.
        Pick("right1");
        Assert.Equal("correct", right.GetComponent<Image>().overrideSprite.name);
        Assert.False(right.btn2.interactable);
        var wrong = Pick("wrong2");
        Assert.Equal("wrong", wrong.GetComponent<Image>().overrideSprite.name);
        Assert.False(wrong.btn.interactable);
        Pick("right2");
        Assert.False(ok.btn.interactable);
        Pick("right3");
        Assert.True(ok.btn.interactable);

        ok.ok_btn();
        Off(ok.Canavs, ok.homeWorkCanvasTrigger);
        On(ok.next_footpair);
    }

    [Fact]
    public void Cooking_choice_closes_only_on_a_match()
    {
        Play(1);
        // A wrong choice leaves the canvas open; only the matching option closes it and its
        // trigger.
        var wrong = O("cooking.wrong").GetComponent<cookingCanvasScript>();
        wrong.CompareClickedValues();
        On(wrong.canvasTwoD, wrong.cookingcanvasTrigger);
        O("cooking.right").GetComponent<cookingCanvasScript>().CompareClickedValues();
        Off(wrong.canvasTwoD, wrong.cookingcanvasTrigger);
    }

    [Fact]
    public void BBQ_canvas_zone_opens_for_the_player_only()
    {
        Play(1);
        var zone = Zone<ActiveBBQ_Canvas>();
        // A non-player object walked into the zone does not open the canvas.
        Walk("Water0", "ActiveBBQ_Canvas");
        Off(zone.bbqCanavs);
        Enter("ActiveBBQ_Canvas");
        On(zone.bbqCanavs, zone.NextTask, zone.next_footPrints);
        Off(zone.prev_footPrints);
    }

    [Fact]
    public void Breakfast_zone_opens_the_canvas()
    {
        Play(1);
        Enter("Active_breakfastCanvas");
        var zone = Zone<Active_breakfastCanvas>();
        On(zone.breakfastCanvas, zone.NextTask);
    }

    [Fact]
    public void ATM_zone_runs_its_steps_and_closes_the_panel_at_6_s()
    {
        Play(1);
        var zone = Zone<Atmtrigger>();
        var action = zone.GetComponent<vTriggerAction>();
        Enter("Atmtrigger");
        // Timeline after entry: auto action and panel on at once; at 0.5 s the action, collider
        // and guides are off; at 5.5 s the bag shows; at 6 s the panel closes.
        Assert.True(action.autoAction);
        On(zone.atmpanel);
        Wait(0.5f);
        Assert.False(action.autoAction || zone.GetComponent<BoxCollider>().enabled);
        Off(zone.arrow, zone.foot_prints, zone.stars);
        On(zone.clothing_Triger);
        Wait(5);
        On(zone.bag, zone.atmpanel);
        Wait(0.5f);
        Off(zone.atmpanel);
    }

    [Fact]
    public void Cake_zone_opens_the_cake_canvas_after_0_7_s()
    {
        Play(1);
        var zone = Zone<CakeMenuCardScript>();
        Enter("CakeMenuCardScript");
        // Entering hides the previous footprints at once; the canvas and props follow 0.7 s later.
        Off(zone.prev_Footpair, zone.BirthdayCakeCanvas);
        Wait(0.7f);
        On(zone.BirthdayCakeCanvas, zone.Persons_active, zone.next_Target, zone.handBag, zone.indicator);
        Off(zone.Persons_hide);
    }

    [Fact]
    public void BBQ_cooking_zone_lights_the_fire_in_steps()
    {
        Play(1);
        var zone = Zone<CookingBBQ_Trigger>();
        Enter("CookingBBQ_Trigger");
        // At 0.7 s the collider and cube are off and the item shows; at 1.0 s it hides; at 2.2 s
        // the fire and next target appear.
        Wait(0.7f);
        Assert.False(zone.GetComponent<BoxCollider>().enabled);
        Off(zone.cube);
        On(zone.Itemtohide);
        Wait(0.3f);
        Off(zone.Itemtohide);
        Wait(1.2f);
        On(zone.FireParticles, zone.NextTarget, zone.Itemtoshow);
    }

    [Fact]
    public void Yelling_zone_swaps_the_dialogues()
    {
        Play(1);
        var zone = Zone<YellingScript>();
        // The first dialogue shows on entry. The second replaces it at 3.2 s and is gone by 5.2 s.
        Enter("YellingScript");
        On(zone.Dialoguebox);
        Off(zone.prev_Footpair);
        Wait(0.7f);
        Assert.False(zone.GetComponent<BoxCollider>().enabled);
        Off(zone.cube);
        Wait(2.5f);
        On(zone.next_task, zone.Dialoguebox1);
        Off(zone.Dialoguebox);
        Wait(2);
        Off(zone.Dialoguebox1);
    }

    [Fact]
    public void Piano_zone_plays_then_opens_the_next_zone()
    {
        Play(1);
        var zone = Zone<pianoplay>();
        var action = zone.GetComponent<vTriggerAction>();
        // The footprints are shown after the first frame, before the player arrives. The next
        // trigger is off until 1.5 s after entry.
        Wait(Engine.FrameSeconds);
        On(zone.Footprints);
        Enter("pianoplay");
        Assert.True(action.autoAction);
        Off(zone.triggeryellow, zone.Plantsinhand);
        Wait(0.5f);
        Assert.False(action.autoAction);
        Off(zone.Footprints, zone.Nexttrigger);
        Wait(1);
        On(zone.Nexttrigger);
    }

    [Fact]
    public void Vacuum_zone_moves_on_to_the_next_zone()
    {
        Play(1);
        var zone = Zone<vaccumeScript>();
        Enter("vaccumeScript");
        // At 0.7 s the collider is off and the previous trigger is still on; by 1.0 s the next
        // footprints and trigger have replaced it.
        Wait(0.7f);
        Assert.False(zone.GetComponent<BoxCollider>().enabled);
        Off(zone.Prev_Footpair);
        On(zone.prev_trigger);
        Wait(0.3f);
        Off(zone.prev_trigger, zone.Itemtohide);
        On(zone.Next_Footpair, zone.next_trigger, zone.Itemtoshow);
    }

    [Fact]
    public void Vacuum_button_zone_shows_the_vacuum_button()
    {
        var h = Play(7);
        var zone = Zone<VaccumOnOff>();
        Enter("VaccumOnOff");
        Assert.False(zone.GetComponent<MeshRenderer>().enabled);
        Off(zone.off_vaccume, h.thirdPersonControl);
        On(h.vaccumbutton);
    }

    [Fact]
    public void Changing_clothes_dresses_the_father()
    {
        var h = Play(1);
        var zone = Zone<changeclothes>();
        Enter("changeclothes");
        On(zone.ClothChanging2d);
        zone.ClothChangePressed();
        Off(zone.shirt);
        On(zone.FadeToBlack);
        Wait(2);
        Off(zone.FadeToBlack, zone.ClothChanging2d, zone.gameObject);
        // Reads the dad model's eighth child by fixed index, so the mesh order under that model
        // matters.
        Assert.Same(zone.DadDress, h.thirdPersonPlayer_DAD.transform.GetChild(7).GetComponent<SkinnedMeshRenderer>().material.mainTexture);
    }

    [Fact]
    public void Sound_follows_the_game()
    {
        var h = Play(2);
        Assert.Same(Sound.gpSound, Sound.musicSource.clip);
        // Stopping effects first makes the clip check reflect the OK press. A fail then stops the
        // music and plays an effect, and Next stops the effects.
        Sound.effectsSource.Stop();
        h.Ok_dailoug_pressed();
        Assert.Same(Sound.buttonClick, Sound.effectsSource.clip);
        h.level_fail_dailoug();
        Assert.False(Sound.musicSource.isPlaying);
        Assert.True(Sound.effectsSource.isPlaying);
        h.next_button_pressed();
        Assert.False(Sound.effectsSource.isPlaying);
    }
}
