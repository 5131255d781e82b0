/*
 * Runs the example's scenes through the engine frame by frame and checks what the game's scripts
 * and AdsManager do, from object state and from the console log. Console output goes into a
 * per-test StringWriter, so log checks see only what that test printed. Times are counted in 1/60
 * s frames: Run(0.1f) is 6 frames, and Click or Touch adds one frame so its input is used.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the game's scripts do, each from a freshly loaded scene of the example.</summary>
public class JobTests
{
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance per test, but static state (timeScale, the scripts' static
    /// fields, ad fills) carries over, so it is reset here, and the assembly turns off parallel
    /// runs. Reading defaultManager first lets whatever its first creation prints go to the
    /// previous output, not this log.
    /// </summary>
    public JobTests()
    {
        _ = AdsManager.defaultManager;
        Console.SetOut(log);
        Scenes.Register();
        Time.timeScale = 1;
        playbutton.nitro = noseffect.n = 0;
        Advertisement.fill = MobileAds.fill = Heyzap.HZInterstitialAd.fill = true;
        Advertisement.result = ShowResult.Finished;
    }

    static GameObject Get(string name) => Engine.objects.First(o => o.name == name);

    static void Click(float x, float y)
    {
        Engine.Click(x, y);
        Engine.Frame();
    }

    static void Touch(float x, float y)
    {
        Engine.Touch(new Vector2(x, y));
        Engine.Frame();
    }

    /// <summary>
    /// Sums the x and y angles so either axis counts, then wraps into [0, 360): from 350 to 10
    /// gives (10 - 350) % 360 = -340, plus 360, 20.
    /// </summary>
    static float Turn(Func<Vector3> angles, Action act)
    {
        float before = angles().x + angles().y;
        act();
        return ((angles().x + angles().y - before) % 360 + 360) % 360;
    }

    /// <summary>
    /// Passing true allows a non-public constructor, giving each test its own AdsManager apart from
    /// defaultManager.
    /// </summary>
    static AdsManager NewAds() => (AdsManager)Activator.CreateInstance(typeof(AdsManager), true);

    /// <summary>The network whose ad the call showed, or "" when none did.</summary>
    string Shown(Action show)
    {
        log.GetStringBuilder().Clear();
        show();
        string line = log.ToString().Split('\n').FirstOrDefault(l => l.Contains(" shown")) ?? "";
        return line.Split(':')[0];
    }

    [Fact]
    public void MenuIntroSwitchesCamerasAfterFiveSecondsThenMoves()
    {
        Engine.Load("Menu");
        // 4.9 s is 294 frames and 0.2 s 12 more, so the two checks fall either side of 5 s.
        Engine.Run(4.9f);
        Assert.True(Get("cam1").activeSelf);
        Assert.False(Get("play_cube").activeSelf);
        Engine.Run(0.2f);
        Assert.False(Get("cam1").activeSelf);
        Assert.True(Get("cam2").activeSelf && Get("play_cube").activeSelf && Get("QUIT").activeSelf);
        float z = Get("intro").transform.position.z;
        Engine.Frame();
        Assert.Equal(z - 0.5f, Get("intro").transform.position.z, 3);
    }

    [Fact]
    public void PlayStartsTheNitroRunAndLoadsCarSelectionThreeSecondsLater()
    {
        Engine.Load("Menu");
        Engine.Run(5.1f);
        // cam2 is active after 5.1 s and pixel (400, 300) lies on its axis, so the ray hits
        // play_cube at the origin.
        Click(400, 300);
        Assert.True(Get("nitro").activeSelf);
        Engine.Run(1.1f);
        float z = Get("car").transform.position.z;
        Engine.Frame();
        Assert.Equal(z + 1.2f, Get("car").transform.position.z, 3);
        Assert.False(Get("nos_effect").activeSelf);
        // Frames since the click: 1 + 66 + 1 + 102 = 170, about 2.83 s, still Menu; 12 more make
        // 182, about 3.03 s, past three seconds.
        Engine.Run(1.7f);
        Assert.Contains(Engine.objects, o => o.name == "car");
        Engine.Run(0.2f);
        Assert.Contains(Engine.objects, o => o.name == "showroom_car");
    }

    [Fact]
    public void PlayCubeClicksAreGuardedForASecondAndLoadTheSceneOnce()
    {
        Engine.Load("Menu");
        // Activating play_cube by hand skips the intro; the click at about 0.52 s must leave nitro
        // at 0, and the clicks at about 1.15 s and 1.67 s must lead to a single load, seen as the
        // same showroom_car a second later.
        Get("play_cube").SetActive(true);
        Engine.Run(0.5f);
        Click(400, 300);
        Engine.Run(0.6f);
        Click(10, 10);
        Assert.Equal(0, playbutton.nitro);
        Click(400, 300);
        Engine.Run(0.5f);
        Click(400, 300);
        Engine.Run(2.6f);
        GameObject car = Get("showroom_car");
        Engine.Run(1);
        Assert.Same(car, Get("showroom_car"));
    }

    [Fact]
    public void PlayAndQuitHandlersLoadLevelOneAndQuit()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Engine.Load("Menu");
        Get("play_cube").GetComponent<playbutton>().Quit();
        Assert.True(quit);
        Get("play_cube").GetComponent<playbutton>().play();
        Engine.Frame();
        Assert.Contains(Engine.objects, o => o.name == "showroom_car");
    }

    [Fact]
    public void ClickOnQuitEndsTheGame()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Engine.Load("Menu");
        Engine.Run(5.1f);
        // 300 - 60 is one unit below the centre, world y = -1, in the gap between play_cube (y
        // from -0.5 to 0.5) and QUIT (y from -2.5 to -1.5), so the ray hits nothing.
        Click(400, 300 - 60);
        Assert.False(quit);
        Click(400, 180);
        Assert.True(quit);
    }

    [Fact]
    public void WheelsSpinAtTheirRatesOfGameTime()
    {
        Engine.Load("Menu");
        // One frame first so Start has run; each Run(0.1f) is 6 frames. Turn works mod 360, so 285
        // is also a 75° turn the other way.
        Engine.Frame();
        Assert.Equal(75, Turn(() => Get("wheel").transform.eulerAngles, () => Engine.Run(0.1f)), 1);
        Assert.Equal(125, Turn(() => Get("tyre").transform.eulerAngles, () => Engine.Run(0.1f)), 1);
        Assert.Equal(285, Turn(() => Get("back_wheel").transform.eulerAngles, () => Engine.Run(0.1f)), 1);
    }

    [Fact]
    public void TurntableSpinsUntouchedAndTurnsOnlyByADragInTheLowerHalf()
    {
        Engine.Load("CarSelection 1");
        Engine.Frame();
        Func<Vector3> angles = () => Get("showroom_car").transform.eulerAngles;
        // 0.5 per untouched frame; the drag from (100, 100) to (150, 120) reads 325, that is -35,
        // while moves at y 500 and above, the upper half with y counting up, must give 0.
        Assert.Equal(0.5f, Turn(angles, Engine.Frame), 3);
        Touch(100, 100);
        Assert.Equal(360 - 35, Turn(angles, () => Touch(150, 120)), 3);
        Assert.Equal(0, Turn(angles, () => { Touch(150, 500); Touch(300, 550); }), 3);
        // After the lift, Touch(400, 100) begins a new touch, which must turn nothing.
        Engine.Touch(null);
        Assert.Equal(0, Turn(angles, () => Touch(400, 100)), 3);
    }

    [Fact]
    public void SliderShowsTheNumberAndKeepsItsValueWhenTextIsNoNumber()
    {
        Engine.Load("CarSelection 1");
        Get("speed_text").GetComponent<Text>().text = "250";
        Engine.Frame();
        Assert.Equal(250, Get("speed_bar").GetComponent<Slider>().value);
        Get("speed_text").GetComponent<Text>().text = "fast";
        Engine.Frame();
        // The log must show a FormatException, which Engine.Call logs without stopping the frame,
        // and the slider keeps 250.
        Assert.Contains("FormatException", log.ToString());
        Assert.Equal(250, Get("speed_bar").GetComponent<Slider>().value);
    }

    [Fact]
    public void NosButtonShowsAndHidesTheEffect()
    {
        Engine.Load("Race");
        Get("nos").GetComponent<noseffect>().nos_down();
        Engine.Frame();
        Assert.True(Get("nos_effect").activeSelf);
        Get("nos").GetComponent<noseffect>().nos_up();
        Engine.Frame();
        Assert.False(Get("nos_effect").activeSelf);
    }

    [Fact]
    public void TurboPickupShowsNosForSixSecondsAndASecondEntryDoesNotExtendIt()
    {
        Engine.Load("Race");
        Engine.Frame();
        GameObject turbo = Get("spawner").GetComponent<upgradeSpawner>().turbo;
        turbo.transform.position = Get("Player").transform.position;
        // Placing the turbo on the player makes the trigger boxes overlap at about 0.03 s; moved
        // away and back gives a second entry near 3.13 s, yet the effect must end between 5.92 s
        // and 6.12 s, six seconds after the first entry.
        turbo.SetActive(true);
        Engine.Run(0.1f);
        Assert.True(Get("nos_effect").activeSelf && Get("nos").GetComponent<RCC_UIController>().pressing);
        turbo.transform.position = new Vector3(0, 1, 50);
        Engine.Run(3);
        turbo.transform.position = Get("Player").transform.position;
        Engine.Run(2.8f);
        Assert.True(Get("nos_effect").activeSelf);
        Engine.Run(0.2f);
        Assert.False(Get("nos_effect").activeSelf || Get("nos").GetComponent<RCC_UIController>().pressing);
    }

    [Fact]
    public void PowerUpsShowOneAtATimeAheadOfThePlayerFromTenSeconds()
    {
        Engine.Load("Race");
        Engine.Frame();
        // After one frame all five prefabs have clones, named with Instantiate's "(Clone)".
        var clones = Engine.objects.Where(o => o.name.EndsWith("upgrade(Clone)")).ToList();
        Assert.Equal(5, clones.Count);
        Get("Player").transform.position = new Vector3(0, 0.5f, 100);
        Engine.Run(9.9f);
        Assert.DoesNotContain(clones, c => c.activeSelf);
        Engine.Run(1.2f);
        GameObject shown = Assert.Single(clones, c => c.activeSelf);
        Vector3 p = shown.transform.position;
        // With the player at z = 100 the shown power-up must be at z = 170, y = 1 and a whole x
        // from -6 to 5.
        Assert.True(p.x == (int)p.x && p.x >= -6 && p.x <= 5 && p.y == 1 && p.z == 170, p.ToString());
        Assert.Contains("pawn", log.ToString());
        Engine.Run(11);
        Assert.True(log.ToString().Split('\n').Count(l => l.Contains("pawn")) >= 2);
    }

    [Fact]
    public void GameOverStopsTimeAfterSixSecondsPansAndLogsHitPlayOnce()
    {
        Engine.Load("GameOver");
        Engine.Run(0.5f);
        // Clicks land at about 0.52 s, a miss at 1.53 s, then hits at 1.55 s and 1.57 s; no "hit
        // play" may follow the first click, and only one the later two.
        Click(400, 300);
        Engine.Run(1);
        Click(10, 10);
        Assert.DoesNotContain("hit play", log.ToString());
        Click(400, 300);
        Click(400, 300);
        Assert.Single(log.ToString().Split('\n'), l => l == "hit play");
        Engine.Run(4.3f);
        Assert.Equal(1, Time.timeScale);
        // 352 frames is about 5.87 s and 364 about 6.07 s; with timeScale 0 each deltaTime is 0,
        // yet the camera must still move 0.5 per frame.
        Engine.Run(0.2f);
        Assert.Equal(0, Time.timeScale);
        float x = Get("camera").transform.position.x;
        Engine.Frame();
        Assert.Equal(x + 0.5f, Get("camera").transform.position.x, 3);
        // Loading Menu does not reset timeScale, so Menu's wheels must stay still for the whole
        // second.
        Engine.Load("Menu");
        Assert.Equal(0, Turn(() => Get("wheel").transform.eulerAngles, () => Engine.Run(1)));
    }

    [Fact]
    public void AdsManagerStartsTheNetworksAndEachCallShowsItsNetwork()
    {
        AdsManager ads = NewAds();
        // Creating the manager must have started every network, loaded and hidden a banner and
        // loaded an interstitial.
        foreach (string line in new[] { "Unity Ads: initialised", "AdMob: initialised", "Heyzap: started", "AdMob: banner loaded", "AdMob: banner hidden", "AdMob: interstitial loaded" })
            Assert.Contains(line, log.ToString());
        Assert.Equal("AdMob", Shown(ads.ShowBanner));
        log.GetStringBuilder().Clear();
        ads.HideBanner();
        Assert.Equal("AdMob: banner hidden", log.ToString().Trim());
        Assert.Equal("Unity Ads", Shown(ads.ShowPauseAd));
        Assert.Equal("AdMob", Shown(ads.ShowAdmobInterstitialAd));
        Assert.Equal("Heyzap", Shown(ads.Show_heyzap));
        Assert.Equal("Unity Ads", Shown(ads.Show_unity));
        Assert.True(ads.rewardedAdAvailable() && ads.rewardedVideoAvailable());
        Advertisement.fill = false;
        Assert.False(ads.rewardedVideoAvailable());
    }

    [Fact]
    public void AdRotationsTakeTheirFirstNetworkInTurn()
    {
        AdsManager ads = NewAds();
        Assert.Equal(new[] { "AdMob", "Unity Ads", "AdMob" }, new[] { Shown(ads.ShowGameLoadAd), Shown(ads.ShowGameLoadAd), Shown(ads.ShowGameLoadAd) });
        Assert.Equal(new[] { "Unity Ads", "AdMob", "Unity Ads" }, new[] { Shown(ads.ShowLevelFailedAd), Shown(ads.ShowLevelFailedAd), Shown(ads.ShowLevelFailedAd) });
        Assert.Equal(new[] { "Unity Ads", "Heyzap", "AdMob", "Unity Ads" }, new[] { Shown(ads.ShowLevelCompleteAd), Shown(ads.ShowLevelCompleteAd), Shown(ads.ShowLevelCompleteAd), Shown(ads.ShowLevelCompleteAd) });
        Assert.Equal(new[] { "Heyzap", "Unity Ads", "Heyzap" }, new[] { Shown(ads.ShowQuitAd), Shown(ads.ShowQuitAd), Shown(ads.ShowQuitAd) });
    }

    [Fact]
    public void AdRotationsFallBackWhenTheirFirstNetworkHasNoFill()
    {
        AdsManager ads = NewAds();
        Advertisement.fill = false;
        Assert.Equal(new[] { "AdMob", "AdMob" }, new[] { Shown(ads.ShowGameLoadAd), Shown(ads.ShowGameLoadAd) });
        Assert.Equal("AdMob", Shown(ads.ShowLevelFailedAd));
        Assert.Equal("Heyzap", Shown(ads.ShowLevelCompleteAd));
        Assert.Equal(new[] { "Heyzap", "Heyzap" }, new[] { Shown(ads.ShowQuitAd), Shown(ads.ShowQuitAd) });
        Heyzap.HZInterstitialAd.fill = false;
        Assert.Equal("AdMob", Shown(ads.ShowLevelCompleteAd));
        // LoadAd reads MobileAds.fill at the time of loading, so a new manager is made once fill
        // is off.
        MobileAds.fill = false;
        ads = NewAds();
        Advertisement.fill = true;
        Assert.Equal(new[] { "Unity Ads", "Unity Ads" }, new[] { Shown(ads.ShowGameLoadAd), Shown(ads.ShowGameLoadAd) });
        Assert.Equal(new[] { "Unity Ads", "Unity Ads" }, new[] { Shown(ads.ShowLevelFailedAd), Shown(ads.ShowLevelFailedAd) });
        Assert.Equal(new[] { "Unity Ads", "Unity Ads", "Unity Ads" }, new[] { Shown(ads.ShowLevelCompleteAd), Shown(ads.ShowLevelCompleteAd), Shown(ads.ShowLevelCompleteAd) });
        Assert.Equal("Unity Ads", Shown(ads.ShowQuitAd));
    }

    [Fact]
    public void AClosedOrFailedInterstitialIsReplaced()
    {
        AdsManager ads = NewAds();
        Assert.Equal("AdMob", Shown(ads.ShowAdmobInterstitialAd));
        Assert.True(ads.rewardedAdAvailable());
        // The new manager's failure event arrives on the next frame while fill is still off; once
        // fill returns, one more frame must be enough for a show to display AdMob.
        MobileAds.fill = false;
        ads = NewAds();
        Engine.Frame();
        MobileAds.fill = true;
        Assert.False(ads.rewardedAdAvailable());
        Engine.Frame();
        Assert.Equal("AdMob", Shown(ads.ShowAdmobInterstitialAd));
    }

    [Fact]
    public void AFinishedRewardedVideoAddsFiveHundredCoins()
    {
        // PlayerPrefs can carry coins over from earlier runs through its file, so the check
        // compares with the starting count, not 0.
        int coins = PlayerPrefs.GetInt("Coins");
        AdsManager.defaultManager.ShowUnityRewardedVideo();
        Assert.Equal(coins + 500, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void SkippedFailedAndPauseVideosPayNothing()
    {
        int coins = PlayerPrefs.GetInt("Coins");
        AdsManager.defaultManager.ShowPauseAd();
        Advertisement.result = ShowResult.Skipped;
        AdsManager.defaultManager.ShowUnityRewardedVideo();
        Advertisement.result = ShowResult.Failed;
        AdsManager.defaultManager.ShowUnityRewardedVideo();
        Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
    }
}
