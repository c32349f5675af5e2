using UnityEngine;

public class SceneCtrl : MonoBehaviour
{
    public CanvasGroup CG;

    public virtual void OpenScene()
    {
        gameObject.SetActive(true);
    }
}
