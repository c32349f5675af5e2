using System;
using UnityEngine;

public class GameCtrl : MonoBehaviour
{
    public static GameCtrl instance;
    public static bool Bo_GameStart;
    public static int StageNum;
    public static Stage CurrentStage;
    public static float RiseSpeed;
    public static event Action GameStartEvent;
    public static event Action GameInitEvent;

    // Stage0 是起点，Stage1 到 Stage35 是关卡，Stage36 是终点
    public GameObject[] Stages;
    bool init;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        init = true;
    }

    void OnDisable()
    {
        Bo_GameStart = false;
    }

    // 面板打开之后再初始化，让上一局留下的场景收到 GameInitEvent
    void Update()
    {
        if (!init)
        {
            return;
        }
        init = false;
        GameInitEvent?.Invoke();
        StageNum = 0;
        GameManager.CrossCount = 0;
        CreatStage(0);
    }

    public void CreatStage(int id)
    {
        CurrentStage = Instantiate(Stages[id], transform).GetComponent<Stage>();
    }

    public int GetRandomStageID()
    {
        return UnityEngine.Random.Range(1, 36);
    }

    public float GetRiseSpeed()
    {
        return RiseSpeed;
    }

    public void StopGameSpeed()
    {
        RiseSpeed = 0;
    }

    public void PassLevel()
    {
        SceneManager.instance.ChangeTo(SceneManager.SceneName.Title);
    }

    public void StartGame()
    {
        Bo_GameStart = true;
        GameStartEvent?.Invoke();
    }
}
