using System;
using UnityEngine;

public static class TimeManage
{
    public static void SignNow() => Sign("Shop");
    public static bool CheckReceiveEnable() => NewDay("Shop");
    public static void SetMinuteTargetTime() => SetTarget("Shop");
    public static int LeftTime() => Left("Shop");

    public static void SignTitleNow() => Sign("Title");
    public static bool CheckTitleReceiveEnable() => NewDay("Title");
    public static void SetTitleMinuteTargetTime() => SetTarget("Title");
    public static int TitleLeftTime() => Left("Title");

    static string Today => DateTime.Now.ToString("yyyy-MM-dd");

    // 记下领奖的日期
    static void Sign(string key) => PlayerPrefs.SetString(key + "SignDay", Today);

    // 领奖之后到了新的一天
    static bool NewDay(string key) => PlayerPrefs.GetString(key + "SignDay") != Today;

    // 等一分钟
    static void SetTarget(string key) => PlayerPrefs.SetString(key + "TargetTime", DateTime.Now.AddMinutes(1).Ticks.ToString());

    static int Left(string key)
    {
        var target = new DateTime(long.Parse(PlayerPrefs.GetString(key + "TargetTime", "0")));
        return Math.Max(0, (int)Math.Ceiling((target - DateTime.Now).TotalSeconds));
    }
}
