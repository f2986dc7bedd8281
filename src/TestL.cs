using UnityEngine;
/// <summary>
/// 控制粒子延迟时间
/// </summary>

public class TestL : MonoBehaviour
{
    public ParticleSystem[] lizi;
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < lizi.Length; i++)
        {
            // Subtracts time from each delay rather than setting it, so a delay of 1 with time 0.3
            // becomes 0.7.
            lizi[i].startDelay -= time;
        }
    }

}
