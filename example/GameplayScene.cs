// The host's part: what the menu scene hands on to gameplay, and the gameplay scene built in code,
// wired the way the scene file wires it. Each object is named after the field that holds it
// (script.field where names would repeat).
using System;
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameplayScene
{
    /// <summary>
    /// Does what the menu scene does: stores the level and the house, makes the sound manager
    /// once, and loads the gameplay scene, build index 1.
    /// </summary>
    public static void Menu(int level, int house)
    {
        // The level goes to PlayerPrefs and the house to a static field. Both outlive the scene
        // load at the end, because LoadScene drops only scene objects.
        PlayerPrefs.SetInt("Selected_level", level);
        GameConstants.HouseNo = house;
        // A Unity object converts to false when it is null or destroyed, so the manager is made
        // only while none exists. Its Awake runs inside AddComponent because the new object is on;
        // it sets _instance and keeps the object through loads.
        if (!SoundManager_Script._instance)
        {
            var sounds = Make("SoundManager_Script").AddComponent<SoundManager_Script>();
            // The two sources are set after Awake has already run, and Awake does not read them.
            sounds.musicSource = sounds.gameObject.AddComponent<AudioSource>();
            sounds.effectsSource = sounds.gameObject.AddComponent<AudioSource>();
            sounds.gameObject.AddComponent<AudioListener>();
            // Both sources are set by now, so Wire skips them and fills only the empty clip
            // fields, each with a clip named after its field.
            Wire(sounds);
        }
        // This is set before LoadScene, which calls it with the index it loads; a later Menu call
        // replaces it.
        Engine.BuildScene = index =>
        {
            if (index == 1) Build();
            else Console.WriteLine("scene " + index + " is the menu scene, which is not part of this project");
        };
        // The load drops every object that is not kept. A second Menu call therefore rebuilds the
        // gameplay scene from nothing, while the sound manager stays.
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Gives the first object of that name in creation order, so where Wire has prefixed a clashing
    /// name, the plain name still finds the earlier object. An unknown name throws, and Program
    /// prints its message.
    /// </summary>
    public static GameObject Find(string name) =>
        Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

    static Gameplay_Script_Handler Build()
    {
        // The handler starts off so that its Awake and OnEnable wait until every field below is
        // set. SetActive(true) at the end runs them, and Start follows on the first frame.
        var h = Make("Gameplay_Script_Handler", false).AddComponent<Gameplay_Script_Handler>();
        h.objective_dailoug = Dialog("objective_dailoug");
        h.secObjective_dailoug = Dialog("secObjective_dailoug");
        h.small_dailoug = Make("small_dailoug", false);
        Make("small_dailoug.text", true, h.small_dailoug).AddComponent<Text>();
        // There are ten entries, so the text for level n sits at index n - 1; for example,
        // "Objective of level 3" is at index 2.
        h.objectiveText = Enumerable.Range(1, 10).Select(i => "Objective of level " + i).ToArray();
        h.smallobjtext = Enumerable.Range(1, 10).Select(i => "Small objective of level " + i).ToArray();
        h.secObjective = new[] { "Second objective" };

        h.totalLevels_Parent = Make("totalLevels_Parent");
        // An empty Level0 takes child index 0, so Level n is child n of totalLevels_Parent.
        Make("Level0", false, h.totalLevels_Parent);
        for (int i = 1; i <= 10; i++)
        {
            // Levels stand 100 apart along x at z 500. Level 3 is at (300, 0, 500), its vehicle
            // spawn is at x 305, its other vehicle spawn at x 295, and its completion zone is 30
            // ahead at z 530.
            var level = Make("Level" + i, false, h.totalLevels_Parent, new Vector3(100 * i, 0, 500));
            Make("Level" + i + ".vehicleSpawn", true, level, new Vector3(100 * i + 5, 0, 500));
            Make("Level" + i + ".playerSpawn", true, level, new Vector3(100 * i, 0, 500));
            Make("Level" + i + ".otherVehicleSpawn", true, level, new Vector3(100 * i - 5, 0, 500));
            // The completion object is off and sits under a level that is also off, so its
            // script's Awake waits until both are switched on. Its trigger is the default box of
            // size 1.
            var completion = Make("Level" + i + ".LevelCompletehandler", false, level, new Vector3(100 * i, 0, 530));
            Trigger(completion);
            completion.AddComponent<MeshRenderer>();
            Make("Level" + i + ".effect", false, completion);
            // Each level's Arrow is made at the top of the hierarchy, switched on, at the origin,
            // and not under the level.
            completion.AddComponent<LevelCompletehandler>().Arrow = Make("Level" + i + ".Arrow");
        }

        h.thirdPersonControl = Make("thirdPersonControl");
        Make("thirdPersonControl.buttons", true, h.thirdPersonControl);
        var stick = Make("thirdPersonControl.stick", true, h.thirdPersonControl);
        Make("stick.0", true, stick);
        Make("stick.1", true, stick);
        Make("InvectorJoystick", true, stick).AddComponent<InvectorJoystick>();

        h.thirdPersonPlayer_MOM = Make("thirdPersonPlayer_MOM", true, null, new Vector3(0, 0, -200));
        h.thirdPersonPlayer_MOM.tag = "Player";
        h.thirdPersonPlayer_MOM.AddComponent<vThirdPersonController>();
        h.thirdPersonPlayer_MOM.AddComponent<BoxCollider>();
        // A world position of (0, 1, -200) under the player at (0, 0, -200) gives a local position
        // of (0, 1, 0). Both tool holders start off and differ only in rayDistance, 25 against 10.
        h.hoseInHand_Person = Make("hoseInHand_Person", false, h.thirdPersonPlayer_MOM, new Vector3(0, 1, -200));
        h.hoseInHand_Person.AddComponent<ValueOfSlider>().rayDistance = 25;
        h.VaccumMan = Make("VaccumMan", false, h.thirdPersonPlayer_MOM, new Vector3(0, 1, -200));
        h.VaccumMan.AddComponent<ValueOfSlider>().rayDistance = 10;
        h.thirdPersonPlayer_DAD = Make("thirdPersonPlayer_DAD", true, null, new Vector3(-50, 0, 0));
        // There are eight children, so GetChild(7) below is the last one.
        for (int i = 0; i < 8; i++) Make("thirdPersonPlayer_DAD." + i, true, h.thirdPersonPlayer_DAD);
        h.thirdPersonPlayer_DAD.transform.GetChild(7).gameObject.AddComponent<SkinnedMeshRenderer>().material = new Material { name = "DadMaterial" };

        // Both vehicles are tagged Player and carry a solid 2 by 2 by 4 box; they stand 20 apart
        // on x.
        h.playerCar = Vehicle("playerCar", -100);
        h.playerFireTruck = Vehicle("playerFireTruck", -120);
        h.playerCarEnter = EntryZone("playerCarEnter", 0);
        h.playerTruckEnter = EntryZone("playerTruckEnter", 20);
        // One chained assignment gives both entry zones the same disableNeighbor object.
        h.playerCarEnter.GetComponent<PlayerEntering_Car>().disableNeighbor = h.playerTruckEnter.GetComponent<PlayerEntering_Car>().disableNeighbor = Make("disableNeighbor");

        h.Door = new[] { Door("Door0", -100), Door("Door1", -110) };
        h.Water = new[] { Water("Water0", 610), Water("Water1", 590) };
        h.fadeToBlack = Make("fadeToBlack", false);
        h.fadeToBlack.AddComponent<Animator>();
        h.sprayWater = Make("sprayWater");
        h.sprayWater.AddComponent<AudioSource>();
        h.vaccumbutton = Make("vaccumbutton", false);
        h.vaccumbutton.AddComponent<AudioSource>();
        h.fireSlider = Make("fireSlider", false).AddComponent<Slider>();
        // 1 is the top of the slider's 0 to 1 range.
        h.fireSlider.value = 1;
        h.timerBg = Make("timerBg", false);
        var timer = h.timerBg.AddComponent<TimeScript>();
        timer.TimerText = Make("timerBg.text", true, h.timerBg).AddComponent<Text>();
        timer.TimerVal = 400;
        timer.mm_ss = true;
        // Wire fills only fields that are still null, so it must come after the explicit
        // assignments above. Of the objects it makes, only those named here start on.
        Wire(h, "civilClothes", "sofa", "tablechair", "bed", "ActionButton");

        // The zone scripts are all made while the handler is still off, so they exist before its
        // Awake runs on the next line.
        Zones(h);
        h.gameObject.SetActive(true);
        return h;
    }

    /// <summary>One zone for each zone script, the homework quiz and the cooking choice.</summary>
    static void Zones(Gameplay_Script_Handler h)
    {
        // Slot k puts a zone at (20k, 0, 200), so the ten zone scripts line up from x 0 to x 180.
        Wire(Zone<ActiveBBQ_Canvas>(0), "prev_footPrints");
        Wire(Zone<Active_breakfastCanvas>(1));
        // A true second argument adds a vTriggerAction to the zone object before the zone script.
        Wire(Zone<Atmtrigger>(2, true), "arrow", "stars", "foot_prints");
        Wire(Zone<CakeMenuCardScript>(3), "prev_Footpair", "Persons_hide");
        Wire(Zone<CookingBBQ_Trigger>(4), "cube", "Itemtohide");
        var vacuum = Zone<VaccumOnOff>(5);
        vacuum.gameObject.AddComponent<MeshRenderer>();
        // Setting VacuumButton before Wire keeps it pointing at the handler's button instead of a
        // new object.
        vacuum.VacuumButton = h.vaccumbutton;
        Wire(vacuum, "off_vaccume");
        // Wire prefixes a name only when an object of that name already exists. If an earlier
        // wiring already made an object named cube, this script's cube becomes YellingScript.cube,
        // and Find needs that full name.
        Wire(Zone<YellingScript>(6), "prev_Footpair", "controls", "cube");
        Wire(Zone<pianoplay>(7, true), "triggeryellow", "Plantsinhand", "thirdpersoncontrol");
        var clothes = Zone<changeclothes>(8);
        clothes.Dad = h.thirdPersonPlayer_DAD;
        Wire(clothes, "shirt");
        Wire(Zone<vaccumeScript>(9), "Prev_Footpair", "prev_trigger", "Itemtohide");

        // Three questions, each with a right and a wrong option; the OK button carries the script
        // whose ok_btn it calls.
        var canvas = Make("homework.Canavs");
        // The quiz trigger object has no collider; only the options refer to it.
        var zone = Make("homework.homeWorkCanvasTrigger");
        var next = Make("homework.next_footpair", false);
        Sprite correct = new Sprite { name = "correct" }, wrong = new Sprite { name = "wrong" };
        // This is still null while the OK option is made, so that option's ok_button is its own
        // object; every later option gets the OK object.
        GameObject okButton = null;
        CompareHomeWorkOptions Option(string name, int value)
        {
            var o = Make(name, true, canvas).AddComponent<CompareHomeWorkOptions>();
            o.gameObject.AddComponent<Image>();
            o.btn = o.gameObject.AddComponent<Button>();
            (o.value, o.selectedValue, o.correct, o.wrong) = (value, 1, correct, wrong);
            (o.Canavs, o.homeWorkCanvasTrigger, o.next_footpair, o.ok_button) = (canvas, zone, next, okButton ?? o.gameObject);
            return o;
        }
        var ok = Option("homework.ok_button", 1);
        // The OK button starts unpressable, so Program's click refuses it until a script makes it
        // interactable.
        ok.btn.interactable = false;
        okButton = ok.gameObject;
        for (int q = 1; q <= 3; q++)
        {
            // Each right option has value 1, equal to selectedValue 1, and each wrong one has
            // value 2. btn2 links each option to its partner's button, which with the OK option
            // makes seven options in all.
            CompareHomeWorkOptions right = Option("homework.right" + q, 1), other = Option("homework.wrong" + q, 2);
            (right.btn2, other.btn2) = (other.btn, right.btn);
        }

        var cooking = Make("cooking.canvasTwoD");
        var cookingZone = Make("cooking.cookingcanvasTrigger");
        // The cooking choice follows the quiz pattern with one pair, value 1 and value 2 against
        // selectedValue 1, but without buttons or images.
        foreach (var (name, value) in new[] { ("cooking.right", 1), ("cooking.wrong", 2) })
        {
            var choice = Make(name, true, cooking).AddComponent<cookingCanvasScript>();
            (choice.value, choice.selectedValue, choice.canvasTwoD, choice.cookingcanvasTrigger) = (value, 1, cooking, cookingZone);
        }
    }

    /// <summary>
    /// The object is switched off before any script is added, so scripts added later stay asleep
    /// until it is switched on. The position is set after the parent, so at is a world position.
    /// </summary>
    static GameObject Make(string name, bool on = true, GameObject parent = null, Vector3 at = default)
    {
        var o = new GameObject(name);
        o.SetActive(on);
        o.transform.SetParent(parent?.transform);
        o.transform.position = at;
        return o;
    }

    static GameObject Dialog(string name)
    {
        var dialog = Make(name, false);
        Make(name + ".title", true, dialog);
        // Makes name.title and name.body under the dialog, and name.text under the body, which is
        // the only one with a Text.
        Make(name + ".text", true, Make(name + ".body", true, dialog)).AddComponent<Text>();
        return dialog;
    }

    static BoxCollider Trigger(GameObject o)
    {
        // A box of default size 1, centered on the object, made a trigger so that overlaps send
        // OnTriggerEnter.
        var box = o.AddComponent<BoxCollider>();
        box.isTrigger = true;
        return box;
    }

    static T Zone<T>(int slot, bool action = false) where T : MonoBehaviour, new()
    {
        // The zone object takes the script's type name, which is the name Find and click use to
        // reach it.
        var zone = Make(typeof(T).Name, true, null, new Vector3(20 * slot, 0, 200));
        Trigger(zone);
        if (action) zone.AddComponent<vTriggerAction>();
        // The zone is on, so the script's Awake and OnEnable run inside this AddComponent, before
        // the caller sets its fields or wires it; only Start sees those values.
        return zone.AddComponent<T>();
    }

    static GameObject Vehicle(string name, float x)
    {
        var vehicle = Make(name, true, null, new Vector3(x, 0, 0));
        vehicle.tag = "Player";
        vehicle.AddComponent<RCC_CarControllerV3>();
        vehicle.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
        return vehicle;
    }

    static GameObject EntryZone(string name, float x)
    {
        // Entry zones start off, at z -50 and 20 apart on x.
        var zone = Make(name, false, null, new Vector3(x, 0, -50));
        Trigger(zone);
        zone.AddComponent<PlayerEntering_Car>().enableCarControls = true;
        return zone;
    }

    static GameObject Door(string name, float x)
    {
        var door = Make(name, true, null, new Vector3(x, 0, 100));
        door.AddComponent<Animator>().enabled = false;
        door.AddComponent<BoxCollider>();
        return door;
    }

    static GameObject Water(string name, float x)
    {
        var water = Make(name, true, null, new Vector3(x, 0, 520));
        water.tag = "water";
        water.AddComponent<BoxCollider>();
        return water;
    }

    /// <summary>
    /// Fills each public field of a script still empty with an object named after it: a plain
    /// GameObject (on only when listed), or a clip, texture, material or sprite asset.
    /// </summary>
    static void Wire(MonoBehaviour script, params string[] on)
    {
        // GetFields with no flags also returns public static fields. The `is null` test bypasses
        // Unity's ==, so a destroyed object still counts as filled, and value-type fields never
        // match.
        foreach (var field in script.GetType().GetFields().Where(f => f.GetValue(script) is null))
        {
            // The clash check runs against every object so far, including kept ones such as the
            // sound manager's.
            string name = Engine.Objects.Any(o => o.name == field.Name) ? script.GetType().Name + "." + field.Name : field.Name;
            // Null fields of other types, such as strings or components, are left null.
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, Make(name, on.Contains(field.Name)));
            else if (new[] { typeof(AudioClip), typeof(Texture), typeof(Material), typeof(Sprite) }.Contains(field.FieldType))
            {
                // This needs a public parameterless constructor on the asset type.
                var asset = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
                asset.name = name;
                field.SetValue(script, asset);
            }
        }
    }
}
