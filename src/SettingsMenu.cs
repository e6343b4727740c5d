/*
 * Draws the settings screen with immediate-mode GUILayout and writes each choice straight into the
 * static fields of UserPrefs. Start reads the current level, sound, music and vibration values and
 * picks each row's background, using the style's onActive texture for on and its onNormal texture
 * for off. The toggle methods flip the UserPrefs value and swap the same two textures, so the
 * picture and the state stay in step. OnGUI rebuilds the whole layout on every GUI event. Escape
 * and the back button both load MainMenu, and this class never calls UserPrefs.Save itself.
 */
using System;
using UnityEngine;

[Serializable]
public class SettingsMenu : MonoBehaviour
{
    public GUIStyle bgImage;

    public GUIStyle level;

    public GUIStyle vibration;

    public GUIStyle music;

    public GUIStyle sound;

    public GUIStyle leftarrow1;

    public GUIStyle leftarrow2;

    public GUIStyle leftarrow3;

    public GUIStyle leftarrow4;

    public GUIStyle leftarrow5;

    public GUIStyle rightarrow1;

    public GUIStyle rightarrow2;

    public GUIStyle rightarrow3;

    public GUIStyle rightarrow4;

    public GUIStyle rightarrow5;

    public GUIStyle backBtn;

    /// <summary>
    /// Indexed by levelIndex, which OnGUI wraps within 0 through 11, so it needs at least twelve
    /// entries.
    /// </summary>
    public Texture[] levelImage;

    /// <summary>
    /// Zero-based copy of the one-based UserPrefs.level, so level 1 shows levelImage[0].
    /// </summary>
    public int levelIndex;

    public GUIStyle coinsStatus;

    public GUIStyle coinsBtn;

    public Font font1;

    public Font font2;

    public string[] productIdentifiers;

    public bool canMakePayments;

    public SettingsMenu()
    {
        productIdentifiers = new string[] {"coins50pkg","coins150pkg","coins300pkg"};
    }

    public virtual void Start()
    {
        // Holds UserPrefs.level to the range 1 through 12, or the array read below goes out of
        // range.
        levelIndex = UserPrefs.level - 1;
        // GUIStyleState.background takes a Texture2D, so each entry in the Texture array must
        // really be one or the cast throws.
        level.normal.background = (Texture2D) levelImage[levelIndex];
        if (UserPrefs.isSound == SoundsStatus.on)
        {
            UserPrefs.isSound = SoundsStatus.on;
            sound.normal.background = sound.onActive.background;
        }
        else if (UserPrefs.isSound == SoundsStatus.off)
        {
            UserPrefs.isSound = SoundsStatus.off;
            sound.normal.background = sound.onNormal.background;
        }
        if (UserPrefs.isMusic == MusicStatus.on)
        {
            UserPrefs.isMusic = MusicStatus.on;
            music.normal.background = music.onActive.background;
        }
        else if (UserPrefs.isMusic == MusicStatus.off)
        {
            UserPrefs.isMusic = MusicStatus.off;
            music.normal.background = music.onNormal.background;
        }
        if (UserPrefs.isVibrate == VibrationStatus.on)
        {
            UserPrefs.isVibrate = VibrationStatus.on;
            vibration.normal.background = vibration.onActive.background;
        }
        else if (UserPrefs.isVibrate == VibrationStatus.off)
        {
            UserPrefs.isVibrate = VibrationStatus.off;
            vibration.normal.background = vibration.onNormal.background;
        }
        // Scales the gap under the coins button with screen height, for example 800 px gives 800 /
        // 30 = 26.67, truncated to 26.
        coinsBtn.margin.bottom = (int) (Screen.height / 30f);
        // Screens under 600 px tall get font1, and taller ones get font2.
        if (Screen.height < 600) coinsStatus.font = font1; else coinsStatus.font = font2;
    }

    public virtual void Update()
    {
        // Unity maps the Android back key to Escape, so it leaves this screen too.
        if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel("MainMenu");
    }

    public virtual void toggleMusic()
    {
        // SoundManagerBg reads the same static on every frame, so background music mutes or
        // unmutes on the next Update after this flip.
        if (UserPrefs.isMusic == MusicStatus.on)
        {
            UserPrefs.isMusic = MusicStatus.off;
            music.normal.background = music.onNormal.background;
        }
        else if (UserPrefs.isMusic == MusicStatus.off)
        {
            UserPrefs.isMusic = MusicStatus.on;
            music.normal.background = music.onActive.background;
        }
    }

    public virtual void toggleSound()
    {
        if (UserPrefs.isSound == SoundsStatus.on)
        {
            UserPrefs.isSound = SoundsStatus.off;
            sound.normal.background = sound.onNormal.background;
        }
        else if (UserPrefs.isSound == SoundsStatus.off)
        {
            UserPrefs.isSound = SoundsStatus.on;
            sound.normal.background = sound.onActive.background;
        }
    }

