/*
 * Moves one stage segment down the screen and decides what comes after it. Each frame the
 * background slides down at GameCtrl.RiseSpeed. Crossing set heights then grants gold once, spawns
 * the next stage according to the game mode, and destroys stages that have left the screen. The
 * stage named Stage36 also handles level completion: it unlocks the next level and ends the game.
 * Stages link to GameCtrl's init and start events through subscriptions made in Start and OnEnable
 * and removed in OnDisable.
 */
using System.Timers;
using UnityEngine;

public class Stage : MonoBehaviour
{
    public float Height;
    public SpriteRenderer BG;
    public GameObject EnemyGroup;
    public TextMesh StageNum;
    bool AddGold;

    Vector3 StageBeginLocalPosition;
    Vector3 StageEnterGameLocalPosition;


    void Start()
    {
        // Widens the background on wider screens. For example, with URAnchor.x = 4.5 the scale is
        // multiplied by 1.25; anything at or under 3.6 leaves it unchanged.
        BG.transform.SetLocalScaleX(BG.transform.localScale.x * Mathf.Max(1, SceneManager.instance.URAnchor.position.x / 3.6f));

        // A stage created after the game has started gets a running number and a random colour.
        // The integer Random.Range excludes the max, so each channel is 92 to 224. A stage present
        // before the start is instead shifted down by any screen height above 6.4, and it
        // activates its enemies when GameStartEvent fires.
        if (GameCtrl.Bo_GameStart)
        {
            AddGold = true;
            GameCtrl.StageNum++;

            if (transform.name == "Stage36(Clone)" || transform.name == "Stage36")
            {
                StageNum.text = "恭喜过关";
            }

            else
            {
                StageNum.text = GameCtrl.StageNum.ToString();
            }


            StageNum.transform.SetParent(BG.transform);
            BG.color = new Color32((byte)Random.Range(92, 225), (byte)Random.Range(92, 225), (byte)Random.Range(92, 225), 255);

        }
        else
        {
            BG.transform.SetLocalPositionY(BG.transform.localPosition.y - Mathf.Max(0, SceneManager.instance.URAnchor.position.y - 6.4f));
            GameCtrl.GameStartEvent += GameStart;
        }
    }

    private void OnEnable()
    {
        if (transform.name == "Stage0(Clone)" || transform.name == "Stage0")
        {

        }
        else
        {
            // Every enable except Stage0 counts one more crossed stage.
            GameManager.CrossCount = GameManager.CrossCount + 1;
            Debug.Log("CrossCount:" + GameManager.CrossCount);
        }
        StageEnterGameLocalPosition = BG.transform.localPosition;
        StageBeginLocalPosition = this.transform.localPosition;
        Debug.Log(transform.name + ":" + this.transform.localPosition);

        GameCtrl.GameInitEvent += Recovery;
    }

    private void OnDisable()
    {
        // Removing a handler that was never added does nothing, so GameStart can be unsubscribed
        // even for stages that subscribed Recovery only.
        GameCtrl.GameInitEvent -= Recovery;
        GameCtrl.GameStartEvent -= GameStart;
    }

