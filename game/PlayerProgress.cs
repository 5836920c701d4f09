/*
 * Stores level scores and lock states as saved preference entries keyed by a level path string,
 * through static methods. Scores use the path plus "_Score"; lock state uses the path itself with
 * the text "true" or "false".
 */
using System;
using UnityEngine;

// Class handling the progress for the player - levels completed and scores.
// It also handles storing these scores.
public class PlayerProgress
{
    // Instance for Singleton, cab be accessed from whereever
	public static PlayerProgress Instance = new PlayerProgress();

    PlayerProgress()
    {
    }

    public static void SetScoreForLevel(string levelPath, float score)
    {
        string sScore = levelPath + "_Score";

        PlayerPrefsWrapper.SetFloat(sScore, score);

    }


	public static float GetScoreForLevel(string levelPath)
    {
		string sScore = levelPath + "_Score";

		// A level never scored reads as 0.
		return PlayerPrefsWrapper.GetFloat (sScore, 0);

    }

    public static void UnlockLevel(string levelPath)
    {
        
         PlayerPrefsWrapper.SetString(levelPath,"true");
    }

	public static void LockLevel(string levelPath)
	{
		PlayerPrefsWrapper.SetString(levelPath,"false");
	}

    public static bool IsUnlocked(string levelPath)
    {
        bool bIsUnlocked = false;

        if (PlayerPrefsWrapper.HasKey(levelPath))
        {
            string value = PlayerPrefsWrapper.GetString(levelPath);

            if (value == "true")
            {
                Debug.Log("level stat: " + value);
                bIsUnlocked = true;
            }
        }
        else
        {
            // An unseen key containing "Curve" counts as unlocked without being saved; any other
            // unseen key is written as "false", so later calls take the first branch.
            if (levelPath.Contains("Curve"))
            {
                return true;
            }
            
            PlayerPrefsWrapper.SetString(levelPath, "false");
            bIsUnlocked = false;
        }

        return bIsUnlocked;
    }
}
