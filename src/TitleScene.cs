/*
 * Controls the title and game-over menu. On enable it sets the title text for the current mode and
 * records a new high score. It also lays out the menu, ad, icon and scroll-rect state depending on
 * whether Objs[1] is active, and on disable it forces Objs[0] off and Objs[1] on. The mode buttons
 * set GameCtrl.RiseSpeed, HasPassLevel and the mode before opening a select panel or switching to
 * the game. A rewarded-ad button grants gold under a daily count and cooldown kept in GameManager
 * and TimeManage, which Update re-checks every frame.
 */
using DG.Tweening;
using System;
using TJ.DevKit;
using UnityEngine;
using UnityEngine.UI;

public class TitleScene : SceneCtrl
{
    public Text GameTitle;
    public static TitleScene instance = null;

    public GameObject[] Objs;
    public Sprite[] BgmSprite;
    public GameObject ShopBtn;
    public GameObject ShareBtn;
    public GameObject TitleMenu;
    public GameObject TitleScrollRect;
    public static bool IsRecordBreaking;

    public GameObject BtnObj, PriceObj;
    public Text BtnText;
    bool _own;
    int _id;

    public GameObject WatchAdBtn;
    public Text WatchAdText;
    public Text LeftTimeText;

    void Awake()
    {
        // Share and shop buttons are hidden as soon as the menu wakes.
        instance = this;
        ShareBtn.SetActive(false);
        ShopBtn.SetActive(false);
    }

    private void ShowGoldTip()
    {
    }
    public void CheckBtn(int id)
    {
    }
    public void Select()
    {
    }

    public void WatchAdBtnClick()
    {

        // The integer overload excludes the max, so the reward is 10 to 19 gold.
        int addCoin = UnityEngine.Random.Range(10, 20);

        // The count is checked before the ad is shown and checked again in the reward callback,
        // which runs later, when the SDK raises the reward event.
        if (GameManager.WatchTitleAdCountEveryDay <= 5)
        {
            var param = new TJAds.Param();

            param.cbi.Add(TJ.DevKit.EventType.发放奖励, () =>
            {
                if (GameManager.WatchTitleAdCountEveryDay <= 5)
                {
                    GameManager.Gold += addCoin;
                    GameManager.WatchTitleAdCountEveryDay++;
                    TimeManage.SignTitleNow();
                    TimeManage.SetTitleMinuteTargetTime();
                    RefeshWatchAdShow();
                    if (GameManager.WatchTitleAdCountEveryDay >= 5)
                    {
                        WatchAdBtn.SetActive(false);
                    }
                    else
                    {
                        WatchAdBtnShow();
                    }

                    TJSDKBase.Instance.ShowToast("恭喜您获得" + addCoin + "金币");
                }

            });

            param.cbi.Add(TJ.DevKit.EventType.没有广告, () =>
            {
            });

            TJAds.ShowReward(param);

        }

    }
    public void WatchAdBtnShow()
    {
        WatchAdBtn.gameObject.SetActive(true);
    }

    public void RefeshWatchAdShow()
    {
        // When TimeManage says a new title period has begun, the title ad count is reset before
        // the button's visibility is decided.
        if (TimeManage.CheckTitleReceiveEnable())
        {
            GameManager.WatchTitleAdCountEveryDay = 0;
        }
        if (GameManager.WatchTitleAdCountEveryDay < 5)
        {
            WatchAdBtnShow();

        }
        else
        {
            WatchAdBtn.gameObject.SetActive(false);
        }

        WatchAdText.text = string.Empty;
    }
    public void CheckEnableWatchAdBtn()
    {
        // While the title cooldown runs and fewer than 5 watches are used, the button is locked
        // and the seconds left are shown.
        if (TimeManage.TitleLeftTime() > 0 && GameManager.WatchTitleAdCountEveryDay < 5)
        {
            LeftTimeText.gameObject.SetActive(true);
            WatchAdBtn.GetComponent<Button>().interactable = false;
            LeftTimeText.text = "还剩" + TimeManage.TitleLeftTime() + "秒";
        }
        else
        {
            WatchAdBtn.GetComponent<Button>().interactable = true;
            LeftTimeText.gameObject.SetActive(false);
        }
    }


