/*
 * Drives one button on the normal level select. It shows the level's number and swaps between the
 * lock and unlock sprites held by SelectLevelScene. On click it starts that level in LevelMode,
 * but only if GameManager reports it unlocked.
 */
using TJ.DevKit;
using UnityEngine;
using UnityEngine.UI;



public class LevelItemClick : MonoBehaviour
{
    public Text LevelItemNameText;

    public int LevelItemIndex;



    void Start()
    {

        RefeshLevelItemLockState();

    }


    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        // Refreshing on every enable picks up unlocks written while the panel was hidden, such as
        // Stage calling SetUnlockLevel(index + 1) after a pass.
        RefeshLevelItemLockState();
    }
    public void SetLevelItemName(int name)
    {
        LevelItemNameText.text = name.ToString();
    }


    // 刷新关卡按钮的锁定状态
    public void RefeshLevelItemLockState()
    {
        // Only the exact string "1" counts as unlocked; any other stored value shows as locked.
        // Child 0 is visible only on unlocked buttons.
        if (GameManager.GetUnlockLevel(LevelItemIndex) == "1")
        {
            this.GetComponent<Image>().sprite = SelectLevelScene.Instance.UnLockImage;
            this.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            this.GetComponent<Image>().sprite = SelectLevelScene.Instance.LockImage;
            this.transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    public void OnLevelItemClick()
    {
        if (GameManager.GetUnlockLevel(LevelItemIndex) == "1")
        {


            Debug.Log("已解锁关卡");
            // The mode, the level reset and the selected index are all set before the scene
            // change, so the game scene starts with them.
            GameManager.CurrentGameMode = GameManager.LevelModeEnum.LevelMode;
            LevelsConfig.mInstance.ResetLevelIndex();
            GameManager.CurrentSelectLevelIndex = LevelItemIndex;


            SceneManager.instance.ChangeTo(SceneManager.SceneName.Game);
            Debug.Log("点击了" + LevelItemIndex + "关");

        }
        else
        {
            Debug.Log("没有解锁关卡");

        }

        // Analytics fire for locked clicks too; for example, index 3 sends "level3".
        TJSDKBase.Instance.AnalyzeEvent("level" + LevelItemIndex);


    }
}
