/*
 * Wraps PlayerPrefs for persisted settings and progress: high score, coin total, sound and music
 * switches, tilt sensitivity, chosen car, its top speed and acceleration, and per-car unlock
 * flags. Other scripts reach it through the static Instance accessor, which finds the active
 * instance in the scene.
 */
using UnityEngine;

public class PrefsManager : MonoBehaviour {

    readonly string KEY_SOUND_MODE = "SoundMode";
    readonly string KEY_MUSIC_MODE = "MusicMode";
    readonly string KEY_PRACTICE_MODE = "PracticeMode";
    readonly string KEY_HIGH_SCORE = "HighScore";
    readonly string KEY_SENSITIVITY_VALUE = "Sensitivity";
    readonly string KEY_CAR_ID = "CarId";
    readonly string KEY_CAR_UNLOCK = "CarUnlock";
    readonly string KEY_TOTAL_COINS = "TotalCoins";
    readonly string KEY_SPEED_HIGHEST = "HighestSpeed";
    readonly string KEY_ACC_HIGHEST = "HighestAcceleration";
    
    
    public static PrefsManager prefs;

    /// <summary>
    /// Caches the found instance. Unity's object truth test treats a destroyed instance as false,
    /// so after a scene change the lookup runs again. If no instance is active, it logs and returns
    /// null.
    /// </summary>
    public static PrefsManager Instance()
    {
        if (!prefs)
        {
            prefs = FindObjectOfType(typeof(PrefsManager)) as PrefsManager;
            if (!prefs)
            {
                Debug.Log("There should be one active Prefsmanager object");
            }
        }
        return prefs;
    }

    //To set High score value
    public void setHighScore(int val)
    {
        // Only raises the stored score; equal or lower values are ignored.
        if (val > getHighScore())
        {
            PlayerPrefs.SetInt(KEY_HIGH_SCORE, val);
        }
    }
    public int getHighScore()
    {
        return PlayerPrefs.GetInt(KEY_HIGH_SCORE, 0);
    }

    //To set Total Coins value
    public void setTotalCoins(int val)
    {
        PlayerPrefs.SetInt(KEY_TOTAL_COINS, val);

    }

    public int getTotalCoins()
    {
        return PlayerPrefs.GetInt(KEY_TOTAL_COINS, 0);
    }

    //To Set Music Mode on/off
    public void setMusicStates(int val)
    {
        PlayerPrefs.SetInt(KEY_MUSIC_MODE, val);
    }
    public int getMusicStates()
    {
        return PlayerPrefs.GetInt(KEY_MUSIC_MODE, 1);
    }


    //To Set Sound Mode On/Off
    public void setSoundStates(int val)
    {
        PlayerPrefs.SetInt(KEY_SOUND_MODE, val);
    }
    public int getSoundStates()
    {
        return PlayerPrefs.GetInt(KEY_SOUND_MODE, 1);
    }

    //To Set Game Sensitivity
    public void setGameSensitivity(int val)
    {
        PlayerPrefs.SetInt(KEY_SENSITIVITY_VALUE, val);
    }
    public int getGameSensitivity()
    {
        // Sensitivity defaults to 1, which leaves tilt unscaled in PlayerController.
        return PlayerPrefs.GetInt(KEY_SENSITIVITY_VALUE, 1);
    }


    //To Set Car ID with next car selection
    public void SetCarID(int val)
    {
        PlayerPrefs.SetInt(KEY_CAR_ID, val);
    }

    public int GetCarID()
    {
        return PlayerPrefs.GetInt(KEY_CAR_ID, 0);
    }

    public void SetSpeed(int val)
    {
        PlayerPrefs.SetInt(KEY_SPEED_HIGHEST, val);
    }

    public int GetSpeed()
    {
        // The defaults of 180 here and 8 for acceleration match the first car's values on the
        // selection screen.
        return PlayerPrefs.GetInt(KEY_SPEED_HIGHEST, 180);
    }

    public void SetAcc(int val)
    {
        PlayerPrefs.SetInt(KEY_ACC_HIGHEST, val);
    }
    public int GetAcc()
    {
        return PlayerPrefs.GetInt(KEY_ACC_HIGHEST, 8);
    }


    //To Set unlock Option
        
    public void SetCarUnlock(int index , int val)
    {
        // The key is the prefix plus the index, for example CarUnlock3 for car 3. A key that was
        // never stored reads as 0, meaning locked.
        PlayerPrefs.SetInt(KEY_CAR_UNLOCK + index , val);
    }

    public int GetCarUnlock(int index)
    {
        return PlayerPrefs.GetInt(KEY_CAR_UNLOCK + index, 0);
    }


}
