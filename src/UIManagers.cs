/*
 * Handles in-game pause, resume, restart, home and game over. It sets Time.timeScale, toggles the
 * two panels, switches music through the shared SoundController and reports the current screen to
 * the IntegrationManager. Start puts timeScale back to 1 because pause and game over set it to 0,
 * and that value carries over into the next scene.
 */
using UnityEngine;

public class UIManagers : MonoBehaviour
{

    public GameObject PausePanel;
    public GameObject GameOverPanel;
    private SoundController soundcontroller;
    private IntegrationManager adsObj;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        soundcontroller=(SoundController)FindObjectOfType(typeof(SoundController));
        adsObj = (IntegrationManager)FindObjectOfType(typeof(IntegrationManager));
        adsObj.DisplayScreen("Pause_UI");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PauseButton()
    {
        soundcontroller.ButtonClickPlay();
        // A timeScale of 0 stops FixedUpdate, so car movement halts. Scaled waits such as SpeedUp
        // and the 0.2 s button delays stall too.
        Time.timeScale = 0;
        PausePanel.SetActive(true);
        // Stops only the coroutines started on this component.
        StopAllCoroutines();
        soundcontroller.StopMusicPlay();

        if (adsObj != null)
        {
            adsObj.Show_Chartboost_Interstitial();
            adsObj.DisplayScreen("Pause_UI");
        }
    }
    public void Resume()
    {
        soundcontroller.ButtonClickPlay();
        Time.timeScale = 1;
        PausePanel.SetActive(false);
        // Restarts the in-game track from its start through Play rather than unpausing it.
        soundcontroller.BackGround();
        adsObj.DisplayScreen("GamePlay_UI");
    }

    public void Restart()
    {
        soundcontroller.ButtonClickPlay();
        // Reloads the current scene by build index. The rest of the method still runs this frame,
        // and the new scene's Start resets timeScale if it was 0.
        Application.LoadLevel(Application.loadedLevel);
        if (adsObj != null)
        {
            adsObj.Show_Admob_Interstitial();
            adsObj.DisplayScreen("GamePlay_UI");
        }

    }
    public void home()
    {
        soundcontroller.ButtonClickPlay();
        // Loads build index 1 as the menu scene.
        Application.LoadLevel(1);
        if (adsObj != null)
        {
            adsObj.Show_Admob_Interstitial();
            adsObj.DisplayScreen("MainMenu_UI");
        }


    }

    /// <summary>
    /// Freezes the game like PauseButton but shows the game over panel and a different
    /// interstitial.
    /// </summary>
    public void GameOver()
    {
        soundcontroller.ButtonClickPlay();
        Time.timeScale = 0;
        StopAllCoroutines();
        soundcontroller.StopMusicPlay();
        GameOverPanel.SetActive(true);
        if (adsObj != null)
        {
            adsObj.Show_Unity_Interstitial();
            adsObj.DisplayScreen("GameOver_UI");
        }
    }

}
