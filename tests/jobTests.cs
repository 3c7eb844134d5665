/*
 * Drives the tour with text commands under xUnit: each test starts from a freshly built tour,
 * sends click, touch, frame and send commands through commandReader, and checks transforms,
 * components and active flags found by object name. Tests run one at a time because the scene
 * list, the current event system and the pending scene load live in static fields that every test
 * shares.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of ../shared/jobs.md run through the scenes that the start builds, with its commands.
public class jobTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test starts with the tour reloaded,
    /// every object of the previous test destroyed, and 40 frames already run.
    /// </summary>
    public jobTests()
    {
        sceneBuilder.register();
        SceneManager.LoadScene(1);
        run("frame 40");
    }

    /// <summary>
    /// Any command that replies with something other than an empty string fails the test, with that
    /// reply shown by Assert.Equal.
    /// </summary>
    static void run(params string[] lines)
    {
        foreach (var line in lines) Assert.Equal("", commandReader.run(line));
    }

    static GameObject find(string name) => commandReader.find(name);
    static T get<T>(string name) => find(name).GetComponent<T>();
    static Transform at(string name) => find(name).transform;
    /// <summary>
    /// Vectors count as equal within 0.01 units, which absorbs float rounding in the transform
    /// math.
    /// </summary>
    static void near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"{expected} != {actual}");
    /// <summary>
    /// Switches to the ground view and waits 60 frames so the switch has settled before the test
    /// goes on.
    /// </summary>
    static void groundView() => run("click NormalView", "frame 60");

    [Fact]
    public void loadingScreenShowsProgressThenTheTour()
    {
        // Loading the boot scene destroys the tour built by the constructor; SceneManager holds
        // progress at 0.9 for one frame and then replaces the scene, so the slider reads 0, then
        // 1, and on the third frame the loader is gone and the tour's Manager exists.
        SceneManager.LoadScene(0);
        run("frame");
        Assert.True(find("LoadingScreen").activeSelf);
        Assert.Equal(0, get<Slider>("Progress").value);
        run("frame");
        Assert.Equal(1, get<Slider>("Progress").value);
        run("frame");
        Assert.Null(find("Loader"));
        Assert.NotNull(find("Manager"));
    }

    [Fact]
    public void jumpFromSkyToGroundFliesToTheLocation()
    {
        run("click Go2", "frame 120");
        near(at("Location2").position, at("Player").position);
        near(new Vector3(0, 1.6f, 0), at("MainCamera").localPosition);
        // 140 equals the player's starting yaw of 90 plus Location2's 2 × 25 = 50.
        Assert.Equal(140, at("Player").eulerAngles.y, 1);
        Assert.Equal("Location 2", get<Text>("Title").text);
        Assert.Equal("About location 2", get<Text>("BodyText").text);
        Assert.True(find("Animation2").activeSelf);
        Assert.Equal("Narration2", get<AudioSource>("Narration").clip.name);
        Assert.True(get<AudioSource>("Narration").isPlaying);
        Assert.True(get<CapsuleCollider>("Player").enabled);
        Assert.False(get<jumpToManager>("Manager").inSky);
    }

    [Fact]
    public void jumpFromGroundToSkyAndSkyToSky()
    {
        run("click Go2", "frame 120", "click Go11", "frame 120");
        near(at("Location11").position, at("Player").position);
        Assert.True(get<oneFingerMovement>("Player").inSky);
        Assert.True(find("SkyCollider").activeSelf);
        Assert.False(find("Joystick").activeSelf);
        Assert.False(get<CapsuleCollider>("Player").enabled);
        // The fingers spread from 200 to 400 apart, zooming the camera in, yet the sky jump to
        // Location12 still puts the camera back at the sky pose (0, 14, −14).
        run("touch 800 500 1000 500", "touch 700 500 1100 500", "frame", "click Go12", "frame 120");
        near(new Vector3(0, 14, -14), at("MainCamera").localPosition);
        near(at("Location12").position, at("Player").position);
    }

    [Fact]
    public void jumpWithTheAudioOffOnlyChangesTheClip()
    {
        // The audio is switched off before the jump, so the clip still changes but nothing plays,
        // and the jump's animation is expected to stay hidden as well.
        run("click AudioButton", "click Go4", "frame 120");
        Assert.Equal("Narration4", get<AudioSource>("Narration").clip.name);
        Assert.False(get<AudioSource>("Narration").isPlaying);
        Assert.False(find("Animation4").activeSelf);
        Assert.Equal("Location 4", get<Text>("Title").text);
    }

    [Fact]
    public void jumpHighlightsItsButtonAndDisablesTheMenuForASecond()
    {
        // Go13 starts solid, so clicking Go12 must dim it; the menu is still disabled 30 frames
        // later.
        run("click Go12", "frame 30");
        Assert.Equal(0, get<Image>("Go13").color.a);
        Assert.False(get<Button>("Go0").enabled);
        // This click lands while the buttons are disabled, so Go3 is expected to stay transparent.
        run("click Go3", "frame 30");
        Assert.Equal(0, get<Image>("Go3").color.a);
        // After 90 frames in all the buttons work again, and the same click now makes Go3 solid
        // and Go12 transparent.
        run("frame 60", "click Go3", "frame 60");
        Assert.True(get<Button>("Go0").enabled);
        Assert.Equal(0, get<Image>("Go12").color.a);
        Assert.True(get<Image>("Go3").color.a > 0.9f);
    }

    [Fact]
    public void fadeGoesOutAndInThenHidesItsImage()
    {
        // The fade is sampled 20, 65, 105 and 135 frames after the click: alpha above 0.6, above
        // 0.8, below 0.6, then the image inactive.
        run("click Go12", "frame 20");
        Assert.True(find("Fade").activeSelf);
        Assert.True(get<Image>("Fade").color.a > 0.6f);
        run("frame 45");
        Assert.True(get<Image>("Fade").color.a > 0.8f);
        run("frame 40");
        Assert.True(get<Image>("Fade").color.a < 0.6f);
        run("frame 30");
        Assert.False(find("Fade").activeSelf);
    }

    [Fact]
    public void switchViewTellsEveryTouchScript()
    {
        run("click NormalView", "frame 30");
        near(new Vector3(0, 1.6f, 0), at("MainCamera").localPosition);
        Assert.Equal(0, at("MainCamera").localRotation.eulerAngles.x, 1);
        // Every component holding an inSky flag must have been told of the switch, not only the
        // camera.
        Assert.False(get<twoFingerRotate>("Scene").inSky || get<doubleTap>("UI").inSky || get<oneFingerMovement>("Player").inSky
            || get<pinchZoom>("Player").inSky || get<jumpToManager>("Manager").inSky);
        Assert.False(find("SkyCollider").activeSelf);
        Assert.True(find("Joystick").activeSelf);
        Assert.True(get<CapsuleCollider>("Player").enabled);
        // Both view buttons are locked during the switch, and AngelView is expected usable again
        // within 70 frames.
        Assert.False(get<Button>("NormalView").enabled || get<Button>("AngelView").enabled);
        run("frame 40");
        Assert.True(get<Button>("AngelView").enabled && get<Image>("AngelView").enabled);
        run("click AngelView", "frame 65");
        near(new Vector3(0, 14, -14), at("MainCamera").localPosition);
        Assert.True(get<oneFingerMovement>("Player").inSky && get<pinchZoom>("Player").inSky);
        Assert.True(get<Button>("NormalView").enabled);
    }

    [Fact]
    public void backToTheSkyTurnsThePlayerBackTo90Degrees()
    {
        // A one-finger drag in the ground view turns the camera; clicking AngelView must not snap
        // its angles at once, and after 60 frames the player is back at yaw 90 and at the origin.
        run("click Go2", "frame 120", "touch 960 540", "touch 1060 640", "frame");
        var look = at("MainCamera").eulerAngles;
        run("click AngelView");
        near(look, at("MainCamera").eulerAngles);
        run("frame 60");
        Assert.Equal(90, at("Player").eulerAngles.y, 1);
        near(Vector3.zero, at("Player").position);
    }

    [Fact]
    public void panInTheSkyThenRecentre()
    {
        var tabernacle = at("Tabernacle").position;
        // Dragging one finger down the screen in the sky view moves the player past x −10; the
        // next frame is expected to recentre Scene on CenterOfTab at the player's x, with the
        // tabernacle left where it was in world space.
        run("touch 960 540", "touch 960 640", "touch 960 740");
        Assert.True(at("Player").position.x < -10);
        run("frame");
        near(at("Scene").position, at("CenterOfTab").position);
        near(new Vector3(at("Player").position.x, 0, 0), at("CenterOfTab").position);
        near(tabernacle, at("Tabernacle").position);
    }

    [Fact]
    public void aTouchOverTheUIDoesNothing()
    {
        // x 100 lies in the menu, which covers x 0 to 300, so this drag must not move the player,
        // and the turn at x 1600 to 1800 is expected to be swallowed by the info screen.
        run("touch 100 540", "touch 100 740", "frame");
        near(Vector3.zero, at("Player").position);
        run("touch 1600 500 1800 500", "touch 1600 600 1800 400");
        Assert.Equal(0, at("Scene").eulerAngles.y, 1);
        groundView();
        // In the ground view a drag from the menu leaves the camera at the player's yaw of 90,
        // while a second finger dragging 100 pixels off the menu still turns it to 80.6, as in the
        // one-finger look test.
        run("touch 100 540", "touch 300 740");
        Assert.Equal(90, at("MainCamera").eulerAngles.y, 1);
        run("touch 100 540 960 540", "touch 100 540 1060 540");
        Assert.Equal(80.6f, at("MainCamera").eulerAngles.y, 1);
    }

    [Fact]
    public void lookAroundInGroundViewWithinThePitchLimits()
    {
        groundView();
        // A drag of 100 right and 100 up turns the camera to yaw 80.6 and pitch 8.3; the huge
        // drags that follow stop at the limits 60 and 300 that the scene sets on
        // oneFingerMovement.
        run("touch 960 540", "touch 1060 640");
        Assert.Equal(80.6f, at("MainCamera").eulerAngles.y, 1);
        Assert.Equal(8.3f, at("MainCamera").eulerAngles.x, 1);
        run("touch 1060 1540");
        Assert.Equal(60, at("MainCamera").eulerAngles.x, 1);
        run("frame", "touch 960 540", "touch 960 -1500");
        Assert.Equal(300, at("MainCamera").eulerAngles.x, 1);
    }

    [Fact]
    public void twoFingersTurnTheSceneInSkyViewOnly()
    {
        // The line between the fingers turns by atan(100 / 200) = 26.57 degrees, and the scene is
        // expected to turn that times π/4, about 20.9; half-pixel steps are expected to be too
        // small to turn it.
        run("touch 900 500 1100 500", "touch 900 550 1100 450");
        Assert.Equal(26.57f * Mathf.PI / 4, at("Scene").eulerAngles.y, 1);
        run("frame", "touch 900 500 1100 500", "touch 900 500.5 1100 499.5", "touch 900 501 1100 499");
        Assert.Equal(26.57f * Mathf.PI / 4, at("Scene").eulerAngles.y, 1);
        // After a ground jump the same gesture leaves the scene alone, and a two-finger drag does
        // not tilt the camera.
        run("frame", "click Go2", "frame 120", "touch 900 500 1100 500", "touch 900 550 1100 450");
        Assert.Equal(0, at("Scene").eulerAngles.y, 1);
        run("frame", "touch 950 500 1050 500", "touch 950 600 1050 600");
        Assert.Equal(0, at("MainCamera").localRotation.eulerAngles.x, 1);
    }

    [Fact]
    public void twoCloseFingersTiltTheCameraBetweenItsEnds()
    {
        var center = at("CenterOfTab").position;
        // Fingers 100 apart dragged 100 down tilt the camera to 45.67 and move CenterOfTab;
        // dragging further stops at the pitch limit 80 that lockRotation was given.
        run("touch 950 500 1050 500", "touch 950 600 1050 600");
        Assert.Equal(45.67f, at("MainCamera").localRotation.eulerAngles.x, 1);
        Assert.NotEqual(center, at("CenterOfTab").position);
        for (int y = 800; y < 840; y++) run($"touch 950 {y} 1050 {y}");
        Assert.Equal(80, at("MainCamera").localRotation.eulerAngles.x, 1);
        run("frame", "touch 950 500 1050 500");
        // Dragging the other way is expected to bring the pitch back near 0 but no further.
        for (int y = 200; y > 140; y--) run($"touch 950 {y} 1050 {y}");
        Assert.True(Mathf.Abs(Mathf.DeltaAngle(0, at("MainCamera").localRotation.eulerAngles.x)) < 3);
        // Fingers 400 apart exceed the fingerMaxDistance of 300 set by the scene, so this drag
        // must not tilt.
        run("frame", "touch 800 500 1200 500", "touch 800 900 1200 900");
        Assert.True(Mathf.Abs(Mathf.DeltaAngle(0, at("MainCamera").localRotation.eulerAngles.x)) < 3);
    }

    [Fact]
    public void pinchZoomsTheCameraInSkyView()
    {
        var start = at("MainCamera").localPosition;
        // Spreading from 100 to 300 pixels apart gives 200 × 0.02 = 4 units forward; closing to
        // 200 apart gives −100 × 0.02 = −2, leaving 2.
        run("touch 900 500 1000 500", "touch 800 500 1100 500");
        near(start + at("MainCamera").localRotation * Vector3.forward * 4, at("MainCamera").localPosition);
        run("touch 850 500 1050 500");
        near(start + at("MainCamera").localRotation * Vector3.forward * 2, at("MainCamera").localPosition);
    }

    [Fact]
    public void doubleTapHidesAndShowsTheMenu()
    {
        // The joystick is shown first so the test can see a sky-view double tap hide it along with
        // the menu; in the ground view the joystick stays.
        find("Joystick").SetActive(true);
        run("touch 960 540", "frame", "touch 960 540", "frame 40");
        Assert.False(find("Menu").activeSelf || find("Joystick").activeSelf);
        run("touch 960 540", "frame", "touch 960 540", "frame 40");
        Assert.True(find("Menu").activeSelf);
        groundView();
        run("touch 960 540", "frame", "touch 960 540", "frame 40");
        Assert.False(find("Menu").activeSelf);
        Assert.True(find("Joystick").activeSelf);
    }

    [Fact]
    public void narrationSwitchesOffAndOnAndPlaysTheCurrentClip()
    {
        // The narration starts on the clip of location 13.
        Assert.Equal("Narration13", get<AudioSource>("Narration").clip.name);
        run("click AudioButton");
        Assert.Equal("Audio off", get<Image>("AudioButton").sprite.name);
        Assert.False(get<toggleImages>("AudioButton").userWantsAudio());
        // With the audio off, playCurrentAudio must not start playback.
        run("send Narration playCurrentAudio");
        Assert.False(get<AudioSource>("Narration").isPlaying);
        run("click AudioButton", "send Narration changeAudio 7", "send Narration playCurrentAudio");
        Assert.Equal("Audio on", get<Image>("AudioButton").sprite.name);
        Assert.Equal("Narration7", get<AudioSource>("Narration").clip.name);
        Assert.True(get<AudioSource>("Narration").isPlaying);
        run("send Narration pauseAudio");
        Assert.False(get<AudioSource>("Narration").isPlaying);
    }

    [Fact]
    public void animationsPlayPauseHideAndSkipEmptySlots()
    {
        run("send Manager changeCurrentAnimation 4", "send Manager playAnimation");
        Assert.True(find("Animation4").activeSelf && get<Animator>("Animation4").GetBool("start"));
        run("send Manager pauseAnimation");
        Assert.Equal(0, get<Animator>("Animation4").speed);
        run("send Manager hideAnimation");
        Assert.False(find("Animation4").activeSelf || get<Animator>("Animation4").GetBool("start"));
        // Slot 5 is one of the null odd slots, so playing it must not fail; changeSleepMode false
        // keeps the screen awake and true hands it back to the system setting.
        run("send Manager changeCurrentAnimation 5", "send Manager playAnimation", "send Manager changeSleepMode false");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        run("send Manager changeSleepMode true");
        Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
    }

    [Fact]
    public void infoScreenTabsMediaAndPointOfInterest()
    {
        // Only the chosen tab keeps its Image enabled, and its label turns white while the others
        // are grey 0.5.
        run("click MediaTab");
        Assert.True(get<Image>("MediaTab").enabled);
        Assert.False(get<Image>("InfoTab").enabled || get<Image>("ScriptureTab").enabled);
        Assert.Equal(1, get<Text>("MediaTabText").color.r);
        Assert.Equal(0.5f, get<Text>("InfoTabText").color.r);
        run("click ScriptureTab");
        Assert.False(get<Image>("MediaTab").enabled || get<Image>("InfoTab").enabled);
        run("click InfoTab");
        Assert.False(get<Image>("MediaTab").enabled || get<Image>("ScriptureTab").enabled);
        run("click Photo");
        Assert.True(find("FrontImage").activeSelf);
        // The current location is still 13, so the photo and video are those of media template 13.
        Assert.Equal("Photo 13", get<Image>("Picture").sprite.name);
        var console = new StringWriter();
        // Console output is captured because opening the video is expected to write an OpenURL
        // line.
        Console.SetOut(console);
        run("click Video");
        Assert.Contains("OpenURL https://video.example/location13", console.ToString());
        // Only after the player enters the POI3 trigger is the button expected to open location 3,
        // filling the panels with clones of template 3; leaving the trigger hides the button
        // again.
        run("click POIButton3", "send POI3 OnTriggerEnter Player", "click POIButton3");
        Assert.Equal("Location 3", get<Text>("Title").text);
        Assert.Equal("Narration3", get<AudioSource>("Narration").clip.name);
        Assert.True(get<AudioSource>("Narration").isPlaying);
        Assert.Equal("Scripture3(Clone)", at("ScripturePanel").GetChild(0).name);
        Assert.Equal("Media3(Clone)", at("MediaPanel").GetChild(0).name);
        run("send POI3 OnTriggerExit Player");
        Assert.False(find("POIButton3").activeSelf);
    }

    [Fact]
    public void anEmptyScriptureSlotLeavesThePanelEmpty()
    {
        // Location 5 has no scripture template, so its panel stays empty while media still gets
        // one clone; 60 frames pass before Go6 so the menu is enabled again.
        run("click Go5", "frame");
        Assert.Equal(0, at("ScripturePanel").childCount);
        Assert.Equal(1, at("MediaPanel").childCount);
        run("frame 60", "click Go6", "frame");
        Assert.Equal("Scripture6(Clone)", at("ScripturePanel").GetChild(0).name);
    }

    [Fact]
    public void toggleArrowPanelAndSoundEffects()
    {
        run("click ArrowButton");
        Assert.False(find("LeftArrow").activeSelf);
        Assert.True(find("RightArrow").activeSelf);
        run("click ArrowButton", "click PanelButton");
        Assert.True(find("LeftArrow").activeSelf);
        Assert.True(find("Panel").activeSelf);
        // ValueChanged false is expected to hide Sfx and true to show it again.
        run("click PanelButton", "send Sfx ValueChanged false");
        Assert.False(find("Panel").activeSelf || find("Sfx").activeSelf);
        run("send Sfx ValueChanged true");
        Assert.True(find("Sfx").activeSelf);
    }

    [Fact]
    public void sceneBehavioursRun()
    {
        // Over 60 frames the cloud turns by its speedy value of 10 degrees, and the sign is
        // expected to face the camera about the y axis.
        var cloud = at("Cloud").eulerAngles.y;
        run("frame 60");
        Assert.Equal(cloud + 10, at("Cloud").eulerAngles.y, 1);
        var toCamera = at("MainCamera").position - at("Sign").position;
        Assert.Equal(Mathf.Repeat(MathF.Atan2(toCamera.x, toCamera.z) * Mathf.Rad2Deg, 360), at("Sign").eulerAngles.y, 1);
        // A player moved to (50, −3, 0) is expected to be pulled back to (34.9, 0, 0) within one
        // frame.
        at("Player").position = new Vector3(50, -3, 0);
        run("frame");
        near(new Vector3(34.9f, 0, 0), at("Player").position);
        // A 100-pixel drag turns the Ark to yaw 10.
        run("touch 960 540", "touch 1060 540");
        Assert.Equal(10, at("Ark").eulerAngles.y, 1);
        run("send Tent OnTriggerEnter Player");
        Assert.False(find("Roof").activeSelf);
        Assert.True(find("Menorah").activeSelf);
        run("send Tent OnTriggerExit Player");
        Assert.True(find("Roof").activeSelf);
        Assert.False(find("Menorah").activeSelf);
        // The altar's particles are expected to start between 50 and 70 frames after turnOn 1.
        run("send Altar turnOn 1", "frame 50");
        Assert.False(get<ParticleSystem>("Altar").isPlaying);
        run("frame 20");
        Assert.True(get<ParticleSystem>("Altar").isPlaying);
    }
}
