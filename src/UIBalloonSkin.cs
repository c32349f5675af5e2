using System.Collections.Generic;
using UnityEngine;

public class UIBalloonSkin : MonoBehaviour
{
    static readonly List<UIBalloonSkin> items = new List<UIBalloonSkin>();
    public int ID;
    public GameObject Lock;

    void OnEnable()
    {
        items.Add(this);
        RefeshLockState();
    }

    void OnDisable()
    {
        items.Remove(this);
    }

    // 没买的皮肤显示锁
    void RefeshLockState()
    {
        Lock.SetActive(!PlayerPrefs.HasKey("BalloonSkin" + ID));
    }

    public static void Check()
    {
        items.ForEach(item => item.RefeshLockState());
    }
}
