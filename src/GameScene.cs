using UnityEngine;

public class GameScene : SceneCtrl
{
    public static GameScene instance;
    public GameObject ChallengePassLevelPanel;
    public GameObject ChallengePassAllLevelPanel;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        ChallengePassLevelPanel.SetActive(false);
        ChallengePassAllLevelPanel.SetActive(false);
    }

    public void ChallengePassLevelPanelShow()
    {
        GameManager.SetCurrentSelectLevelIndexPrefs(GameManager.CurrentSelectLevelIndex + 1);
        ChallengePassLevelPanel.SetActive(true);
    }

    public void ChallengePassAllLevelPanelShow()
    {
        ChallengePassAllLevelPanel.SetActive(true);
    }
}
