/*
 * Drives the whole game through a console host by typing the commands a player would give (click,
 * press, release, enter, leave, stay, wait) and then checks the printed log, the saved PlayerPrefs
 * and the state of named scene objects. The constructor wipes saves and sends Console output into
 * one StringWriter. Type starts the host on first use and returns only the text printed during
 * that call, and Level jumps straight to the gameplay scene with a chosen level and car. Console
 * output, PlayerPrefs and LoadingTimer.iterator are static and shared by every test, so the
 * assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game's jobs, typed into the console host as a player would.</summary>
public class JobTests
{
    /// <summary>
    /// Holds everything printed since this test began; Type slices it by length, so earlier output
    /// never leaks into a call's result.
    /// </summary>
    readonly StringWriter output = new();
    /// <summary>
    /// Stays null until the first Type; setting it back to null makes the next Type build a fresh
    /// host, which acts as an app restart.
    /// </summary>
    Host host;

    /// <summary>
    /// One complete level 1 job: get out of the truck, hold it in the end zone for 5.1 s, then
    /// carry three crates onto it. Each completed round pays 1500 coins, so four rounds give the
    /// 6000 the car-shop test expects.
    /// </summary>
    static readonly string[] Level1Round =
    {
        "click HintOk", "click playerEnter", "stay truckEndPoint carCollider 5.1", "wait 2.3",
        "enter crate1 Player", "enter placeBox Player", "enter crate2 Player", "enter placeBox Player",
        "enter crate3 Player", "enter placeBox Player", "wait 2.6",
    };

    /// <summary>
    /// Level 14 setup up to the first market: load box3 and box4, park at the first end point,
    /// carry two crates across, then climb back in.
    /// </summary>
    static readonly string[] Level14Warehouse =
    {
        "click HintOk", "enter box3 carCollider", "enter box4 carCollider", "stay truckEndPoint carCollider 5.1", "wait 2.3",
        "enter crate1 Player", "enter placeBox Player", "enter crate2 Player", "enter placeBox Player", "click playerEnter",
    };

    /// <summary>A new install: nothing saved, the splash not yet seen.</summary>
    public JobTests()
    {
        // Redirects output for the whole process, so every component's log lines land in this
        // test's writer.
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        // Resetting this counter is what lets the splash show again; the splash test shows it
        // otherwise plays only once per run.
        LoadingTimer.iterator = 0;
    }

    /// <summary>Starts the host if it is not running, types the commands and returns what they printed.</summary>
    string Type(params string[] commands)
    {
        // Example: if 120 characters were printed before this call, only the text from index 120
        // onward is returned.
        int from = output.ToString().Length;
        // Creating the host can itself print output (splash sounds, ads), which then falls inside
        // this call's slice.
        host ??= new Host();
        foreach (var command in commands) host.Do(command);
        return output.ToString()[from..];
    }

    /// <summary>Opens gameplay on a level with a car, as a tap in level selection leaves them, then types the commands.</summary>
    string Level(int level, int car, params string[] commands)
    {
        // Both values are saved before the host starts, so the gameplay scene reads them when it
        // loads.
        PlayerPrefs.SetInt("LevelSelected", level);
        PlayerPrefs.SetInt("carSelected", car);
        // An empty Type only makes sure the host exists before the scene is switched.
        Type();
        // Going straight to scene 3 skips the menu and level selection entirely.
        Application.LoadLevel(3);
        // The zero wait is typed ahead of the caller's commands, and its output is part of the
        // returned text.
        return Type(new[] { "wait 0" }.Concat(commands).ToArray());
    }

    static GameObject Get(string name) => Host.Find(name);
    /// <summary>
    /// Uses activeInHierarchy, so an object under an inactive parent counts as off.
    /// </summary>
    static bool On(string name) => Get(name).activeInHierarchy;
    /// <summary>
    /// Gives null rather than throwing when the Image has no sprite.
    /// </summary>
    static string Sprite(string name) => Get(name).GetComponent<Image>().sprite?.name;
    static string Text(string name) => Get(name).GetComponent<Text>().text;
    static bool Listening(string camera) => Get(camera).GetComponent<AudioListener>().enabled;
    static AxisCarController Controls(string vehicle) => Get(vehicle).GetComponent<AxisCarController>();

    /// <summary>
    /// The 3.1 s wait covers the whole splash; after a trip to the shop and back, another 3.1 s
    /// brings no splash sound.
    /// </summary>
    [Fact]
    public void SplashPlaysItsTwoSoundsThenGivesWayOnlyOnce()
    {
        var o = Type("wait 3.1");
        Assert.Contains("sound splash1 at volume 1", o);
        // The full-volume sound must be logged before the half-volume one.
        Assert.True(o.IndexOf("sound splash1 at volume 1") < o.IndexOf("sound splash2 at volume 0.5"));
        Assert.Contains("MenuCall1", o);
        Assert.False(On("splash"));
        Assert.True(On("sound"));
        Assert.DoesNotContain("splash1", Type("click Shop", "click back", "wait 3.1"));
        Assert.False(On("splash"));
    }

    [Fact]
    public void MenuAppliesSavedSoundAndPollsChartboostUntilAnInterstitialShows()
    {
        // Saved before the host starts, so the menu has to apply it when it opens.
        PlayerPrefs.SetInt("Sound", 0);
        var o = Type("wait 2");
        Assert.Equal("offSpr", Sprite("soundOn"));
        Assert.False(On("sound"));
        // The three ad lines must appear next to each other in exactly this order.
        Assert.Contains("ads: banners cleared\nShowingMenuAd\nads: interstitial MainMenu", o);
        // Over two seconds of polling, exactly one interstitial shows, so polling stops once one
        // has appeared.
        Assert.Single(Regex.Matches(o, "Chartboost interstitial shows"));
    }

    [Fact]
    public void PlayShowsLoadingThenLevelSelectionTwoSecondsLater()
    {
        Assert.Contains("ads: interstitial LevelSelection", Type("click Play"));
        Assert.True(On("loading"));
        // Nothing loads at 1.9 s but the scene is loaded by 2.1 s, pinning the delay between those
        // two times.
        Assert.DoesNotContain("scene 1", Type("wait 1.9"));
        Assert.Contains("scene 1 loaded", Type("wait 0.2"));
    }

    [Fact]
    public void MoreRateAndPrivacyOpenTheirPages()
    {
        var o = Type("click More", "click Rate", "click privacy");
        Assert.Contains("open https://play.google.com/store/apps/dev?id=", o);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.transportertruck", o);
        Assert.Contains("open http://www.studio.example/privacy.html", o);
    }

    [Fact]
    public void SettingsAndTheSoundToggle_AlsoAfterARestartWithSoundOff()
    {
        // The splash is waited out first so later checks are not affected by it.
        Type("wait 3.1", "press Shop", "press Settings", "click Settings", "press soundOff");
        Assert.True(On("soundPanel"));
        // While the sound panel is open, all five main menu buttons are hidden.
        Assert.All(new[] { "Play", "More", "Rate", "Shop", "Settings" }, b => Assert.False(On(b)));
        Assert.Equal(("shopSpr", "settingsSpr", "onSpr1", "offSpr"), (Sprite("Shop"), Sprite("Settings"), Sprite("soundOn"), Sprite("soundOff")));
        // Each click on soundOn flips the saved value: 1 to 0 here, then back to 1 at the next
        // click.
        Type("click soundOn");
        Assert.Equal((0, false, "offSpr"), (PlayerPrefs.GetInt("Sound", 1), On("sound"), Sprite("soundOn")));
        Type("click soundOn");
        Assert.Equal((1, true, "onSpr"), (PlayerPrefs.GetInt("Sound", 1), On("sound"), Sprite("soundOn")));
        Type("click soundOff");
        Assert.Equal((0, false), (PlayerPrefs.GetInt("Sound", 1), On("sound")));

        (host, LoadingTimer.iterator) = (null, 0);
        Type("click Settings", "click soundOn");
        Assert.Equal((1, "onSpr"), (PlayerPrefs.GetInt("Sound", 1), Sprite("soundOn")));
    }

    [Fact]
    public void ShopOpensTheCarShop()
    {
        Assert.Contains("scene 2 loaded", Type("click Shop"));
        Assert.True(On("CarSelection"));
    }

    [Fact]
    public void VideoAdsInitialiseAfterThreeSecondsAndStayAcrossScenes()
    {
        // The video ad service starts between 2.9 s and 3.1 s after launch.
        Assert.DoesNotContain("initialised", Type("wait 2.9"));
        Assert.Contains("ads: video service initialised", Type("wait 0.2"));
        Type("click Shop", "click back");
        // After the menu scene reloads there is still exactly one UnityAds object.
        Assert.Single(Engine.Objects, g => g.name == "UnityAds");
        Get("UnityAds").SendMessage("ShowUnityVideo");
        Assert.EndsWith("ads: video shows\n", output.ToString());
    }

    [Fact]
    public void LevelGridOpensUnlockedLevelsOnly()
    {
        // With two levels unlocked, levels 1 and 2 can be tapped, while levels 3 to 16 cannot and
        // have their first child shown.
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        Assert.Contains("ads: banner LevelSelection", Type("click Play", "wait 2.1"));
        for (int n = 1; n <= 16; n++)
        {
            Assert.Equal(n <= 2, Get("Level" + n).GetComponent<Button>().interactable);
            Assert.Equal(n > 2, Get("Level" + n).transform.GetChild(0).gameObject.activeSelf);
        }
        Assert.Contains("Level3 is not tappable", Type("click Level3"));
        // Leaving level selection clears banners before the menu scene loads.
        Assert.Contains("ads: banners cleared\nscene 0 loaded", Type("click back"));
        var o = Type("click Play", "wait 2.1", "click Level2");
        Assert.Contains("ads: banners cleared\nads: interstitial Loading\nscene 3 loaded", o);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelSelected", 0));
    }

    [Fact]
    public void WeatherPanelStepsThroughThreeWeathersAndStartsTheLevel()
    {
        Type("click Play", "wait 2.1", "press Level1", "click weather");
        Assert.Equal((true, false, "backSpr", "level1Pressed"), (On("weatherPanel"), On("levelPanel"), Sprite("back"), Sprite("Level1")));
        // After three forwards from the start, weather3 is showing and weather2 is not.
        Type("click forward", "click forward", "click forward");
        Assert.Equal((false, true), (On("weather2"), On("weather3")));
        Type("click prev", "click back");
        // Going back restores the level panel and both buttons' normal sprites.
        Assert.Equal((true, false, "backSpr1", "level1"), (On("levelPanel"), On("weatherPanel"), Sprite("back"), Sprite("Level1")));
        Assert.Contains("scene 3 loaded", Type("click weather", "click select"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedWeather", 0));
    }

    [Fact]
    public void CarShopSellsCarsForCoinsEarnedInLevels()
    {
        for (int round = 0; round < 4; round++) Level(1, 1, Level1Round);
        Type("click Menu", "click Shop");
        // 4 rounds × 1500 coins = 6000.
        Assert.Equal("6000", Text("coins"));
        Type("click next");
        Assert.Equal((false, true, true, true, false), (On("car1"), On("car2"), On("spec2"), On("select"), On("unlock")));
        Type("click next", "click next");
        // Two more nexts reach a car that costs more than 6000; the refusal takes no coins and
        // saves no unlock.
        Assert.Contains("not enough coins to unlock", Type("click unlock"));
        Assert.Equal((true, 6000, 0), (On("enoughCoins"), PlayerPrefs.GetInt("coins", 0), PlayerPrefs.GetInt("unLockCars3", 0)));
        Type("click previous");
        // One step back is a car the player can afford: the warning is gone and unlock shows
        // instead of select.
        Assert.Equal((false, true, false), (On("enoughCoins"), On("unlock"), On("select")));
        Type("click unlock");
        // Buying it takes 6000 down to 1000, so this car costs 5000.
        Assert.Equal(("1000", true, false), (Text("coins"), On("select"), On("unlock")));
        // The purchase is saved: reopening the shop shows select for that car.
        Type("click back", "click Shop", "click next", "click next");
        Assert.Equal((true, false), (On("select"), On("unlock")));
        Assert.Contains("ads: interstitial RewardedVideoShow", Type("click video"));
        Assert.Contains("scene 1 loaded", Type("click select"));
        // The car reached by three nexts is saved as car 3.
        Assert.Equal(3, PlayerPrefs.GetInt("carSelected", 0));
    }

    [Fact]
    public void TurntableTurnsEightDegreesASecond()
    {
        Type("click Shop", "wait 1");
        // One second at eight degrees a second gives 8; the ±0.5 range allows for frame steps.
        Assert.InRange(Get("turntable").transform.eulerAngles.y, 7.5f, 8.5f);
    }

    /// <summary>
    /// Each row lists the names shown and hidden after setup, space-separated; the first shown name
    /// is the vehicle the level must use.
    /// </summary>
    [Theory]
    [InlineData(1, 1, "PickupTruck pickupSkin1 Player playerCam playerControls", "truckCam truckControls pickupSkin4")]
    [InlineData(2, 4, "PickupTruck pickupSkin4 box1 box2 box3 Park truckCam", "pickupSkin1 playerControls box4")]
    [InlineData(5, 1, "Car truckCam truckControls", "PickupTruck JointTruck playerControls Park")]
    [InlineData(7, 3, "JointTruck jointSkin3 Container carLoader", "jointSkin2 oil PickupTruck")]
    [InlineData(10, 5, "JointTruck jointSkin5 oil", "carLoader jointSkin2")]
    [InlineData(13, 1, "PickupTruck truckCam", "playerEnter Park box1")]
    [InlineData(14, 4, "PickupTruck pickupSkin4 box3 box4 Park", "box1")]
    [InlineData(16, 2, "JointTruck jointSkin2 animals", "oil")]
    public void LevelSetsUpVehicleSkinCamerasControlsCargoAndObjective(int level, int car, string shown, string hidden)
    {
        Level(level, car, "click HintOk");
        Assert.All(shown.Split(' '), n => Assert.True(On(n), n));
        // An object counts as hidden if it is inactive itself or sits under an inactive parent.
        Assert.All(hidden.Split(' '), n => Assert.False(Get(n).activeSelf && On(n), n));
        Assert.True(On("Level" + level));
        Assert.NotEmpty(Text("ObjText"));
        var vehicle = Get(shown.Split(' ')[0]);
        Assert.Same(vehicle, Get("CarCollection").GetComponent<StartGame>().cars[0]);
        Assert.Same(vehicle, Get("carUI").GetComponent<CarUI>().SelectedCar.gameObject);
        // For these levels the vehicle starts at z = 10 × level, for example z = 130 on level 13.
        if (level is 1 or 2 or 13 or 14) Assert.Equal(10 * level, vehicle.transform.position.z);
    }

    [Fact]
    public void FrozenUntilHintOk_PauseResumeRestartMenu()
    {
        // Time stays frozen with the objective panel up until HintOk is clicked.
        Level(6, 2);
        Assert.Equal((0f, true), (Time.timeScale, On("objPanel")));
        Type("click HintOk");
        Assert.Equal((1f, true, false), (Time.timeScale, On("InGame"), On("objPanel")));
        Assert.Contains("ads: interstitial Pause", Type("click pause"));
        // Pausing freezes time and turns off the driving camera's audio listener; Resume brings
        // both back.
        Assert.Equal((0f, true, false), (Time.timeScale, On("PausePanel"), Listening("truckCam")));
        Type("click Resume");
        Assert.Equal((1f, false, true), (Time.timeScale, On("PausePanel"), Listening("truckCam")));
        Assert.Contains("scene 3 loaded", Type("click pause", "click Restart"));
        Assert.Contains("scene 0 loaded", Type("click HintOk", "click pause", "click Menu"));
        // Going to the menu from pause leaves time running again.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void WithSoundSavedOffBothListenersStayOff()
    {
        PlayerPrefs.SetInt("Sound", 0);
        Level(6, 2, "click HintOk", "click pause", "click Resume");
        // Resume re-enables the listener only when sound is on; with Sound saved as 0, both
        // cameras stay silent.
        Assert.Equal((false, false, false), (Listening("truckCam"), Listening("playerCam"), On("sound")));
    }

    [Fact]
    public void LevelCompletePaysOnceUnlocksFromTheHighestLevelAndContinues()
    {
        // Level 8 is set as already unlocked, so finishing level 6 must not lower or raise the
        // unlock count.
        PlayerPrefs.SetInt("UnlockedLevels", 8);
        var o = Level(6, 2, "click HintOk", "stay truckEndPoint carCollider 5.1");
        // A second completion is sent on purpose, yet the panel waits 1.6 s and only one video ad
        // shows.
        Get("UIController").SendMessage("LevelComplete");
        Assert.False(On("CompPanel"));
        o += Type("wait 1.6");
        Assert.Equal((true, 1500, 8), (On("CompPanel"), PlayerPrefs.GetInt("coins", 0), PlayerPrefs.GetInt("UnlockedLevels", 0)));
        Assert.Single(Regex.Matches(o, "ads: video shows"));
        Level(8, 1, "click HintOk", "stay truckEndPoint carCollider 5.1", "wait 1.6");
        // Finishing level 8, the highest unlocked, raises the count to 9 and adds another 1500
        // coins.
        Assert.Equal((3000, 9), (PlayerPrefs.GetInt("coins", 0), PlayerPrefs.GetInt("UnlockedLevels", 0)));
        Assert.Contains("ads: interstitial LevelSelection", Type("click Continue"));
        Assert.Contains("scene 1 loaded", Type("wait 2.1"));
    }

    /// <summary>
    /// The expected text is the level's starting time minus one second: 3:00, 2:00, 3:20 and 2:00.
    /// </summary>
    [Theory]
    [InlineData(1, "2:59")]
    [InlineData(5, "1:59")]
    [InlineData(14, "3:19")]
    [InlineData(16, "1:59")]
    public void CountdownLengthDependsOnTheLevel(int level, string afterOneSecond)
    {
        Level(level, 1, "click HintOk", "wait 1.1");
        Assert.Equal(afterOneSecond, Text("timer"));
    }

    [Fact]
    public void TimeOverShowsTheFailPanel()
    {
        Level(13, 1, "click HintOk", "wait 1.1");
        // Level 13 starts at 1:30; 89 more seconds take it to zero.
        Assert.Equal("1:29", Text("timer"));
        Type("wait 89");
        // At zero the timer text uses the spaced form "0 : 0".
        Assert.Equal(("0 : 0", "Time Over", true, false), (Text("timer"), Text("failText"), On("FailPanel"), On("InGame")));
    }

    [Fact]
    public void DrivingControlsReachTheVehicle_ParkPutsThePlayerOnFoot()
    {
        Level(2, 1, "click HintOk", "press accelerate", "press left", "click cameraChange");
        var truck = Controls("PickupTruck");
        // Throttle and steer are set to +1 and −1 while their buttons are held; cameraChange
        // switches the rig.
        Assert.Equal((1f, -1f, true), (truck.throttleInputN, truck.steerInputN, Get("truckCam").GetComponent<CarCamerasController>().cam));
        Type("release accelerate", "release left", "press right", "press brake");
        Assert.Equal((0f, 1f, 1f, true), (truck.throttleInputN, truck.steerInputN, truck.brakeInputN, On("brakeLight")));
        Type("release right", "release brake", "click Park");
        // Parking clears steering and brake input and turns the brake light off.
        Assert.Equal((0f, 0f, false), (truck.steerInputN, truck.brakeInputN, On("brakeLight")));
        // Parking locks the truck's body in place so it cannot roll while the player is on foot.
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get("PickupTruck").GetComponent<Rigidbody>().constraints);
        // The player appears at the park position behind a black screen, with on-foot controls
        // hidden.
        Assert.Equal((true, true, false, true, false), (On("Player"), On("playerCam"), On("truckCam"), On("BlackImage"), On("playerControls")));
        Assert.Equal(Get("parkPos").transform.position, Get("Player").transform.position);
        // After 2.3 s the black screen is gone and the on-foot controls are shown.
        Type("wait 2.3");
        Assert.Equal((true, false), (On("playerControls"), On("BlackImage")));
    }

    [Theory]
    [InlineData(2, 4, "brakeLight2")]
    [InlineData(5, 1, null)]
    public void BrakeLightFollowsTheLevelAndThePickupSkin(int level, int car, string light)
    {
        Level(level, car, "click HintOk", "press brake");
        // Only level 2 with pickup skin 4 uses the second brake light; level 5 lights neither.
        Assert.Equal(light == "brakeLight2", Get("brakeLight2").activeSelf);
        Assert.False(Get("brakeLight").activeSelf);
    }

    [Fact]
    public void HoldingTheVehicleFiveSecondsInTheEndZoneCompletesTheLevel()
    {
        // Leaving the zone after 4.9 s resets the fill to zero, so the five seconds must be held
        // in one stretch.
        Level(6, 2, "click HintOk", "stay truckEndPoint carCollider 4.9", "leave truckEndPoint carCollider");
        Assert.Equal(0f, Get("ParkingImage").GetComponent<Image>().fillAmount);
        Type("stay truckEndPoint carCollider 5.1", "wait 1.6");
        // Finishing level 6 with nothing saved unlocks up to level 7.
        Assert.Equal((true, 1500, 7), (On("CompPanel"), PlayerPrefs.GetInt("coins", 0), PlayerPrefs.GetInt("UnlockedLevels", 0)));
    }

    [Theory]
    [InlineData(3, true)]
    [InlineData(2, false)]
    public void Level2CompletesOnlyWithAllThreeBoxesOnTheTruck(int boxesOnTruck, bool completes)
    {
        Level(2, 1, "click HintOk");
        // Boxes count as loaded when they enter the truck's collider.
        for (int k = 1; k <= boxesOnTruck; k++) Type("enter box" + k + " carCollider");
        Type("stay truckEndPoint carCollider 5.1", "wait 1.6");
        Assert.Equal((completes, !completes), (On("CompPanel"), On("FailPanel")));
        if (!completes) Assert.Equal("All boxes not delivered", Text("failText"));
    }

    [Theory]
    [InlineData(3, 3)]
    [InlineData(13, 2)]
    public void PlacingTheLevelsBoxesOnTheTruckCompletesIt(int level, int boxes)
    {
        // On level 3 the player gets out first; on level 13 a zero wait takes the place of that
        // click.
        Level(level, 1, "click HintOk", level == 13 ? "wait 0" : "click playerEnter", "stay truckEndPoint carCollider 5.1", "wait 2.3");
        Assert.Equal((true, true, false, true, true), (On("Player"), On("playerCam"), On("truckControls"), On("crates"), On("playerControls")));
        for (int k = 1; k <= boxes; k++)
        {
            Assert.False(On("CompPanel"));
            Type("enter crate" + k + " Player");
            // Picking up crate k hides it, shows the carried box and sets the animator's Box flag.
            Assert.Equal((false, true, true), (On("crate" + k), On("playerBox"), Get("Player").GetComponent<Animator>().GetBool("Box")));
            Type("enter placeBox Player", "wait 2.6");
            // Placing it and waiting 2.6 s shows box k on the truck; the panel appears only after
            // the last box.
            Assert.Equal((true, false), (On("box" + k), On("playerBox")));
        }
        Assert.True(On("CompPanel"));
    }

    [Fact]
    public void OnLevel4TheParkedPlayerBringsAFallenBoxBack()
    {
        // Box2 falls off after all three are loaded, and the player parks and walks over.
        Level(4, 1, "click HintOk", "enter box1 carCollider", "enter box2 carCollider", "enter box3 carCollider", "leave box2 carCollider",
            "click Park", "wait 2.3", "enter box1 Player");
        // A box still on the truck cannot be picked up.
        Assert.Equal((true, false), (On("box1"), On("playerBox")));
        Type("enter box2 Player");
        Assert.Equal((false, true), (On("box2"), On("playerBox")));
        Type("enter placeBox Player");
        Assert.Equal((true, false), (On("box2"), On("playerBox")));
        // A placed box goes back to its own slot on the truck.
        Assert.Equal(Get("boxPos2").transform.position, Get("box2").transform.position);
        Type("enter box2 carCollider", "click playerEnter", "stay truckEndPoint carCollider 5.1", "wait 1.6");
        Assert.True(On("CompPanel"));
    }

    [Fact]
    public void Level14DeliversBoxesToTwoMarkets()
    {
        Level(14, 1, Level14Warehouse);
        // Two boxes are loaded at the first market, which opens the second end point.
        Type("enter box1 carCollider", "enter box2 carCollider", "stay truckEndPoint1 carCollider 5.1");
        Assert.Equal((true, true, true), (On("playerBoxes"), On("dropMarker1"), On("truckEndPoint2")));
        Type("wait 2.3", "enter dropPoint1 Player");
        // Dropping at the first market hides the carried boxes and shows the button to get back
        // in, without completing the level.
        Assert.Equal((false, true, false), (On("playerBoxes"), On("playerEnter"), On("CompPanel")));
        Type("click playerEnter", "stay truckEndPoint2 carCollider 5.1", "wait 2.3", "enter dropPoint2 Player", "wait 1.6");
        Assert.True(On("CompPanel"));
    }

    [Fact]
    public void Level14FailsAtTheFirstMarketWithoutTwoBoxes()
    {
        Level(14, 1, Level14Warehouse);
        // With only one box aboard at the first market, the level fails there.
        Type("leave box3 carCollider", "leave box4 carCollider", "enter box1 carCollider", "stay truckEndPoint1 carCollider 5.1");
        Assert.Equal(("All boxes not delivered", true, false), (Text("failText"), On("FailPanel"), On("playerBoxes")));
    }

    [Fact]
    public void PassengerBoardsAtThePickUpSpotAndLeavesAtTheDropOff()
    {
        Level(15, 1, "click HintOk", "stay pickSpot CarCollider 3.1");
        var time = Text("timer");
        Type("wait 2");
        // While the passenger boards, the timer is hidden and keeps its value, and driving
        // controls are off.
        Assert.Equal((false, time, true, true, false, true), (On("timer"), Text("timer"), On("pick"), On("passengerCam"), On("truckControls"), On("dropZone")));
        var door = Get("door").transform;
        var before = Get("passenger").transform.position;
        Type("enter passenger pick", "wait 1");
        Assert.True(Get("passenger").GetComponent<Animator>().GetBool("walk"));
        Assert.NotEqual(before, Get("passenger").transform.position);
        Type("enter boardTrigger passenger", "wait 1.6");
        // The door reaches its open position 1.6 s after boarding begins.
        Assert.Equal(Get("doorOpen").transform.position, door.position);
        Type("wait 0.6");
        var body = Get("Car").GetComponent<Rigidbody>();
        // After 2.2 s in all, the passenger is gone and driving resumes with physics back on.
        Assert.Equal((false, true, true, true, false, false), (On("passenger"), On("timer"), On("truckControls"), On("truckCam"), On("pick"), body.isKinematic));
        Type("wait 0.3");
        // 0.3 s later the door is back at its closed local position.
        Assert.Equal(new Vector3(0.258f, 0.241f, 0.193f), door.localPosition);
        Assert.Contains("characters 1", Type("stay dropZone CarCollider 3.1"));
        var passenger = Get("passengerTemplate(Clone)");
        // At the drop-off, a clone of the template is spawned with the exit flag set and its tag
        // cleared, and driving stops.
        Assert.Equal((true, true, "Untagged", false), (passenger.activeSelf, passenger.GetComponent<Animator>().GetBool("exit"), passenger.tag, On("truckControls")));
        Type("wait 2.1");
        Assert.Equal((new Vector3(0.258f, 0.241f, 0.193f), true, false), (door.localPosition, On("truckControls"), body.isKinematic));
        Type("wait 2");
        // Two seconds later the clone is hidden and the final end point is shown.
        Assert.Equal((false, true), (passenger.activeSelf, On("truckEndPoint")));
    }

    [Fact]
    public void GuidesTurnTowardTheirTargetsAndTheMinimapFollows()
    {
        Level(1, 1, "click HintOk");
        Get("truckEndPoint").transform.position = new Vector3(10, 5, 0);
        Get("Player").transform.position = new Vector3(-32, 0, 42);
        // A single short step lets the guides and the minimap camera update from the new
        // positions.
        Type("wait 0.02");
        // The arrow's yaw of 90 degrees is tested with the target moved to x = 10.
        Assert.Equal(new Vector3(270, 90, 0), Get("arrowGuide").transform.eulerAngles);
        Assert.Equal(new Vector3(270, 135, 0), Get("playerGuide").transform.eulerAngles);
        // The minimap camera ends at z = 42, the player's z, with x and y both 0.
        Assert.Equal(new Vector3(0, 0, 42), Get("minimapCam").transform.position);
        Assert.True(On("hint"));
        Type("wait 3.1");
        Assert.False(On("hint"));
        // Showing the hint again by hand still gets it hidden again after 3.1 s.
        Get("hint").SetActive(true);
        Type("wait 3.1");
        Assert.False(On("hint"));
    }
}
