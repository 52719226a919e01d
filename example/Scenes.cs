// The host's scenes, built in code as their scene files would be: objects, the game's components,
// inspector fields, prefabs, and button and slider bindings.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code: Register pairs a scene name with a method that creates that scene's
/// objects, and the helpers below place objects, add colliders, sounds and UI, and wire the game's
/// components to one another.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The names here are the ones scenes are loaded by; Loader sets LoadScript.sceneName to
    /// "Game", so renaming an entry means renaming it there as well.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Menu", Menu);
        Engine.Register("Game", Game);
        Engine.Register("Victory Scene", Victory);
        Engine.Register("MenuAfterDeath", MenuAfterDeath);
        Engine.Register("GE_Elementals_Demo", ElementalsDemo);
    }

    // ---------------------------------------------------------------- helpers

    static GameObject Obj(string name, float x, float z, Object parent = null, string tag = "Untagged", bool active = true)
    {
        // The tag is set first and deactivation comes last, after the object is parented and
        // placed; callers pass active: false for templates and for things some script switches on
        // later.
        var g = new GameObject(name) { tag = tag };
        // Unity's Object converts to false when null, so a null parent leaves the object at the
        // scene's root; Place accepts either a GameObject or any Component as parent.
        if (parent) g.transform.parent = Place(parent);
        // Setting position after parenting keeps x and z in world space whatever the parent, with
        // y always 0; Child overrides this with a local offset.
        g.transform.position = new Vector3(x, 0, z);
        g.SetActive(active);
        return g;
    }

    // Sets a private [SerializeField] field, as the inspector does.
    static void Serialized(object script, string field, object value) =>
        script.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(script, value);

    /// <summary>
    /// A Canvas, Slider or other Component passed as parent gives its own transform; an Object that
    /// is neither a GameObject nor a Component fails the cast.
    /// </summary>
    static Transform Place(Object o) => o is GameObject g ? g.transform : ((Component)o).transform;

    static GameObject Child(string name, Object parent, Vector3 local, bool active = true)
    {
        // Obj puts the child at the world origin first; the next two lines then place it relative
        // to the parent, so a rotated parent turns the offset too, as with the enemies turned 180
        // degrees.
        GameObject g = Obj(name, 0, 0, parent, active: active);
        g.transform.localPosition = local;
        g.transform.localRotation = Quaternion.identity;
        return g;
    }

    static BoxCollider Box(GameObject g, float width, float height, bool trigger)
    {
        // The footprint is width by width and the height is height: Box(e, 1, 2, false) gives a 1
        // x 2 x 1 box.
        var box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, width);
        // Raising the center by half the height makes the box span up from the object's origin, y
        // 0 to 2 in that example, instead of sinking half into the floor.
        box.center = new Vector3(0, height / 2, 0);
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Zone(string name, float x, float z, float size = 4, Object parent = null, bool active = true)
    {
        // A trigger pad size by size wide and 1 high, 4 x 1 x 4 by default; the interact, wake,
        // teleport and door scripts below are all added to such pads.
        GameObject g = Obj(name, x, z, parent, active: active);
        Box(g, size, 1, true);
        return g;
    }

    /// <summary>
    /// Mono at 44100 Hz with seconds * 44100 samples, truncated: 0.2 s gives 8820 samples. No
    /// sample data is written here.
    /// </summary>
    static AudioClip Clip(string name, float seconds = 1) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    static AudioSource Audio(GameObject g, string clip = null)
    {
        // Without a clip name the source has no clip; guns and enemies get sources this way and
        // carry their clips in their own script fields.
        var source = g.AddComponent<AudioSource>();
        if (clip != null) source.clip = Clip(clip);
        return source;
    }

    /// <summary>
    /// The particles sit at the parent's origin with no offset; used for buffs and rings attached
    /// to an enemy, and for the spawn effect under Prefabs.
    /// </summary>
    static ParticleSystem Particles(string name, Object parent) => Child(name, parent, Vector3.zero).AddComponent<ParticleSystem>();

    // An effect that removes itself after 5 s.
    static GameObject Effect(string name, Object parent)
    {
        // With the inactive Prefabs object as parent the effect is inactive in the hierarchy and
        // serves as a template; with a null parent, as for the smoke effect, it is live at once.
        GameObject g = Obj(name, 0, 0, parent);
        g.AddComponent<ParticleSystem>();
        g.AddComponent<Destroy>();
        return g;
    }

    static GameObject Ui(string name, Object parent, bool active = true)
    {
        // Unlike Obj this sets no tag and no position, and every UI element starts at 100 x 100.
        var g = new GameObject(name);
        g.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
        if (parent) g.transform.parent = Place(parent);
        g.SetActive(active);
        return g;
    }

    static Canvas Canvas(string name, bool enabled = true)
    {
        // A canvas with no parent; enabled false hides it while its object and children stay
        // active, and the Credits buttons below show and hide such a canvas through
        // canvas.enabled.
        var canvas = Ui(name, null).AddComponent<Canvas>();
        canvas.enabled = enabled;
        return canvas;
    }

    static Text Text(string name, Object parent, string text = "", bool enabled = true)
    {
        var t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        // enabled false hides only this Text, not its object; the ability counters start hidden
        // this way.
        t.enabled = enabled;
        return t;
    }

    static Image Image(string name, Object parent, bool enabled = true)
    {
        var image = Ui(name, parent).AddComponent<Image>();
        image.enabled = enabled;
        return image;
    }

    /// <summary>
    /// Names are numbered from 1: Images("Grenade", hud, 3, true) makes "Grenade 1" to "Grenade 3".
    /// Unlike Image, these default to hidden.
    /// </summary>
    static Image[] Images(string name, Object parent, int count, bool enabled = false) =>
        Enumerable.Range(1, count).Select(i => Image(name + " " + i, parent, enabled)).ToArray();

    static Slider Slider(string name, Object parent, float min, float max, float value, bool active = true)
    {
        var slider = Ui(name, parent, active).AddComponent<Slider>();
        // The range is set before the value because Unity's Slider clamps value into [minValue,
        // maxValue]; with the default 0 to 1 range, Slider("Health Bar", hud, 0, 100, 100) would
        // otherwise end at 1.
        slider.minValue = min;
        slider.maxValue = max;
        slider.value = value;
        return slider;
    }

    static Button Button(string name, Object parent, UnityAction click)
    {
        var button = Ui(name, parent).AddComponent<Button>();
        // The handler is bound once, when the button is built; a lambda passed here captures the
        // components created beside it.
        button.onClick.AddListener(click);
        return button;
    }

    // ---------------------------------------------------------------- menus

    static LoadScript Loader(GameObject manager, Canvas menu)
    {
        // Used by both menus: each gets its own hidden Loading canvas holding a 0 to 1 progress
        // bar, and a Load button that calls LoadArea.
        var load = manager.AddComponent<LoadScript>();
        load.sceneName = "Game";
        load.Loading = Canvas("Loading", false);
        load.progressBar = Slider("Loading Bar", load.Loading, 0, 1, 0);
        Button("Load", menu, load.LoadArea);
        return load;
    }

    static void Menu()
    {
        var manager = new GameObject("Menu Manager");
        Canvas menu = Canvas("Main Menu");
        LoadScript load = Loader(manager, menu);
        var start = manager.AddComponent<newGame>();
        // One click runs newGame.NewGame and then LoadArea, in that order.
        Button("New Game", menu, () => { start.NewGame(); load.LoadArea(); });
        Button("Quit", menu, load.Quit);

        var audio = manager.AddComponent<SetAudioScript>();
        var defaults = manager.AddComponent<DefaultSettingsScript>();
        // The three sliders start at 0.75, 0.75 and 2.5; mouse sensitivity ranges from 0.1 to 10.
        defaults.audioSlider = Slider("Volume", menu, 0, 1, 0.75f);
        defaults.bgmSlider = Slider("Music", menu, 0, 1, 0.75f);
        defaults.MSen = Slider("Mouse Sensitivity", menu, 0.1f, 10, 2.5f);
        // The menu music starts playing while the scene is built, and the volume handler passes
        // this source to SetMain.
        AudioSource music = Audio(new GameObject("Menu Music"), "Menu Music");
        music.Play();
        // Listeners are attached only after each slider's starting value is set, so building the
        // menu calls none of SetVolume, SetMain, SetBGM or SetMSen; each first runs on a change.
        // The volume handler calls SetVolume before SetMain.
        defaults.audioSlider.onValueChanged.AddListener(v => { audio.SetVolume(defaults.audioSlider); audio.SetMain(music); });
        defaults.bgmSlider.onValueChanged.AddListener(v => audio.SetBGM(defaults.bgmSlider));
        defaults.MSen.onValueChanged.AddListener(v => audio.SetMSen(defaults.MSen));
        Button("Defaults", menu, defaults.DefaultSettings);

        var credits = manager.AddComponent<CreditScrollScript>();
        credits.creditsCanvas = Canvas("Credits", false);
        credits.credits = Image("Credits Text", credits.creditsCanvas);
        // The credits canvas is shown and hidden directly by these two button lambdas, not through
        // CreditScrollScript.
        Button("Credits", menu, () => credits.creditsCanvas.enabled = true);
        Button("Credits Back", credits.creditsCanvas, () => credits.creditsCanvas.enabled = false);
    }

    static void MenuAfterDeath()
    {
        var manager = new GameObject("Menu Manager");
        Canvas menu = Canvas("Death Menu");
        Text("You Died", menu, "You died");
        // The death menu reuses Loader, so its Load button also targets the "Game" scene; the
        // returned LoadScript is not needed here.
        Loader(manager, menu);
        Button("Main Menu", menu, manager.AddComponent<LoadMenu>().LoadScene);
    }

    static void Victory()
    {
        var manager = new GameObject("Victory");
        manager.AddComponent<victory_scene_script>();
        Canvas screen = Canvas("Victory Screen");
        Text("Victory Text", screen, "Victory!");
        Button("Main Menu", screen, manager.AddComponent<LoadMenu>().LoadScene);
    }

    static void ElementalsDemo()
    {
        // The inactive Prefabs object holds the effect templates, so none of them runs when the
        // demo starts; the local List function turns each group of names into such templates.
        GameObject prefabs = Obj("Prefabs", 0, 0, active: false);
        GameObject[] List(params string[] names) => names.Select(n => Effect(n, prefabs)).ToArray();
        var demo = new GameObject("Demo").AddComponent<GE_Elementals_Demo>();
        // Eight element lists of two effects each, in the fields the demo component holds.
        demo.m_PrefabListFire = List("Fire Ball", "Fire Wall");
        demo.m_PrefabListWater = List("Water Splash", "Water Spout");
        demo.m_PrefabListWind = List("Whirlwind", "Gust");
        demo.m_PrefabListEarth = List("Rock Fall", "Quake");
        demo.m_PrefabListThunder = List("Lightning", "Thunder Storm");
        demo.m_PrefabListIce = List("Ice Shard", "Frost Nova");
        demo.m_PrefabListLight = List("Holy Light", "Halo");
        demo.m_PrefabListDarkness = List("Shadow Orb", "Dark Mist");
        Canvas screen = Canvas("Demo Screen");
        // Both texts start empty.
        Text("Text Category_Name", screen);
        Text("Text Particle_Name", screen);
    }

    // ---------------------------------------------------------------- the level

    static GameObject Gun(string name, Object parent, int magazine, int bullets, float reload, float rate, int damage)
    {
        // Guns are built under Prefabs, so each is an inactive template.
        GameObject g = Obj(name, 0, 0, parent);
        // This source gets no clip; the reload, shot and melee clips go in the gun's own fields.
        Audio(g);
        var gun = g.AddComponent<GunScript>();
        // The chained assignments start each gun full: the Pistol holds 12 of 12 in the magazine
        // and 48 of 48 in reserve.
        gun.Current_ammo_inside_Magazine = gun.Magazine_Max_Capacity = magazine;
        gun.Total_bullet = gun.bullet_Max_Capacity = bullets;
        gun.Reloading_time = reload;
        gun.shooting_rate = rate;
        gun.Damage = damage;
        gun.reloadClip = Clip("reload");
        gun.shootClip = Clip("shot", 0.2f);
        gun.meleeClip = Clip("melee");
        // The muzzle flash starts inactive, half a unit in front of the gun.
        gun.quad = Child("Muzzle Flash", g, new Vector3(0, 0, 0.5f), false);
        return g;
    }

    // An enemy standing at the scene's root: body box, health, chase and its own attack.
    static GameObject Enemy(string name, float x, float z, bool reach, bool active = false, Object parent = null)
    {
        // Every enemy is tagged "Body" and put on layer 13; active defaults to false, so each
        // stays asleep until its Wake zone.
        GameObject e = Obj(name, x, z, parent, "Body", active);
        // Turned 180 degrees about y, the enemy faces -z, toward its wake zone, so child offsets
        // along local +z, such as the fireball point, land on its world -z side.
        e.transform.rotation = Quaternion.Euler(0, 180, 0);
        e.layer = 13;
        // A solid 1 x 2 x 1 body from y 0 to 2.
        Box(e, 1, 2, false);
        // With reach, a second 3 x 2 x 3 trigger surrounds the body.
        if (reach) Box(e, 3, 2, true);
        e.AddComponent<NavMeshAgent>().stoppingDistance = 1.5f;
        e.AddComponent<Animator>();
        Audio(e);
        // Health starts at 100; callers may overwrite it, as the melee enemy does with 150.
        e.AddComponent<EnemyHealth>().health = 100;
        e.AddComponent<EnemyMovement>();
        return e;
    }

    static MeleeAttack Melee(GameObject e)
    {
        var melee = e.AddComponent<MeleeAttack>();
        // nav is handed the agent that Enemy added, so Melee must run after Enemy on the same
        // object.
        melee.nav = e.GetComponent<NavMeshAgent>();
        melee.roarClip = Clip("roar");
        melee.AiDamage = 10;
        melee.Buff = Particles("Buff", e);
        // The head sits at local y 2, on top of the 2-high body, as a 0.6 cube from y 2 to 2.6;
        // its "Head" tag is set afterwards because Child passes none.
        var head = Child("Head", e, new Vector3(0, 2, 0));
        head.tag = "Head";
        Box(head, 0.6f, 0.6f, false);
        return melee;
    }

    // Wakes the enemy, which stands ahead (+z) of the zone.
    static void Wake(string name, float x, float z, GameObject enemy) =>
        Zone(name, x, z).AddComponent<triggerController>().enemy = enemy;

    static void Game()
    {
        // Templates live under this inactive object: hit sparks, wall hits and the explosion,
        // which the grenade and the exploding enemy share.
        GameObject prefabs = Obj("Prefabs", 0, 0, active: false);
        GameObject hit = Effect("Hit Effect", prefabs);
        GameObject wallHit = Effect("Wall Hit Effect", prefabs);
        GameObject explosion = Effect("Explosion", prefabs);

        var floor = Obj("Floor", 0, 0);
        // A 2000 x 1 x 2000 box centered at y -0.5 spans y -1 to 0, so its top is level with the y
        // 0 every object is placed at.
        floor.AddComponent<BoxCollider>().size = new Vector3(2000, 1, 2000);
        floor.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);

        // HUD and menus
        Canvas hud = Canvas("HUD");
        // This one Prompt text is handed to every interact script in the level: save point,
        // workshop table, bed, refill, key, doors, entrance, switch and elevator.
        Text prompt = Text("Prompt", hud);
        // The teleport bar is likewise shared by all ChangeScenePosition pads and the victory
        // teleport.
        Slider teleportBar = Slider("Teleport Progress", hud, 0, 1, 0);
        // The five menu canvases start hidden; PauseScript gets all of them below.
        Canvas pauseScreen = Canvas("Pause", false);
        Canvas inventory = Canvas("Inventory", false);
        Canvas abilities = Canvas("Abilities", false);
        Canvas workshopScreen = Canvas("Workshop", false);
        Canvas controls = Canvas("Controls", false);
        Text("Controls Text", controls, "WASD move, Shift sprint, Mouse0 shoot, Mouse1 grenade, Space melee, R reload, T switch, E use, P pause, I inventory, 1 2 3 abilities");

        // the player rig
        GameObject rig = Obj("Player1", 0, 0, tag: "Player1");
        // The rig is tagged "Player1" and its child below "Player"; both are on layer 9, and
        // AcidDamage hurts on either tag.
        rig.layer = 9;
        var controller = rig.AddComponent<CharacterController>();
        // With the controller's default height of 2, a center at y 1 makes its capsule span y 0 to
        // 2.
        controller.center = new Vector3(0, 1, 0);
        var invent = rig.AddComponent<Player_Inventory>();
        // Player_Inventory and InventoryCollisions get the same canvas and the same two key
        // images, so both act on one set of UI objects; the key starts hidden and its slot shown.
        invent.inventory = inventory;
        invent.keyImage = Image("Key", inventory, false);
        invent.keyPlaceholder = Image("Key Slot", inventory);
        var pickups = rig.AddComponent<InventoryCollisions>();
        pickups.inventory = inventory;
        pickups.keyImage = invent.keyImage;
        pickups.keyPlaceholder = invent.keyPlaceholder;

        // The player is a child of the rig at the same world origin; the camera, HUD, health,
        // movement and shooting scripts all sit on this child.
        GameObject player = Obj("Player", 0, 0, rig, "Player");
        player.layer = 9;
        Box(player, 1, 2, false);
        Audio(player);
        player.AddComponent<Animator>();
        // Eye height is 1.6 above the player's origin.
        GameObject camera = Child("Main Camera", player, new Vector3(0, 1.6f, 0));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        var hudScript = player.AddComponent<PlayerHudScript>();
        // Health runs 0 to 100 and stamina 0 to 150, both full; PlayerHealth and PlayerController
        // get these same sliders.
        hudScript.healthSlider = Slider("Health Bar", hud, 0, 100, 100);
        hudScript.staminaSlider = Slider("Stamina Bar", hud, 0, 150, 150);
        hudScript.ammoText = Text("Ammo", hud);

        var health = player.AddComponent<PlayerHealth>();
        health.healthSlider = hudScript.healthSlider;
        // The damage flash is enabled but fully transparent; flashColor is half-transparent red
        // and DeathColor opaque black.
        health.damageImage = Image("Damage Flash", hud);
        health.damageImage.color = Color.clear;
        health.flashColor = new Color(1, 0, 0, 0.5f);
        health.DeathColor = new Color(0, 0, 0, 1);
        health.particleDeath = Effect("Death Effect", prefabs);
        health.Damageclip = Clip("hurt");
        health.Deathclip = Clip("death");
        // Ability icons, counters and level marks start hidden, in the HUD or in the ability tree
        // canvas.
        health.invincibleFrame = Image("Invincibility Frame", hud, false);
        health.invincibleText = Text("Invincibility [1]", hud, "1", false);
        health.invincibleEffect = Image("Invincibility Effect", hud, false);
        health.invincibleImage = Image("Invincibility Icon", abilities, false);
        health.health1 = Image("Health Level 1", abilities, false);
        health.health2 = Image("Health Level 2", abilities, false);
        health.healthConnector = Image("Health Connector", abilities, false);

        var move = player.AddComponent<PlayerController>();
        move.StaminaSlider = hudScript.staminaSlider;
        // playerBase points back at the rig, this object's parent.
        move.playerBase = rig;
        move.walkAudio = Clip("footstep", 0.4f);
        move.currExp = Text("Exp Left", abilities, "Exp Left: 0");
        move.Exp_Inv = Text("Exp", inventory, "Exp: 0");
        // Material_WB is the same Text later given to the workshop as materials, so both write one
        // label.
        move.Material_WB = Text("Workshop Materials", workshopScreen);
        move.Material_Inv = Text("Materials", inventory);
        move.overdriveFrame = Image("Overdrive Frame", hud, false);
        move.overdriveText = Text("Overdrive [3]", hud, "3", false);
        move.overdriveEffect = Image("Overdrive Effect", hud, false);
        move.overdriveImage = Image("Overdrive Icon", abilities, false);
        move.stamina1 = Image("Stamina Level 1", abilities, false);
        move.speed1 = Image("Speed Level 1", abilities, false);
        move.speed2 = Image("Speed Level 2", abilities, false);
        move.staminaConnector = Image("Stamina Connector", abilities, false);
        move.speedConnector = Image("Speed Connector", abilities, false);

        var shooting = player.AddComponent<PlayerShooting>();
        // The gun holder sits right of, below and ahead of the camera; the grenade hand 1 unit
        // ahead.
        shooting.gunInst = Child("Gun Holder", camera, new Vector3(0.3f, -0.3f, 0.5f)).transform;
        shooting.granadePos = Child("Grenade Hand", camera, new Vector3(0, 0, 1)).transform;
        // Four gun templates under Prefabs, given magazine, reserve, reload time, shooting rate
        // and damage in that order; the workshop icons below list the same four names in the same
        // order.
        shooting.guns = new[]
        {
            Gun("Pistol", prefabs, 12, 48, 1.5f, 0.3f, 20),
            Gun("Shotgun", prefabs, 6, 24, 2f, 0.8f, 50),
            Gun("SubmachineGun 1", prefabs, 30, 120, 2f, 0.1f, 10),
            Gun("Sniper", prefabs, 4, 20, 3f, 1.5f, 100),
        };
        // The grenade template carries a Rigidbody and a 16 x 4 x 16 trigger that starts disabled,
        // and Granade gets the shared explosion template.
        GameObject grenade = Obj("Grenade", 0, 0, prefabs);
        grenade.AddComponent<Rigidbody>();
        Box(grenade, 16, 4, true).enabled = false;
        Audio(grenade, "bang");
        var bang = grenade.AddComponent<Granade>();
        bang.bigbang = explosion;
        bang.grenade = bang.stun = true;
        shooting.granade = grenade;
        shooting.WallhitParticle = wallHit;
        shooting.EnemyhitParticle = hit;
        shooting.rageFrame = Image("Rage Frame", hud, false);
        shooting.rageText = Text("Rage [2]", hud, "2", false);
        shooting.rageEffect = Image("Rage Effect", hud, false);
        shooting.rageImage = Image("Rage Icon", abilities, false);
        shooting.stamina2 = Image("Stamina Level 2", abilities, false);
        // The hitmarker image is enabled but its object is deactivated, so it starts unseen.
        shooting.Hitmarker = Image("Hitmarker", hud);
        shooting.Hitmarker.gameObject.SetActive(false);
        // Three grenade icons, shown from the start.
        shooting.Grenade_image = Images("Grenade", hud, 3, true);

        // pause, inventory, ability tree, controls and workshop
        var pause = new GameObject("Pause Manager").AddComponent<PauseScript>();
        pause.HUD = hud;
        pause.pauseScreen = pauseScreen;
        pause.inventory = inventory;
        pause.abilities = abilities;
        pause.workshopScreen = workshopScreen;
        pause.controlScheme = controls;
        pause.player = player;
        // Pause screen buttons open the sub-canvases through PauseScript; each sub-canvas's Back
        // button returns through Back, while the workshop uses WorkshopBack.
        Button("Inventory", pauseScreen, pause.Inventory);
        Button("Ability Tree", pauseScreen, pause.AbilityTree);
        Button("Controls", pauseScreen, pause.Controls);
        Button("Inventory Back", inventory, pause.Back);
        Button("Abilities Back", abilities, pause.Back);
        Button("Controls Back", controls, pause.Back);
        // Ability buttons call upgrade methods on the health, movement and shooting components
        // built above, so those must exist before this point.
        Button("Health +100", abilities, health.IncreaseMaxHealth);
        Button("Invincibility", abilities, health.unlockInvincible);
        Button("Stamina +200", abilities, move.IncreaseStartingStamina);
        Button("Rage", abilities, shooting.unlockRage);
        Button("Speed +5", abilities, move.IncreaseStartingSpeed);
        Button("Overdrive", abilities, move.unlockOverdrive);

        // The workshop script lives on the workshop canvas's own object.
        var workshop = workshopScreen.gameObject.AddComponent<WorkshopScript>();
        workshop.player = player;
        workshop.materials = move.Material_WB;
        // Each upgrade row has two level images, numbered 1 and 2, all hidden at first.
        workshop.clipSize = Images("Clip Level", workshopScreen, 2);
        workshop.reloadSpeed = Images("Reload Level", workshopScreen, 2);
        workshop.fireRate = Images("Fire Rate Level", workshopScreen, 2);
        // Only the Pistol icon starts enabled; Pistol is also the first entry of the shooting guns
        // array.
        workshop.guns = new[] { "Pistol", "Shotgun", "SubmachineGun 1", "Sniper" }.Select(n => Image(n + " Icon", workshopScreen, n == "Pistol")).ToArray();
        Button("Clip +", workshopScreen, workshop.increaseClip);
        Button("Clip -", workshopScreen, workshop.decreaseClip);
        Button("Reload +", workshopScreen, workshop.increaseReloadSpeed);
        Button("Reload -", workshopScreen, workshop.decreaseReloadSpeed);
        Button("Fire Rate +", workshopScreen, workshop.increaseRateOfFire);
        Button("Fire Rate -", workshopScreen, workshop.decreaseRateOfFire);
        Button("Next Gun", workshopScreen, workshop.SwitchGunsRight);
        Button("Previous Gun", workshopScreen, workshop.SwitchGunsLeft);
        Button("Workshop Back", workshopScreen, pause.WorkshopBack);

        // rooms and loading
        GameObject room0 = Obj("Room 0", 0, 0, active: false);
        Obj("Room 0 Lights", 0, 0, room0);
        GameObject room1 = Obj("Room 1", 300, 0, active: false);
        // The save point is a child of Room 1, so it is active only while Room 1 is.
        var save = Zone("Save Point", 300, 10, parent: room1).AddComponent<SaveSystem>();
        save.text = prompt;
        // Roomnumber 1 is the index of Room 1 in the pos and room arrays below.
        save.Roomnumber = 1;
        var loading = new GameObject("LoadingSystem").AddComponent<LoadingSystem>();
        // pos and room are parallel: index 0 is the start at the origin with Room 0, index 1 is
        // (300, 0) with Room 1.
        loading.pos = new[] { Obj("Start Position", 0, 0), Obj("Room 1 Position", 300, 0) };
        loading.room = new[] { room0, room1 };

        // pick-ups, workshop table, bed, refill
        Box(Obj("Ammo Pickup", 20, 0), 1, 1, true).gameObject.AddComponent<AmmoPickUpScript>();
        Box(Obj("Health Pickup", 30, 0), 1, 1, true).gameObject.AddComponent<HealthPickUpScript>();
        Box(Obj("Material Pickup", 40, 0), 1, 1, true).gameObject.AddComponent<MaterialPickUpScript>();
        // Workshop table, bed and refill are 4 x 4 trigger pads at x 50, 60 and 70, all sharing
        // the prompt.
        var table = Zone("Workshop Table", 50, 0).AddComponent<ActivateWorkshopCanvasScript>();
        table.pause = pause;
        table.text = prompt;
        Zone("Bed", 60, 0).AddComponent<BedScript>().text = prompt;
        Zone("Ammo Refill", 70, 0).AddComponent<RefillAmmo>().text = prompt;

        // key and doors
        GameObject keyStand = Zone("Key Stand", 80, 0);
        Audio(keyStand, "pickup");
        var key = keyStand.AddComponent<key_control>();
        key.text = prompt;
        // The key stand holds a separate "Key"-tagged object at the same spot, while the touch key
        // at x 90 is its own 1 x 1 trigger with its own pickup sound.
        key.Key = Obj("Key Object", 80, 0, tag: "Key");
        GameObject touchKey = Obj("Touch Key", 90, 0, tag: "Key");
        Box(touchKey, 1, 1, true);
        Audio(touchKey, "pickup");
        touchKey.AddComponent<Key_control2>();
        // Door<T> builds each door's trigger pad and panel; only the locked door gets an audio
        // source with open and locked clips.
        var locked = Door<door_control>("Locked Door", 100, 270);
        Audio(locked.gameObject);
        locked.text = prompt;
        locked.open = Clip("door open");
        locked.locked = Clip("door locked");
        var door2 = Door<door_control2>("Side Door", 110, 120);
        door2.text = prompt;
        Door<D2_control>("Closing Door", 120, 270);

        // level machinery
        GameObject entrance = Zone("Entrance Door", 130, 0);
        Audio(entrance, "door");
        var entranceDoor = entrance.AddComponent<EntrenceDoor>();
        entranceDoor.text = prompt;
        // The drag object sits 3 units in +z of the entrance pad and has its own drag sound.
        entranceDoor.drag = Obj("Entrance Drag", 130, 3);
        Audio(entranceDoor.drag, "drag");

        // A 6 x 6 pad that starts inactive and is handed to the switch below.
        GameObject spawnZone = Zone("Spawner", 150, 0, 6, active: false);
        var spawner = spawnZone.AddComponent<SpawnerScript>();
        // The spawn template is itself active, with a reach trigger and a melee attack, but it
        // lives under the inactive Prefabs object.
        GameObject spawned = Enemy("Spawned Enemy", 0, 0, true, true, prefabs);
        Melee(spawned);
        spawner.Enemy = spawned;
        spawner.Effect = Particles("Spawn Effect", prefabs);
        // Two spawn points 12 units in +z, at x 148 and 152.
        spawner.locations = new[] { Obj("Spawn Place 1", 148, 12).transform, Obj("Spawn Place 2", 152, 12).transform };
        // The spawner is given its limit flag, 3 enemies left, a room maximum of 2 and times from
        // 1 to 2.
        spawner.limitOfSpawnedEnemies = true;
        spawner.enemiesLeftToSpawn = 3;
        spawner.maxEnemiesInRoom = 2;
        spawner.minTime = 1;
        spawner.maxTime = 2;
        GameObject lever = Zone("Switch", 140, 0);
        Audio(lever, "switch");
        var switcher = lever.AddComponent<switchController>();
        switcher.text = prompt;
        // The wall is a solid 4 x 3 x 4 block 5 units in +z of the switch.
        switcher.wall = Obj("Wall", 140, 5);
        Box(switcher.wall, 4, 3, false);
        switcher.spawner = spawnZone;

        GameObject lift = Zone("Elevator", 160, 0);
        Audio(lift, "lift");
        var elevator = lift.AddComponent<ElevatorController>();
        elevator.text = prompt;
        elevator.block = Obj("Elevator Block", 160, -3, active: false);
        // OPERATE and DOOR_AT_TOP are public, but Door and building_height are private, so
        // Serialized writes them by exact name; a misspelled name makes GetField return null and
        // the call throw, and the value must fit the field's type, hence 10f.
        elevator.OPERATE = true;
        elevator.DOOR_AT_TOP = true;
        Serialized(elevator, "Door", Obj("Elevator Door", 160, 3));
        Serialized(elevator, "building_height", 10f);

        // This one light object is passed to every teleport below.
        var roomLight = Obj("Room Light", 190, 0).AddComponent<Light>();
        // The first pad at x 170 sends the player to Room 1's position, enabling Room 1 and
        // disabling Room 0.
        Teleport("Teleport", 170, loading.pos[1], room1, room0, roomLight, teleportBar);
        GameObject trapSpawn = Obj("Trap Room Spawn", 200, 50);
        // The trap teleport at x 180 goes to the trap room spawn at (200, 50), with the rooms the
        // other way round and traphouse set.
        Teleport("Trap Teleport", 180, trapSpawn, room0, room1, roomLight, teleportBar).traphouse = true;
        // The trap room is a 10 x 10 pad on the same spot as its spawn.
        Zone("Trap Room", 200, 50, 10).AddComponent<trapRoomScript>();
        // The exit at (215, 50), beside the trap room, returns to the start position with Room 0
        // enabled and traproomexit set.
        Teleport("Trap Exit", 215, loading.pos[0], room0, room1, roomLight, teleportBar, 50).traproomexit = true;

        // The key room pad at x 320 gets one exit object 5 units in +z.
        Zone("Key Room", 320, 0).AddComponent<KeyRoomScript>().doors = new[] { Obj("Key Room Exit", 320, 5) };

        // enemies, each woken by its zone
        GameObject meleeEnemy = Enemy("Melee Enemy", 0, -32, true);
        Melee(meleeEnemy);
        // The melee enemy's health becomes 150, replacing the 100 Enemy set.
        meleeEnemy.GetComponent<EnemyHealth>().health = 150;
        Wake("Melee Zone", 0, -40, meleeEnemy);

        GameObject ranged = Enemy("Range Enemy", 40, -32, false);
        var range = ranged.AddComponent<RangeAttack>();
        // Both points are 1.5 high; the fireball point is also 1.2 units along local +z.
        range.rayPoint = Child("Ray Point", ranged, new Vector3(0, 1.5f, 0)).transform;
        range.fireBallPosition = Child("Fireball Point", ranged, new Vector3(0, 1.5f, 1.2f));
        // The fireball template is a 0.4 trigger cube under Prefabs; the same object goes in both
        // fire and attack.
        GameObject fireball = Obj("Fireball", 0, 0, prefabs);
        Box(fireball, 0.4f, 0.4f, true);
        var ball = fireball.AddComponent<FireBall>();
        ball.AiDamage = 10;
        ball.speed = 10;
        range.fire = range.attack = fireball;
        range.Buff = Particles("Buff", ranged);
        range.attackClip = Clip("fire");
        Wake("Range Zone", 40, -40, ranged);

        GameObject exploder = Enemy("Explode Enemy", 80, -32, true);
        var explode = exploder.AddComponent<ExplodeAttack>();
        explode.nav = exploder.GetComponent<NavMeshAgent>();
        explode.roarClip = Clip("hiss");
        // The exploder gets the same explosion template as the grenade.
        explode.explosion = explosion;
        explode.AiDamage = 30;
        explode.Buff = Particles("Buff", exploder);
        Wake("Explode Zone", 80, -40, exploder);

        // This one stands at z -15, 25 units from its zone instead of 8.
        GameObject ghost = Enemy("Invisible Enemy", 120, -15, true);
        var invisible = ghost.AddComponent<InvisibleAttack>();
        invisible.nav = ghost.GetComponent<NavMeshAgent>();
        invisible.AttackClip = Clip("slash");
        invisible.LaughClip = Clip("laugh");
        invisible.AiDamage = 10;
        invisible.navSpeed = 4;
        invisible.Invisible = Particles("Invisible", ghost);
        invisible.UnInvisible = Particles("Visible", ghost);
        invisible.Buff = Particles("Buff", ghost);
        invisible.alpha = new Material(Shader.Find("Legacy Shaders/Diffuse Detail"));
        Wake("Invisible Zone", 120, -40, ghost);

        GameObject roarer = Enemy("Roar Enemy", 160, -32, false);
        var roar = roarer.AddComponent<RoarAttack>();
        roar.Rings = new[] { Particles("Ring 1", roarer), Particles("Ring 2", roarer) };
        roar.roarClip = Clip("roar", 2);
        roar.Buff = Particles("Buff", roarer);
        // The sonic hit box is a 20 x 2 x 20 trigger centered on the roarer; SonicDamage's part is
        // the first ring.
        roar.attack = Child("Sonic Hit Box", roarer, Vector3.zero);
        Box(roar.attack, 20, 2, true);
        var sonic = roar.attack.AddComponent<SonicDamage>();
        sonic.part = roar.Rings[0];
        sonic.AiDamage = 15;
        sonic.forceStrength = 10;
        Wake("Roar Zone", 160, -40, roarer);

        GameObject spitter = Enemy("Spit Enemy", 200, -32, false);
        var spit = spitter.AddComponent<SpitAttack>();
        spit.acidSpitGO = Child("Acid Spit", spitter, new Vector3(0, 1.5f, 0.6f));
        spit.acidSpitGO.AddComponent<ParticleSystem>();
        spit.acidPuddle = Effect("Acid Puddle", prefabs);
        spit.roarClip = Clip("spit");
        spit.mask = 1;
        spit.Buff = Particles("Buff", spitter);
        // The acid box is centered 4 ahead in local z and 8 long, so it covers local z 0 to 8 in
        // front of the spitter, 2 wide and y 0 to 2.
        spit.attack = Child("Acid", spitter, new Vector3(0, 0, 4));
        spit.attack.AddComponent<BoxCollider>().isTrigger = true;
        spit.attack.GetComponent<BoxCollider>().size = new Vector3(2, 2, 8);
        spit.attack.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        var acid = spit.attack.AddComponent<AcidDamage>();
        // AcidDamage watches the spit particles, so this box has its collider on only while they
        // play.
        acid.part = spit.acidSpitGO.GetComponent<ParticleSystem>();
        acid.AiDamage = 10;
        Wake("Spit Zone", 200, -40, spitter);

        GameObject leader = Enemy("Leader Enemy", 240, -32, true);
        var lead = leader.AddComponent<LeaderAttack>();
        lead.Buff = Particles("Buff", leader);
        lead.roarClip = Clip("war cry", 2);
        lead.forceStrength = 10;
        Wake("Leader Zone", 240, -40, leader);

        // the boss room
        GameObject bossRoom = Obj("Boss Room", 0, 120);
        Obj("Pillars", 0, 125);
        GameObject openRoom = Obj("Boss Room Open", 0, 120, active: false);
        var boss = Obj("Boss", 0, 115, tag: "Boss");
        Box(boss, 2, 4, false);
        var bossHealth = boss.AddComponent<BossHealth>();
        // The boss bar runs 0 to 300, starting full and hidden; BossHealth reads its maxValue at
        // Start, so the boss has 300 health.
        bossHealth.healthSlider = Slider("Boss Bar", hud, 0, 300, 300, false);
        var control = Zone("Boss Room Entrance", 0, 100).AddComponent<bossroomcontrol>();
        control.bossHP = bossHealth.healthSlider;
        // The entrance control gets the closed room as room1 and the inactive open room as room2,
        // along with the boss bar and a 120 s music clip.
        control.room1 = bossRoom;
        control.room2 = openRoom;
        control.bossmusic = Audio(Obj("Boss Music", 0, 110));
        control.bossmusic.clip = Clip("boss theme", 120);
        var sinking = openRoom.AddComponent<bossroom>();
        // GameObject.Find locates Pillars by name and finds only active objects; Pillars is active
        // at the root, but renaming it makes this null.
        sinking.pillars = GameObject.Find("Pillars");
        sinking.door = Obj("Boss Door", 0, 130);
        // The victory teleport pad starts inactive at (10, 130) and shares the teleport bar.
        sinking.teleport = Zone("Victory Teleport", 10, 130, active: false);
        sinking.teleport.AddComponent<ToVictory>().progressSlider = teleportBar;

        // camera, sign and an effect
        var follow = Obj("Follow Camera", 0, -10).AddComponent<SmoothFollowCameraScript>();
        // The follow camera tracks the rig's transform, not the player child.
        follow.player = rig.transform;
        Obj("Sign", 10, 10).AddComponent<RotateToPlayer>();
        // Effect with no parent leaves the smoke live at the origin, so it is moved afterwards to
        // (5, 0, 5).
        Effect("Smoke Effect", null).transform.position = new Vector3(5, 0, 5);
    }

    static T Door<T>(string name, float x, float angle) where T : MonoBehaviour, new()
    {
        // The pad is at (x, 0, 0) and the panel 2 units in +z at (x, 0, 2), turned angle degrees
        // about y.
        GameObject zone = Zone(name, x, 0);
        GameObject door = Obj(name + " Panel", x, 2);
        door.transform.rotation = Quaternion.Euler(0, angle, 0);
        var script = zone.AddComponent<T>();
        Serialized(script, "Door", door);
        return script;
    }

    static ChangeScenePosition Teleport(string name, float x, GameObject to, GameObject enable, GameObject disable, Light lights, Slider bar, float z = 0)
    {
        // The pad goes at (x, 0, z), z being 0 unless given; lights takes the Light's GameObject.
        var teleport = Zone(name, x, z).AddComponent<ChangeScenePosition>();
        teleport.NewPosition = to;
        teleport.LV_Enable = enable;
        teleport.LV_Disable = disable;
        teleport.lights = lights.gameObject;
        teleport.progressSlider = bar;
        return teleport;
    }
}
