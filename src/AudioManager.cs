using UnityEngine;

public static class AudioManager
{
    public static bool MusicSwitch { get => PlayerPrefs.GetInt("MusicSwitch", 1) == 1; set => PlayerPrefs.SetInt("MusicSwitch", value ? 1 : 0); }
}
