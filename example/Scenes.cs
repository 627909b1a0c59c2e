// The host's part: builds each scene that the scripts load, with the objects, components, public
// fields and buttons that Unity's scene files would hold. Missing art is a named blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each Build empties objects, buttons and animals and refills them through Make, Button, Animal
/// and Critter, so they describe only the scene being built; objects keeps creation order, which
/// makes Find return the earliest object of a name.
/// </summary>
public static class Scenes
{
    public static string current;

    /// <summary>Every object built for the current scene.</summary>
    public static readonly List<GameObject> objects = new List<GameObject>();

    /// <summary>Each button by name, with what its On Click entry calls.</summary>
    public static readonly Dictionary<string, (GameObject obj, Action onClick)> buttons = new Dictionary<string, (GameObject, Action)>();

    /// <summary>The animals and critters of GamePlay, for a look at the field.</summary>
    public static readonly List<GameObject> animals = new List<GameObject>();

    /// <summary>
    /// Level n uses row (n - 1) % 5, so levels 1 and 6 share the first row.
    /// </summary>
    static readonly string[][] levelAnimals =
    {
        new[] { "STAG", "CROCODILE", "ZEBRA" },
        new[] { "HIPPOPOTAMUS", "FOX", "SHEEP" },
        new[] { "GOAT", "STANDARD_WOLF", "Comp" },
        new[] { "BEAR", "STAG", "COW" },
        new[] { "ZEBRA", "CROCODILE", "FOX" },
    };

    public static void Build(string scene)
    {
        current = scene;
        objects.Clear();
        buttons.Clear();
        animals.Clear();
        // Matching is exact, capitals included; a name with no case still sets current and empties
        // the lists, leaving the scene with nothing in it.
        switch (scene)
        {
            case "Home": Home(); break;
            case "Levels": Levels(); break;
            case "GamePlay": GamePlay(); break;
            case "LEvelEnd": LevelEnd(); break;
        }
    }

    /// <summary>The first object of that name in the current scene, shown or not.</summary>
    public static GameObject Find(string name)
    {
        // Inactive objects are searched too; a missing name gives null, which Look tests before
        // using most objects.
        return objects.Find(o => o.name == name);
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent; the object
    /// is registered in objects whether it starts active or not.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
            obj.transform.parent = parent.transform;
        obj.transform.localPosition = new Vector3(x, y, z);
        obj.SetActive(active);
        objects.Add(obj);
        return obj;
    }

    /// <summary>
    /// Inactive labels stay hidden, and out of Look, until a script shows them.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A second button of the same name replaces the first in buttons, so Click reaches only the
    /// later one; the action is bound to the script instance made in the same build.
    /// </summary>
    static GameObject Button(string name, GameObject parent, Action onClick, bool active = true)
    {
        GameObject button = Make(name, parent, active);
        buttons[name] = (button, onClick);
        return button;
    }

