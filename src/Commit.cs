using UnityEngine;

public class Commit : MonoBehaviour
{
    public static Commit instance;
    public GameObject Panel;

    void Awake()
    {
        instance = this;
    }

    // 显示好评面板
    public void CommitShow()
    {
        Panel.SetActive(true);
    }
}
