/*
 * Pause panel: buttons pass a name to BtnPressedParent, and after 0.2 s "ResumeBtn" hides the
 * panel while other names are ignored.
 */
using UnityEngine;
using System.Collections;

public class Pause : BaseUI
{
    public void BtnPressedParent(string val)
    {
        StartCoroutine(DelayParent(val));
        print("Parent Calling");
    }
    IEnumerator DelayParent(string stringName)
    {
        // The wait runs in scaled time, so it only elapses while Time.timeScale is above 0.
        yield return new WaitForSeconds(0.2f);
        switch (stringName)
        {
            case "ResumeBtn":
                gameObject.SetActive(false);
                break;
          
               
        }
    }
}
