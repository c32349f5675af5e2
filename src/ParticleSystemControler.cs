using UnityEngine;

public class ParticleSystemControler : MonoBehaviour
{
    public static ParticleSystemControler mInstance;

    void Awake()
    {
        mInstance = this;
    }

    public void Play()
    {
        GetComponent<ParticleSystem>().Play();
    }
}
