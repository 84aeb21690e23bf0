/*
 * In-game button router: names reach BtnPressed, and 0.2 s later "PauseBtn" activates the pause
 * panel. Any other name is ignored.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour
{
    public GameObject pause;
    // Use this for initialization
    void Start () {
	
	}
    public void BtnPressed(string val)
    {
        StartCoroutine(Delay(val));
    }

    IEnumerator Delay(string stringName)
    {
        yield return new WaitForSeconds(0.2f);
        switch (stringName)
        {
            case "PauseBtn":
                pause.SetActive(true);
                break;
           
        }
    }
}
