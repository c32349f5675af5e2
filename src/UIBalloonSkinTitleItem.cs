using System;
using UnityEngine;
using UnityEngine.UI;

public class UIBalloonSkinTitleItem : MonoBehaviour
{
    public static Action CheckBalloonSkinTitleItem;
    public Sprite[] Skins;

    void Awake()
    {
        CheckBalloonSkinTitleItem = () => GetComponent<Image>().sprite = Skins[GameManager.BalloonSkinID];
        CheckBalloonSkinTitleItem();
    }
}
