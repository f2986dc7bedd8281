/*
 * Plays named clips from the sounds array on three AudioSources: names containing "10" on the
 * first, other effects on the second, and looping background music on the third.
 */
using UnityEngine;

public class SoundsControl : MonoBehaviour
{

    public static SoundsControl instance;
    public AudioSource audioSource;
    public AudioSource audioSource2;
    public AudioSource audioSource3;
    public AudioClip[] sounds;
    float soundVolume;
    bool isMute = false;
    public bool isZhuMian;
	
    public void SetMusic(string name)
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].name == name)
            {

                // A clip whose name contains "10" is not restarted while that same clip is already
                // playing, while other effects restart on every call.
                if (name.Contains("10"))//吊起
                {
                    if (audioSource.clip != null && audioSource.clip.name == name && audioSource.isPlaying)
                        return;
                    audioSource.clip = sounds[i];

                    audioSource.Play();
                }
                else
                {
                    audioSource2.clip = sounds[i];
                    audioSource2.Play();



                }


                break;
            }
        }

    }



    void DestroyGameObject()
    {
        
    }
    void Start()
    {
        instance = this;
    }

    public void PlayingBgm(string name)
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].name == name)
            {
                // There is no break here, so if several clips share the name each one is started
                // in turn and the last one keeps playing.
                audioSource3.clip = sounds[i];
                audioSource3.loop = true;
                audioSource3.Play();
            }
        }
    }
    public void OnButtom()
    {
        //按钮调的商店音效
        SetMusic("OnClick");
    }
    public void OnStartButtom()
    {
        SetMusic("startGame");
    }


}
