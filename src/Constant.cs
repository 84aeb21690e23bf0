/*
 * Static helpers that read sound, music and level progress from PlayerPrefs, plus a LoadLevel
 * value kept in a static field for the life of the process.
 */
using UnityEngine;

/// <summary>
/// All game Setting.....
/// </summary>
public class Constant : MonoBehaviour
{
    private static int _loadLevel;
    public static bool IsSoundOn()
    {

        // The flags are stored inverted: 0, or a missing key because GetInt then returns 0, means
        // on. Any other value means off.
        if (PlayerPrefs.GetInt("IsSoundOn") == 0)
        {
        
            return true;

        }
        return false;
    }

    public static bool IsMusicOn()
    {

        if (PlayerPrefs.GetInt("IsMusicOn", 0) == 0)
        {
         return true;
        }
       return false;
    }

   
    public static int UnlockedLevel()
    {
        return PlayerPrefs.GetInt("UnLockedLevel");
    }

    public static int StarsObtained()
    {
        // Builds the key from the unlocked level number, so level 3 reads "UnLockedLevel_3".
        return PlayerPrefs.GetInt("UnLockedLevel_" + UnlockedLevel());

    }

    public static int LoadLevel
    {
        get
        {
            return _loadLevel;
        }
        set
        {
            _loadLevel = value;
        }

    }
}