    /// <summary>
    /// Each camera made here is tagged MainCamera and carries an AudioSource, the two GamePlay
    /// player cameras included.
    /// </summary>
    static GameObject CameraObject(string name, GameObject parent = null, float y = 0f, float z = 0f)
    {
        GameObject camera = Make(name, parent, true, 0f, y, z);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    /// <summary>
    /// Sounds and art are blank objects known only by name, which is what look prints for the sky
    /// and ground.
    /// </summary>
    static AudioClip Sound(string name) => new AudioClip { name = name };

    static Material Art(string name) => new Material { name = name };

    static void Home()
    {
        CameraObject("MainCamera");
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.clickSound = Sound("click");
        menu.playButton = Button("Play", null, menu.PlayButton_OnClickListener);
        menu.moreappsButton = Button("More", null, menu.MoreButton_OnClickListener);
        Button("Feedback", null, menu.FeedbackButton_OnClickListener);
        Button("Privacy", null, menu.Privacy_);
        menu.exitDialog = Make("ExitDialog", null, false);
        // Exit only shows the dialog; Yes and No are its children, so Click finds them only while
        // it is shown.
        Button("Exit", null, () => menu.exitDialog.SetActive(true));
        Label("ExitQuestion", menu.exitDialog, "Do you want to exit?");
        menu.exitDialogYesButton = Button("ExitYes", menu.exitDialog, menu.Exit_YesButton_OnClickListener);
        menu.exitDialogNoButton = Button("ExitNo", menu.exitDialog, menu.Exit_NoButton_OnClickListener);
        menu.Loading_ = Label("Loading", null, "Loading...", false).gameObject;
    }

    static void Levels()
    {
        CameraObject("MainCamera");
        MissionSelection selection = Make("MissionSelection").AddComponent<MissionSelection>();
        selection.clickSound = Sound("click");
        selection.Buttons = new GameObject[10];
        for (int level = 1; level <= 10; level++)
        {
            // A for loop's variable is shared by every lambda made in it, so without this copy
            // each button would pass 11, its value after the loop; with btn, button 3 passes 3.
            int btn = level;
            selection.Buttons[level - 1] = Button("Level" + level, null, () => selection.myBtnUpFunctions(btn));
            // Lock is child 0 of each level button, the object Look reads for the locked list.
            Make("Lock", selection.Buttons[level - 1]);
        }
        Button("Back", null, selection.BackButton_OnClickListener);
        selection.loadingImage = Label("Loading", null, "Loading...", false).gameObject;
    }

    static void LevelEnd()
    {
        CameraObject("MainCamera");
        LevelCompleteScript end = Make("LevelEnd").AddComponent<LevelCompleteScript>();
        end.clickSound = Sound("click");
        // RateDialog and ResultDialog are both built active, each with its buttons as children.
        end.RateDialog = Make("RateDialog");
        Label("RateQuestion", end.RateDialog, "Enjoying the hunt? Rate us!");
        end.RateDialogYesButton = Button("RateYes", end.RateDialog, end.RateDialogYesButton_YesButton_OnClickListener);
        end.RateDialogNoButton = Button("RateNo", end.RateDialog, end.RateDialogNoButton_NoButton_OnClickListener);
        end.dialogue = Make("ResultDialog");
        end.score = Label("Score", end.dialogue);
        end.overText = Label("OverText", end.dialogue, "Time is up!").gameObject;
        end.CompleteText = Label("CompleteText", end.dialogue, "Level complete!").gameObject;
        end.homeButton = Button("Home", end.dialogue, end.homeButton_OnClickListener);
        end.RefreshButton = Button("Refresh", end.dialogue, end.RefreshButton_OnClickListener);
        end.NextButton = Button("Next", end.dialogue, end.NextButton_OnClickListener);
        Button("PopUp", null, end.PopUpButton);
        end.Loading = Label("Loading", null, "Loading...", false).gameObject;
    }

    static void GamePlay()
    {
        // One object carries both scripts, and Animalcollision gets it for both of its fields.
        GameObject controllerObject = Make("GameController");
        GameControllerScript controller = controllerObject.AddComponent<GameControllerScript>();
        SetGameObjectives objectives = controllerObject.AddComponent<SetGameObjectives>();
        controller.clickSound = Sound("click");

        // The HUD and dialogs.
        GameObject canvas = controller.MAinCanvas = Make("MainCanvas");
        controller.ObjectiveDialogue = Make("ObjectiveDialog", canvas);
        objectives.Start_Objective_Text = Label("Objective", controller.ObjectiveDialogue);
        Button("OK", controller.ObjectiveDialogue, controller.Objective_Dialog_okBtn_ClickListener);
        controller.Time_ = Label("Timer", canvas, "", false).gameObject;
        // Engine starts a behaviour only when its object is active in the hierarchy, so Timer's
        // Start waits until the hidden Timer label is shown.
        controller.Time_.AddComponent<Timer>();
        objectives.Score_Text = Label("Score", canvas, "0", false);
        // The score label doubles as the score bar, both hidden at first.
        controller.ScoreBar = objectives.Score_Text.gameObject;
        objectives.Flash_Text = Label("Flash", canvas);
        controller.PAuseBtn = Button("Pause", canvas, controller.PauseBtnOnClickListener, false);
        controller.PauseDialog = Make("PauseDialog", canvas, false);
        Button("Resume", controller.PauseDialog, controller.ResumeBtnOnClickListener);
        Button("Restart", controller.PauseDialog, controller.RestartBtnOnClickListener);
        Button("Home", controller.PauseDialog, controller.HomeBtnOnClickListener);
        controller.LevelCompletionDialogue = Make("LevelCompletionDialog", null, false);
        Label("Completed", controller.LevelCompletionDialogue, "Level complete!");

        // The target icons: child 0 the kill count, child 1 the target.
        GameObject target = controller.Target = objectives.TArget_parent = Make("Target", canvas, false);
        // The three placements sit at x -100, 0 and 100 within Target.
        objectives.Icon_Placements = new[] { Make("Placement1", target, true, -100f), Make("Placement2", target), Make("Placement3", target, true, 100f) };
        GameObject Icon(string name)
        {
            // Each icon starts hidden, 200 above Target, with its kill count as child 0 and its
            // target as child 1 because of the order the two labels are made.
            GameObject icon = Make(name, target, false, 0f, 200f);
            Label(name + "Killed", icon, "0");
            Label(name + "Target", icon);
            return icon;
        }
        objectives.goat_Icon_Target = Icon("GoatIcon");
        objectives.Zebra_Icon_Target = Icon("ZebraIcon");
        objectives.croco_Icon_Target = Icon("CrocodileIcon");
        objectives.hipo_Icon_Target = Icon("HippoIcon");
        objectives.stag_Icon_Target = Icon("StagIcon");
        objectives.cow_Icon_Target = Icon("CowIcon");
        objectives.sheep_Icon_Target = Icon("SheepIcon");
        objectives.comp_Icon_Target = Icon("CompIcon");
        objectives.Wolf_Icon_Target = Icon("WolfIcon");
        objectives.fox_Icon_Target = Icon("FoxIcon");
        objectives.bear_Icon_Target = Icon("BearIcon");

        // The player, its model that hits the animals, and the two cameras.
        GameObject player = controller.Player = Make("Player");
        player.AddComponent<CharacterController>();
        PlayerScript playerScript = player.AddComponent<PlayerScript>();
        // Disabled, so Engine runs neither Start nor Update for it until something enables it.
        playerScript.enabled = false;
        GameObject model = playerScript.PlayerObject = Make("PlayerModel", player);
        model.AddComponent<Animation>();
        model.AddComponent<SphereCollider>().radius = 1.5f;
        Animalcollision hit = model.AddComponent<Animalcollision>();
        // MainCam sits 3 up and 6 behind the player, SecondCam 2 up and 4 ahead; SecondCam starts
        // hidden with its SlowMotion clip set.
        hit.MainCam = CameraObject("MainCam", player, 3f, -6f).GetComponent<Camera>();
        hit.SecondCam = CameraObject("SecondCam", player, 2f, 4f);
        hit.SecondCam.AddComponent<Animation>().clip = "SlowMotion";
        hit.SecondCam.SetActive(false);
        hit.foxSound = Sound("fox");
        hit.stagSound = Sound("stag");
        hit.zebraSound = Sound("zebra");
        hit.cowSound = Sound("cow");
        hit.SheepSound = Sound("sheep");
        hit.raptorSound = Sound("raptor");
        hit.GameObjectObjectives = hit.GameController_ = controllerObject;

        // The joystick knob, seen by its own camera far above the field; Jump shows with it.
        GameObject joystickCamera = Make("JoystickCamera", null, true, 0f, 1000f, 0f);
        joystickCamera.AddComponent<Camera>();
        // The knob starts hidden at an offset of (-6, -2.5, 10) from the joystick camera; Jump,
        // its child, can be clicked only while the knob is shown.
        GameObject knob = controller.JoyStick_obj = playerScript.moveJoystickObject = Make("JoyStick", null, false, -6f, 997.5f, 10f);
        knob.AddComponent<SphereCollider>().radius = 1f;
        knob.AddComponent<Renderer>();
        knob.AddComponent<JoyStick>().cameraObject = joystickCamera;
        Make("KnobTop", knob).AddComponent<Renderer>();
        // jump is declared first so the lambda can pass the button itself; the lambda reads the
        // variable when clicked, by which time it is assigned.
        GameObject jump = null;
        jump = Button("Jump", knob, () => playerScript.JumbButton_OnClick(jump));

        // The maps follow the player; the second holds the level pointers.
        controller.Map = Make("Map", null, true, 0f, 50f);
        // Both maps start 50 above the origin and follow the player through MApMover.
        controller.Map.AddComponent<MApMover>().Following_Obj = player;
        controller.Map2 = Make("MapPointers", null, true, 0f, 50f);
        controller.Map2.AddComponent<MApMover>().Following_Obj = player;
        // Seven pointers, all hidden, made as children of MapPointers in this order.
        controller.Map2.AddComponent<MapEnemies>().Enemies = new[] { "Rabit_Pointer", "Chicken_Pointer", "Stag_Pointer", "Sheep_Pointer", "Goat_Pointer", "Zebra_Pointer", "Cow_Pointer" }
            .Select(name => Make(name, controller.Map2, false)).ToArray();

        // Each level's animals stand ahead of the player, 20 apart, each on its own loop.
        Level_Objects_Activator activator = Make("LevelObjects").AddComponent<Level_Objects_Activator>();
        activator.LevelObjects = new GameObject[10];
        for (int level = 1; level <= 10; level++)
        {
            GameObject group = activator.LevelObjects[level - 1] = Make("Level" + level, activator.gameObject, false);
            string[] names = levelAnimals[(level - 1) % 5];
            // Levels 1 and 6 place their row once and the rest three times: level 1 gets 3 animals
            // at z 30, 50 and 70, level 2 gets 9 from z 30 to 190, cycling through its row's
            // names.
            int count = level % 5 == 1 ? 1 : 3;
            for (int i = 0; i < names.Length * count; i++)
                Animal(names[i % names.Length], group, 30f + 20f * i);
        }
        // Taken before the critters are added, so it holds only the 78 level animals: 3 each for
        // levels 1 and 6, 9 for each of the other eight.
        playerScript.List_of_Animals = animals.ToArray();

        GameObject hurdle = Make("Hurdle", null, true, 0f, 0f, 15f);
        hurdle.tag = "Hurdle";
        hurdle.AddComponent<SphereCollider>().radius = 1f;
        // The top of a wide sphere: a pool about 9 across, 10 behind the start.
        GameObject water = Make("Water", null, true, 0f, -19.9f, -10f);
        water.tag = "water";
        water.AddComponent<SphereCollider>().radius = 20f;

        // Four skies and three ground materials are offered to the scripts that switch them; look
        // prints the ones in use.
        Make("Sky").AddComponent<ChangeSkybox>().SkyBoxes = new[] { Art("DaySky"), Art("CloudySky"), Art("DuskSky"), Art("NightSky") };
        GameObject ground = Make("Ground");
        ground.AddComponent<Renderer>();
        ground.AddComponent<ChangeMaterial>().mat = new[] { Art("Grass"), Art("Sand"), Art("Snow") };
        GameObject sign = Make("Sign", null, true, 5f, 2f, 10f);
        sign.AddComponent<TextMesh>();
        sign.AddComponent<Renderer>();
        sign.AddComponent<SortingOrder>().OrderValue = 5;

        // Critters stand 20 to the left at z 20, 30 and 40, one per behaviour type.
        Critter<RandomMove>("Rabbit", 20f);
        Critter<RandomMove2>("Turtle", 30f);
        Critter<SolriRel_critterBehavior>("Spider", 40f);
    }

    static void Animal(string name, GameObject group, float z)
    {
        // Animals are tagged Enemy on Running_Layer; their Pointer child is on the map layer.
        GameObject animal = Make(name, group, true, 0f, 0f, z);
        animal.tag = "Enemy";
        animal.layer = LayerMask.NameToLayer("Running_Layer");
        animal.AddComponent<Animation>();
        animal.AddComponent<SphereCollider>().radius = 1.5f;
        Make("Pointer", animal).layer = LayerMask.NameToLayer("map");
        // The path is a sibling in the level group, not a child of the animal, so its nodes stay
        // put while the animal moves.
        WayPoints path = Make(name + "Path", group).AddComponent<WayPoints>();
        path.isCircular = true;
        // The last node closes the loop, since the wrap comes as the last index is reached.
        float[,] corners = { { -2f, 0f }, { -2f, 12f }, { 2f, 12f }, { 2f, 0f }, { -2f, 0f } };
        // For an animal at z 30 the nodes are (-2, 30), (-2, 42), (2, 42), (2, 30) and (-2, 30) in
        // x and z, all at height 0.
        path.nodes = Enumerable.Range(0, 5).Select(i => Make("Node" + i, path.gameObject, true, corners[i, 0], 0f, z + corners[i, 1]).transform).ToArray();
        WayPath wayPath = animal.AddComponent<WayPath>();
        wayPath.path = path;
        wayPath.speed = 3f;
        wayPath.turnSpeed = 5f;
        wayPath.isCustomStart = true;
        wayPath.objectToMoveTowards = path.nodes[0];
        // WayPath starts disabled and aimed at node 0, so the animal stays put until something
        // enables it.
        wayPath.enabled = false;
        animals.Add(animal);
    }

    static void Critter<T>(string name, float z) where T : MonoBehaviour, new()
    {
        // Critters get only an Animation and their behaviour, with no tag or collider, unlike
        // level animals.
        GameObject critter = Make(name, null, true, -20f, 0f, z);
        critter.AddComponent<Animation>();
        critter.AddComponent<T>();
        animals.Add(critter);
    }
}
