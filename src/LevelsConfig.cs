using UnityEngine;

public class LevelsConfig : MonoBehaviour
{
    public static LevelsConfig mInstance;
    public static int CurrentLevelIndex;

    // 每一关的场景，都以终点 36 结束
    public int[][] Levels =
    {
        new[] { 1, 2, 36 },
        new[] { 3, 4, 5, 36 },
        new[] { 6, 7, 8, 9, 36 },
    };

    void Awake()
    {
        mInstance = this;
    }

    public void ResetLevelIndex()
    {
        CurrentLevelIndex = 0;
    }

    // 下一个场景；-1 这一关完了，-2 没有这一关，-3 挑战模式最后一关完了
    public int GetLevel(int level)
    {
        if (level < 1 || level > Levels.Length)
        {
            return -2;
        }
        if (CurrentLevelIndex < Levels[level - 1].Length)
        {
            return Levels[level - 1][CurrentLevelIndex++];
        }
        return GameManager.CurrentGameMode == GameManager.LevelModeEnum.ChallengeMode && level == Levels.Length ? -3 : -1;
    }
}
