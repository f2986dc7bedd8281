using UnityEngine;
/// <summary>
/// 控制粒子动效的类
/// </summary>
public class TeXiao : MonoBehaviour
{

    private ParticleSystem system;
    // Start is called before the first frame update
    void Start()
    {
        // Caches the ParticleSystem on this object, so PlayTX, PauseTX and StopTX need Start to
        // have run first.
        system = GetComponent<ParticleSystem>();
    }
    //动画开始播放
    public void PlayTX()
    {
        system.Play();
    }
    //动画暂停播放
    public void PauseTX()
    {
        system.Pause();
    }
    //动画停止播放
    public void StopTX()
    {
        system.Stop();
    }
}