    public virtual void toggleVibration()
    {
        if (UserPrefs.isVibrate == VibrationStatus.on)
        {
            UserPrefs.isVibrate = VibrationStatus.off;
            vibration.normal.background = vibration.onNormal.background;
        }
        else if (UserPrefs.isVibrate == VibrationStatus.off)
        {
            UserPrefs.isVibrate = VibrationStatus.on;
            vibration.normal.background = vibration.onActive.background;
        }
    }

    public virtual void OnGUI()
    {
        // The outer area covers the full screen and draws bgImage behind every row.
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), bgImage);
        // This space and the one before EndArea split the leftover height, which centres the rows
        // vertically.
        GUILayout.FlexibleSpace();
        // A separate area starting one tenth of the way down holds only the coin label, placed
        // apart from the centred rows; on an 800 px screen it starts at 80.
        GUILayout.BeginArea(new Rect(0, Screen.height/10, Screen.width, Screen.height));
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("You Have " + UserPrefs.coins + " Coins", coinsStatus);
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // The button has no text, so all of its imagery comes from coinsBtn, and its width is a
        // fixed share of the screen, for example 480 / 1.77 ≈ 271 px.
        if (GUILayout.Button(string.Empty, coinsBtn, GUILayout.Width(Screen.width / 1.77f), GUILayout.Height(Screen.height / 8.89f))) Application.LoadLevel("CoinsPkgMenu");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // Going back from the first level wraps to the last: levelIndex 0 becomes -1 and then 11,
        // so UserPrefs.level becomes 12.
        if (GUILayout.Button(string.Empty, leftarrow1, GUILayout.Width(Screen.width / 7.5f), GUILayout.Height(Screen.height / 8.6f)))
        {
            levelIndex--;
            if (levelIndex < 0) levelIndex = 11;
            // The level is stored at once, one-based, so it takes effect without a separate
            // confirm step.
            UserPrefs.level = levelIndex + 1;
            level.normal.background = (Texture2D) levelImage[levelIndex];
        }
        GUILayout.Label(string.Empty, level, GUILayout.Width(Screen.width / 1.75f), GUILayout.Height(Screen.height / 8.6f));
        // Going forward from the last level wraps to the first: levelIndex 11 becomes 12 and then
        // 0, so UserPrefs.level becomes 1.
        if (GUILayout.Button(string.Empty, rightarrow1, GUILayout.Width(Screen.width / 7.5f), GUILayout.Height(Screen.height / 8.6f)))
        {
            levelIndex++;
            if (levelIndex > 11) levelIndex = 0;
            UserPrefs.level = levelIndex + 1;
            level.normal.background = (Texture2D) levelImage[levelIndex];
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // With only two states, left and right do the same thing, so both arrows call the same
        // toggle.
        if (GUILayout.Button(string.Empty, leftarrow3, GUILayout.Width(Screen.width / 7.5f), GUILayout.Height(Screen.height / 8.6f))) toggleMusic();
        GUILayout.Label(string.Empty, music, GUILayout.Width(Screen.width / 1.75f), GUILayout.Height(Screen.height / 8.6f));
        if (GUILayout.Button(string.Empty, rightarrow3, GUILayout.Width(Screen.width / 7.5f), GUILayout.Height(Screen.height / 8.6f))) toggleMusic();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // Sound uses the same two-arrow pattern; SoundManager checks the flag on every clip it
        // plays.
        if (GUILayout.Button(string.Empty, leftarrow4, GUILayout.Width(Screen.width / 7.5f), GUILayout.Height(Screen.height / 8.6f))) toggleSound();
        GUILayout.Label(string.Empty, sound, GUILayout.Width(Screen.width / 1.75f), GUILayout.Height(Screen.height / 8.6f));
        if (GUILayout.Button(string.Empty, rightarrow4, GUILayout.Width(Screen.width / 7.5f), GUILayout.Height(Screen.height / 8.6f))) toggleSound();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button(string.Empty, leftarrow5, GUILayout.Width(Screen.width / 7.5f), GUILayout.Height(Screen.height / 8.6f))) toggleVibration();
        GUILayout.Label(string.Empty, vibration, GUILayout.Width(Screen.width / 1.75f), GUILayout.Height(Screen.height / 8.6f));
        if (GUILayout.Button(string.Empty, rightarrow5, GUILayout.Width(Screen.width / 7.5f), GUILayout.Height(Screen.height / 8.6f))) toggleVibration();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // Leaves the screen the same way Escape does in Update.
        if (GUILayout.Button(string.Empty, backBtn, GUILayout.Width(Screen.width / 5), GUILayout.Height(Screen.height / 9.52f))) Application.LoadLevel("MainMenu");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
    }
}
