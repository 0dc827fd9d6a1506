// The host's part of Unity for this game: builds the scene, plays frames, takes typed clicks and
// keys, and prints what the screen shows. No Unity scene file is used; sprites and sounds are blank
// placeholders named after their slot.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Tool button names, in the order added; each button passes its own name to panelToolsClick.
    /// </summary>
    static readonly string[] Tools = { "tshirt", "shoes", "pants", "face", "gloves", "helmet", "pad", "background" };

    // Builds the scene with every object in place and wired, then loads it.
    public Game()
    {
        // Clears Host's static frame state, tweens and game time, so frames start at time 0 with
        // nothing left over from an earlier build.
        Host.Reset();
        var scene = new GameObject("Scene");
        // The root stays inactive while everything is built, so no script's Awake, OnEnable or
        // Start runs before its fields and listeners are set; activating it at the end wakes
        // ScreenManager first, then the other scripts in creation order, while the inactive
        // screens wait until they are shown.
        scene.SetActive(false);
        var root = scene.transform;
        var canvas = Make("Canvas", root);
        var screens = Make("ScreenManager", root).AddComponent<ScreenManager>();
        screens.root = canvas.transform;

        var camera = Make("Main Camera", root);
        camera.AddComponent<ShareImage>();
        var data = Make("GameDataManager", root).AddComponent<GameDataManager>();
        // Every public Sprite[] field gets three blank sprites named after the field plus 0, 1 and
        // 2; a field named Hats would get Hats0, Hats1 and Hats2, the names Display shows in
        // brackets.
        foreach (var field in typeof(GameDataManager).GetFields().Where(f => f.FieldType == typeof(Sprite[])))
        {
            field.SetValue(data, Named<Sprite>(field.Name, 3));
        }
        data.BackgroundSound = new AudioClip { name = "BackgroundSound" };
        data.MainCamera = camera;

        var audio = Make("AudioManager", root);
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioManager>().HappyFeel2 = Named<AudioClip>("HappyFeel2_", 3);
        Make("SmartAudioManager", root).AddComponent<AudioSource>().gameObject.AddComponent<SmartAudioManager>();
        Make("BackgroundMusicPLayer", root).AddComponent<AudioSource>().gameObject.AddComponent<BackgroundMusicPLayer>();

        AddScreen<LoginScreen>(ScreenType.Login, canvas);
        var level = AddScreen<levelScreen>(ScreenType.LevelScreen, canvas);
        // Each foreach pass has its own id, so the Level2 button calls levelBtnClick(2), not the
        // last value.
        foreach (var id in Enumerable.Range(1, 3)) AddButton("Level" + id, level.transform, () => level.levelBtnClick(id));
        // No listener yet: SoundOnOff belongs to the SoundScript that is put on this button's own
        // object next.
        var music = AddButton("Music", level.transform, null);
        var sound = music.gameObject.AddComponent<SoundScript>();
        sound.MusicImage = Named<Sprite>("MusicImage", 2);
        sound.Music = music;
        music.onClick.AddListener(sound.SoundOnOff);

        // One object serves as MainObjPanel1 for all three play screens, and it is parented to the
        // scene root, not the canvas.
        var thumbnail = AddButton("MainObjPanel1", root, null).gameObject;
        PlayScreen(ScreenType.playScreen1, canvas, thumbnail);
        PlayScreen(ScreenType.playScreen2, canvas, thumbnail);
        PlayScreen(ScreenType.playScreen3, canvas, thumbnail);

        // Last in the canvas, so the dialog is drawn over the screens.
        screens.ExitScreen = Make("ExitScreen", canvas.transform);
        var exit = screens.ExitScreen.AddComponent<ExitScreen>();
        AddButton("Yes", exit.transform, exit.YesButton);
        AddButton("No", exit.transform, exit.NOButton);
        // Hidden before the scene wakes, so the dialog's scripts get Awake only when it is first
        // shown.
        screens.ExitScreen.SetActive(false);

        scene.SetActive(true);
    }

    static void PlayScreen(ScreenType type, GameObject canvas, GameObject thumbnail)
    {
        var screen = AddScreen<GamePlayScreen>(type, canvas);
        screen.gameObject.AddComponent<Image>();
        var t = screen.transform;

        var group = Make("Settings", t);
        var settings = group.AddComponent<SettingsBtn>();
        group.AddComponent<Image>();
        // The Settings group is itself a button that calls SettingBtnClick, and it holds the Next,
        // Previous, Share and Sound controls.
        group.AddComponent<Button>().onClick.AddListener(settings.SettingBtnClick);
        settings.Next = AddButton("Next", group.transform, settings.NextClick);
        settings.preiousBtn = AddButton("Previous", group.transform, settings.PreviousClick);
        settings.Share = AddButton("Share", group.transform, null);
        settings.Share.onClick.AddListener(settings.Share.gameObject.AddComponent<ShareApp>().shareText);
        settings.SoundBtn = Make("Sound", group.transform).AddComponent<Toggle>();
        settings.SoundBtn.onValueChanged.AddListener(settings.ToggleAudio);
        // The lambda looks up GameDataManager.Instance at click time, not now, while the scene is
        // still inactive.
        AddButton("Home", t, () => GameDataManager.Instance.LevelScreenBtnClick());
        AddButton("Capture", t, screen.CaptureAndShare);
        AddButton("Back", t, screen.OnBack);

        var figure = Make("Figure", t).transform;
        screen.TShirt = AddPart("TShirt", figure);
        screen.Pant = AddPart("Pant", figure);
        screen.Pad = AddPart("Pad", figure);
        screen.Helmet = AddPart("Helmet", figure);
        screen.Shoes = AddPart("Shoes", figure);
        screen.Face = AddPart("Face", figure);
        screen.Gloves = AddPart("Gloves", figure);
        screen.HandsSkin = AddPart("HandsSkin", figure);

        screen.ToolPanel = Make("ToolPanel", t);
        // Each lambda keeps its own tool name, as with the level buttons.
        foreach (var tool in Tools) AddButton(tool, screen.ToolPanel.transform, () => screen.panelToolsClick(tool));
        AddButton("Refresh", screen.ToolPanel.transform, screen.RefreshBtnClick);
        screen.SidePanel = Make("SidePanel", t);
        screen.SidePanelParent = Make("Content", screen.SidePanel.transform).transform;
        screen.MainObjPanel1 = thumbnail;
    }

    /// <summary>
    /// The object is named after the enum value, so ScreenType.Login gives an object called Login;
    /// it starts inactive and wakes only when first shown.
    /// </summary>
    static T AddScreen<T>(ScreenType type, GameObject canvas) where T : BaseScreen, new()
    {
        var screen = Make(type.ToString(), canvas.transform).AddComponent<T>();
        screen.screen = type;
        screen.gameObject.SetActive(false);
        return screen;
    }

    /// <summary>
    /// Parenting comes before any script is added, so under the inactive scene root AddComponent
    /// does not wake the script.
    /// </summary>
    static GameObject Make(string name, Transform parent)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        return gameObject;
    }

    static GameObject AddPart(string name, Transform parent)
    {
        var part = Make(name, parent);
        part.AddComponent<Image>();
        return part;
    }

    static Button AddButton(string name, Transform parent, UnityAction onClick)
    {
        var button = AddPart(name, parent).AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Blank assets indexed from 0: Named&lt;Sprite&gt;("MusicImage", 2) gives MusicImage0 and
    /// MusicImage1.
    /// </summary>
    static T[] Named<T>(string name, int count) where T : UnityEngine.Object, new()
    {
        return Enumerable.Range(0, count).Select(i => new T { name = name + i }).ToArray();
    }

    // Plays frames until game time has moved on by the given seconds, the frame at that time included.
    public void Play(float seconds)
    {
        // The half-frame margin keeps float rounding from adding or losing a frame. From time 0,
        // Play(1) ends near 0.983 and plays frames at 0, 1/30, ... 1.0, 31 in all; the next
        // Play(1) plays the 30 frames up to 2.0. At least one frame always runs, and quitting
        // stops early.
        var end = Time.time + seconds - 0.5f / Host.FramesPerSecond;
        do Host.Frame();
        while (Time.time < end && !Host.quit);
    }

    // One typed line: a visible button or toggle to click, Escape for the back key, or empty to
    // wait; then one second of frames.
    public void Enter(string line)
    {
        if (line == "Escape") Host.Press(KeyCode.Escape);
        else if (line != "") Click(line);
        Play(1);
    }

    // An open exit dialog covers the screens, so only its buttons can be clicked.
    void Click(string name)
    {
        var top = ScreenManager.Instance.ExitScreen.activeSelf ? ScreenManager.Instance.ExitScreen : ScreenManager.Instance.root.gameObject;
        // Inactive objects and everything under them are skipped, so buttons on hidden screens
        // cannot be clicked; when names repeat, the first found depth-first wins.
        var target = top.GetComponentsInChildren<Selectable>(false).FirstOrDefault(s => s.gameObject.name == name);
        // A button's listeners run directly; a toggle is flipped instead, which fires
        // onValueChanged.
        if (target is Button button) button.onClick.Invoke();
        else if (target is Toggle toggle) toggle.isOn = !toggle.isOn;
        else Console.WriteLine("Nothing visible is named " + name + ".");
    }

    public string Display()
    {
        var text = new StringBuilder("--- screen ---\n");
        Print(text, ScreenManager.Instance.CurrentScreen.transform, 0);
        if (ScreenManager.Instance.ExitScreen.activeSelf) Print(text, ScreenManager.Instance.ExitScreen.transform, 0);
        return text.ToString();
    }

    static void Print(StringBuilder text, Transform t, int depth)
    {
        var gameObject = t.gameObject;
        if (!gameObject.activeSelf) return;
        // Two spaces per level: a figure part on a play screen sits at depth 2, four spaces in.
        text.Append(new string(' ', depth * 2)).Append(gameObject.name);
        var sprite = gameObject.GetComponent<Image>()?.sprite;
        if (sprite != null) text.Append(" [" + sprite.name + "]");
        var toggle = gameObject.GetComponent<Toggle>();
        if (toggle != null) text.Append(toggle.isOn ? " (on)" : " (off)");
        // The cast holds because every GameObject here has a RectTransform; only a nonzero
        // anchoredPosition, such as one moved by a tween, is printed.
        var position = ((RectTransform)t).anchoredPosition;
        if (position.x != 0 || position.y != 0) text.Append(" at (" + position.x + ", " + position.y + ")");
        text.AppendLine();
        foreach (Transform child in t) Print(text, child, depth + 1);
    }
}