    void Update()
    {
        if (!GameCtrl.Bo_GameStart)
        {
            return;
        }

        if (transform.name == "Stage0(Clone)" || transform.name == "Stage0")
        {

        }
        else if (GameCtrl.CurrentStage == this)
        {

            if (GameManager.CrossCount < 0)
            {
                GameManager.CrossCount = 0;
            }

            // On level index 1, progress tracking begins the first time the background is 25 or
            // more units (in y) from the stage's starting local position. The GameManager flag
            // makes this happen once.
            if (LevelsConfig.CurrentLevelIndex == 1)
            {
                if (Mathf.Abs(this.BG.transform.localPosition.y - StageBeginLocalPosition.y) >= 25f && !GameManager.HasEnterStageBeginLocalPositionFlag)
                {
                    GameManager.HasEnterStageBeginLocalPositionFlag = true;
                    RiseProgressControler.mInstance.SetRiseProgressBeginPosition();
                    Debug.Log("开始统计进度");
                }
            }

        }

        // Gold is granted once, when the background first drops below -15. AddGold is only set for
        // stages created after the game started.
        if (AddGold)
        {
            if (BG.transform.localPosition.y < -15)
            {
                Balloon.instance.AddGold();
                AddGold = false;
            }
        }

        BG.transform.Translate(Vector3.down * GameCtrl.RiseSpeed * Time.deltaTime);

        // The stage that is still GameCtrl.CurrentStage chooses the next stage once its background
        // is below -Height. Negative IDs from GetLevel mean no stage is spawned. In challenge
        // mode, -3 and -1 stop the rise and open a pass panel, and once the speed is 0 the early
        // return stops further lookups.
        if (BG.transform.localPosition.y < -Height && GameCtrl.CurrentStage == this)
        {
            if (GameManager.CurrentGameMode == GameManager.LevelModeEnum.EndLessMode)
            {


                GameCtrl.instance.CreatStage(GameCtrl.instance.GetRandomStageID());
            }


            if (GameManager.CurrentGameMode == GameManager.LevelModeEnum.ChallengeMode)
            {
                if (GameCtrl.instance.GetRiseSpeed() <= 0.0f)
                {
                    return;
                }
                Debug.Log("处在挑战模式");
                int newStageId = LevelsConfig.mInstance.GetLevel(GameManager.CurrentSelectLevelIndex);
                if (newStageId == -3 && GameCtrl.instance.GetRiseSpeed() > 0.0f)
                {
                    GameCtrl.instance.StopGameSpeed();
                    GameScene.instance.ChallengePassAllLevelPanelShow();
                    Debug.Log("挑战模式通过所有关了");

                    return;
                }
                else if (newStageId == -2)
                {
                    Debug.Log("挑战模式通过了所有的关卡");
                    return;
                }
                else if (newStageId == -1)
                {
                    if (GameCtrl.instance.GetRiseSpeed() > 0.0f)
                    {
                        GameCtrl.instance.StopGameSpeed();

                        GameScene.instance.ChallengePassLevelPanelShow();
                        Debug.Log("挑战模式过关了");

                    }
                }
                else
                {
                    GameCtrl.instance.CreatStage(newStageId);
                }
            }

            if (GameManager.CurrentGameMode == GameManager.LevelModeEnum.LevelMode)
            {
                int newStageId = LevelsConfig.mInstance.GetLevel(GameManager.CurrentSelectLevelIndex);
                if (newStageId == -2)
                {
                    Debug.Log("通过了所有的关卡");
                }
                else if (newStageId == -1)
                {
                    Debug.Log("过关了");
                }
                else
                {

                    GameCtrl.instance.CreatStage(newStageId);
                }
            }

            if (GameManager.CurrentGameMode == GameManager.LevelModeEnum.CrzayMode)
            {
                int newStageId = LevelsConfig.mInstance.GetLevel(GameManager.CurrentSelectLevelIndex);
                if (newStageId == -1)
                {
                    Debug.Log("过关了");
                }
                else
                {

                    GameCtrl.instance.CreatStage(newStageId);
                }
            }


        }

        else if (BG.transform.localPosition.y < -Height - 20)
        {

            Debug.Log("------场景结束-销毁场景----");
            Destroy(this.gameObject);

        }

        // The band from -20 to -18 is the completion window for Stage36. Destroy takes effect at
        // the end of the frame, so the rest of Update still runs.
        if (BG.transform.localPosition.y < -18)
        {
            if (BG.transform.localPosition.y > -20)
            {
                if (transform.name == "Stage36(Clone)" || transform.name == "Stage36")
                {

                    GameManager.HasPassLevel = true;


                    // The particle plays once per pass through the window. HasPlayParticle is
                    // cleared below whenever Stage36 is outside the band.
                    if (GameManager.CurrentGameMode == GameManager.LevelModeEnum.ChallengeMode && GameManager.HasPlayParticle == false)
                    {
                        Debug.Log("PlayParticlePlay");
                        GameManager.HasPlayParticle = true;
                        ParticleSystemControler.mInstance.Play();
                    }

                    if (GameManager.CurrentGameMode == GameManager.LevelModeEnum.LevelMode && GameManager.HasPassLevel)
                    {


                        Debug.Log("------场景结束-----");
                        // Unlocks the next level index before GameCtrl is told of the pass, so
                        // that the level select shows it.
                        GameManager.SetUnlockLevel(GameManager.CurrentSelectLevelIndex + 1);
                        GameCtrl.Bo_GameStart = false;
                        Destroy(gameObject);
                        GameCtrl.instance.PassLevel();



                    }

                    //  如果是疯狂模式
                    if (GameManager.CurrentGameMode == GameManager.LevelModeEnum.CrzayMode && GameManager.HasPassLevel)
                    {
                        Debug.Log("------场景结束-----");
                        GameManager.SetCrazyUnlockLevel(GameManager.CurrentSelectLevelIndex + 1);

                        GameCtrl.Bo_GameStart = false;
                        Destroy(gameObject);
                        GameCtrl.instance.PassLevel();

                    }

                }
                else
                {


                }


            }
        }
        if (transform.name == "Stage36(Clone)" || transform.name == "Stage36")
        {
            if (BG.transform.localPosition.y > -18 || BG.transform.localPosition.y < -20)
            {
                GameManager.HasPlayParticle = false;
            }
        }
        else
        {


        }

    }






    /// <summary>
    /// Runs on GameCtrl.GameInitEvent, so every enabled stage removes itself when a game is
    /// initialised.
    /// </summary>
    void Recovery()
    {
        Destroy(gameObject);
    }

    void GameStart()
    {
        EnemyGroup.SetActive(true);
    }
}
