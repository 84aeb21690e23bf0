/*
 * Checks the menu flow: Splash timing, main menu music and ads, panel switches, the sound and
 * music settings, exit, store links and the single surviving SoundController. Each test loads a
 * scene and drives it with the same command lines the example host reads. In those lines, wait S
 * runs S/0.02 frames and OBJECT METHOD ARG sends a message. The tests then assert on printed
 * console lines and on which panels are active.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Reads SoundController's static instance_ field directly instead of searching the scene.
    /// </summary>
    static SoundController Sound => SoundController.instance_;

    /// <summary>
    /// The name of the sprite set on the named object's Image, which Scenes names off or on.
    /// </summary>
    static string Icon(string image) => Get(image).GetComponent<UnityEngine.UI.Image>().overrideSprite.name;

    [Fact]
    public void SplashLoadsMainMenuAfterThreeSeconds()
    {
        Load("Splash");
        // wait 2.9 runs 145 frames and wait 0.2 runs 10 more, so the menu load is expected only
        // once 3 s of frames have passed.
        Do("wait 2.9");
        Assert.DoesNotContain("MainMenu", Printed());
        Do("wait 0.2");
        Assert.Contains("Loading scene MainMenu", Printed());
        Assert.True(Get("MainPanel").activeSelf);
    }

    [Fact]
    public void MainMenuOpensWithMusicAndAds()
    {
        Load("MainMenu");
        // One frame, so each script gets Start before the checks.
        Do("wait 0.02");
        string printed = Printed();
        Assert.Contains("AudioSource.Play menuMusic", printed);
        Assert.Contains("Ads: DisplayScreen MainMenu_UI", printed);
        Assert.Contains("Ads: Show_Admob_Banner", printed);
    }

    [Fact]
    public void PlayShowsLoadingAndLevelSelectionThenLoadsTheRace()
    {
        Load("MainMenu");
        Do("wait 0.02");
        Transform parent = Get("LoadingParent").transform;
        // Moving and scaling the parent away from the defaults lets the checks below show that the
        // clone took its position and scale from it.
        parent.position = new Vector3(4, 5, 6);
        parent.localScale = new Vector3(2, 2, 2);
        Printed();
        Do("MainMenu PlayButton");
        string printed = Printed();
        Assert.True(printed.IndexOf("AudioSource.Stop menuMusic") < printed.IndexOf("PlayOneShot btnClickSound"));
        Assert.Contains("Ads: Show_Admob_Interstitial", printed);
        // The copy carries the loaded template's name with the (Clone) suffix that Engine.Clone
        // adds.
        Transform loading = Get("LoadingPanel(Clone)").transform;
        Assert.Same(parent, loading.parent);
        Assert.Equal(parent.position, loading.position);
        Assert.Equal(parent.localScale, loading.localScale);

        // wait 0.3 runs 15 frames, time for delayed panel changes to finish.
        Do("MainMenu BtnPressed PlayBtn", "wait 0.3");
        Assert.True(Get("LevelSelection").activeSelf);
        Assert.False(Get("MainPanel").activeSelf);
        Do("MainMenu BtnPressed BackBtn", "wait 0.3");
        Assert.False(Get("LevelSelection").activeSelf);
        Assert.True(Get("MainPanel").activeSelf);
        Do("MainMenu LevelSelectionPressed", "wait 0.02");
        Assert.Contains("Loading scene InGame", Printed());
    }

    [Fact]
    public void SettingsPanelOpensAndCloses()
    {
        Load("MainMenu");
        Do("wait 0.02");
        Printed();
        Do("MainMenu settingButton");
        Assert.True(Get("SettingPanel").activeSelf);
        Assert.False(Get("MainPanel").activeSelf);
        // Opening settings leaves the music alone, while BackButton starts it again.
        Assert.DoesNotContain("Play menuMusic", Printed());
        Do("MainMenu BackButton");
        Assert.False(Get("SettingPanel").activeSelf);
        Assert.True(Get("MainPanel").activeSelf);
        Assert.Contains("AudioSource.Play menuMusic", Printed());

        Do("MainMenu BtnPressed SettingsBtn", "wait 0.3");
        Assert.True(Get("SettingPanel").activeSelf);
        // Unlike settingButton, the SettingsBtn path leaves the main panel shown beneath the
        // settings.
        Assert.True(Get("MainPanel").activeSelf);
        Do("SettingPanel BtnPressed BackBtn", "wait 0.3");
        Assert.False(Get("SettingPanel").activeSelf);
    }

    [Fact]
    public void SoundSwitchSilencesEffectsAndTurnsBackOn()
    {
        Load("MainMenu");
        Do("MainMenu BtnPressed SettingsBtn", "wait 0.3");
        Assert.Equal("on", Icon("soundImg"));
        Do("SettingPanel BtnPressed SoundBtn", "wait 0.3");
        Assert.Equal("off", Icon("soundImg"));
        Assert.False(Constant.IsSoundOn());
        Printed();
        Sound.ButtonClickPlay();
        Assert.DoesNotContain("PlayOneShot", Printed());

        Do("SettingPanel BtnPressed SoundBtn", "wait 0.3");
        Assert.Equal("on", Icon("soundImg"));
        Printed();
        Sound.ButtonClickPlay();
        Assert.Contains("PlayOneShot btnClickSound", Printed());
    }

    [Fact]
    public void MusicSwitchLeavesTheLoopAloneAndTurnsBackOn()
    {
        Load("MainMenu");
        Do("MainMenu BtnPressed SettingsBtn", "wait 0.3", "SettingPanel BtnPressed MusicBtn", "wait 0.3");
        Assert.Equal("off", Icon("musicImg"));
        Sound.StopMusicPlay();
        // Putting the race clip on the loop source shows that MenuMusicPlay, with music off,
        // neither swaps the clip nor starts playing.
        Sound.audioLoop.clip = Sound.inGame;
        Sound.MenuMusicPlay();
        Assert.Same(Sound.inGame, Sound.audioLoop.clip);
        Assert.False(Sound.audioLoop.isPlaying);

        Do("SettingPanel BtnPressed MusicBtn", "wait 0.3");
        Assert.Equal("on", Icon("musicImg"));
        Sound.MenuMusicPlay();
        Assert.Same(Sound.menuMusic, Sound.audioLoop.clip);
        Assert.True(Sound.audioLoop.isPlaying);
    }

    [Fact]
    public void SettingsPanelShowsTheStoredState()
    {
        Load("MainMenu");
        Do("wait 0.02");
        // A stored 1 under IsMusicOn is expected to show the off icon, while the unset sound key
        // shows on. Any key written through SetPlayerPrefValue lands in PlayerPrefs.
        Sound.SetPlayerPrefValue("IsMusicOn", 1);
        Sound.SetPlayerPrefValue("AnyKey", 7);
        Assert.Equal(7, PlayerPrefs.GetInt("AnyKey"));
        Do("MainMenu settingButton", "wait 0.02");
        Assert.Equal("on", Icon("soundImg"));
        Assert.Equal("off", Icon("musicImg"));
    }

    [Fact]
    public void MenuButtonsActAfterHomeFromAPausedRace()
    {
        Load("InGame");
        // Time.now advances by 0.02 times timeScale each frame. So after pausing and going home,
        // the 0.3 s wait below can finish only if the menu runs with a nonzero time scale.
        Do("wait 0.1", "UIManager PauseButton", "UIManager home", "wait 0.02");
        Assert.Contains("Loading scene MainMenu", Printed());
        Do("wait 0.1", "MainMenu BtnPressed PlayBtn", "wait 0.3");
        Assert.True(Get("LevelSelection").activeSelf);
    }

    [Fact]
    public void ExitPanelReturnsOrQuits()
    {
        Load("MainMenu");
        Do("wait 0.02", "MainMenu ExitPanel");
        Assert.True(Get("ExitPanel").activeSelf);
        Assert.False(Get("MainPanel").activeSelf);
        Printed();
        Do("MainMenu NoButton");
        Assert.False(Get("ExitPanel").activeSelf);
        Assert.True(Get("MainPanel").activeSelf);
        Assert.Contains("AudioSource.Play menuMusic", Printed());

        Do("MainMenu BtnPressed ExitBtn", "wait 0.3");
        Assert.True(Get("ExitPanel").activeSelf);
        Do("ExitPanel BtnPressed NoBtn", "wait 0.3");
        Assert.False(Get("ExitPanel").activeSelf);
        Assert.False(Engine.quit);
        Do("MainMenu YesButton");
        Assert.True(Engine.quit);

        // Engine.Run runs no frames while quit is set, so the flag is cleared before the waits of
        // the second exit path.
        Engine.quit = false;
        Do("MainMenu BtnPressed ExitBtn", "wait 0.3", "ExitPanel BtnPressed YesBtn", "wait 0.3");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheStore()
    {
        Load("MainMenu");
        Do("MainMenu RateUs", "MainMenu MoreGames");
        string printed = Printed();
        // The store link carries the fixed bundle identifier.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", printed);
    }

    [Fact]
    public void OnlyTheFirstSoundControllerLivesOn()
    {
        Load("MainMenu");
        SoundController first = Sound;
        // Loading the race runs Services again, yet the first controller must still be the one
        // found and the only object named SoundController.
        Do("MainMenu LevelSelectionPressed", "wait 0.1");
        Assert.Contains("Loading scene InGame", Printed());
        Assert.Same(first, Object.FindObjectOfType<SoundController>());
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "SoundController");
    }

    [Fact]
    public void SavedProgressIsRead()
    {
        Load("Splash");
        // The star count is stored per level, under a key ending in the level number.
        PlayerPrefs.SetInt("UnLockedLevel", 3);
        PlayerPrefs.SetInt("UnLockedLevel_3", 2);
        Assert.Equal(3, Constant.UnlockedLevel());
        Assert.Equal(2, Constant.StarsObtained());
    }
}
