using UnityEngine;

public class RiseProgressControler : MonoBehaviour
{
    public static RiseProgressControler mInstance;

    void Awake()
    {
        mInstance = this;
    }

    public void SetRiseProgressBeginPosition()
    {
        GameManager.LevelProgress = 0;
    }
}
