using UnityEngine;

public static class GameManager
{
    public enum LevelModeEnum { LevelMode, CrzayMode, EndLessMode, ChallengeMode }

    public static LevelModeEnum CurrentGameMode;
    public static int CurrentSelectLevelIndex;
    public static bool HasPassLevel;
    public static bool HasPlayParticle;
    public static bool HasEnterStageBeginLocalPositionFlag;
    public static bool FirstEnterChallengeLevelFlag;
    public static int CrossCount;
    public static int LevelProgress;

    public static int Score => GameCtrl.StageNum;
    public static int ScoreRecord { get => PlayerPrefs.GetInt("ScoreRecord"); set => PlayerPrefs.SetInt("ScoreRecord", value); }
    public static int Gold { get => PlayerPrefs.GetInt("Gold"); set => PlayerPrefs.SetInt("Gold", value); }
    public static int BalloonSkinID { get => PlayerPrefs.GetInt("BalloonSkinID"); set => PlayerPrefs.SetInt("BalloonSkinID", value); }
    public static int WatchAdCountEveryDay { get => PlayerPrefs.GetInt("WatchAdCountEveryDay"); set => PlayerPrefs.SetInt("WatchAdCountEveryDay", value); }
    public static int WatchTitleAdCountEveryDay { get => PlayerPrefs.GetInt("WatchTitleAdCountEveryDay"); set => PlayerPrefs.SetInt("WatchTitleAdCountEveryDay", value); }

    // 第1关总是解锁的
    public static string GetUnlockLevel(int level) => level == 1 || PlayerPrefs.HasKey("UnlockLevel" + level) ? "1" : "0";
    public static void SetUnlockLevel(int level) => PlayerPrefs.SetInt("UnlockLevel" + level, 1);
    public static string GetCrazyUnlockLevel(int level) => level == 1 || PlayerPrefs.HasKey("CrazyUnlockLevel" + level) ? "1" : "0";
    public static void SetCrazyUnlockLevel(int level) => PlayerPrefs.SetInt("CrazyUnlockLevel" + level, 1);

    // 挑战模式存档的关卡
    public static int GetCurrentSelectLevelIndexPrefs() => PlayerPrefs.GetInt("ChallengeLevel", 1);
    public static void SetCurrentSelectLevelIndexPrefs(int level) => PlayerPrefs.SetInt("ChallengeLevel", level);

    public static bool IsNoAD() => PlayerPrefs.HasKey("NoAD");
}