    void Update()
    {
        CheckEnableWatchAdBtn();
    }

    void OnEnable()
    {
        // In crazy and level mode, HasPassLevel chooses between the game-over text and the
        // next-level-unlocked text. In endless mode the game-over text is always shown.
        if (GameManager.CurrentGameMode == GameManager.LevelModeEnum.CrzayMode)
        {
            if (!GameManager.HasPassLevel)
            {
                GameTitle.text = "游戏结束";
            }
            else
            {
                GameTitle.text = "下一关已经解锁";
            }

        }

        if (GameManager.CurrentGameMode == GameManager.LevelModeEnum.LevelMode)
        {
            if (!GameManager.HasPassLevel)
            {
                GameTitle.text = "游戏结束";
            }
            else
            {
                GameTitle.text = "下一关已经解锁";
            }

        }
        if (GameManager.CurrentGameMode == GameManager.LevelModeEnum.EndLessMode)
        {

            GameTitle.text = "游戏结束";


        }






        // IsRecordBreaking is computed before ScoreRecord is raised below, so it stays true even
        // after the new record is saved.
        if (GameManager.Score > GameManager.ScoreRecord)
        {
            IsRecordBreaking = true;
        }
        else
        {
            IsRecordBreaking = false;
        }



        // The record is saved only while Objs[1] is active.
        if (Objs[1].activeSelf && GameManager.Score > GameManager.ScoreRecord)
        {

            GameManager.ScoreRecord = GameManager.Score;
        }

        RefeshWatchAdShow();


        // With Objs[1] active, the menu sits at the origin with its scroll rect, the comment
        // prompt and icons are shown, and an interstitial ad plays unless GameManager.IsNoAD()
        // says otherwise.
        if (Objs[1].activeSelf)
        {

            Debug.Log("游戏结束，显示插屏");
            TitleMenu.transform.localPosition = new Vector2(0, 0);
            TitleScrollRect.gameObject.SetActive(true);

            Commit.instance.CommitShow();
            if (!GameManager.IsNoAD())
            {
                TJAds.ShowNormal(new TJAds.Param());
            }
            PushIconPanel.Instance.PushClick();

            WXMiniDemo.Instance.ShowIcon();
        }

        if (!Objs[1].activeSelf)
        {
            TitleMenu.transform.localPosition = new Vector2(0, 1f);
            // Hides the ad button even though RefeshWatchAdShow above may have just shown it.
            WatchAdBtn.gameObject.SetActive(false);
            TitleScrollRect.gameObject.SetActive(false);
            PushIconPanel.Instance.PushClick();

            WXMiniDemo.Instance.ShowIcon();

        }





        Debug.Log("----TitleScene--------OnEnable--------");


    }

    void OnDisable()
    {
        // Objs[1] is read before it is forced active below, so icons are hidden only when that
        // object was inactive. The reset means the next enable takes the Objs[1] branch unless
        // other code changes it first.
        if (!Objs[1].activeSelf)
        {
            PushIconPanel.Instance.PushIconClose();
            WXMiniDemo.Instance.HideIcon();
        }
        Objs[0].SetActive(false);
        Objs[1].SetActive(true);

    }

    public void ChangeToGame()
    {
        // Endless and level mode use a rise speed of 2.2; crazy mode uses 4.0.
        GameCtrl.RiseSpeed = 2.2f;
        GameManager.HasPassLevel = false;
        GameManager.CurrentGameMode = GameManager.LevelModeEnum.EndLessMode;
        SceneManager.instance.ChangeTo(SceneManager.SceneName.Game);

        TJSDKBase.Instance.AnalyzeEvent("endless_pattern");
    }

    public void OpenSkinShop()
    {
        SceneManager.instance.OpenScene(SceneManager.SceneName.SkinShop);
        PushIconPanel.Instance.PushIconClose();
        WXMiniDemo.Instance.HideIcon();
    }

