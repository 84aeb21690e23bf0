/*
 * Settings panel that shows the sound and music toggles and flips the PlayerPrefs flags that
 * Constant reads. UIUpdate runs once in Start to match the icons to the stored values. After that,
 * each toggle sets its own icon directly, so the icons stay in step without a refresh. Buttons
 * send a name to BtnPressed, and after 0.2 s the Delay coroutine toggles a flag or hides the
 * panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    public Image soundImg;
    public Image musicImg;
    /// <summary>
    /// Needs at least two sprites: index 0 is the off icon and index 1 the on icon.
    /// </summary>
    public Sprite[] ImgList;

    // Use this for initialization
    void Start()
    {
        UIUpdate();

    }

    void UIUpdate()
    {
        if (Constant.IsSoundOn())
        {
            // overrideSprite is drawn in place of the Image's sprite without replacing it.
            soundImg.overrideSprite = ImgList[1];
         
        }
        else
        {
            soundImg.overrideSprite = ImgList[0];
           
        }
        if (Constant.IsMusicOn())
        {
            musicImg.overrideSprite = ImgList[1];
            
        }
        else
            musicImg.overrideSprite = ImgList[0];
      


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
            case "SoundBtn":
                SoundPressed();
                break;
            case "MusicBtn":
                MusicPressed();
                break;
            case "BackBtn":
                gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Shows the icon opposite to the current state and stores it under "IsSoundOn", 0 for on.
    /// </summary>
    private void SoundPressed()
    {

         // With no key saved, IsSoundOn reads 0 as on, so the first press shows icon 0 and writes
         // 1. The next press writes 0 back.
         if(Constant.IsSoundOn())
        {
            soundImg.overrideSprite = ImgList[0];
            PlayerPrefs.SetInt("IsSoundOn", 1);
        }
        else
        {
            soundImg.overrideSprite = ImgList[1];
           PlayerPrefs.SetInt("IsSoundOn", 0);
        }
    }

    /// <summary>
    /// Shows the icon opposite to the current state and stores it under "IsMusicOn", 0 for on.
    /// </summary>
    private void MusicPressed()
    {
        // Only the stored flag and icon change. Music already playing keeps going, because
        // SoundController checks the flag only when it starts a clip.
        if (Constant.IsMusicOn())
        { 
            musicImg.overrideSprite = ImgList[0];
            PlayerPrefs.SetInt("IsMusicOn", 1);
        }
        else
        {
            musicImg.overrideSprite = ImgList[1];
            PlayerPrefs.SetInt("IsMusicOn", 0);
        }
       
    }

}
