// The host's four scenes, built in code with only the objects and wiring the scripts use, as the
// Inspector would set them. Art is blank: sprites and clips are named placeholders.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class Host
{
    /// <summary>
    /// Called by Engine.Load after every object whose root was not kept through the load has been
    /// destroyed. The builder's own SetActive calls wake no script, because Load wakes the active
    /// root objects only after this returns. An index other than 0 to 3 builds nothing, but it is
    /// still announced and settled.
    /// </summary>
    void Build(int scene)
    {
        // The hold table is keyed by objects of the previous scene, which the load has just
        // destroyed. Clearing it leaves only the new scene's controls reachable by press and
        // release.
        holds.Clear();
        // Makes Host.Settle run one frame before the next command. Settle loops while this is set,
        // so a load asked for during that frame gets its own first frame too.
        loaded = true;
        Console.WriteLine("scene " + scene + " loaded");
        if (scene == 0) MainMenuScene();
        else if (scene == 1) LevelSelectionScene();
        else if (scene == 2) CarSelectionScene();
        else if (scene == 3) GameplayScene();
    }

    /// <summary>
    /// A new GameObject starts active, so only active false changes anything, and the parent is set
    /// first. A null or destroyed parent leaves the object at the root, because the test uses
    /// Object's implicit bool.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The new() constraint matches the stub's AddComponent, which constructs the component itself.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    /// <summary>
    /// A sprite that is nothing but a name, which Show prints as sprite=NAME.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>A button; press, where given, is what touching it does before the tap (a sprite change).</summary>
    Button Btn(string name, GameObject parent, UnityAction click, UnityAction press = null, bool active = true)
    {
        // The Image holds the button's sprite, which Show prints along with the fill.
        var b = Add<Button>(name, parent, active);
        b.gameObject.AddComponent<Image>();
        b.onClick.AddListener(click);
        // A button with a press action is also a hold whose release does nothing: release invokes
        // a null action, which Host skips with ?.Invoke. A later entry for the same object
        // replaces this one.
        if (press != null) holds[b.gameObject] = (press, null);
        return b;
    }

    /// <summary>
    /// A bare Image with no Button, so click reports it as not tappable and only press and release
    /// reach it.
    /// </summary>
    void Hold(string name, GameObject parent, UnityAction press, UnityAction release) =>
        holds[Add<Image>(name, parent).gameObject] = (press, release);

    void MainMenuScene()
    {
        var canvas = Obj("Canvas");
        var m = Add<MainMenu>("MainMenu");
        m.sound = Obj("sound", null, false);
        m.sound.AddComponent<AudioSource>();
        m.loading = Obj("loading", canvas, false);
        m.soundPanel = Obj("soundPanel", canvas, false);
        m.playBtn = Btn("Play", canvas, m.Play);
        m.moreBtn = Btn("More", canvas, m.More);
        m.rateBtn = Btn("Rate", canvas, m.Rate);
        // Settings and Shop also react to a touch with their sprite actions; Play, More and Rate
        // react only to the tap.
        m.settingsBtn = Btn("Settings", canvas, m.Settings, m.SettingsSpr);
        m.shop = Btn("Shop", canvas, m.carSelect, m.carSelectSpr);
        m.onBtn = Btn("soundOn", m.soundPanel, m.soundOn);
        m.offBtn = Btn("soundOff", m.soundPanel, m.soundOff, m.soundOffSpr);
        (m.onSpr, m.offSpr, m.onSpr1, m.offSpr1) = (Art("onSpr"), Art("offSpr"), Art("onSpr1"), Art("offSpr1"));
        (m.settingsSpr, m.shopSpr) = (Art("settingsSpr"), Art("shopSpr"));
        // Btn needs a click action, so an empty one comes first and the policy script's BtnClicked
        // is added after it on the same list.
        var policy = Btn("privacy", canvas, () => { });
        policy.onClick.AddListener(policy.gameObject.AddComponent<PolicyBtnScript>().BtnClicked);
        // LoadingTimer, the AudioSource playing splash1 and SplashClip share one object,
        // splashAnimation under splash. SplashClip's SendMessage calls reach every script on that
        // object, so LoadingTimer receives the timed events.
        var splash = Add<LoadingTimer>("splashAnimation", Obj("splash", canvas));
        splash.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "splash1" };
        splash.otherClip = new AudioClip { name = "splash2" };
        splash.SoundObj = m.sound;
        splash.gameObject.AddComponent<SplashClip>();
        // The ads object outlives its scene: a return to the menu keeps the one already there.
        if (!GameObject.Find("UnityAds")) Add<UnityAdsSample>("UnityAds");
    }

    void LevelSelectionScene()
    {
        var canvas = Obj("Canvas");
        var ls = Add<LevelSelection>("LevelSelection");
        ls.levelPanel = Obj("levelPanel", canvas);
        ls.weatherPanel = Obj("weatherPanel", canvas, false);
        ls.loading = Obj("loading", canvas, false);
        (ls.btns, ls.sprites, ls.sprites1) = (new Button[16], new Sprite[16], new Sprite[16]);
        for (int i = 0; i < 16; i++)
        {
            // A fresh copy on each pass: the lambdas below keep n, whereas the loop's single i
            // would read 16 in every one of them once the loop ends. Levels takes the 1-based
            // number and changeSpr the 0-based index, so touching Level3 calls changeSpr(2) and
            // tapping it calls Levels(3).
            int n = i + 1;
            ls.btns[i] = Btn("Level" + n, ls.levelPanel, () => ls.Levels(n), () => ls.changeSpr(n - 1));
            // Each level button carries a child named lock, and every one of them starts active.
            Obj("lock", ls.btns[i].gameObject);
            (ls.sprites[i], ls.sprites1[i]) = (Art("level" + n + "Pressed"), Art("level" + n));
            // Buttons start with the plain sprite from sprites1; sprites holds the pressed ones.
            ls.btns[i].GetComponent<Image>().sprite = ls.sprites1[i];
        }
        ls.backBtn = Btn("back", canvas, ls.back);
        (ls.backSpr, ls.backSpr1) = (Art("backSpr"), Art("backSpr1"));
        // The weather button's three listeners run in the order added: show the weather panel,
        // hide the level panel, then changeBackSpr.
        var weather = Btn("weather", ls.levelPanel, () => ls.weatherPanel.SetActive(true));
        weather.onClick.AddListener(() => ls.levelPanel.SetActive(false));
        weather.onClick.AddListener(ls.changeBackSpr);
        // Only the first weather choice starts shown.
        ls.weather = new[] { Obj("weather1", ls.weatherPanel), Obj("weather2", ls.weatherPanel, false), Obj("weather3", ls.weatherPanel, false) };
        Btn("forward", ls.weatherPanel, ls.forward);
        Btn("prev", ls.weatherPanel, ls.prev);
        Btn("select", ls.weatherPanel, ls.SelectWeather);
    }

    void CarSelectionScene()
    {
        var canvas = Obj("Canvas");
        var cs = Add<CarSelection>("CarSelection");
        var turntable = Add<carRotate>("turntable").gameObject;
        (cs.cars, cs.spec) = (new GameObject[5], new RawImage[5]);
        for (int i = 0; i < 5; i++)
        {
            // Only car1 and spec1 start shown. The lock children are active from the third one on
            // (i from 2 to 4), so cars 1 and 2 and their specs start with no lock in view.
            cs.cars[i] = Obj("car" + (i + 1), turntable, i == 0);
            Obj("lock", cs.cars[i], i >= 2);
            cs.spec[i] = Add<RawImage>("spec" + (i + 1), canvas, i == 0);
            Obj("lock", cs.spec[i].gameObject, i >= 2);
        }
        cs.coins = Add<Text>("coins", canvas);
        cs.select = Btn("select", canvas, cs.car).gameObject;
        // Unlock starts hidden and select starts shown; CarSelection gets both as objects, not as
        // buttons.
        cs.unlock = Btn("unlock", canvas, cs.unlockBtnPressed, active: false).gameObject;
        cs.enoughCoins = Obj("enoughCoins", canvas, false);
        Btn("next", canvas, cs.next);
        Btn("previous", canvas, cs.previous);
        Btn("back", canvas, cs.back);
        Btn("video", canvas, cs.video);
    }

    static Camera Cam(string name, bool active)
    {
        // Every camera carries an AudioListener, whether or not the camera starts active.
        var c = Add<Camera>(name, null, active);
        c.gameObject.AddComponent<AudioListener>();
        return c;
    }

    static GameObject Vehicle(string name, params string[] firstChildren)
    {
        // Vehicles start inactive. The named children come first and carCollider after them, so
        // GetChild(firstChildren.Length) is that collider. For Vehicle("Car", "door"), child 0 is
        // door and child 1 is carCollider, tagged playerArrow. PickBoxes counts a box as on the
        // truck by this exact name.
        var v = Obj(name, null, false);
        v.AddComponent<AxisCarController>();
        v.AddComponent<Rigidbody>();
        foreach (var c in firstChildren) Obj(c, v).AddComponent<BoxCollider>();
        Obj("carCollider", v).AddComponent<BoxCollider>();
        v.transform.GetChild(firstChildren.Length).gameObject.tag = "playerArrow";
        return v;
    }

    void GameplayScene()
    {
        var canvas = Obj("Canvas");
        var gm = Add<GameManager>("GameManager");
        var ui = Add<UIController>("UIController", canvas);
        gm.UIController = ui.gameObject;
        // UIController and GameManager hold the same two cameras; the truck camera starts active
        // and the player's does not.
        ui.playerCam = gm.playerCam = Cam("playerCam", false);
        ui.truckCam = gm.truckCam = Cam("truckCam", true);
        gm.truckCam.gameObject.AddComponent<CarCamerasController>();
        var passengerCam = Cam("passengerCam", false);

        // Vehicles, their skins (trucks), the joint truck's container and loads.
        var pickUp = gm.pickUpTruck = Vehicle("PickupTruck");
        gm.jointTruck = Vehicle("JointTruck");
        var car = gm.Car = Vehicle("Car", "door");
        car.tag = "Car";
        var door = car.transform.GetChild(0).gameObject;
        door.tag = "door";
        door.transform.localPosition = new Vector3(0.258f, 0.241f, 0.193f);
        // CarCollider differs in case from carCollider, and PickBoxes compares names exactly, so
        // it does not take this object for the truck collider.
        Obj("CarCollider", car).AddComponent<BoxCollider>();
        var doorOpen = Obj("doorOpen", car);
        doorOpen.transform.localPosition = new Vector3(1, 0.241f, 0.8f);
        // Five skins: indexes 0 and 3 hang under the pickup, and 1, 2 and 4 under the joint truck.
        // Only 0 and 1 start active, and the brake lights belong to skins 0 and 3.
        gm.trucks = new[] { Obj("pickupSkin1", pickUp), Obj("jointSkin2", gm.jointTruck), Obj("jointSkin3", gm.jointTruck, false), Obj("pickupSkin4", pickUp, false), Obj("jointSkin5", gm.jointTruck, false) };
        var brakeLight = Obj("brakeLight", gm.trucks[0], false);
        var brakeLight2 = Obj("brakeLight2", gm.trucks[3], false);
        // The container and its three loads start inactive and are not children of any vehicle.
        gm.Container = Obj("Container", null, false);
        gm.carLoaderContainer = Obj("carLoader", gm.Container, false);
        gm.oilContainer = Obj("oil", gm.Container, false);
        gm.animalContainer = Obj("animals", gm.Container, false);
        var carCollection = Add<StartGame>("CarCollection");
        (carCollection.cars, gm.carCollection) = (new GameObject[1], carCollection.gameObject);

        // The player on foot: child 0 its marker, the carried box (playerBox) and boxes (playerBoxes).
        var player = gm.player = Obj("Player", null, false);
        // Tagged Player, the tag that PickBoxes and dropPoint check on whatever enters them.
        // playerMark is added first, so it is child 0.
        player.tag = "Player";
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider>();
        Obj("playerMark", player);
        // playerBox is the single carried box shared by every PickBoxes; playerBoxes is the load
        // that dropPoint takes.
        var playerBox = Obj("playerBox", player, false);
        var playerBoxes = Obj("playerBoxes", player, false);
        Add<playerArrow>("playerGuide", player);
        Add<arrow>("arrowGuide");
        // The minimap camera is active from the start and follows the player object, which starts
        // inactive.
        Cam("minimapCam", true).gameObject.AddComponent<MiniMapFollow>().target = player;

        // The in-game interface.
        ui.loading = Obj("loading", canvas, false);
        ui.sound = Obj("sound");
        ui.sound.AddComponent<AudioSource>();
        ui.objPanel = Obj("objPanel", canvas);
        gm.ObjText = Add<Text>("ObjText", ui.objPanel);
        Btn("HintOk", ui.objPanel, ui.HintOk);
        ui.InGame = Obj("InGame", canvas, false);
        Btn("pause", ui.InGame, ui.pause);
        ui.PausePanel = Obj("PausePanel", canvas, false);
        Btn("Resume", ui.PausePanel, ui.Resume);
        ui.FailPanel = Obj("FailPanel", canvas, false);
        ui.failText = Add<Text>("failText", ui.FailPanel);
        ui.CompPanel = Obj("CompPanel", canvas, false);
        Btn("Continue", ui.CompPanel, ui.Continue);
        // Each of the three panels gets its own Restart and Menu with the same names. Host.Find
        // prefers an active object, so with one panel shown, click Restart reaches that panel's
        // button.
        foreach (var panel in new[] { ui.PausePanel, ui.FailPanel, ui.CompPanel })
        {
            Btn("Restart", panel, ui.Restart);
            Btn("Menu", panel, ui.Menu);
        }
        // The Text sits on the timer object itself, and GameManager gets the object, not the
        // script.
        var timer = Add<Timer>("timer", ui.InGame);
        (timer.txt, timer.UIController, gm.timer) = (timer.gameObject.AddComponent<Text>(), ui.gameObject, timer.gameObject);
        gm.putBoxes = Add<Text>("putBoxes", canvas, false);
        gm.passengerLeft = Add<Text>("passengerLeft", ui.InGame);
        var parking = Add<Image>("ParkingImage", ui.InGame, false);
        // The parking fill starts empty; every zone and the passenger scripts share this one
        // Image.
        parking.fillAmount = 0;
        var black = Obj("BlackImage", canvas, false);
        Add<deactivate>("hint", ui.InGame);

        // Driving and on-foot controls.
        var cu = Add<CarUI>("carUI", canvas);
        gm.carUI = cu.gameObject;
        var truckControls = gm.truckControls = cu.truckControls = Obj("truckControls", ui.InGame);
        gm.playerControls = cu.playerControls = Obj("playerControls", ui.InGame);
        // Left and right both release into NoSteer. Each of these controls is a hold with no
        // Button, so only press and release drive it.
        Hold("left", truckControls, cu.SteerLeft, cu.NoSteer);
        Hold("right", truckControls, cu.SteerRight, cu.NoSteer);
        Hold("accelerate", truckControls, cu.Accelerate, cu.NoAccelerate);
        Hold("brake", truckControls, cu.Brake, cu.NoBrake);
        // Park starts hidden inside the truck controls.
        gm.parkBtn = Btn("Park", truckControls, cu.Park, active: false).gameObject;
        Btn("cameraChange", truckControls, cu.cameraChange);
        // Back into the truck, as the button's onClick list in the Inspector.
        var enter = Btn("playerEnter", gm.playerControls, () => player.SetActive(false));
        enter.onClick.AddListener(() => gm.playerControls.SetActive(false));
        enter.onClick.AddListener(() => truckControls.SetActive(true));
        enter.onClick.AddListener(() => gm.truckCam.gameObject.SetActive(true));
        enter.onClick.AddListener(() => gm.playerCam.gameObject.SetActive(false));
        enter.onClick.AddListener(() => gm.selectedCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None);
        gm.playerEnter = enter.gameObject;
        (cu.Player, cu.pos, cu.BlackImage, cu.brakeLight, cu.brakeLight2) = (player, Obj("parkPos", pickUp), black, brakeLight, brakeLight2);
        (cu.playerCam, cu.truckCam, cu.GM) = (gm.playerCam, gm.truckCam, gm);

        // Four boxes with the truck-bed places they return to, and the zone beside the truck where the player puts a box.
        var place = Add<placeBox>("placeBox", pickUp);
        place.gameObject.AddComponent<BoxCollider>();
        place.gameObject.AddComponent<NextTask>().finalTask = true;
        (place.boxes, place.boxesPos) = (new GameObject[4], new GameObject[4]);
        for (int i = 0; i < 4; i++)
        {
            place.boxesPos[i] = Obj("boxPos" + (i + 1), pickUp);
            // Two by two on the bed: i % 2 picks the column and i / 2 the row, so boxes 1 to 4 sit
            // at local (0,1,-1), (1,1,-1), (0,1,-2) and (1,1,-2).
            place.boxesPos[i].transform.localPosition = new Vector3(i % 2, 1, -1 - i / 2);
            // The four boxes are inactive root objects, not children of the truck, and they share
            // one playerBox.
            var box = Add<PickBoxes>("box" + (i + 1), null, false);
            box.gameObject.AddComponent<BoxCollider>();
            box.playerBox = playerBox;
            place.boxes[i] = box.gameObject;
        }
        gm.boxes = place.boxes;
        (place.player, place.playerBox, place.GM) = (player, playerBox, gm);

        // A zone: holding the vehicle in it runs truckEndPoint; its task leads to next, or is final without one.
        truckEndPoint Zone(GameObject level, string name, GameObject next, bool active = true)
        {
            // Zone and the two helpers below are local functions, so they use gm, player,
            // truckControls and the other locals built above.
            var z = Add<truckEndPoint>(name, level, active);
            // Each zone is tagged arrowLook and gets its own pos child; every zone's truck is the
            // pickup.
            z.gameObject.tag = "arrowLook";
            z.gameObject.AddComponent<BoxCollider>();
            // A null next makes the task final; otherwise ActiveTask shows next.
            var task = z.gameObject.AddComponent<NextTask>();
            (task.finalTask, task.next) = (next == null, next);
            (z.playerCam, z.truckCam, z.playerControls, z.truckControls, z.Player) = (gm.playerCam, gm.truckCam, gm.playerControls, truckControls, player);
            (z.pos, z.truck, z.BlackImage, z.playerBoxes, z.UIcontroller, z.ParkingImage, z.GM) = (Obj("pos", z.gameObject), pickUp, black, playerBoxes, ui.gameObject, parking, gm);
            return z;
        }
        // Boxes the player can pick up, shown by a zone's task.
        GameObject Crates(GameObject level, int count)
        {
            // The group starts inactive while the crates in it are active, so showing the group
            // shows them all at once.
            var crates = Obj("crates", level, false);
            for (int k = 1; k <= count; k++)
            {
                var crate = Add<PickBoxes>("crate" + k, crates);
                crate.gameObject.AddComponent<BoxCollider>();
                crate.playerBox = playerBox;
            }
            return crates;
        }
        GameObject DropMarker(GameObject level, string name)
        {
            var marker = Obj(name, level, false);
            // The drop point is a child named after the marker, so dropMarker2 gives dropPoint2;
            // its finalTask keeps its default of false.
            var drop = Add<dropPoint>(name.Replace("Marker", "Point"), marker);
            (drop.playerBoxes, drop.GM) = (playerBoxes, gm);
            return marker;
        }

        // Sixteen levels: child 0 the truck start, child 1 the player start, then the level's zones.
        gm.levels = new GameObject[16];
        for (int i = 0; i < 16; i++)
        {
            int n = i + 1;
            var level = gm.levels[i] = Obj("Level" + n, null, false);
            // Starts are spaced 10 apart along z: level 3 puts the truck at (0,0,30) and the
            // player at (5,0,30). Zone's arguments are evaluated first, so a level's crates group
            // comes before its zone among the level's children.
            Obj("truckStart", level).transform.position = new Vector3(0, 0, 10 * n);
            Obj("playerStart", level).transform.position = new Vector3(5, 0, 10 * n);
            if (n == 1 || n == 3 || n == 13)
            {
                // Levels 1, 3 and 13 end with a zone whose task shows crates: two for level 13,
                // three for the others.
                Zone(level, "truckEndPoint", Crates(level, n == 13 ? 2 : 3));
            }
            else if (n == 14)
            {
                Zone(level, "truckEndPoint", Crates(level, 2));
                // Built backwards because each market zone needs the next one's object. market2 is
                // final, market1 leads to it, both start hidden, and placeBox's nextask is
                // market1.
                var market2 = Zone(level, "truckEndPoint2", null, false);
                market2.particle = DropMarker(level, "dropMarker2");
                var market1 = Zone(level, "truckEndPoint1", market2.gameObject, false);
                market1.particle = DropMarker(level, "dropMarker1");
                place.nextask = market1.gameObject;
            }
            else if (n == 15)
            {
                // Level 15's end zone is final but starts hidden; the passenger's drop-off zone
                // shows it.
                PassengerStop(level, Zone(level, "truckEndPoint", null, false).gameObject);
            }
            else
            {
                // Every other level has one active zone whose task completes the level.
                Zone(level, "truckEndPoint", null);
            }
        }

        // Level 15's passenger: the pick-up spot, the passenger by the "pick" trigger, the boarding
        // trigger on the car, and the drop-off zone that reveals the level's end zone.
        void PassengerStop(GameObject level, GameObject endZone)
        {
            // The pick trigger starts inactive while the pick-up spot is active.
            var pick = Obj("pick", level, false);
            pick.AddComponent<BoxCollider>();
            var spot = Add<PickCharacter>("pickSpot", level);
            spot.gameObject.AddComponent<BoxCollider>();
            (spot.carControls, spot.car, spot.door, spot.doorPos, spot.parking, spot.pickPoint) = (truckControls, car, door, doorOpen, Obj("pickParking", level), pick);
            (spot.cam1, spot.cam2, spot.ParkingImage) = (gm.truckCam, passengerCam, parking);
            var passenger = Passenger("passenger", level);
            // z = 150 is level 15's start line (10 × 15), so the passenger stands 3 to the side of
            // the truck start at (0,0,150).
            passenger.transform.position = new Vector3(3, 0, 150);
            // The template is active itself but sits under an inactive root, so it stays asleep
            // and hidden from GameObject.Find. A copy made from it by Instantiate has no parent
            // and so starts active.
            var template = Passenger("passengerTemplate", Obj("prefabs", null, false));
            // The boarding trigger rides on the car and shares the door and the open-door marker
            // with the pick-up spot.
            var board = Add<Picked>("boardTrigger", car);
            board.gameObject.AddComponent<BoxCollider>();
            (board.carControls, board.door, board.doorPos, board.pickPoint, board.cam1, board.cam2, board.GM) = (truckControls, door, doorOpen, pick, gm.truckCam, passengerCam, gm);
            var drop = Add<EndPoint>("dropZone", level, false);
            drop.gameObject.AddComponent<BoxCollider>();
            (drop.GM, drop.C, drop.dropPos, drop.carControls, drop.car, drop.doorPos) = (gm, template, Obj("dropPos", drop.gameObject), truckControls, car, doorOpen);
            (drop.parking, drop.next, drop.ParkingImage) = (Obj("dropParking", drop.gameObject), endZone, parking);
            // The chain runs from the spot to the drop-off zone to the end zone, each next object
            // starting inactive.
            spot.next = drop.gameObject;
        }
        static GameObject Passenger(string name, GameObject parent)
        {
            // Tagged Character, with an Animator and a collider. The function is static, so it
            // uses no local of GameplayScene.
            var p = Add<character>(name, parent).gameObject;
            p.tag = "Character";
            p.AddComponent<Animator>();
            p.AddComponent<BoxCollider>();
            return p;
        }
    }
}

/// <summary>The splash animation clip: fires its events on LoadingTimer at the clip's times.</summary>
public class SplashClip : MonoBehaviour
{
    void Start()
    {
        // The coroutine's first step runs at once, up to the first wait.
        StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        // The waits add up in scaled time, so the events fire at 0.5, 1.5 and 3 seconds after
        // Start, about 25, 75 and 150 host frames of 0.02 s. With timeScale at 0, time stops and
        // so do they.
        yield return new WaitForSeconds(0.5f);
        // SendMessage reaches every script on this object, LoadingTimer included, and reaches
        // nothing while the object is inactive.
        gameObject.SendMessage("Play1Sound");
        yield return new WaitForSeconds(1f);
        gameObject.SendMessage("Play2Sound");
        yield return new WaitForSeconds(1.5f);
        gameObject.SendMessage("EndAnimation");
    }
}
