/*
 * Drives the example as a player would. Each test resets the shared static state with Fresh,
 * builds a scene through Load and goes on in the same scene with Then; both return what the
 * console printed. Output swaps Console.Out while the commands run, so every print from the
 * scripts and the engine lands in the returned string, and Has and Lacks look for whole printed
 * lines in it. A Load keeps PlayerPrefs, the shared assets and the static ad and purchase flags,
 * so a test can change a pref between loads to set up the next scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each job in shared/JOBS.md, through the example's scenes and commands, then the rules
// the jobs rest on.
public class JobTests
{
    // A new run: prefs cleared, normal time, ads shown, purchases unpaid, the level chosen.
    static void Fresh(int level = 1)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        ConsoliGSSUtills.adsRemoved = false;
        GSSInAppPurchases.answerPaid = false;
        PlayerPrefs.SetInt("Level", level);
    }

    /// <summary>
    /// The scene is built first, so the scene line and everything Start prints are part of the
    /// returned text.
    /// </summary>
    static string Load(string scene, params string[] commands) { return Output(() => Program.Load(scene), commands); }

    /// <summary>
    /// Goes on in the scene the previous call left; time, pending Invokes and objects carry over.
    /// </summary>
    static string Then(params string[] commands) { return Output(() => { }, commands); }

    static string Output(Action load, string[] commands)
    {
        // Captures Debug.Log output from the engine classes too, since it writes to the console.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            load();
            foreach (var command in commands) Program.Command(command);
        }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Splits on newlines and drops a trailing carriage return, so lines compare the same on any
    /// platform.
    /// </summary>
    static string[] Lines(string output) { return output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray(); }

    /// <summary>
    /// Each expected line must equal a whole printed line, so "Cash: 70" does not match "Cash:
    /// 700".
    /// </summary>
    static void Has(string output, params string[] lines) { foreach (var l in lines) Assert.Contains(l, Lines(output)); }

    /// <summary>
    /// Passes only when no printed line equals any given one; the same text inside a longer line
    /// does not count.
    /// </summary>
    static void Lacks(string output, params string[] lines) { foreach (var l in lines) Assert.DoesNotContain(l, Lines(output)); }

    [Fact]
    public void Job01_MenuOpens()
    {
        // The first Load on fresh prefs shows no level selection. Setting the LevelSelection pref
        // to 1 before the second Load makes the menu open on it.
        Fresh();
        var o = Load("Menu");
        Has(o, "banner shows", "MainMenuSound plays");
        Lacks(o, "LevelSelection shown");
        PlayerPrefs.SetInt("LevelSelection", 1);
        Has(Load("Menu"), "LevelSelection shown");
    }

    [Fact]
    public void Job02_LevelSelection()
    {
        Fresh();
        // Three unlocked levels hide Lock1 to Lock3 of the ten locks the menu builds, and Lock4
        // stays.
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        var o = Load("Menu", "click MenuManager.PlayClicked");
        Has(o, "MainMenu hidden", "LevelSelection shown", "LevelSelectionSound plays", "Lock1 hidden", "Lock3 hidden");
        Lacks(o, "Lock4 hidden");
        Has(Then("click MenuManager.BackClicked"), "MainMenu shown", "LevelSelection hidden");
    }

    [Fact]
    public void Job03_TruckSelection()
    {
        Fresh();
        // Click passes the int 4 to LoadLevel, which stores the level. Level 4 then shows the mini
        // truck, and level 3 the cargo truck.
        var o = Load("Menu", "click MenuManager.PlayClicked", "click MenuManager.LoadLevel 4");
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
        Has(o, "TruckSelection shown", "MiniTruck shown");
        Lacks(o, "CargoTruck shown");
        o = Then("click MenuManager.BackToLevelSelection", "click MenuManager.LoadLevel 3");
        Has(o, "TruckSelection hidden", "LevelSelection shown", "CargoTruck shown", "MiniTruck hidden");
    }

    [Fact]
    public void Job04_PaintingInTruckSelection()
    {
        Fresh();
        // Every click also runs one 0.02 s frame. After the GreenClicked frame and wait 1.9 the
        // game is 1.92 s past the pick and the paint has not landed; wait 0.2 then takes it to
        // 2.12 s, and it has. Pairs such as 1.9 then 0.2 bracket a delay this way throughout.
        var o = Load("Menu", "click MenuManager.LoadLevel 2", "click TruckSelectionTextures.GreenClicked", "wait 1.9");
        Has(o, "PaintSpray texture GreenSpray", "Paint shown");
        Lacks(o, "MiniTruckMaterial texture MiniTextureGreen");
        o = Then("wait 0.2");
        Has(o, "MiniTruckMaterial texture MiniTextureGreen", "CargoTruckMaterial texture CargoTextureGreen");
        Lacks(o, "Paint hidden");
        Has(Then("wait 0.5"), "Paint hidden");
        // A newer pick cancels the older one's pending paint.
        o = Then("click TruckSelectionTextures.BlackClicked", "wait 1", "click TruckSelectionTextures.GreyClicked", "wait 3");
        // Black was picked 1.02 s before Grey, so its paint would have come due within the final
        // wait 3; its absence shows it was cancelled.
        Has(o, "MiniTruckMaterial texture MiniTextureGrey");
        Lacks(o, "MiniTruckMaterial texture MiniTextureBlack");
    }

    [Fact]
    public void Job05_Start()
    {
        Fresh();
        // 1.92 s after StartGamePlay only Loading shows. Within the next 0.2 s the banner goes and
        // the new scene is built at the end of a frame.
        var o = Load("Menu", "click MenuManager.LoadLevel 1", "click MenuManager.StartGamePlay", "wait 1.9");
        Has(o, "Loading shown");
        Lacks(o, "scene GamePlay");
        Has(Then("wait 0.2"), "banner hidden", "scene GamePlay");
    }

    [Fact]
    public void Job06_MenuSettings()
    {
        Fresh();
        // Turning music and sound off saves both prefs as 0. The second Load reads them back and
        // shows the off buttons again.
        var o = Load("Menu", "click MenuManager.SettingsClicked", "click SettinsScript.MusicClicked", "click SettinsScript.SFXClicked");
        Has(o, "Music hidden", "MusicOff shown", "SFX hidden", "SFXOff shown");
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
        Has(Load("Menu", "click MenuManager.SettingsClicked"), "Music hidden", "MusicOff shown", "SFX hidden", "SFXOff shown");
        // StartsWith on the whole output requires the open line to be the first thing the click
        // prints.
        Assert.StartsWith("open https://play.google.com/store/apps/details?id=", Then("click SettinsScript.RateUsClicked"));
    }

    [Fact]
    public void Job07_AboutUs()
    {
        Fresh();
        Has(Load("Menu", "click MenuManager.AboutUsClicked"), "AboutUs shown");
        var links = new[] { "facebookButtonClicked", "twitterButtonClicked", "gPlusButtonClicked", "youtubeButtonClicked", "moreButtonClicked",
            "SupermarketValetCarParking", "RcDroneFlyingSimulator", "FlyingTukTuk", "ArmyCargoTruckTransport" }.Select(l => Then("click aboutUsScript." + l)).ToArray();
        Assert.All(links, l => Assert.StartsWith("open https://", l));
        Assert.Equal(9, links.Distinct().Count());
    }

    [Fact]
    public void Job08_RateUs()
    {
        Fresh(4);
        // Level 4 gets no dialogue and level 5 does; both are read from the Level pref when the
        // menu loads.
        Lacks(Load("Menu"), "RateUsDialogue shown");
        PlayerPrefs.SetInt("Level", 5);
        Has(Load("Menu"), "RateUsDialogue shown");
        Has(Then("click RateUsHandler.NotNowClicked"), "RateUsDialogue hidden");
        Assert.Contains("open https://play.google.com/store/apps/details?id=", Then("click RateUsHandler.RateUsClicked"));
        // After Never, the next menu load hides the rate button and skips the dialogue, though the
        // level is still 5.
        Then("click RateUsHandler.NeverClicked");
        var o = Load("Menu");
        Has(o, "RateUsButton hidden");
        Lacks(o, "RateUsDialogue shown");
    }

    [Fact]
    public void Job09_RemoveAds()
    {
        Fresh();
        // An unpaid answer from the purchase service, or a success call for another sku, leaves
        // the ads in place.
        var o = Load("Menu", "click removeAds.removeAdsButtonClicked", "click removeAds.PurchaseSuccessful another.sku");
        Assert.Contains("purchase asked: ", o);
        Lacks(o, "removeAdsButton hidden");
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        // With answerPaid set, the purchase service calls PurchaseSuccessful at once, so the same
        // click now removes the ads and saves RemoveAds as 1.
        GSSInAppPurchases.answerPaid = true;
        Has(Then("click removeAds.removeAdsButtonClicked"), "removeAdsButton hidden", "banner hidden");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        // The static adsRemoved flag lasts until the next Fresh, so the reloaded menu shows no
        // banner and Escape shows no exit ad.
        o = Load("Menu", "key Escape");
        Has(o, "removeAdsButton hidden");
        Lacks(o, "banner shows", "exit ad shows");
    }

    [Fact]
    public void Job10_BackKey()
    {
        Fresh();
        Has(Load("Menu", "key Escape"), "screen: Exit Game", "exit ad shows");
    }

    [Fact]
    public void Job11_LevelStart()
    {
        Fresh(4);
        // Level 4's start is (40, 0, 0), ten times the level on x, and its limit is 90 s. look
        // runs no frame, so the truck is reported where the scene's opening left it. Level 3 below
        // gets 80 s.
        var o = Load("GamePlay", "look MiniTruck");
        Has(o, "Destination4 shown", "MiniTruckObject shown", "MiniTruckObjective shown", "Cash: 100", "PlayerName: Player Name", "JobsDone: 0",
            "Text_Time: 90", "MiniTruck at (40.00, 0.00, 0.00) facing (0.00, 0.00, 1.00)");
        Fresh(3);
        o = Load("GamePlay");
        Has(o, "Destination3 shown", "CargoTruckObject shown", "CargoTruckObjective shown", "Text_Time: 80");
        Lacks(o, "MiniTruckObject shown");
    }

    [Fact]
    public void Job12_MiniTruckIntro()
    {
        Fresh(2);
        // The intro ends between 5.92 and 7.12 s after the click, when the traffic sound starts
        // and the driving controls show, with the clock one second under level 2's 70.
        var o = Load("GamePlay", "click GameManager.StartMiniTruckLevel", "wait 5.9");
        Has(o, "HelloMini plays", "SkipButton shown", "MiniTruckDriver plays Phone");
        Lacks(o, "TrafficSound plays");
        o = Then("wait 1.2");
        Has(o, "TrafficSound plays", "Map shown", "TruckControls shown", "PlayerProfile shown", "Text_Time: 69");
    }

    [Fact]
    public void Job13_CargoIntro()
    {
        Fresh(3);
        // The fresh cash of 100 falls to 70 between 5.92 and 6.12 s into the cargo intro. Traffic
        // only starts between 13.92 and 14.22 s.
        var o = Load("GamePlay", "click GameManager.StartCargoLevel", "wait 5.9");
        Has(o, "CargoTruckDriver plays Phone");
        Lacks(o, "Cash: 70");
        Has(Then("wait 0.2"), "Cash: 70", "CargoTruckDriver plays GettingInCar", "TruckDoor plays Open");
        Lacks(Then("wait 7.8"), "TrafficSound plays");
        Has(Then("wait 0.3"), "TrafficSound plays", "TruckControls shown");
    }

    [Fact]
    public void Job14_Skip()
    {
        Fresh(3);
        // Skipping one second in jumps straight to driving, and the 15 s that follow show none of
        // the intro's timed steps firing.
        var o = Load("GamePlay", "click GameManager.StartCargoLevel", "wait 1", "click GameManager.SkipAnimation");
        Has(o, "TrafficSound plays", "HelloCargo stops", "SkipButton hidden", "CargoTruckDriver plays DrivingTruck");
        Lacks(Then("wait 15"), "CargoTruckDriver plays GettingInCar", "Cash: 70");
    }

    [Fact]
    public void Job15_Countdown()
    {
        Fresh(1);
        // Level 1 allows 60 s. 49.92 s after the skip the clock reads 10 with no warning yet; the
        // warning comes as it drops to 9.
        var o = Load("GamePlay", "click GameManager.SkipAnimation", "wait 49.9");
        Has(o, "Text_Time: 10");
        Lacks(o, "TimeoutSound plays");
        o += Then("wait 1");
        Has(o, "Text_Time: 9", "TimeoutSound plays");
        // o keeps adding up, so the Single checks count each sound once over everything since the
        // skip, including the frozen time after the failure.
        o += Then("wait 9", "wait 5");
        Has(o, "ObjectiveFailDialogue shown", "ad 2 shows", "CargoTruck frozen");
        Assert.True(Time.timeScale < 0.001f);
        Assert.Single(Lines(o), "TimeoutSound plays");
        Assert.Single(Lines(o), "LevelFailedSound plays");
    }

    [Fact]
    public void Job16_TruckControls()
    {
        Fresh(3);
        // The pedal clicks go straight to the truck's input component, found by its object name,
        // while the CarController clicks drive the on-screen buttons.
        var o = Load("GamePlay", "click CarController.RacePressed", "click CargoTruck.raceForwardPointer down",
            "click CarController.BrakePressed", "click CargoTruck.raceReversePointer down", "click CarController.DashboardClicked",
            "click CarController.highBeamPressed", "click CarController.HornPressed");
        Has(o, "RaceButton shown", "CargoTruck forward pedal pressed", "BrakeButton shown", "CargoTruck reverse pedal pressed",
            "DashboardButtons shown", "HighBeam1 shown", "HighBeam2 shown", "Horn plays");
        o = Then("click CarController.RaceReleased", "click CargoTruck.raceForwardPointer up", "click CarController.BrakeReleased",
            "click CargoTruck.raceReversePointer up", "click CarController.DashboardClicked", "click CarController.highBeamReleased",
            "click CarController.HornReleased");
        Has(o, "RaceButton hidden", "CargoTruck forward pedal released", "BrakeButton hidden", "CargoTruck reverse pedal released",
            "DashboardButtons hidden", "HighBeam1 hidden", "HighBeam2 hidden", "Horn stops");
        // Each side toggles on its own: with the left on, double turns the right on and the left off.
        Has(Then("click CarController.LeftIndicatorPressed"), "LeftIndicator1 shown", "LeftIndicator2 shown", "IndicatorSound plays");
        Has(Then("click CarController.DoubleIndicatorPressed"), "RightIndicator1 shown", "RightIndicator2 shown", "LeftIndicator1 hidden", "LeftIndicator2 hidden",
            "IndicatorSound stops");
        Has(Then("click CarController.RightIndicatorPressed"), "RightIndicator1 hidden", "RightIndicator2 hidden");
    }

    [Fact]
    public void Job17_PauseMenu()
    {
        Fresh(1);
        // With timeScale near 0, wait 30 moves no game time: the clock does not reach 54 during
        // the pause, and it does one second after resuming.
        var o = Load("GamePlay", "click GameManager.SkipAnimation", "wait 5", "click PauseScript.PauseClicked", "wait 30");
        Has(o, "PauseDialogue shown", "PauseMusic plays", "SFX hidden", "CargoTruck frozen", "MiniTruck frozen", "ad 3 shows");
        Assert.True(Time.timeScale < 0.001f);
        Lacks(o, "Text_Time: 54");
        o = Then("click PauseScript.ResumeClicked", "wait 1");
        Has(o, "PauseDialogue hidden", "PauseMusic stops", "CargoTruck free", "Text_Time: 54");
        Has(Then("click PauseScript.SettingsClicked"), "SettingsDialogue shown");
        Has(Then("click PauseScript.backFromSettingsClicked"), "SettingsDialogue hidden");
        // Restart reloads GamePlay and Home goes back to the menu; each load happens at the end of
        // the click's frame.
        Has(Then("click PauseScript.RestartLevelClicked"), "scene GamePlay");
        Has(Then("click PauseScript.HomeClicked"), "ad 1 shows", "scene Menu");
    }

    [Fact]
    public void Job18_GameSound()
    {
        Fresh(1);
        // The off state is saved in prefs and read again by the next GamePlay load.
        var o = Load("GamePlay", "click SoundManager.MusicClicked", "click SoundManager.SFXClicked");
        Has(o, "Music hidden", "MusicOff shown", "SFX hidden", "CarSounds hidden", "ForkLifterSounds hidden", "SFXOff shown");
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
        Has(Load("GamePlay"), "Music hidden", "MusicOff shown", "SFX hidden", "SFXOff shown");
        // The radio picks its track at random, so the test reads which Track line played and
        // expects that same one to stop.
        var track = Lines(Then("click SoundManager.FM_Music_ON")).Single(l => l.StartsWith("Track")).Replace(" plays", "");
        Has(Then("click SoundManager.FM_Music_Off"), "FM_Off hidden", track + " stops");
        // Resuming from the pause keeps the saved SFX off.
        Lacks(Then("click PauseScript.PauseClicked", "click PauseScript.ResumeClicked"), "SFX shown", "CarSounds shown");
    }

    [Fact]
    public void Job19_Map()
    {
        Fresh(3);
        // Opening the map freezes the truck and time; going back sets timeScale to exactly 1
        // again.
        var o = Load("GamePlay", "click GameManager.SkipAnimation", "click MAP_Handler.MapClicked");
        Has(o, "FullMapCamera shown", "PlayerProfile hidden", "TruckControls hidden", "CargoTruck frozen");
        Assert.True(Time.timeScale < 0.001f);
        Has(Then("click MAP_Handler.BackToGameClicked"), "FullMapCamera hidden", "PlayerProfile shown", "TruckControls shown", "CargoTruck free");
        Assert.Equal(1f, Time.timeScale);
        // The minimap camera takes the truck's x and z at height 350. The arrow's expected facing
        // is the unit vector toward Destination3 at (300, 0, 100): 300 and 100 over the length
        // 316.23 give 0.95 and 0.32.
        o = Then("move CargoTruck 5 0 7", "look MiniMapCamera", "look arrow");
        Has(o, "MiniMapCamera at (5.00, 350.00, 7.00) facing (0.00, 0.00, 1.00)", "arrow at (0.00, 0.00, 0.00) facing (0.95, 0.00, 0.32)");
    }

    [Fact]
    public void Job20_Delivery()
    {
        Fresh(2);
        PlayerPrefs.SetInt("LevelsUnlocked", 2);
        // After 1.92 s inside, only the parking image shows and LevelsUnlocked is still 2; by 2.12
        // s it is 3.
        var o = Load("GamePlay", "click GameManager.SkipAnimation", "enter Destination2", "wait 1.9");
        Has(o, "ParkingImage shown");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
        o = Then("wait 0.2");
        Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
        Has(o, "MiniTruck frozen", "Marker2 hidden", "CargoBoy plays CarryingBox", "WalkingSound plays");
        // The later steps are bracketed the same way: the box is placed between 5.12 and 7.12 s,
        // the dialogue shows by 8.52 s and its ad by 10.52 s.
        o = Then("wait 3");
        Has(o, "GreatJobVoiceOver plays");
        Lacks(o, "CargoBoy plays PlacingBox");
        Has(Then("wait 2"), "CargoBoy plays PlacingBox");
        Has(Then("wait 1.4"), "ObjectiveCompleteDialogue shown");
        Has(Then("wait 2"), "ad 2 shows");
        // NextObjectiveClicked returns to the menu, which opens on level selection.
        Has(Then("click GameManager.NextObjectiveClicked"), "scene Menu", "LevelSelection shown");
    }

    [Fact]
    public void Delivery_CargoTruck_UnlocksOnlyForward_AndLeavingResetsTheBar()
    {
        Fresh(3);
        PlayerPrefs.SetInt("LevelsUnlocked", 5);
        // Leaving after 1.02 s resets the parking bar. Re-entering then needs the full time again:
        // 1.52 s is not enough, but 2.52 s is.
        Has(Load("GamePlay", "click GameManager.SkipAnimation", "enter Destination3", "wait 1", "exit Destination3"), "ParkingImage hidden");
        Lacks(Then("enter Destination3", "wait 1.5"), "ObjectiveCompleteDialogue shown");
        var o = Then("wait 1");
        Has(o, "ObjectiveCompleteDialogue shown", "HappySound plays", "CargoTruck frozen");
        Lacks(o, "ad 2 shows");
        Has(Then("wait 2"), "ad 2 shows");
        // Finishing level 3 with five levels already open leaves LevelsUnlocked at 5.
        Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Fact]
    public void Job21_PaintShop()
    {
        Fresh(3);
        // Entering the paint shop with the pedal held releases it and freezes the truck; the paint
        // UI appears between 1.92 and 2.12 s later.
        var o = Load("GamePlay", "click GameManager.SkipAnimation", "click CargoTruck.raceForwardPointer down", "enter PaintShop", "wait 1.9");
        Has(o, "GreenMarker hidden", "PlayerProfile hidden", "CargoTruck frozen", "CargoTruck forward pedal released", "PaintShopObject shown",
            "EnteringDoor shown", "DoorSound plays");
        Lacks(o, "TruckSelectionPaintShopUI shown");
        Has(Then("wait 0.2"), "TruckSelectionPaintShop shown", "TruckSelectionPaintShopUI shown");
        Has(Then("click TruckSelectionPaintShop.RedClicked", "wait 2.1"), "CargoTruckMaterial texture CargoTextureRed");
        o = Then("click PaintShop.DoneWithThePaintShop", "wait 1.9");
        Has(o, "TruckSelectionPaintShopUI hidden", "ExitingDoor shown");
        Lacks(o, "CargoTruck free");
        Has(Then("wait 0.2"), "CargoTruck free", "PaintShopObject hidden", "PlayerProfile shown");
        // A re-entry after the exit and 14.5 s shows no door. Exiting again, waiting 0.5 s more
        // and entering does show it, along with GreenMarker.
        Lacks(Then("exit PaintShop", "wait 14.5", "enter PaintShop"), "EnteringDoor shown");
        Has(Then("exit PaintShop", "wait 0.5", "enter PaintShop"), "GreenMarker shown", "EnteringDoor shown");
    }

    [Fact]
    public void Job22_Accident()
    {
        Fresh(3);
        // The accident dialogue comes between 3.92 and 4.12 s after the trigger, and no ad shows
        // at all.
        var o = Load("GamePlay", "click GameManager.SkipAnimation", "click CargoTruck.raceForwardPointer down", "enter CycleTrigger", "wait 3.9");
        Has(o, "AccidentCamera shown", "CargoTruck forward pedal released", "Cycle halts", "Cycle plays Accident", "CycleAccident plays");
        Lacks(o, "ObjectiveFailAccidentDialogue shown");
        o = Then("wait 0.2");
        Has(o, "ObjectiveFailAccidentDialogue shown", "LevelFailedSound plays", "CargoTruck frozen");
        Assert.DoesNotContain(Lines(o), l => l.StartsWith("ad "));
    }

    [Fact]
    public void Job23_Traffic()
    {
        Fresh(3);
        // Entering the traffic car's trigger halts it and stops its animations. After the exit it
        // resumes between 3.92 and 4.12 s later.
        var o = Load("GamePlay", "enter TrafficCar", "wait 10");
        Has(o, "TrafficCar halts", "TrafficCar animation stops", "Wheel1 animation stops", "Wheel4 animation stops");
        Lacks(o, "TrafficCar moves on");
        Lacks(Then("exit TrafficCar", "wait 3.9"), "TrafficCar moves on");
        Has(Then("wait 0.2"), "TrafficCar moves on", "TrafficCar plays Drive");
        // Held while anything stays inside, though an earlier exit's resume comes due.
        o = Then("enter TrafficCar", "exit TrafficCar", "enter TrafficCar", "wait 6");
        // Only the last line starting with TrafficCar counts, so the car must be halted at the end
        // of the wait.
        Assert.Equal("TrafficCar halts", Lines(o).Last(l => l.StartsWith("TrafficCar ")));
    }

    [Fact]
    public void Job24_DrivingCar()
    {
        Fresh(1);
        // The car controls show between 4.92 and 5.12 s after EnteringCar.
        Lacks(Load("GamePlay", "click DrivingCar.EnteringCar", "wait 4.9"), "CarControllers shown");
        Has(Then("wait 0.2"), "CarControllers shown", "CarIgnitionAudio plays", "CarEngineAudio shown", "DriverENTRYCamera hidden",
            "DriverEXITCamera hidden", "MainCamera shown");
    }

    [Fact]
    public void Job25_PlayerProfile()
    {
        Fresh(5);
        Has(Load("GamePlay", "click PlayerProfile.EditNameClicked"), "EnterName shown");
        // type fills the InputField of the object named Name with the words after it, and the OK
        // click saves them as the PlayerName pref.
        Has(Then("type Name Ann Lee", "click PlayerProfile.okEnterNameClicked"), "EnterName hidden", "PlayerName: Ann Lee");
        Assert.Equal("Ann Lee", PlayerPrefs.GetString("PlayerName", null));
        PlayerPrefs.SetInt("Cash", 250);
        PlayerPrefs.SetInt("LevelsUnlocked", 7);
        // With seven levels unlocked the profile reports six jobs done, and it shows the cash pref
        // set just before.
        Has(Then("click PlayerProfile.JobUpdate"), "JobsDone: 6", "Cash: 250");
    }

    [Fact]
    public void Job26_CashAndBestTime()
    {
        Fresh(3);
        // Buying takes the fresh 100 to 70, and Selling then gives 110.
        Has(Load("GamePlay", "click GameManager.SkipAnimation", "wait 10", "click GameManager.Buying"), "Cash: 70");
        Has(Then("click GameManager.Selling"), "Cash: 110");
        // The match is on a substring, so the printed value may carry digits after "10."; level
        // 3's best time is saved as the int 10.
        Assert.Contains("GetTotalTime returns 10.", Then("click stopWatch.GetTotalTime"));
        Assert.Equal(10, PlayerPrefs.GetInt("BestTime3"));
        // Level 1 was never played, so BestTime1 is absent and the -1 default comes back.
        Assert.Equal(-1, PlayerPrefs.GetInt("BestTime1", -1));
        Then("wait 5", "click stopWatch.GetTotalTime");
        // A later reading of about 15 s leaves BestTime3 at 10.
        Assert.Equal(10, PlayerPrefs.GetInt("BestTime3"));
    }
}
