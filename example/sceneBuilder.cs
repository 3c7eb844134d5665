// The start builds the app's two scenes in code, as Unity would load them from scene files
// (../shared/scene.md lists them); art and data are plain placeholders named by location.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the boot and tour scenes in code; register must run before any SceneManager.LoadScene,
/// since SceneManager.builds is a dictionary that throws on a build index it does not hold.
/// </summary>
public static class sceneBuilder
{
    /// <summary>
    /// Maps build index 0 to boot and 1 to tour; calling it again only overwrites the same two
    /// entries.
    /// </summary>
    public static void register()
    {
        SceneManager.builds[0] = boot;
        SceneManager.builds[1] = tour;
    }

    /// <summary>
    /// Attaches with worldPositionStays false, so a later place sets coordinates relative to the
    /// parent; active false gives an object that starts hidden while its children still exist.
    /// </summary>
    static GameObject make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Sets position and rotation relative to the parent, with turnX as pitch and turnY as yaw in
    /// degrees and no roll, and returns the same object so calls can be chained.
    /// </summary>
    static GameObject place(GameObject g, float x, float y, float z, float turnX, float turnY)
    {
        g.transform.localPosition = new Vector3(x, y, z);
        g.transform.localRotation = Quaternion.Euler(turnX, turnY, 0);
        return g;
    }

    // an Image over the screen's columns from left to right
    static void image(GameObject g, float left = 0, float right = 0)
    {
        // With the default bounds the rectangle is empty, because screenMax.y stays 0 unless right
        // exceeds left, so such an image never catches a raycast or blocks a touch; image(menu, 0,
        // 300) covers x from 0 up to 300 over the full screen height.
        var i = g.AddComponent<Image>();
        i.screenMin = new Vector2(left, 0);
        i.screenMax = new Vector2(right, right > left ? Screen.height : 0);
    }

    /// <summary>
    /// The button gets an empty-rectangle Image, so it carries a color and an enabled flag that
    /// others can change without covering any screen area.
    /// </summary>
    static Button button(string name, GameObject parent, UnityAction click)
    {
        var g = make(name, parent);
        image(g);
        var b = g.AddComponent<Button>();
        b.onClick.AddListener(click);
        return b;
    }

    /// <summary>
    /// Every per-location array has 14 entries indexed 0 to 13, matching the 14 Go buttons, so
    /// index i in each array belongs to location i.
    /// </summary>
    static T[] each<T>(Func<int, T> make) => Enumerable.Range(0, 14).Select(make).ToArray();

    /// <summary>
    /// The loader is told to load build index 1; its loading screen starts inactive with a Progress
    /// slider child.
    /// </summary>
    public static void boot()
    {
        make("EventSystem").AddComponent<EventSystem>();
        var loader = make("Loader").AddComponent<loadScene>();
        loader.sceneIndex = 1;
        loader.loadingScreenObject = make("LoadingScreen", null, false);
        image(loader.loadingScreenObject);
        loader.slider = make("Progress", loader.loadingScreenObject).AddComponent<Slider>();
    }

