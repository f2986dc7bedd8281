/*
 * Plays the clip at index type from music2, replacing movAudio's current clip.
 */
using UnityEngine;
/// <summary>
/// 控制游戏音效脚本
/// </summary>
public class Music2 : MonoBehaviour
{
    //音乐设置
    public AudioSource movAudio;
    //音频文件
    public AudioClip[] music2;
    public void SetMusic(int type)
    {
        movAudio.clip = music2[type];
        movAudio.Play();
    }
}
