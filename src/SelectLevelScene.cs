using UnityEngine;

public class SelectLevelScene : SceneCtrl
{
    public static SelectLevelScene Instance;
    public Sprite LockImage;
    public Sprite UnLockImage;
    public LevelItemClick[] Items;

    void Awake()
    {
        Instance = this;
        foreach (var item in Items)
        {
            item.SetLevelItemName(item.LevelItemIndex);
        }
    }
}
