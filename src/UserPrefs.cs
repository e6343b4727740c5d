/*
 * Keeps settings and progress in static fields that live across scene loads, and Save and Load
 * persist part of them through PreviewLabs.PlayerPrefs. Only swarmFirstLaunch, countForReview,
 * isReview, the two grid locks and coins are written. Sound, music, vibration and level exist only
 * in memory for the session. Coins are stored as two ints rather than as the plain count, and Load
 * rebuilds the count from them.
 */
using System;
using UnityEngine;

[Serializable]
public class UserPrefs : MonoBehaviour
{
    [NonSerialized]
    public static bool firstLaunch = true;

    [NonSerialized]
    public static int gridFourGamePrice = 50;

    [NonSerialized]
    public static int gridFiveGamePrice = 600;

    [NonSerialized]
    public static SoundsStatus isSound = SoundsStatus.on;

    [NonSerialized]
    public static MusicStatus isMusic = MusicStatus.on;

    [NonSerialized]
    public static VibrationStatus isVibrate = VibrationStatus.on;

    [NonSerialized]
    public static int matrixSize = 5;

    [NonSerialized]
    public static bool vibration = true;

    [NonSerialized]
    public static int level = 1;

    [NonSerialized]
    public static int LEADERBOARD_ID4 = 7877;

    [NonSerialized]
    public static int LEADERBOARD_ID5 = 7879;

    [NonSerialized]
    public static bool isAmazon;

    [NonSerialized]
    public static bool isIOS;

    [NonSerialized]
    public static bool isPaid;

    [NonSerialized]
    public static bool swarmFirstLaunch;

    [NonSerialized]
    public static int countForReview;

    [NonSerialized]
    public static bool isReview;

    [NonSerialized]
    public static bool isRevive;

    [NonSerialized]
    public static int coins;

    /// <summary>
    /// Scratch values that Save and Load share while they split and rebuild the coin count.
    /// </summary>
    [NonSerialized]
    public static int value1;

    [NonSerialized]
    public static int value2;

    [NonSerialized]
    public static bool gridFourGameLock;

    [NonSerialized]
    public static bool gridFiveGameLock;

    public static void Save()
    {
        PreviewLabs.PlayerPrefs.SetBool("swarmFirstLaunch", swarmFirstLaunch);
        PreviewLabs.PlayerPrefs.SetInt("countForReview", countForReview);
        PreviewLabs.PlayerPrefs.SetBool("isReview", isReview);
        PreviewLabs.PlayerPrefs.SetBool("frGL", gridFourGameLock);
        PreviewLabs.PlayerPrefs.SetBool("feGL", gridFiveGameLock);
        // Zero coins are stored as two zeros, which is the case Load checks for first.
        if (coins == 0)
        {
            value1 = 0;
            value2 = 0;
        }
        else
        {
            // For example, 50 coins: 50 + 1122 = 1172, the remainder 1172 % 9 = 2 gives value2 =
            // 804, and 1172 / 9 = 130 gives value1.
            value1 = coins + 1122;
            value2 = value1 % 9 + 802;
            value1 /= 9;
        }
        PreviewLabs.PlayerPrefs.SetInt("coins", value1);
        PreviewLabs.PlayerPrefs.SetInt("3DDetail", value2);
        // Flush writes the values out; the Set calls above only stage them.
        PreviewLabs.PlayerPrefs.Flush();
    }

    public static void Load()
    {
        // Each flag reads with false, or 0 for the count, as its explicit default.
        if (!PreviewLabs.PlayerPrefs.GetBool("swarmFirstLaunch")) swarmFirstLaunch = PreviewLabs.PlayerPrefs.GetBool("swarmFirstLaunch", false); else swarmFirstLaunch = PreviewLabs.PlayerPrefs.GetBool("swarmFirstLaunch");
        if (PreviewLabs.PlayerPrefs.GetInt("countForReview") == 0) countForReview = PreviewLabs.PlayerPrefs.GetInt("countForReview", 0); else countForReview = PreviewLabs.PlayerPrefs.GetInt("countForReview");
        if (!PreviewLabs.PlayerPrefs.GetBool("isReview")) isReview = PreviewLabs.PlayerPrefs.GetBool("isReview", false); else isReview = PreviewLabs.PlayerPrefs.GetBool("isReview");
        if (!PreviewLabs.PlayerPrefs.GetBool("frGL")) gridFourGameLock = PreviewLabs.PlayerPrefs.GetBool("frGL", false); else gridFourGameLock = PreviewLabs.PlayerPrefs.GetBool("frGL");
        if (!PreviewLabs.PlayerPrefs.GetBool("feGL")) gridFiveGameLock = PreviewLabs.PlayerPrefs.GetBool("feGL", false); else gridFiveGameLock = PreviewLabs.PlayerPrefs.GetBool("feGL");
        // A stored 0 for coins matches Save's zero case and gives zero coins.
        if (PreviewLabs.PlayerPrefs.GetInt("coins") == 0)
        {
            coins = PreviewLabs.PlayerPrefs.GetInt("coins", 0);
            value1 = 0;
            value2 = PreviewLabs.PlayerPrefs.GetInt("3DDetail");
        }
        else
        {
            value1 = PreviewLabs.PlayerPrefs.GetInt("coins");
            value2 = PreviewLabs.PlayerPrefs.GetInt("3DDetail");
            // Reverses Save: 804 - 802 = 2 and 130 * 9 - 1122 = 48, so 48 + 2 gives back 50.
            value2 -= 802;
            value1 = value1 * 9 - 1122;
            coins = value1 + value2;
        }
        // These two are reset on every Load rather than read from storage.
        isRevive = false;
        firstLaunch = true;
    }
}
