using UnityEngine;

public class Balloon : MonoBehaviour
{
    public static Balloon instance;

    void Awake()
    {
        instance = this;
    }

    public void AddGold()
    {
        GameManager.Gold++;
    }
}
