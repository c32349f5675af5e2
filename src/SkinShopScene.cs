/*
 * Runs the balloon skin shop and its rewarded-ad gold button. CheckBtn records which skin is being
 * viewed and whether it is owned, and Select later acts on that stored state, so CheckBtn must run
 * first. Ownership is only the presence of a PlayerPrefs key. The ad button's visibility, counter
 * label and cooldown lock are driven by GameManager.WatchAdCountEveryDay and TimeManage, and the
 * cooldown is re-checked every frame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SkinShopScene : SceneCtrl
{
    public static SkinShopScene instance;
    public GameObject BtnObj, PriceObj;
    public Text BtnText;
    bool _own;
    int _id;
    public GameObject WatchAdBtn;
    public Text WatchAdText;
    public Text LeftTimeText;

    public override void OpenScene()
    {
        CG.DOKill();
        CG.alpha = 0;
        gameObject.SetActive(true);
        // SetUpdate(true) lets the fade run independently of Time.timeScale. DOKill just before
        // stops any earlier fade so that repeated opens do not overlap.
        CG.DOFade(1, .2f).SetUpdate(true).SetEase(Ease.Linear).SetDelay(.1f);
    }
    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // The buy/select button stays hidden until a skin is chosen through CheckBtn.
        BtnObj.SetActive(false);
        RefeshWatchAdShow();
        UIBalloonSkin.Check();

    }
    private void ShowGoldTip()
    {
        // The guard stops a second pulse from starting mid-pulse. Without it, the scale would grow
        // from an already enlarged value. Four yoyo loops end back at the original scale.
        if (!DOTween.IsTweening(PriceObj.transform))
        {
            PriceObj.transform.DOScale(PriceObj.transform.localScale * 1.15f, .12f).SetLoops(4, LoopType.Yoyo);
        }
    }
    public void CheckBtn(int id)
    {
        _id = id;
        // Only the key's presence matters; a purchase stores 0 under it.
        _own = PlayerPrefs.HasKey("BalloonSkin" + id);
        BtnText.text = _own ? "选择" : "购买";
        PriceObj.SetActive(!_own);
        Debug.Log("GameManager.BalloonSkinID" + GameManager.BalloonSkinID);
        Debug.Log("id" + id);
        // The button is hidden when the viewed skin is already the selected one, for example right
        // after buying it.
        BtnObj.SetActive(GameManager.BalloonSkinID != id);
    }
    public void Select()
    {
        if (_own)
        {
            GameManager.BalloonSkinID = _id;
        }
        else
        {
            // A skin costs 60 gold. When the gold is short, the price pulses instead.
            if (GameManager.Gold >= 60)
            {
                GameManager.Gold -= 60;
                PlayerPrefs.SetInt("BalloonSkin" + _id, 0);
                GameManager.BalloonSkinID = _id;
                UIBalloonSkin.Check();
                try
                {
                    if (UIBalloonSkinTitleItem.CheckBalloonSkinTitleItem != null)
                    {
                        UIBalloonSkinTitleItem.CheckBalloonSkinTitleItem();
                        Debug.Log("刷新了气球");
                    }

                }
                catch
                {
                    Debug.Log("刷新出现了异常");
                }

            }
            else
            {
                ShowGoldTip();
            }

        }


        // Re-running CheckBtn after a purchase flips _own to true, hides the price and hides the
        // button, because the skin is now selected.
        CheckBtn(_id);
    }
    public void Close()
    {
        SceneManager.instance.CloseScene(SceneManager.SceneName.SkinShop);
    }


    public void WatchAdBtnClick()
    {

        // The integer overload excludes the max, so the reward is 10 to 19 gold.
        int addCoin = Random.Range(10, 20);

        var param = new TJAds.Param();

        // This callback runs only when the ad SDK raises the reward event. It raises the daily
        // count, stamps TimeManage's cooldown and refreshes the button.
        param.cbi.Add(TJ.DevKit.EventType.发放奖励, () =>
        {
            if (GameManager.WatchAdCountEveryDay <= 5)
            {

                GameManager.Gold += addCoin;
                TJSDKBase.Instance.ShowToast("恭喜获得" + addCoin + "金币");
                GameManager.WatchAdCountEveryDay++;
                TimeManage.SignNow();
                TimeManage.SetMinuteTargetTime();
                RefeshWatchAdShow();
                if (GameManager.WatchAdCountEveryDay >= 5)
                {
                    WatchAdBtn.SetActive(false);
                }
                else
                {
                    WatchAdBtnShow();
                }


            }

        });

        param.cbi.Add(TJ.DevKit.EventType.没有广告, () =>
        {
            TJSDKBase.Instance.ShowToast("暂无广告，请稍后尝试");
        });

        TJAds.ShowReward(param);

    }
    public void WatchAdBtnShow()
    {
        WatchAdBtn.SetActive(true);
    }

    public void RefeshWatchAdShow()
    {
        if (TimeManage.CheckReceiveEnable())
        {
            // When TimeManage reports that a new receive period has begun, the daily count is
            // reset before the visibility is decided.
            GameManager.WatchAdCountEveryDay = 0;
        }
        if (GameManager.WatchAdCountEveryDay < 5)
        {
            WatchAdBtnShow();

        }
        else
        {
            WatchAdBtn.SetActive(false);
        }

        WatchAdText.text = "看广告获得金币(" + GameManager.WatchAdCountEveryDay.ToString() + "/5)";
    }

    public void CheckEnableWatchAdBtn()
    {
        // While the cooldown is still running and watches remain, the button is kept
        // non-interactable and the seconds left are shown. Update calls this every frame.
        if (TimeManage.LeftTime() > 0 && GameManager.WatchAdCountEveryDay < 5)
        {
            LeftTimeText.gameObject.SetActive(true);
            WatchAdBtn.GetComponent<Button>().interactable = false;
            LeftTimeText.text = "还剩" + TimeManage.LeftTime() + "秒";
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

}