    /// <summary>
    /// Components are wired through fields; the playerManager, jumpToManager and mainManager
    /// references are filled in at the end, once every object they point at exists.
    /// </summary>
    public static void tour()
    {
        make("EventSystem").AddComponent<EventSystem>();
        var manager = make("Manager");
        var players = manager.AddComponent<playerManager>();
        var jumps = manager.AddComponent<jumpToManager>();
        var animations = manager.AddComponent<animationController>();
        var main = manager.AddComponent<mainManager>();

        var narration = make("Narration");
        narration.AddComponent<AudioSource>();
        var audio = narration.AddComponent<audioController>();
        // Clips are named Narration0 to Narration13.
        audio.clips = each(i => new AudioClip { name = "Narration" + i });

        var player = place(make("Player"), 0, 0, 0, 0, 90);
        player.AddComponent<Rigidbody>();
        player.AddComponent<CapsuleCollider>();
        var fingers = player.AddComponent<oneFingerMovement>();
        (fingers.myPlayerManager, fingers.topAngle, fingers.botAngle) = (players, 300, 60);
        player.AddComponent<pinchZoom>();
        player.AddComponent<joystickBoundaries>();
        player.AddComponent<lockPosition>();
        // The camera starts at the same local pose as SkyView, 14 up and 14 back and pitched 45
        // degrees, so the tour opens in the sky view.
        var cam = place(make("MainCamera", player), 0, 14, -14, 45, 0);
        var camera = cam.AddComponent<Camera>();
        var view = cam.AddComponent<changeView>();
        var tilt = cam.AddComponent<twoFingerTilt>();
        (tilt.myGameManager, tilt.fingerMaxDistance) = (players, 300);
        var pitch = cam.AddComponent<lockRotation>();
        (pitch.topAngle, pitch.botAngle) = (300, 80);
        view.SkyView = place(make("SkyView", player), 0, 14, -14, 45, 0).transform;
        // GroundView sits at eye height 1.6 with no pitch.
        view.GroundView = place(make("GroundView", player), 0, 1.6f, 0, 0, 0).transform;

        var skyCollider = make("SkyCollider");
        skyCollider.AddComponent<CapsuleCollider>();
        var center = make("CenterOfTab").AddComponent<ControlCameraOffset>();
        center.myCam = camera;
        var scene = make("Scene");
        scene.AddComponent<twoFingerRotate>();
        var tabernacle = make("Tabernacle", scene);
        var relocation = scene.AddComponent<sceneRelocation>();
        (relocation.centerOfScene, relocation.tabCenter) = (center.gameObject, tabernacle);
        // Locations lie on a circle of radius 24 around the tabernacle, 0.45 radians apart, each
        // yawed 25 degrees more; Location2 is at angle 0.9, about (14.92, 0, 18.80), with yaw 50.
        jumps.jumpLocations = each(i => place(make("Location" + i, tabernacle), 24 * MathF.Cos(i * 0.45f), 0, 24 * MathF.Sin(i * 0.45f), 0, i * 25));
        // Locations 10 to 13 are sky jumps and 0 to 9 ground jumps.
        jumps.jumpToSky = each(i => i >= 10);
        // Odd slots stay null and even slots hold an inactive animation object, so whatever reads
        // this array meets empty slots.
        animations.animations = each(i => i % 2 == 1 ? null : make("Animation" + i, tabernacle, false));
        // The filter is needed because AddComponent cannot be called on the null slots.
        foreach (var a in animations.animations.Where(a => a != null)) a.AddComponent<Animator>();
        var altar = make("Altar", tabernacle);
        altar.AddComponent<ParticleSystem>();
        altar.AddComponent<turnOnVFX>();
        make("Cloud", tabernacle).AddComponent<constantRotator>().speedy = 10;
        place(make("Sign", tabernacle), 5, 0, 5, 0, 0).AddComponent<lookAtObject>();
        make("Ark", tabernacle).AddComponent<cameraBehaviour>();
        var poi = make("POI3", tabernacle);
        poi.AddComponent<CapsuleCollider>();
        poi.AddComponent<openPOI>();
        var tent = make("Tent", tabernacle);
        tent.AddComponent<CapsuleCollider>();
        var zone = tent.AddComponent<showAndHideObjects>();
        // The roof starts visible and the menorah inactive, the other way round from what the tent
        // zone sets on entry.
        zone.enterToHide = new[] { make("Roof", tabernacle) };
        zone.enterToShow = new[] { make("Menorah", tabernacle, false) };

        // The joystick starts hidden, as the tour opens in the sky view.
        var joystick = make("Joystick", null, false);
        image(joystick);
        var ui = make("UI");
        var fade = ui.AddComponent<fadeManager>();
        (fade.originalColor, fade.fadeInColor) = (new Color(0, 0, 0, 0), new Color(0, 0, 0, 1));
        ui.AddComponent<doubleTap>().joystick = joystick;
        var menu = make("Menu", ui);
        image(menu, 0, 300);
        var locations = make("Locations", menu);
        var highlight = locations.AddComponent<JumpToHighlight>();
        (highlight.transparent, highlight.solid) = (new Color32(0, 102, 204, 0), new Color32(0, 102, 204, 255));
        var disable = locations.AddComponent<disableButtonsForAbit>();
        // A foreach variable is fresh in each iteration, so each lambda keeps its own i and Go i
        // jumps to location i; Go13 starts solid and all others transparent.
        foreach (var i in Enumerable.Range(0, 14))
            button("Go" + i, locations, () => { jumps.jumpTo(i); highlight.highlightButton(i); disable.disableAllButtons(); })
                .GetComponent<Image>().color = i == 13 ? highlight.solid : highlight.transparent;
        players.AngelView = button("AngelView", menu, () => players.changeToBirdEyeView(true)).gameObject;
        // The chained assignment disables both the Button and the Image, so AngelView starts
        // neither clickable nor visible.
        players.AngelView.GetComponent<Button>().enabled = players.AngelView.GetComponent<Image>().enabled = false;
        players.NormalView = button("NormalView", menu, () => players.changeToNormalView(true)).gameObject;
        // Declared null first so the lambda can refer to it; the same statement assigns it before
        // any click can run the lambda.
        toggleImages audioButton = null;
        audioButton = button("AudioButton", menu, () => { audioButton.toggle(); audio.toggleAudio(); }).gameObject.AddComponent<toggleImages>();
        (audioButton.onSprite, audioButton.offSprite) = (new Sprite { name = "Audio on" }, new Sprite { name = "Audio off" });
        arrowToggle arrow = null;
        arrow = button("ArrowButton", menu, () => arrow.Toggle()).gameObject.AddComponent<arrowToggle>();
        (arrow.leftArrow, arrow.rightArrow) = (make("LeftArrow", arrow.gameObject), make("RightArrow", arrow.gameObject, false));
        toggleGameObject panel = null;
        panel = button("PanelButton", menu, () => panel.toggleImages()).gameObject.AddComponent<toggleGameObject>();
        panel.panelToToggle = make("Panel", menu, false);
        make("Sfx", menu).AddComponent<sfxToggle>();
        // The fade image starts inactive until the fade turns it on.
        fade.thisImage = make("Fade", ui, false);
        image(fade.thisImage);

        var infoScreen = make("InfoScreen");
        // The info screen catches touches over the rightmost 420 pixels of the screen, full
        // height.
        image(infoScreen, Screen.width - 420, Screen.width);
        var info = infoScreen.AddComponent<infoManager>();
        var tabs = infoScreen.AddComponent<infoPanelManager>();
        info.InfoPanel = make("InfoPanel", infoScreen);
        make("Title", info.InfoPanel).AddComponent<Text>();
        make("BodyText", make("Body", info.InfoPanel)).AddComponent<Text>();
        info.MediaPanel = make("MediaPanel", infoScreen);
        info.ScripturePanel = make("ScripturePanel", infoScreen);
        info.frontImage = make("FrontImage", infoScreen, false);
        image(make("Picture", info.frontImage));
        jumps.infoScroll = make("InfoScroll", infoScreen).AddComponent<ScrollRect>();
        // The tabs are ordered info, media, scripture, each calling the matching show method on
        // the same infoPanelManager.
        tabs.buttons = new[] { button("InfoTab", infoScreen, tabs.showInfoPanel), button("MediaTab", infoScreen, tabs.showMediaPanel),
            button("ScriptureTab", infoScreen, tabs.showScripturePanel) }.Select(b => b.gameObject).ToArray();
        // Each tab gets a Text child named after it, such as InfoTabText, showing the tab's own
        // name.
        foreach (var b in tabs.buttons) make(b.name + "Text", b).AddComponent<Text>().text = b.name;
        (tabs.chosenColor, tabs.defaultColor) = (new Color(1, 1, 1, 1), new Color(0.5f, 0.5f, 0.5f, 1));
        info.InfoTitles = each(i => "Location " + i);
        info.InfoTexts = each(i => "About location " + i);
        // The point-of-interest button starts inactive and, when clicked, hands location 3 and its
        // title to main.
        button("POIButton3", poi, () => main.updateLocation(3, info.InfoTitles[3])).gameObject.SetActive(false);

        // The Prefabs root is inactive, so its media and scripture templates are not
        // activeInHierarchy and stay out of GameObject.Find and the event system's raycast.
        var prefabs = make("Prefabs", null, false);
        info.MediaPanels = each(i => make("Media" + i, prefabs));
        // Select with an index pairs each media template with its location number for the names
        // below.
        foreach (var (media, i) in info.MediaPanels.Select((m, i) => (m, i)))
        {
            var photo = make("Photo", media);
            image(photo);
            photo.AddComponent<Button>();
            photo.AddComponent<swapImagesOnClick>().Image = new Sprite { name = "Photo " + i };
            var video = make("Video", media).AddComponent<goToURL>();
            video.url = "https://video.example/location" + i;
            // Each video button calls goToVideo on its own goToURL component.
            video.gameObject.AddComponent<Button>().onClick.AddListener(video.goToVideo);
        }
        // Slot 5 is null, so location 5 has no scripture template, and the filter below skips it.
        info.ScripturePanels = each(i => i == 5 ? null : make("Scripture" + i, prefabs));
        foreach (var s in info.ScripturePanels.Where(s => s != null)) s.AddComponent<Text>().text = s.name;

        (players.myCamera, players.player, players.centerOfTab, players.scene) = (cam, player, center, scene);
        (players.joystick, players.UI, players.skyCollider) = (joystick, ui.GetComponent<doubleTap>(), skyCollider);
        (jumps.audioButton, jumps.myAudio, jumps.myInfo, jumps.scene) = (audioButton, audio, info, scene);
        (main.myAudio, main.myInfo) = (audio, info);
    }
}
