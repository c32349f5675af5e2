// Stand-in for the maker's TJ SDK: ads, analytics and cross-promotion icons are not rebuilt, each call prints a line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TJ.DevKit
{
    public enum EventType { 发放奖励, 没有广告 }
}

public class TJSDKBase
{
    public static readonly TJSDKBase Instance = new TJSDKBase();
    public void AnalyzeEvent(string eventName) => Debug.Log("[analytics] " + eventName);
    public void AnalyzeStartLevel(string level) => Debug.Log("[analytics] start " + level);
    public void ShowToast(string text) => Debug.Log("[toast] " + text);
}

public static class TJAds
{
    public class Param
    {
        public Dictionary<TJ.DevKit.EventType, Action> cbi = new Dictionary<TJ.DevKit.EventType, Action>();
    }

    public static void ShowReward(Param param)
    {
        Debug.Log("[ad] a rewarded ad plays to its end");
        param.cbi[TJ.DevKit.EventType.发放奖励]();
    }

    public static void ShowNormal(Param param) => Debug.Log("[ad] an interstitial ad shows");
}

public class PushIconPanel
{
    public static readonly PushIconPanel Instance = new PushIconPanel();
    public void PushClick() => Debug.Log("[push icons] shown");
    public void PushIconClose() => Debug.Log("[push icons] closed");
}

public class WXMiniDemo
{
    public static readonly WXMiniDemo Instance = new WXMiniDemo();
    public void ShowIcon() => Debug.Log("[mini game icon] shown");
    public void HideIcon() => Debug.Log("[mini game icon] hidden");
}
