/*
 * Exit confirmation panel: a button name reaches BtnPressed, and 0.2 s later "YesBtn" quits the
 * application while "NoBtn" hides the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;



public class Quit : MonoBehaviour
{


    // Use this for initialization
    void Start()
	{
	
	}
	public void BtnPressed(string val)
    {
        StartCoroutine(Delay(val));
    }

    IEnumerator Delay(string stringName)
    {
        yield return new WaitForSeconds(0.2f);
        // Any other name is ignored. The delay counts scaled time, so it stalls while
        // Time.timeScale is 0.
        switch (stringName)
        {
            case "YesBtn":
                Application.Quit();
                break;
            case "NoBtn":
                gameObject.SetActive(false);
                break;
               
        }
    }
}
