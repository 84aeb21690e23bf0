/*
 * Persistent audio player: the first instance survives scene loads and any later copy destroys
 * itself. audioLoop holds one music clip at a time, swapped by assigning its clip and calling
 * Play. audioPlayOneShoot layers short effects with PlayOneShot at full volume. Each play method
 * checks the Constant flags at call time, so a changed setting applies from the next call.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

    public AudioClip menuMusic;
    public AudioClip inGame;
    public AudioClip blastSound;
    public AudioClip levelSelect;
    public AudioClip  CoinPickUp;
    public  AudioClip MagnetPickup;
    public  AudioClip PowerUp;
    public AudioClip btnClickSound;
    public AudioClip  enmeySound;
    public AudioClip  PickUp;
    public AudioClip backGround;
    public AudioClip  bomb;
    public AudioClip menuStart;
    public AudioClip levelClear;
    public AudioClip gameOver;
    public AudioSource audioLoop;
    public AudioSource audioPlayOneShoot;

    /// <summary>
    /// Static, so it keeps pointing at the surviving instance across scene loads.
    /// </summary>
    public  static SoundController instance_;

    public void Awake()
    {
        if (instance_ == null)
        {
            // Marks the whole GameObject, with both AudioSources, to outlive scene changes.
            DontDestroyOnLoad(gameObject);
            instance_ = this;

        }
        else if (instance_ != this)
            Destroy(gameObject);
    }
    // Use this for initialization
    void Start () {
	
	}

    public void MenuMusicPlay()
    {
        // Menu and in-game music depend only on the music flag.
        if (Constant.IsMusicOn())
        {
            audioLoop.clip = menuMusic;
            audioLoop.Play();
        }
    }

    public void Bomb()
    {
        // Bomb and LevelSelectionSound play only when both music and sound are on. The other
        // effects check the sound flag alone.
        if (Constant.IsMusicOn() && Constant.IsSoundOn())
         audioPlayOneShoot.PlayOneShot(bomb, 1.0f);
    }
    public void LevelSelectionSound()
    {
        if (Constant.IsMusicOn() && Constant.IsSoundOn())
            audioPlayOneShoot.PlayOneShot(levelSelect, 1.0f);
    }

    public void BackGround()
    {
        if (Constant.IsMusicOn())
        {
            audioLoop.clip = inGame;
            audioLoop.Play();
        }
    }


    public void StopMusicPlay()
    {
        // Used before every button click in the menus. MenuMusicPlay or BackGround later assigns a
        // clip and calls Play again.
        audioLoop.Stop();
        audioLoop.Pause();
    }

    public void PauseMusicPlay()
    {
        // Keeps the playback position, so ResumeMusicPlay can continue from it.
        audioLoop.Pause();
    }

    public void ResumeMusicPlay()
    {
        audioLoop.UnPause();
    }

    public void ButtonClickPlay()
    {
        if (Constant.IsSoundOn())
            audioPlayOneShoot.PlayOneShot(btnClickSound, 1.0f);
    }

    public void PickUps()
    {
        if (Constant.IsSoundOn())
            audioPlayOneShoot.PlayOneShot(PickUp, 1.0f);
    }

    public void BlastSound()
    {
        if (Constant.IsSoundOn())
            audioPlayOneShoot.PlayOneShot(blastSound, 1.0f);
    }

    public void MenuStart()
    {
        if (Constant.IsSoundOn())
            audioPlayOneShoot.PlayOneShot(menuStart, 1.0f);
    }

    public void LevelClear()
    {
        if (Constant.IsSoundOn())
            audioPlayOneShoot.PlayOneShot(levelClear, 1.0f);
    }

    public void GameOver()
    {
        if (Constant.IsSoundOn())
            audioPlayOneShoot.PlayOneShot(gameOver,1.0f);
    }

    public void MegnetPickUp()
    {
        if (Constant.IsSoundOn())
            audioPlayOneShoot.PlayOneShot(MagnetPickup, 1.0f);
    }

    public void CoinPickUP()
    {
        if (Constant.IsSoundOn())
            audioPlayOneShoot.PlayOneShot(CoinPickUp, 1.0f);
    }

    public void PoweUp()
    {
        if (Constant.IsSoundOn())
            audioPlayOneShoot.PlayOneShot(PowerUp, 1.0f);
    }

    /// <summary>
    /// Writes any int key. For "IsSoundOn" or "IsMusicOn", Constant treats 0 as on and any other
    /// value as off.
    /// </summary>
    public void SetPlayerPrefValue(string instrument, int isEnable)//Setting instrument value....(silence or not)
    {
        PlayerPrefs.SetInt(instrument, isEnable);

    }
}
