using UnityEngine;

public class SceneManager : MonoBehaviour
{
    public enum SceneName { Title, Game, SkinShop, Explanation, GoldShop, Gift, SelectLevelPanel, SelectCrazyPanel }

    public static SceneManager instance;
    public Transform URAnchor;
    // 按 SceneName 的顺序
    public SceneCtrl[] Scenes;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        ChangeTo(SceneName.Title);
    }

    public void ChangeTo(SceneName name)
    {
        foreach (var scene in Scenes)
        {
            scene.gameObject.SetActive(false);
        }
        OpenScene(name);
    }

    public void OpenScene(SceneName name)
    {
        Scenes[(int)name].OpenScene();
    }

    public void CloseScene(SceneName name)
    {
        Scenes[(int)name].gameObject.SetActive(false);
    }
}
