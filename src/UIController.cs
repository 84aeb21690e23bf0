/*
 * Routes menu buttons: each passes a name to BtnPressed, and after 0.2 s of scaled time the Delay
 * coroutine swaps panels. PlayBtn and BackBtn move between the main menu and level selection,
 * while SettingsBtn and ExitBtn open their panels without hiding the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class UIController : MonoBehaviour {
   
    public GameObject mainMenu;
    public GameObject levelSelection;
    public GameObject settings;
    public GameObject exit;
    // Use this for initialization
    void Start ()
    {
	
	}
	

	public void BtnPressed(string val)
    {
        StartCoroutine(Delay(val));
    }

    IEnumerator Delay(string stringName)
    {
        yield return new WaitForSeconds(0.2f);
        // Names with no case, and the cases that only break, change nothing.
        switch (stringName)
        {
            case "PlayBtn":
                levelSelection.SetActive(true);
                mainMenu.SetActive(false);
                break;
            case "SettingsBtn":
                print("StringName = " + stringName);
                settings.SetActive(true);
                break;
            case "ShopBtn":
                break;
            case "RateUsBtn":
                break;
            case "MoreGamesBtn":
          
                break;
            case "ExitBtn":
                exit.SetActive(true);
                break;
            case "BackBtn":
                levelSelection.SetActive(false);
                mainMenu.SetActive(true);
                break;
           
        }
    }
    public void LevelSelectionPressed()
    {
        // Loads by scene name, so a scene called "InGame" must be in the build settings.
        SceneManager.LoadScene("InGame");
    }
}
