/*
 * Drives the game through text commands and checks the screen text it prints back, along with the
 * static game state and saved prefs. Every command goes through Program.Do, which returns the
 * rendered screen. Scene objects such as SkinShopScene.instance and GameCtrl.CurrentStage are read
 * directly to check alpha, scale, colour and tweens. "wait N" advances time, so fades, ad
 * cooldowns and stage climbs can be checked within one test.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test builds the scene through the example and types its commands.
public class GameTests
{
    /// <summary>
    /// xUnit constructs the class once per test, so each test starts from a freshly built scene.
    /// </summary>
    public GameTests() => Program.Build();

    /// <summary>
    /// Runs the commands in order and returns only the last command's output, because Aggregate
    /// drops the accumulator; with no commands it returns "".
    /// </summary>
    static string Do(params string[] commands) => commands.Aggregate("", (_, command) => Program.Do(command));

    [Fact]
    public void SkinShopFadesInOverTheTitleAndCloses()
    {
        var screen = Do("skins");
        Assert.Contains("== Title", screen);
        Assert.Contains("== SkinShop", screen);
        // The shop opens fully transparent and is only opaque after one second of waiting.
        Assert.Equal(0, SkinShopScene.instance.CG.alpha);
        Do("wait 1");
        Assert.Equal(1, SkinShopScene.instance.CG.alpha);
        Assert.DoesNotContain("SkinShop", Do("close"));
    }

    [Fact]
    public void SkinShopBuysForSixtyGoldSelectsOwnedSkinsFreeAndPulsesThePriceWhenShort()
    {
        // 130 gold covers two 60-gold skins: 130 − 60 = 70, then 70 − 60 = 10, which is too little
        // for a third.
        GameManager.Gold = 130;
        Assert.Contains("BtnText: 购买\nPriceObj: 60", Do("skins", "skin 1"));
        var screen = Do("buy");
        Assert.Equal(70, GameManager.Gold);
        Assert.DoesNotContain("BtnText", screen);
        Assert.Contains("skin 1: <skin1>\nskin 2", screen);
        Assert.Contains("Balloon: <skin1>", screen);
        Do("skin 2", "buy");
        // An owned skin shows the select label instead of the buy label, and buying it again costs
        // nothing.
        Assert.Contains("BtnText: 选择", Do("skin 1"));
        Do("buy");
        Assert.Equal(10, GameManager.Gold);
        Assert.Equal(1, GameManager.BalloonSkinID);
        Do("skin 3", "buy");
        var price = SkinShopScene.instance.PriceObj.transform;
        Assert.Equal(10, GameManager.Gold);
        // With 10 gold, below the price of 60, the gold stays put and the price scales up in a
        // tween; after a second it settles back to scale 1.
        Assert.True(DOTween.IsTweening(price) && price.localScale.x > 1);
        Do("wait 1");
        Assert.False(DOTween.IsTweening(price));
        Assert.Equal(1, price.localScale.x, 3);
    }

    [Fact]
    public void ShopAdGivesGoldFiveTimesADayAMinuteApart()
    {
        var screen = Do("skins", "shopad");
        int gold = GameManager.Gold;
        Assert.InRange(gold, 10, 19);
        Assert.Contains("WatchAdText: 看广告获得金币(1/5)\nLeftTimeText: 还剩", screen);
        Do("shopad");
        // An immediate second watch pays nothing, because the cooldown is still running.
        Assert.Equal(gold, GameManager.Gold);
        for (int i = 2; i <= 5; i++)
        {
            // Clearing the saved target time skips the cooldown, so the loop makes four more
            // watches, five in total.
            PlayerPrefs.SetString("ShopTargetTime", "0");
            screen = Do("wait 0.02", "shopad");
        }
        Assert.Contains("(5/5)", screen);
        Assert.DoesNotContain("shopad", screen);
        // Moving the saved sign-in day to an earlier day resets the daily count when the shop
        // reopens.
        PlayerPrefs.SetString("ShopSignDay", "2000-01-01");
        Assert.Contains("shopad: 看广告\nWatchAdText: 看广告获得金币(0/5)", Do("close", "skins"));
    }

    [Fact]
    public void TitleAdShowsAfterAGameAndWaitsApartFromTheShop()
    {
        Assert.DoesNotContain("titlead", Do("wait 0.02"));
        // Forty seconds is long enough to finish level 1, so the title ad can appear.
        Do("level", "level 1", "tap", "wait 40");
        int gold = GameManager.Gold;
        Assert.Contains("LeftTimeText: 还剩", Do("titlead"));
        Assert.InRange(GameManager.Gold - gold, 10, 19);
        Assert.False(TitleScene.instance.WatchAdBtn.GetComponent<Button>().interactable);
        // The title ad disables its own button, but it does not start the timer read by
        // TimeManage.LeftTime.
        Assert.Equal(0, TimeManage.LeftTime());
    }

    [Fact]
    public void MusicFlipsTheSettingAndTheButtonsSprite()
    {
        Assert.Contains("BgmBtn: <music_off>", Do("music"));
        Assert.False(AudioManager.MusicSwitch);
        Assert.Contains("BgmBtn: <music_on>", Do("music"));
        Assert.True(AudioManager.MusicSwitch);
    }

    [Fact]
    public void LevelSelectStartsOnlyUnlockedLevels()
    {
        // Tapping the locked level 2 leaves the selection screen as it was.
        Assert.Contains("level 1: <unlock>\nName: 1\nlevel 2: <lock>\nlevel 3: <lock>", Do("level", "level 2"));
        Assert.Contains("== Game", Do("level 1"));
        Assert.Equal(GameManager.LevelModeEnum.LevelMode, GameManager.CurrentGameMode);
        Assert.Equal(1, GameManager.CurrentSelectLevelIndex);
    }

    [Fact]
    public void LevelPlaysItsStagesInOrderThenUnlocksTheNext()
    {
        // After 20 seconds stages 1 and 2 have shown; at 30 seconds the final stage 36 shows; at
        // 40 seconds the result and the unlock appear.
        Assert.Contains("BG: <stage1>\nStageNum: 1\nBG: <stage2>\nStageNum: 2", Do("level", "level 1", "tap", "wait 20"));
        Assert.Contains("BG: <stage36>\nStageNum: 恭喜过关", Do("wait 10"));
        var screen = Do("wait 10");
        Assert.Contains("record 3", screen);
        Assert.Contains("GameTitle: 下一关已经解锁", screen);
        Assert.Contains("CommitPanel", screen);
        Assert.Contains("level 2: <unlock>", Do("level"));
    }

    [Fact]
    public void CrazyRisesFasterAndUnlocksOnlyTheCrazyLevel()
    {
        Assert.Contains("== SelectCrazyPanel\ncrazy 1: <unlock>\nName: 1\ncrazy 2: <lock>", Do("crazy", "crazy 2"));
        Assert.Contains("GameTitle: 下一关已经解锁", Do("crazy 1", "tap", "wait 25"));
        // Unlocks come back as strings, and crazy mode writes only its own unlock, not the level
        // one.
        Assert.Equal("1", GameManager.GetCrazyUnlockLevel(2));
        Assert.Equal("0", GameManager.GetUnlockLevel(2));
    }

    [Fact]
    public void EndlessRisesThroughNumberedColouredStagesForGold()
    {
        var screen = Do("endless", "tap", "wait 30");
        Assert.Contains("StageNum: 2\nBG: <", screen);
        Assert.Contains("StageNum: 3", screen);
        // By the time stage 3 shows, the player has earned 2 gold, and GameCtrl holds two stage
        // children.
        Assert.Equal(2, GameManager.Gold);
        Assert.Equal(2, GameCtrl.instance.transform.childCount);
        Assert.InRange(GameCtrl.CurrentStage.BG.color.r, 92 / 255f, 224 / 255f);
    }

    [Fact]
    public void ChallengePassesTheSavedLevelThenGoesOnFromTheNext()
    {
        Assert.Contains("ChallengePassLevelPanel: 挑战成功", Do("challenge", "tap", "wait 40"));
        Assert.True(ParticleSystemControler.mInstance.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(0, GameCtrl.RiseSpeed);
        Assert.Equal(2, GameManager.GetCurrentSelectLevelIndexPrefs());
        GameManager.SetCurrentSelectLevelIndexPrefs(3);
        // A saved index of 3 restarts the challenge at level 3's tap-to-start screen.
        Assert.EndsWith("== Game\nBG: <stage0>\nBalloon: <balloon>\ntap: 点击开始\n", Do("challenge"));
        Assert.Equal(3, GameManager.CurrentSelectLevelIndex);
        Assert.Contains("ChallengePassAllLevelPanel", Do("tap", "wait 60"));
    }

    [Fact]
    public void TitleOpensItsPanelsAndShareOnlySendsAnEvent()
    {
        // Share returns exactly the current screen, so nothing visible changes.
        Assert.Equal(Program.Screen(), Do("share"));
        var screen = Do("explanation", "goldshop", "gift");
        Assert.Contains("== Explanation", screen);
        Assert.Contains("== GoldShop", screen);
        Assert.Contains("== Gift", screen);
    }

    [Fact]
    public void GetLevelEndsWithMinusOneAndMinusThreeOnlyForTheLastChallengeAndMinusTwoForNoLevel()
    {
        var config = LevelsConfig.mInstance;
        GameManager.CurrentGameMode = GameManager.LevelModeEnum.LevelMode;
        config.ResetLevelIndex();
        // Level 3 yields stages 6–9, then the final stage 36, then −1 once it runs out.
        Assert.Equal(new[] { 6, 7, 8, 9, 36, -1 }, Enumerable.Range(0, 6).Select(_ => config.GetLevel(3)).ToArray());
        GameManager.CurrentGameMode = GameManager.LevelModeEnum.ChallengeMode;
        Assert.Equal(-3, config.GetLevel(3));
        Assert.Equal(-2, config.GetLevel(4));
    }
}
