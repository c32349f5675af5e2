using UnityEngine;

public class SelectCrazyScene : SceneCtrl
{
    public static SelectCrazyScene Instance;
    public Sprite LockImage;
    public Sprite UnLockImage;
    public CrazyItemClick[] Items;

    void Awake()
    {
        Instance = this;
        foreach (var item in Items)
        {
            item.SetLevelItemName(item.LevelItemIndex);
        }
    }
}
