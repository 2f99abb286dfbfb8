/*
 * Builds each scene's objects in code; Program registers these methods with SceneManager, so each
 * one runs right after LoadScene has destroyed every object. Each new GameObject is appended to
 * Engine.objects, so creation order decides which script Engine.Frame starts and updates first and
 * which object a find by type returns. Objects used as prefabs are built as usual and then
 * deactivated by Prefab, which keeps their scripts out of every frame until Instantiate makes an
 * active copy. DevWorld configures a DevMode object and then builds the whole StandardWorld around
 * it.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

/// <summary>
/// The three scenes, built in code from boxes with the game's scripts, each field set as the scene
/// would set it. Prefabs are objects built inactive.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Order matters: Building picks the tag, rotation, boxes and script by index (0–5 tagged
    /// OperatesAsBelt, 4 Scanner, 5 Transmutator, 6 Piston, 7 MergePiston, 8 Seller). The holograms
    /// are built in the same order, so Buildings[i] and HologramBuildings[i] pair up.
    /// </summary>
    static readonly string[] BuildingNames = { "Belt", "BeltL", "BeltR", "BeltLR", "Scanner", "Transmutator", "Piston", "MergePiston", "Seller" };

    public static void MainMenu()
    {
        var menu = new GameObject("Menu");
        var interactives = menu.AddComponent<BasicInteractives>();
        // Both option panels start inactive under Menu, so nothing in them runs or is found by
        // name until a script activates them.
        interactives.PlayOptionsUI = Panel("PlayOptionsUI", menu, false);
        interactives.QuitOptionsUI = Panel("QuitOptionsUI", menu, false);

        var spawn = new GameObject("MenuSpawn");
        spawn.transform.position = new Vector3(0, 20, 0);
        spawn.AddComponent<MenuSpawn>().spawnObject = Resource("FractalCube", 0);
        // A trigger box 20 wide and 2 high, centred at y -10, so it spans y -11 to -9, far below
        // the spawn point at y 20.
        AddBox(Place(new GameObject("MenuDestroy"), new Vector3(0, -10, 0)), new Vector3(), new Vector3(20, 2, 20), true).gameObject.AddComponent<MenuDestroy>();
    }

    public static void DevWorld()
    {
        var dev = new GameObject("DevMode").AddComponent<DevMode>();
        dev.enableDevMode = true;
        dev.PlayersCurrency = 10000;
        dev.MaxResource = 100;
        dev.InventoryCubes = dev.InventoryPyramids = dev.InventoryCube_Pyramids = 10;
        dev.buyAllBuildings = true;
        dev.spawnTime = 2;
        dev.amountToSpawn = 5;
        dev.worldResourceLimit = 200;
        // DevMode is made before everything in StandardWorld, so it comes first in Engine.objects
        // and its Start runs ahead of the other scripts in the first frame.
        StandardWorld();
    }

    public static void StandardWorld()
    {
        // A 200×1×200 slab centred at y -0.5, so its top face lies at y 0.
        AddBox(Place(new GameObject("Ground"), new Vector3(0, -0.5f, 0)), new Vector3(), new Vector3(200, 1, 200));
        // The kind number matches the array index (0 cube, 1 pyramid, 2 cube-pyramid), and
        // Inventory's three-slot Resources, counters and pointers follow the same order.
        var resources = new[] { Resource("FractalCube", 0), Resource("FractalPyramid", 1), Resource("FractalCube_Pyramid", 2) };

        var spawner = Place(new GameObject("WorldResourceSpawner"), new Vector3(-3, 3, 0));
        var spawning = spawner.AddComponent<WorldResourceSpawner>();
        spawning.spawnObject = resources[0];
        spawning.amountToSpawn = 2;

        var manager = new GameObject("Manager");
        var onScreen = Panel("OnScreenUI", manager, true);
        var pause = Panel("PauseUI", manager, false);
        var shop = Panel("ShopUI", manager, false);
        var help = Panel("HelpUI", manager, false);

        // The player box is 2 high and centred on the player's origin at y 1, so it spans y 0 to 2
        // and stands on the ground's top face; the camera below sits at world y 1.7.
        var player = Place(new GameObject("Player"), new Vector3(0, 1, 0));
        AddBox(player, new Vector3(), new Vector3(0.6f, 2, 0.6f));
        player.AddComponent<Rigidbody>();
        var movement = player.AddComponent<MovementController>();
        movement.sensX = movement.sensY = 250;
        movement.moveSpeed = 0.5f;
        movement.sprintSpeed = 1;
        movement.jumpHeight = 5;
        var camera = Place(new GameObject("Main Camera"), new Vector3(0, 0.7f, 0), player);
        camera.AddComponent<Camera>();
        // The depth-of-field setting is added switched off, so TryGetSettings<DepthOfField> on
        // this profile still finds it.
        camera.AddComponent<PostProcessVolume>().profile.settings.Add(new DepthOfField { active = false });
        player.AddComponent<AudioSource>();
        var inventory = player.AddComponent<Inventory>();
        inventory.MaxInventorySlots = 2;
        inventory.Resources = new int[3];
        inventory.ResourcePrefab = resources;
        inventory.ResourceCounterUI = new[] { Text("CubeCounter", onScreen, "0"), Text("PyramidCounter", onScreen, "0"), Text("Cube_PyramidCounter", onScreen, "0") };
        inventory.Pointers = new[] { Panel("CubePointer", onScreen, true), Panel("PyramidPointer", onScreen, false), Panel("Cube_PyramidPointer", onScreen, false) };
        inventory.ResourceLimiter = spawner;
        inventory.moneyText = Text("Money", onScreen);
        inventory.PickUpSFX = Clip("PickUp");

        var ui = manager.AddComponent<UIBehaviour>();
        ui.OnScreenUI = onScreen;
        ui.PauseUI = pause;
        ui.BuildUI = Panel("BuildUI", manager, false);
        ui.BreakUI = Panel("BreakUI", manager, false);
        ui.HelpUI = help;
        ui.ShopUI = shop;
        ui.UIToggleSFX = Clip("UIToggle");

        var build = manager.AddComponent<BuildBreak>();
        build.Buildings = BuildingNames.Select((name, i) => Building(name, i, resources)).ToArray();
        // Each hologram, like the selector below, is a trigger box that Prefab reaches through its
        // added script and deactivates, so neither runs itself.
        build.HologramBuildings = BuildingNames.Select(name => Prefab(AddBox(new GameObject("Hologram" + name), new Vector3(0, 0.5f, 0), new Vector3(0.9f, 0.9f, 0.9f), true).gameObject.AddComponent<HologramDetection>())).ToArray();
        build.Selector = Prefab(AddBox(new GameObject("Selector"), new Vector3(), new Vector3(0.9f, 3.8f, 0.9f), true).gameObject.AddComponent<SelectorDetection>());
        build.CustomGridSize_X = build.CustomGridSize_Z = 1;
        build.BuildSFX = Clip("Build");
        build.BreakSFX = Clip("Break");

        var store = manager.AddComponent<Shop>();
        // The five shop items are active children of the inactive ShopUI, so they show only when
        // it does; Price1–5 and UpgradedValue1–5 below sit under it too.
        store.ShopItem1 = Panel("ShopItem1", shop, true);
        store.ShopItem2 = Panel("ShopItem2", shop, true);
        store.ShopItem3 = Panel("ShopItem3", shop, true);
        store.ShopItem4 = Panel("ShopItem4", shop, true);
        store.ShopItem5 = Panel("ShopItem5", shop, true);

        var upgrades = manager.AddComponent<Upgrades>();
        upgrades.Price = Enumerable.Range(1, 5).Select(i => Text("Price" + i, shop)).ToArray();
        upgrades.UpgradedValues = Enumerable.Range(1, 5).Select(i => Text("UpgradedValue" + i, shop)).ToArray();

        var stats = manager.AddComponent<Statistics>();
        Text("Timer", onScreen);
        stats.otherFormatedElapsedTime_Text = Text("ElapsedTime", pause);
        stats.totalResourceSpawned_Text = Text("ResourceSpawned", pause);
        stats.totalResourceSold_Text = Text("ResourceSold", pause);
        stats.totalResourcePickedUp_Text = Text("ResourcePickedUp", pause);
        stats.totalResourceDropped_Text = Text("ResourceDropped", pause);
        stats.totalMoneyEarned_Text = Text("MoneyEarned", pause);
        stats.totalMoneySpent_Text = Text("MoneySpent", pause);
        stats.totalPlacedBuildings_Text = Text("PlacedBuildings", pause);
        stats.totalDestroyedBuildings_Text = Text("DestroyedBuildings", pause);

        var guidance = manager.AddComponent<HelpGuidance>();
        guidance.Topic1 = Panel("Topic1", help, true);
        guidance.Topic2 = Panel("Topic2", help, false);
        guidance.Topic3 = Panel("Topic3", help, false);
        guidance.Topic4 = Panel("Topic4", help, false);

        var interactives = manager.AddComponent<BasicInteractives>();
        interactives.PlayOptionsUI = Panel("PlayOptionsUI", pause, false);
        interactives.QuitOptionsUI = Panel("QuitOptionsUI", pause, false);
        manager.AddComponent<ScannerMax>();
        manager.AddComponent<AudioSource>();
    }

    /// <summary>A root with a child body: belt floors carry along the child's negative up axis, which points along the root's forward (BeltL: left, BeltR: right).</summary>
    static GameObject Building(string name, int index, GameObject[] resources)
    {
        var root = new GameObject(name);
        // floor is true for the belts, Scanner and Transmutator (0–5) and for the Seller (8),
        // which get a 0.2-high base; the two pistons get 0.3.
        bool floor = index <= 5 || index == 8;
        var body = Place(new GameObject(name + "Body"), new Vector3(), root);
        body.tag = index <= 5 ? "OperatesAsBelt" : "Buildings";
        // Euler(-90,0,0) turns the body's up (0,1,0) into (0,0,-1), so its negative up is the
        // root's forward (0,0,1); Euler(0,0,-90) gives up (1,0,0), so BeltL carries toward -x.
        body.transform.localRotation = index == 1 ? Quaternion.Euler(0, 0, -90) : index == 2 ? Quaternion.Euler(0, 0, 90) : index <= 5 ? Quaternion.Euler(-90, 0, 0) : Quaternion.identity;
        float height = floor ? 0.2f : 0.3f;
        // Centring the box at half its height puts the base's bottom face at the body's origin.
        AddBox(body, new Vector3(0, height / 2, 0), new Vector3(1, height, 1));
        // The Scanner and everything after it get a second, trigger box above the base; the
        // MergePiston's is 3×1×3, wider than its own cell.
        if (index >= 4)
            AddBox(body, new Vector3(0, 0.6f, 0), index == 7 ? new Vector3(3, 1, 3) : new Vector3(0.9f, 0.8f, 0.9f), true);
        if (index == 4)
            body.AddComponent<ScannerBehaviour>();
        if (index == 5)
            body.AddComponent<TransmutatorBehaviour>().upgradeFromCube = resources[1];
        if (index == 6)
            body.AddComponent<PistonBehaviour>().force = 1;
        if (index == 7)
        {
            root.AddComponent<Animator>().enabled = false;
            var merge = body.AddComponent<MergePistonBehaviour>();
            merge.ObjectToSpawn = resources[2];
            merge.force = 1;
        }
        if (index == 8)
            body.AddComponent<SellerBehaviour>();
        // Deactivating only the root is enough: the body, its boxes and its scripts are inactive
        // in the hierarchy through it, and Instantiate copies the whole tree.
        return Prefab(root);
    }

    static GameObject Resource(string name, int kind)
    {
        var resource = new GameObject(name) { tag = "Resource" };
        var info = resource.AddComponent<ResourceInfoManager>();
        // Exactly one flag is set for each kind from 0 to 2.
        info.isFractalCube = kind == 0;
        info.isFractalPyramid = kind == 1;
        info.isFractalCube_Pyramid = kind == 2;
        resource.AddComponent<ResourceBehaviour>();
        var body = resource.AddComponent<Rigidbody>();
        body.mass = 20;
        body.drag = 2;
        AddBox(resource, new Vector3(), new Vector3(0.5f, 0.5f, 0.5f));
        return Prefab(resource);
    }

    static GameObject Prefab(Component script) => Prefab(script.gameObject);

    static GameObject Prefab(GameObject gameObject)
    {
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>
    /// A null parent leaves the object a root, where local position equals world position.
    /// </summary>
    static GameObject Place(GameObject gameObject, Vector3 localPosition, GameObject parent = null)
    {
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.localPosition = localPosition;
        return gameObject;
    }

    static Collider AddBox(GameObject gameObject, Vector3 center, Vector3 size, bool trigger = false)
    {
        var box = gameObject.AddComponent<Collider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Panel(string name, GameObject parent, bool active)
    {
        var panel = Place(new GameObject(name), new Vector3(), parent);
        panel.SetActive(active);
        return panel;
    }

    static GameObject Text(string name, GameObject parent, string text = "")
    {
        var label = Panel(name, parent, true);
        label.AddComponent<TextMeshProUGUI>().text = text;
        return label;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };
}
