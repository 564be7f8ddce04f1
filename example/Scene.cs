/*
 * Builds in code, for the console host, the object tree the game scripts reach, and then hands
 * control to scene loading. Build makes the manager, camera and audio first, then the UI tree,
 * then the player with its skill prefabs, the menu room and the board. It also registers a Host
 * hook so that loading scene 2 rebuilds the board through LoadBoard. BuildBoard makes every level
 * and stage object before it wires the level scripts, because it finds their blockers by name with
 * Program.Find. Small helpers fix the names, tags, colliders and child order that the scripts
 * index into.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds in code the objects that the game's scenes would hold: only those the scripts look up, by
/// the names, tags and child order they use, and no art. The menu room lies at z -20; stage S of
/// level L starts at x 10(S-1), z 10(L-1).
/// </summary>
public static class Scene
{
    /// <summary>
    /// Stage counts for levels 1 to 5, read by BuildBoard and by the Test buttons in BuildUI.
    /// Levels 6 and 7 have no entry and get no stages. Every count is at least 3, which the
    /// holdBack1..3 wiring in BuildBoard needs.
    /// </summary>
    static readonly int[] StageCounts = { 4, 3, 3, 3, 4 };

    /// <summary>Builds the scene, loads scene 1 and runs a frame.</summary>
    public static void Build()
    {
        GameObject manager = Make("MyGameManager");
        MyGameManager game = manager.AddComponent<MyGameManager>();
        // The camera is a grandchild: Cameras under MyGameManager, then Main Camera under Cameras.
        // It sits 8 up and 8 behind the player's start at z -20.
        GameObject camera = Make("Main Camera", Make("Cameras", manager), new Vector3(0, 8, -28), "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Skybox>();
        game.Audio = Make("Audio", manager);
        game.Audio.AddComponent<AudioSource>();
        // The array order is the index AudioManager uses: 0 bgm, 1 goal, 2 caught, 3 click, 4
        // soul, 5 boxDown, 6 boxUp. Reordering the names changes which sound each index plays.
        game.Audio.AddComponent<AudioManager>().clips = new[] { "bgm", "goal", "caught", "click", "soul", "boxDown", "boxUp" }
            .Select(clip => new AudioClip { name = clip }).ToArray();

        UIManager ui = BuildUI();
        // The joystick goes on etcUI, so BuildUI must run before BuildPlayer. Program's stick
        // command finds the joystick by its type.
        game.player = BuildPlayer(ui.etcUI.AddComponent<ETCJoystick>());

        GameObject room = Make("Room");
        string[] markers = { "Door", "Bookrock", "Desk", "Bed" };
        for (int i = 0; i < markers.Length; i++)
        {
            // The four markers sit 3 apart on the room's z -16 line, so i 0 to 3 gives x -4, -1, 2
            // and 5. Each links to its furniture one unit further on, at z -15.
            GameObject marker = Make(markers[i] + "_Point", room, new Vector3(3 * i - 4, 0, -16));
            Box(marker, true);
            marker.AddComponent<Indictor>().connect = Make(markers[i], room, new Vector3(3 * i - 4, 0, -15));
            marker.GetComponent<Indictor>().connect.AddComponent<MeshRenderer>();
        }

        // The board comes after the UI and the player. Its blocker lookups need only the stages
        // that BuildBoard builds itself.
        game.levels = BuildBoard();
        // Host calls this hook with the index of each scene it loads. Only index 2 rebuilds the
        // board, so loading scene 1 keeps the board as it stands.
        Host.BuildScene = index =>
        {
            if (index == 2)
                LoadBoard();
        };
        SceneManager.LoadScene(1);
        Host.Frame(Program.FrameTime);
    }

    /// <summary>
    /// Loading scene 2 throws the old board away, with the copies the skills made, and builds it
    /// again as at the start.
    /// </summary>
    static void LoadBoard()
    {
        // The old board goes before the new one is built, because Program.Find would otherwise
        // also match the old Blocker objects. Only root objects whose name ends in (Clone) are
        // removed, so Instantiate copies go while the prefabs themselves stay.
        foreach (GameObject old in Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>()
            .Where(o => o == MyGameManager.instance.levels || (o.transform.parent == null && o.name.EndsWith("(Clone)"))))
            Object.DestroyImmediate(old);
        MyGameManager.instance.levels = BuildBoard();
    }

    /// <summary>The levels object: one child per level, each with one child per stage.</summary>
    static GameObject BuildBoard()
    {
        GameObject levels = Make("levels");
        levels.AddComponent<OpenStage>().speed = 0.05f;
        // Levels 6 and 7 are made as empty children, so the board keeps seven children to match
        // the seven level buttons.
        for (int level = 1; level <= 7; level++)
        {
            GameObject levelObject = Make("Level" + level, levels);
            // The level <= 5 test comes first, so StageCounts is never indexed for levels 6 and 7.
            for (int stage = 1; level <= 5 && stage <= StageCounts[level - 1]; stage++)
                BuildStage(levelObject, level, stage);
        }
        // The script for level N goes on child N-1. The wiring below indexes this array by level -
        // 1, and StartGame sends OpenStageN to child level - 1.
        Component[] scripts = { levels.transform.GetChild(0).gameObject.AddComponent<Level1>(),
            levels.transform.GetChild(1).gameObject.AddComponent<Level2>(), levels.transform.GetChild(2).gameObject.AddComponent<Level3>(),
            levels.transform.GetChild(3).gameObject.AddComponent<Level4>(), levels.transform.GetChild(4).gameObject.AddComponent<Level5>() };
        // holdBack1 to holdBack3 are set by reflection from the field name, so each Level script
        // needs public fields with exactly those names. For example, level 2 gets holdBack3 = {
        // Blocker2-3 }, found inside its inactive stage.
        for (int level = 1; level <= 5; level++)
        {
            // holdBackN: the blockers in stage N's environment that gate the stages after it.
            for (int stage = 1; stage <= 3; stage++)
                scripts[level - 1].GetType().GetField("holdBack" + stage).SetValue(scripts[level - 1], new[] { Program.Find("Blocker" + level + "-" + stage) });
        }
        ((Level1)scripts[0]).activeObj = Program.Find("Bridge1-4");
        return levels;
    }

    static UIManager BuildUI()
    {
        GameObject root = Make("UI");
        UIManager ui = root.AddComponent<UIManager>();
        // dim starts hidden and is the one backdrop that every panel opened through UIManager
        // shares.
        ui.dim = Make("dim", root, active: false);
        ui.etcUI = Make("etcUI", root);
        ui.EnergyUI = Make("EnergyUI", root);
        // EnergyNum must stay child 0 of EnergyUI, because SetEnergyNum writes the count through
        // GetChild(0).
        Make("EnergyNum", ui.EnergyUI).AddComponent<Text>();
        Button("AddEnergyBtn", ui.EnergyUI);
        ui.AudioBtns = Make("AudioBtn", root);
        Button("MuteBtn", ui.AudioBtns);
        ui.UpBtns = Make("UpBtns", root);
        GameObject test = Make("Test", ui.UpBtns);
        test.AddComponent<Test>();
        // Test gets one button per stage, named 1-1 through 5-4, which makes 17 buttons from
        // StageCounts.
        for (int level = 1; level <= 5; level++)
            for (int stage = 1; stage <= StageCounts[level - 1]; stage++)
                Button(level + "-" + stage, test);
        GameObject energyBtn = Make("EnergyBtn", ui.UpBtns);
        for (int i = 0; i < 4; i++)
            Button("Energy" + i, energyBtn);
        Button("DeleteBtn", ui.UpBtns);
        Button("AllTuJianBtn", ui.UpBtns);

        ui.menuBtnUI = Make("menuBtnUI", root);
        foreach (string name in new[] { "StartGameBtn", "OpenTuJianBtn", "OpenChatBtn", "TakeBreakBtn" })
            Button(name, ui.menuBtnUI, false);

        ui.levelUI = Make("levelUI", root, active: false);
        Button("CloseLevelUI", ui.levelUI);
        GameObject levelBtns = Make("LevelBtns", Make("LevelPage", ui.levelUI));
        // There is one level button per board child, and each gets a Num text and a Lock image.
        for (int i = 1; i <= 7; i++)
        {
            GameObject levelBtn = Button("LevelBtn" + i, levelBtns);
            Make("Num", levelBtn).AddComponent<Text>();
            Make("Lock", levelBtn).AddComponent<Image>();
        }
        // ReturnMenuBtn and ADBtn each exist twice. A console command should name them by path,
        // such as levelUI/ReturnMenuBtn, or Program.Find takes an active one first.
        Button("ReturnMenuBtn", ui.levelUI);

        ui.tuJianUI = Make("tuJianUI", root, active: false);
        GameObject pages = Make("Pages", ui.tuJianUI);
        Make("Overview", pages);
        GameObject list = Make("List", ui.tuJianUI);
        GameObject tuJianBtns = Make("TuJianBtns", list);
        Make("Empty", list);
        Button("CloseTuJianBtn", ui.tuJianUI);
        GameObject titles = Make("Titles", ui.tuJianUI);
        Make("OverviewTitle", titles);
        Button("ClosTuJianDetailBtn", Make("DetailTitle", titles));
        Make("Background", ui.tuJianUI);
        GameObject details = Make("Details", ui.tuJianUI);
        // Overview is made before this loop, so in Pages it is child 0 and PageN is child N. In
        // TuJianBtns and Details, EntryN and DetailN sit at N - 1.
        for (int i = 1; i <= 6; i++)
        {
            Make("Page" + i, pages);
            Button("Entry" + i, tuJianBtns);
            Make("Detail" + i, details);
        }

        ui.storyUI = Make("storyUI", root, active: false);
        Button("CloseStoryBtn", ui.storyUI);
        ui.bedUI = Make("bedUI", root, active: false);
        ui.energyAddingUI = Make("energyAddingUI", ui.bedUI);
        ui.energyAddingUI.AddComponent<Slider>();
        Button("CloseBedBtn", ui.bedUI);
        Button("ADBtn", ui.bedUI);
        ui.EnergyLackUI = Make("EnergyLackUI", root, active: false);
        Make("Panel", ui.EnergyLackUI);
        Make("Message", ui.EnergyLackUI).AddComponent<Text>();
        Button("ADBtn", ui.EnergyLackUI);
        // Deco3 to Deco7 fill children 3 to 7 after Panel, Message and ADBtn, which leaves
        // CloseEnergyLackBtn as child 8. StartGame writes to child 1 and hides child 8 when energy
        // runs out.
        for (int i = 3; i < 8; i++)
            Make("Deco" + i, ui.EnergyLackUI);
        Button("CloseEnergyLackBtn", ui.EnergyLackUI);
        ui.PopIllustratedUI = Make("PopIllustratedUI", root, active: false);
        Button("CloseGetTuJianBtn", ui.PopIllustratedUI);
        ui.GameFailedUI = Make("GameFailedUI", root, active: false);
        Button("FailedAgainBtn", ui.GameFailedUI);

        ui.gameUI = Make("gameUI", root, active: false);
        Button("AgainBtn", ui.gameUI);
        Button("ReturnMenuBtn", ui.gameUI);
        ui.toolAndSkillUI = Make("toolAndSkillUI", ui.gameUI);
        foreach (string name in new[] { "IceBtn", "BoxBtn", "SeparationBtn" })
            Button(name, ui.toolAndSkillUI);
        ui.fuseBtn = Button("FuseBtn", ui.toolAndSkillUI, false);
        ui.stepBtn = Button("StepBtn", ui.toolAndSkillUI, false);
        ui.SetBoxBtn = Button("SetBoxBtn", ui.toolAndSkillUI, false);
        // SetBoxBtn keeps its own Button and Image and gets two image children, whose sprites are
        // named carry and pickUp.
        foreach (string look in new[] { "carry", "pickUp" })
            Make(look, ui.SetBoxBtn).AddComponent<Image>().sprite = new Sprite { name = look };
        ui.thunderUI = Make("thunderUI", ui.toolAndSkillUI, active: false);
        Button("ThunderBtn", ui.thunderUI);
        // The object is named StepChangePanel, not after the field, so console commands must use
        // StepChangePanel.
        ui.stepChangeUI = Make("StepChangePanel", root, active: false);
        foreach (string name in new[] { "CloseBtn", "F", "B", "L", "R" })
            Button(name, ui.stepChangeUI);

        // ADManager is a root object outside the UI tree, and it holds the ADwancheng button.
        GameObject ads = Make("ADManager");
        ads.AddComponent<ADManager>();
        Button("ADwancheng", ads);
        return ui;
    }

    static GameObject BuildPlayer(ETCJoystick joystick)
    {
        // The player starts in the menu room at z -20. Its three child triggers are placed at that
        // same point.
        GameObject player = Make("Player", null, new Vector3(0, 0, -20), "Player");
        player.AddComponent<Animator>();
        Box(player, true);
        Box(Make("PlayerBody", player, new Vector3(0, 0, -20)), true);
        GameObject killRange = Make("KillRange", player, new Vector3(0, 0, -20));
        killRange.AddComponent<KillRange>();
        Box(killRange, true);
        GameObject down = Make("PlayDownTrigger", player, new Vector3(0, 0, -20));
        down.AddComponent<PlayDownTrigger>();
        Box(down, true);
        Player script = player.AddComponent<Player>();
        script.accelerateSpeed = 5;
        script.decelerateSpeed = 5;
        script.eTCJoystick = joystick;
        script.killPoint = killRange;

        // The skills' prefabs: inactive objects outside the scene, copied by Instantiate.
        PlayerTools tools = player.AddComponent<PlayerTools>();
        tools.iceTool = Make("IceTool", active: false);
        tools.iceTool.AddComponent<IceTool>();
        Box(tools.iceTool, true);
        // The thunder prefab is a root ThunderBolt whose child Thunder holds the ThunderTool and
        // the trigger. Copies of it keep that two-level shape.
        tools.thunderTool = Make("ThunderBolt", active: false);
        GameObject thunder = Make("Thunder", tools.thunderTool);
        thunder.AddComponent<ThunderTool>();
        Box(thunder, true);
        // BoxObject has no active flag, so the box prefab is switched off after it is built at the
        // origin with no parent.
        tools.boxTool = BoxObject("Box", null, Vector3.zero);
        tools.boxTool.SetActive(false);
        tools.soul = Make("Soul", active: false);
        return player;
    }

    static void BuildStage(GameObject level, int l, int s)
    {
        string id = l + "-" + s;
        // For stage 2-3 this gives (20, 0, 10), and every position below is an offset from it.
        Vector3 origin = new Vector3(10 * (s - 1), 0, 10 * (l - 1));
        // Each stage starts inactive. Program's trigger commands report objects inside it as not
        // touching until it is switched on.
        GameObject stage = Make("Stage" + id, level, active: false);
        GameObject land = Make("Land" + id, stage);
        Make("Decor" + id, stage);
        // The goal defaults to the third road tile, x 2 of the one-row map. Stage 1-2 moves it
        // below.
        GameObject goal = Make("Goal" + id, stage, origin + new Vector3(2, 0, 0));
        goal.AddComponent<StagePoint>();
        Box(goal, true);
        Make("Flag", goal);
        Make("PassEffect", goal, active: false);
        // NPCs holds the enemies and the tools, the environment the blocker that holdBack clears.
        GameObject npcs = Make("NPCs" + id, stage);
        GameObject env = Make("Env" + id, stage);
        // The blocker lies off the tiles at (6, 0, 6) from the origin as a solid collider tagged
        // Wall. It is the object that holdBack wiring hands to the level script.
        Box(Make("Blocker" + id, env, origin + new Vector3(6, 0, 6), "Wall"), false);

        // The land rises tile by tile: '.' a road, '#' a wall standing 0.5 above it. Stage 1-2 is a
        // small maze whose top row is z 5.
        string[] map = id == "1-2" ? new[] { "#####", "#...#", "#.#.#", "#...#", "##.##", "#####" } : new[] { "..." };
        for (int row = 0; row < map.Length; row++)
        {
            for (int x = 0; x < map[row].Length; x++)
            {
                // Rows are read top down, so z = map.Length - 1 - row. In 1-2, row 1's '.' at x 1
                // becomes Tile1-2-1-4 at (11, -0.5, 4).
                string cell = id + "-" + x + "-" + (map.Length - 1 - row);
                Vector3 at = origin + new Vector3(x, -0.5f, map.Length - 1 - row);
                // A tile's centre is at y -0.5. A wall's box is 2 high and 1.1 wide, so it spans y
                // -1.5 to 0.5 and overlaps its neighbours slightly.
                if (map[row][x] == '.')
                    Box(Make("Tile" + cell, land, at, "Road"), false);
                else
                    Box(Make("Wall" + cell, land, at, "Wall"), false).size = new Vector3(1.1f, 2, 1.1f);
            }
        }

        switch (id)
        {
            case "1-2":
                // The goal moves onto the gap in row ##.## at (2, 1). The enemy stands in the top
                // corridor at (2, 4), and the thunder pickup lies in the left corridor at (1, 3).
                goal.transform.position = origin + new Vector3(2, 0, 1);
                Enemy(npcs, "Enemy" + id, origin + new Vector3(2, 0, 4), 90);
                GameObject thunderTool = Make("ThunderTool", npcs, origin + new Vector3(1, 0, 3));
                thunderTool.AddComponent<ThunderTool>();
                thunderTool.AddComponent<TakeToolTrigger>();
                Box(thunderTool, true);
                break;
            case "1-3":
                // A pushable box sits on the first tile. The plate at z 1 has the WallMagic wall
                // at z 2 as its contact.
                BoxObject("Box" + id, npcs, origin + new Vector3(1, 0, 0));
                GameObject magicWall = Make("MagicWall" + id, npcs, origin + new Vector3(1, 0, 2), "WallMagic");
                Box(magicWall, false);
                Plate("Plate" + id, npcs, origin + new Vector3(1, 0, 1), GeneralTrigger.Tool.WallMagic, magicWall);
                break;
            case "1-4":
                // The Sides child and its four Rise children exist before the StepTool component
                // is added. The player-type plate shares the tool's spot.
                GameObject stepTool = Make("StepTool" + id, npcs, origin + new Vector3(1, 0, 0));
                GameObject sides = Make("Sides", stepTool);
                foreach (string side in new[] { "RiseF", "RiseB", "RiseL", "RiseR" })
                    Make(side, sides);
                stepTool.AddComponent<StepTool>();
                GeneralTrigger stepPlate = Plate("StepPlate" + id, npcs, origin + new Vector3(1, 0, 0), GeneralTrigger.Tool.StepTool, stepTool);
                stepPlate.triggerType = GeneralTrigger.TriggerType.Player;
                // Bridge1-4 starts inactive, and BuildBoard finds it by name for Level1.activeObj,
                // so the name must stay unique.
                Make("Bridge" + id, npcs, origin + new Vector3(3, 0, 0), active: false);
                break;
            case "2-1":
                GameObject stone = Make("Stone" + id, npcs, origin + new Vector3(0, 0, 1));
                Box(stone, false);
                // The stone is a solid box with RollStone dir (300, 0, 0). Its plate is at (1, 0,
                // 0), and the enemy at (2, 0, 1) faces yaw 270.
                stone.AddComponent<RollStone>().dir = new Vector3(300, 0, 0);
                Plate("StonePlate" + id, npcs, origin + new Vector3(1, 0, 0), GeneralTrigger.Tool.Stone, stone);
                Enemy(npcs, "Enemy" + id, origin + new Vector3(2, 0, 1), 270);
                break;
            case "2-2":
                GameObject poles = Make("Poles" + id, npcs, origin + new Vector3(2, 0, 1));
                // PoleA is not static-open and PoleB is. The plate's toolList holds them in that
                // order.
                GameObject[] toolList = { Pole("PoleA" + id, poles, false), Pole("PoleB" + id, poles, true) };
                GameObject marker = Make("Marker" + id, Make("Markers" + id, poles));
                Make("Off", marker);
                Make("On", marker, active: false);
                GeneralTrigger polePlate = Plate("PolePlate" + id, npcs, origin + new Vector3(1, 0, 0), GeneralTrigger.Tool.PoleTool, null);
                polePlate.toolList = toolList;
                // Down and Up are added after Plate returns, so Down is child 0 and starts hidden,
                // and Up is child 1 and shows.
                Make("Down", polePlate.gameObject, active: false);
                Make("Up", polePlate.gameObject);
                break;
            case "2-3":
                GameObject vortex = Make("Vortex" + id, npcs);
                GameObject vortexIn = Make("VortexIn" + id, vortex, origin + new Vector3(1, 0, 0));
                vortexIn.AddComponent<Vortex>();
                Box(vortexIn, true);
                // The exit sits three tiles past the entrance and faces yaw 180, back toward it.
                // Only the entrance has a trigger and the Vortex component.
                Make("VortexOut" + id, vortex, origin + new Vector3(4, 0, 0)).transform.eulerAngles = new Vector3(0, 180, 0);
                Enemy(npcs, "Enemy" + id, origin + new Vector3(0, 0, 0), 90);
                break;
            case "3-1":
                // The electric door goes in the environment, not among the NPCs. Box returns the
                // collider, hence .gameObject.
                Box(Make("ElectrisDoor" + id, env, origin + new Vector3(1, 0, 1)), true).gameObject.AddComponent<ElectrisDoor>();
                break;
        }
    }

    /// <summary>An enemy facing yaw: children 0 body, 1 model, 2 ray origin, 3 and 4 beams, 5 alert mark.</summary>
    static void Enemy(GameObject parent, string name, Vector3 at, float yaw)
    {
        // Children are made in the order listed above, with EnemyPointTrigger as child 6 after
        // Alert. The Enemy component is added only once all the children exist.
        GameObject enemy = Make(name, parent, at, "Enemy");
        enemy.AddComponent<Animator>();
        Box(Make("Body", enemy, at, "Enemy"), true);
        Make("Model", enemy, at);
        Make("RayPoint", enemy, at + new Vector3(0, 0.3f, 0));
        GameObject longBeam = Make("Long", enemy, at + new Vector3(0, 0.3f, 0));
        longBeam.AddComponent<MeshRenderer>();
        Box(longBeam, true);
        longBeam.AddComponent<EnemyLongTrigger>();
        GameObject shortBeam = Make("Short", enemy, at + new Vector3(0, 0.3f, 0));
        shortBeam.AddComponent<MeshRenderer>();
        Box(shortBeam, true);
        shortBeam.AddComponent<EnemyShortTrigger>();
        Make("Alert", enemy, at + new Vector3(0, 1, 0), active: false);
        GameObject point = Make("EnemyPointTrigger", enemy, at);
        point.AddComponent<EnemyPointTrigger>();
        Box(point, true);
        enemy.AddComponent<Enemy>();
        // The yaw is set last, after every child was placed in world space, so turning the parent
        // swings the beams and triggers round the enemy with it.
        enemy.transform.eulerAngles = new Vector3(0, yaw, 0);
    }

    static GameObject BoxObject(string name, GameObject parent, Vector3 at)
    {
        // The box is a solid collider tagged Box. Its child BoxTrigger, at the same spot, is the
        // pickup trigger.
        GameObject box = Make(name, parent, at, "Box");
        Box(box, false);
        GameObject trigger = Make("BoxTrigger", box, at);
        trigger.AddComponent<BoxTool>();
        trigger.AddComponent<TakeToolTrigger>();
        Box(trigger, true);
        return box;
    }

    static GeneralTrigger Plate(string name, GameObject parent, Vector3 at, GeneralTrigger.Tool tool, GameObject contact)
    {
        // A plate is a trigger. Its contact may be null, as in stage 2-2, which uses toolList
        // instead.
        GameObject plate = Make(name, parent, at);
        Box(plate, true);
        GeneralTrigger trigger = plate.AddComponent<GeneralTrigger>();
        trigger.tool = tool;
        trigger.contact = contact;
        return trigger;
    }

    /// <summary>A pole: child 1 the bar, child 2 the pressed mark.</summary>
    static GameObject Pole(string name, GameObject parent, bool isStaticOpen)
    {
        // A pole takes its parent's position, so both poles in stage 2-2 share one spot.
        GameObject pole = Make(name, parent, parent.transform.position, "Wall");
        Box(pole, false);
        Make("Base", pole);
        Make("Bar", pole);
        Make("Mark", pole, active: false);
        pole.AddComponent<PoleTool>().isStaticOpen = isStaticOpen;
        return pole;
    }

    static GameObject Button(string name, GameObject parent, bool active = true)
    {
        // UIManager's grey and white calls need the Button and Image on the same object as each
        // other.
        GameObject button = Make(name, parent, active: active);
        button.AddComponent<Button>();
        button.AddComponent<Image>();
        button.AddComponent<ButtonManager>();
        return button;
    }

    static BoxCollider Box(GameObject go, bool isTrigger)
    {
        // Returns the collider so that callers can resize it, as the walls do, or reach its
        // gameObject.
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = isTrigger;
        return box;
    }

    static GameObject Make(string name, GameObject parent = null, Vector3? at = null, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        // The parent is set before the position, and position sets world coordinates. Without at,
        // the object takes its parent's world position, or the origin at the root.
        go.transform.parent = parent ? parent.transform : null;
        go.transform.position = at ?? (parent ? parent.transform.position : Vector3.zero);
        // Deactivation comes last, after the tag, parent and position are set.
        if (!active)
            go.SetActive(false);
        return go;
    }
}
