/*
 * Drives the game through xunit facts. Each fact builds a Game, advances it with Play(seconds) and
 * feeds it named inputs through Type, then reads the live screen objects and the captured console
 * text. The constructor sends Console output into a StringWriter and points
 * Application.persistentDataPath at a fresh temp folder, which Dispose deletes. Both settings are
 * process-wide, which is why the assembly attribute turns off parallel test runs. The static
 * helpers read whatever screen ScreenManager shows at the moment, so their results change after
 * each Type or Play call.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, played through the player's scene with the clicks and keys a user types.
public class JobTests : IDisposable
{
    /// <summary>
    /// Text here builds up over a whole test and is never cleared, so a Contains check also matches
    /// lines written by earlier steps of the same test.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// Each test instance gets its own new temp directory, created when the field is initialised,
    /// before the constructor body runs.
    /// </summary>
    readonly string data = Directory.CreateTempSubdirectory().FullName;
    /// <summary>
    /// Stays null until Start or a test assigns it, so Type and Play only work after that.
    /// </summary>
    Game game;

    public JobTests()
    {
        Console.SetOut(output);
        // Files the game writes, such as the captured PNG, land under data, where the capture test
        // looks for them.
        Application.persistentDataPath = data;
    }

    /// <summary>
    /// The recursive delete also removes every file the game wrote there.
    /// </summary>
    public void Dispose() => Directory.Delete(data, true);

    // Loads the scene and waits for the splash to give way to the level screen.
    void Start()
    {
        game = new Game();
        // The splash fact shows the login screen still up at 1.5 seconds and the level screen by
        // 2.5, so three seconds is enough to reach it.
        game.Play(3);
    }

    void Type(params string[] lines)
    {
        // Lines are entered one by one in the given order, so "Settings", "Next" opens the panel
        // before Next is pressed.
        foreach (var line in lines) game.Enter(line);
    }

    static BaseScreen Current => ScreenManager.Instance.CurrentScreen;
    /// <summary>
    /// The cast throws unless a level's play screen is showing.
    /// </summary>
    static GamePlayScreen Play => (GamePlayScreen)Current;
    /// <summary>
    /// Relies on the settings button being the first child of the current screen.
    /// </summary>
    static SettingsBtn Settings => Current.transform.GetChild(0).GetComponent<SettingsBtn>();
    static string Sprite(GameObject part) => part.GetComponent<Image>().sprite.name;

    [Fact]
    public void SplashGivesWayToTheLevelScreen()
    {
        game = new Game();
        game.Play(1.5f);
        Assert.Equal(ScreenType.Login, Current.screen);
        game.Play(1);
        Assert.Equal(ScreenType.LevelScreen, Current.screen);
        // Once the slide has finished, the level screen sits centred horizontally.
        Assert.Equal(Screen.width * 0.5f, Current.transform.position.x);
        Assert.False(LoginScreen.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void EachLevelOpensItsPlayScreenWithTheFigureReset()
    {
        Start();
        for (int level = 1; level <= 3; level++)
        {
            Type("Level" + level, "tshirt", "tshirt2");
            Assert.Equal("tshirtUse2", Sprite(Play.TShirt));
            Type("Home", "Level" + level);
            Assert.Equal("playScreen" + level, Current.screen.ToString());
            Assert.Equal("tshirtUse0", Sprite(Play.TShirt));
            Assert.False(Play.SidePanel.activeSelf);
            Type("Home");
        }
    }

    [Fact]
    public void ThumbnailsDressTheFigureAndAnotherToolReplacesThem()
    {
        Start();
        Type("Level1", "face");
        // The side panel holds one thumbnail per item, named after the tool plus an index.
        Assert.Equal(new[] { "face0", "face1", "face2" }, Play.SidePanelParent.Cast<Transform>().Select(t => t.gameObject.name));
        Type("face1");
        Assert.Equal("FaceSkinUse1", Sprite(Play.Face));
        // Choosing a face also changes the hand skin.
        Assert.Equal("HandSkinUse1", Sprite(Play.HandsSkin));
        Assert.Contains("Sound from SmartAudioManager: HappyFeel2_", output.ToString());
        Type("background", "background2");
        Assert.Equal("BackgroundUse2", Sprite(Play.gameObject));
        Assert.Equal(new[] { "background0", "background1", "background2" }, Play.SidePanelParent.Cast<Transform>().Select(t => t.gameObject.name));
        // An unknown name is only logged; it does not throw.
        Type("No such thing");
        Assert.Contains("Nothing visible is named No such thing.", output.ToString());
    }

    [Fact]
    public void RefreshPutsTheFirstItemsBack()
    {
        Start();
        Type("Level2", "helmet", "helmet1", "background", "background1", "Refresh");
        Assert.Equal("helmetUse0", Sprite(Play.Helmet));
        Assert.Equal("BackgroundUse0", Sprite(Play.gameObject));
    }

    [Fact]
    public void CaptureSavesAPngSharesItAndBringsTheUiBack()
    {
        Start();
        Type("Level1");
        Play.CaptureAndShare();
        // Only one PNG and one share intent are expected after two calls; the tool panel stays
        // hidden until the capture finishes during the following second.
        Play.CaptureAndShare();
        Assert.False(Play.ToolPanel.activeSelf);
        game.Play(1);
        var png = File.ReadAllBytes(Directory.GetFiles(data, "*.png").Single());
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        // Offset 16 is where the PNG header stores the image width and height.
        Assert.Equal(new byte[] { 0, 0, 2, 208, 0, 0, 5, 0 }, png.Skip(16).Take(8));
        // Splitting on the marker and dropping the text before the first one leaves one piece per
        // started activity.
        var intents = output.ToString().Split("Android startActivity").Skip(1).ToArray();
        Assert.Contains("EXTRA_STREAM, android.net.Uri.parse(file://" + data, Assert.Single(intents));
        Assert.True(Play.ToolPanel.activeSelf);
        Assert.True(Settings.gameObject.activeSelf);
    }

    [Fact]
    public void SettingsSpreadOutAndFoldBack()
    {
        Start();
        Type("Level1", "Settings");
        Assert.Equal(-297.1f, Settings.Next.GetComponent<RectTransform>().anchoredPosition.y);
        Assert.Equal(92f, Settings.Share.GetComponent<RectTransform>().anchoredPosition.x);
        Type("Settings");
        // Folding returns the buttons to their collapsed offsets.
        Assert.Equal(-41.3001f, Settings.Next.GetComponent<RectTransform>().anchoredPosition.y);
        Assert.Equal(-40f, Settings.Share.GetComponent<RectTransform>().anchoredPosition.x);
    }

    [Fact]
    public void NextAndPreviousWalkThePlayScreens()
    {
        Start();
        Type("Level1", "Settings", "Next");
        Assert.Equal(ScreenType.playScreen2, Current.screen);
        Type("Settings", "Next", "Settings", "Next");
        // Next from the third play screen returns to the level screen, and Previous from the first
        // one does the same.
        Assert.Equal(ScreenType.LevelScreen, Current.screen);
        Type("Level3", "Settings", "Previous");
        Assert.Equal(ScreenType.playScreen2, Current.screen);
        Type("Settings", "Previous", "Settings", "Previous");
        Assert.Equal(ScreenType.LevelScreen, Current.screen);
    }

    [Fact]
    public void TheSoundToggleIsStoredAndRestored()
    {
        Start();
        Type("Level1");
        Assert.True(Settings.SoundBtn.isOn);
        Assert.Equal(1, AudioManager.Instance.audioSource.volume);
        Type("Settings", "Sound");
        // When the key is unset it reads as 1, which means sound on.
        Assert.Equal(0, PlayerPrefs.GetInt("audioNumber", 1));
        Assert.Equal(0, AudioManager.Instance.audioSource.volume);
        Type("Settings", "Next");
        Assert.False(Settings.SoundBtn.isOn);
        // A new Game keeps PlayerPrefs, so the muted setting is read back.
        Start();
        Type("Level1");
        Assert.False(Settings.SoundBtn.isOn);
        Assert.Equal(0, AudioManager.Instance.audioSource.volume);
    }

    [Fact]
    public void ShareSendsTheAppText()
    {
        Start();
        Type("Level1", "Settings", "Share");
        Assert.Contains("setType text/plain\n  putExtra EXTRA_SUBJECT, Cricket Dressup\n  putExtra EXTRA_TEXT, Cricket Dressup:\nhttps://", output.ToString());
    }

    [Fact]
    public void TheMusicButtonMutesAndUnmutes()
    {
        Start();
        // Exactly one active SoundScript is expected under the level screen.
        var music = levelScreen.Instance.GetComponentsInChildren<SoundScript>(false).Single();
        Type("Music");
        Assert.Equal("MusicImage0", Sprite(music.gameObject));
        Assert.Equal(0, AudioManager.Instance.audioSource.volume);
        Assert.Equal(0, SmartAudioManager.Instance.audioSource.volume);
        Assert.Equal(0, BackgroundMusicPLayer.Instance.audioSource.volume);
        Type("Music");
        Assert.Equal("MusicImage1", Sprite(music.gameObject));
        Assert.Equal(1, BackgroundMusicPLayer.Instance.audioSource.volume);
    }

    [Fact]
    public void BackgroundMusicLoopsFromTheStart()
    {
        game = new Game();
        game.Play(0.1f);
        Assert.Contains("Sound from BackgroundMusicPLayer: BackgroundSound, volume 1, looping", output.ToString());
    }

    [Fact]
    public void TheBackKeyOpensTheExitDialogWhichClosesOrQuits()
    {
        Start();
        Type("Escape");
        Assert.True(ScreenManager.Instance.ExitScreen.activeSelf);
        // While the exit dialog is open, Level1 does not leave the level screen.
        Type("Level1");
        Assert.Equal(ScreenType.LevelScreen, Current.screen);
        Type("Escape");
        Assert.False(ScreenManager.Instance.ExitScreen.activeSelf);
        Type("Escape", "No");
        Assert.False(ScreenManager.Instance.ExitScreen.activeSelf);
        Type("Escape", "Yes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void HomeAndBackReturn()
    {
        Start();
        Type("Level1", "Home");
        Assert.Equal(ScreenType.LevelScreen, Current.screen);
        Assert.Equal(Screen.width * 0.5f, Current.transform.position.x);
        // Back follows the visited screens, so it returns from playScreen2 to playScreen1.
        Type("Level1", "Settings", "Next", "Back");
        Assert.Equal(ScreenType.playScreen1, Current.screen);
        Type("Back");
        Assert.Equal(ScreenType.LevelScreen, Current.screen);
        // Back into a screen that is still sliding out.
        Type("Level1");
        // The call starts the slide back to the level screen, and the level button is pressed 0.1
        // seconds into that slide.
        GameDataManager.Instance.LevelScreenBtnClick();
        game.Play(0.1f);
        levelScreen.Instance.levelBtnClick(1);
        game.Play(1);
        Assert.True(Current.gameObject.activeSelf);
        Assert.Equal(Screen.width * 0.5f, Current.transform.position.x);
    }
}
