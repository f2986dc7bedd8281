/*
 * Plays clips through one shared AudioSource. Each SetMusicN picks a clip by index from its own
 * array, Setrun plays the run clip, and SetStop stops playback. Because every method uses
 * movAudio, any call replaces whatever was playing.
 */
using UnityEngine;
/// <summary>
/// 控制玩家、角色等的音效
/// </summary>
public class Music : MonoBehaviour
{
    //音乐组件
    public AudioSource movAudio;
    //音频文件
    public AudioClip[] role1, role2, role3, role4,role5;
    //跑动音效
    public AudioClip run;
    //设置角色NPC的音乐
    public void SetMusic1(int type)
    {
        //音乐设置
        movAudio.clip = role1[type];
        // type must be a valid index into role1, or the array access throws.
        movAudio.Play();
    }
    public void SetMusic2(int type)
    {
        //音乐设置
        movAudio.clip = role2[type];
        movAudio.Play();
    }
    public void SetMusic3(int type)
    {
        //音乐设置
        movAudio.clip = role3[type];
        movAudio.Play();
    }
    public void SetMusic4(int type)
    {
        //音乐设置
        movAudio.clip = role4[type];
        movAudio.Play();
    }
    public void SetMusic5(int type)
    {
        //音乐设置
        movAudio.clip = role5[type];
        movAudio.Play();
    }
    //设置角色跑步的元素
    public void  Setrun()
    {
        //音乐设置
        movAudio.clip =run;
        // Assigning a clip and then calling Play starts the clip from its beginning.
        movAudio.Play();
    }
    //音频停止
    public void SetStop()
    {
        movAudio.Stop();
    }
}