    // 打开新功能介绍
    public void OpenExplanation()
    {
        SceneManager.instance.OpenScene(SceneManager.SceneName.Explanation);
        PushIconPanel.Instance.PushIconClose();
        WXMiniDemo.Instance.HideIcon();
        TJSDKBase.Instance.AnalyzeEvent("new_menu");
    }

    public void OpenGoldShop()
    {
        SceneManager.instance.OpenScene(SceneManager.SceneName.GoldShop);
        TJSDKBase.Instance.AnalyzeEvent("shop_menu");
    }

    public void OpenGift()
    {
        SceneManager.instance.OpenScene(SceneManager.SceneName.Gift);


        PushIconPanel.Instance.PushIconClose();
        WXMiniDemo.Instance.HideIcon();
        TJSDKBase.Instance.AnalyzeEvent("gift_menu");
    }



    public void BgmSwitch()
    {
        AudioManager.MusicSwitch = !AudioManager.MusicSwitch;
        if (AudioManager.MusicSwitch)
        {
            // BgmSprite[0] is the sprite for music on, and [1] for music off. The button is found
            // by the child name "BgmBtn".
            transform.Find("BgmBtn").GetComponent<Image>().sprite = BgmSprite[0];

        }
        else
        {
            transform.Find("BgmBtn").GetComponent<Image>().sprite = BgmSprite[1];
        }
        Debug.Log("声音是否打开" + AudioManager.MusicSwitch);
    }
    public void ShareGame()
    {
        Debug.Log("开始分享");
        TJSDKBase.Instance.AnalyzeEvent("link_menu");
    }

    //跳转到无尽模式
    public void EndLessModeBtnClick()
    {
        GameCtrl.RiseSpeed = 2.2f;
        GameManager.HasPassLevel = false;
        GameManager.CurrentGameMode = GameManager.LevelModeEnum.EndLessMode;
        SceneManager.instance.ChangeTo(SceneManager.SceneName.Game);
        TJSDKBase.Instance.AnalyzeEvent("endless_pattern");

    }

    //打开关卡模式选关
    public void LevelModeBtnClick()
    {
        GameCtrl.RiseSpeed = 2.2f;
        GameManager.HasPassLevel = false;
        // No mode is set here; the item clicked on the select panel sets LevelMode or CrzayMode.
        SceneManager.instance.OpenScene(SceneManager.SceneName.SelectLevelPanel);

        TJSDKBase.Instance.AnalyzeEvent("level_pattern");
    }

    //打开疯狂模式选关
    public void CrazyModeBtnClick()
    {
        GameCtrl.RiseSpeed = 4.0f;
        GameManager.HasPassLevel = false;
        SceneManager.instance.OpenScene(SceneManager.SceneName.SelectCrazyPanel);


        TJSDKBase.Instance.AnalyzeEvent("crazy_pattern");
    }

    //跳转到挑战模式
    public void ChallengeModeBtnClick()
    {
        GameCtrl.RiseSpeed = 2.2f;
        GameManager.HasPassLevel = false;
        GameManager.HasPlayParticle = false;
        GameManager.CurrentGameMode = GameManager.LevelModeEnum.ChallengeMode;
        GameManager.LevelProgress = 0;
        // Challenge mode resets progress, the particle flag and the level index, and resumes from
        // the saved level index.
        RiseProgressControler.mInstance.SetRiseProgressBeginPosition();
        LevelsConfig.mInstance.ResetLevelIndex();
        GameManager.CurrentSelectLevelIndex = GameManager.GetCurrentSelectLevelIndexPrefs();


        SceneManager.instance.ChangeTo(SceneManager.SceneName.Game);
        // Setting this flag stops Stage.Update's level-1 check, which needs the flag false, from
        // resetting the progress start set above.
        GameManager.HasEnterStageBeginLocalPositionFlag = true;

        GameManager.FirstEnterChallengeLevelFlag = true;
        TJSDKBase.Instance.AnalyzeEvent("challenge_pattern");
        TJSDKBase.Instance.AnalyzeStartLevel("ChallengeLevel" + GameManager.CurrentSelectLevelIndex);
    }
}
