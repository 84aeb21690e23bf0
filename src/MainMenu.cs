/*
 * Drives the main menu. Start finds the shared SoundController and the IntegrationManager, starts
 * menu music and shows a banner. Each button handler then plays a click, switches among the main,
 * settings and exit panels, and reports the screen now showing to the ad object under a screen
 * name.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{

    public GameObject MainPanel;
    public GameObject SettingPanel;
    public GameObject exitPanel;
    private SoundController soundController;
    public GameObject ParentLoadingPanel;
    private IntegrationManager adsObj;
    // Use this for initialization
    void Start()
    {
        // A race paused or ended with Time.timeScale 0 may lead here, and the delayed buttons
        // wait in scaled time, so the menu restores 1 as UIManagers does.
        Time.timeScale = 1;
        // FindObjectOfType returns the first active instance found in the loaded scenes, cast here
        // to the concrete type.
        soundController = (SoundController)FindObjectOfType(typeof(SoundController));
        soundController.MenuMusicPlay();
        adsObj = (IntegrationManager)FindObjectOfType(typeof(IntegrationManager));
        adsObj.DisplayScreen("MainMenu_UI");
        adsObj.Show_Admob_Banner();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayButton()
    {
        soundController.StopMusicPlay();
        soundController.ButtonClickPlay();
        // Needs a prefab named LoadingPanel inside a Resources folder. The copy is parented under
        // ParentLoadingPanel, centred and given that parent's scale so it covers the menu.
        GameObject Loading = (GameObject)GameObject.Instantiate(Resources.Load("LoadingPanel"));
        Loading.transform.parent = ParentLoadingPanel.transform;
        Loading.transform.localPosition = Vector3.zero;
        Loading.transform.localScale =ParentLoadingPanel.transform.localScale;
      
        if (adsObj != null)
        {
            adsObj.Show_Admob_Interstitial();
            adsObj.DisplayScreen("GamePlay_UI");
            adsObj.Hide_Admob_Banner();
        }
    }

    public void RateUs()
    {
        // Opens the store listing built from this app's own bundle identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    public void settingButton()
    {
        // Handlers stop the music before the click. The ones that return to the main panel restart
        // menu music afterwards through MenuMusicPlay, which plays only if music is on.
        soundController.StopMusicPlay();
        soundController.ButtonClickPlay();
        MainPanel.SetActive(false);
        SettingPanel.SetActive(true);
        adsObj.DisplayScreen("Setting_UI");
    }

    public void BackButton()
    {
        soundController.StopMusicPlay();
        soundController.ButtonClickPlay();
        SettingPanel.SetActive(false);
        MainPanel.SetActive(true);
        soundController.MenuMusicPlay();
        if (adsObj != null)
        {
            adsObj.Show_Chartboost_Interstitial();
            adsObj.DisplayScreen("MainMenu_UI");
        }
    }

    /// <summary>
    /// Confirms the exit panel opened by ExitPanel. Application.Quit has no effect inside the
    /// editor.
    /// </summary>
    public void YesButton()
    {
        soundController.StopMusicPlay();
        soundController.ButtonClickPlay();
        Application.Quit();

    }

    /// <summary>
    /// Cancels the exit panel, restoring the main panel and its music.
    /// </summary>
    public void NoButton()
    {
        soundController.StopMusicPlay();
        soundController.ButtonClickPlay();
        MainPanel.SetActive(true);
        exitPanel.SetActive(false);
        soundController.MenuMusicPlay();
        adsObj.DisplayScreen("MainMenu_UI");
    }

    /// <summary>
    /// Hides the main panel and shows the exit confirmation that YesButton and NoButton answer.
    /// </summary>
    public void ExitPanel()
    {
        soundController.StopMusicPlay();
        soundController.ButtonClickPlay();
        MainPanel.SetActive(false);
        exitPanel.SetActive(true);
        if (adsObj != null)
        {
            adsObj.SpecialAdsCalling();
            adsObj.DisplayScreen("Exit_UI");
        }
    }
}
