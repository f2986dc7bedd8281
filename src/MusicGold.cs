/*
 * Plays the gold clip on movAudio at the player's musicSize volume, or at zero volume when
 * StopMusic is set.
 */
using UnityEngine;

public class MusicGold : MonoBehaviour {

	public AudioSource movAudio; //音频源
	public AudioClip gold;

	/// <summary>
	/// 播放音效
	/// </summary>
	public void  PlayGoldMusic()
	{
		movAudio.volume=Player.GetInstance().musicSize;
		
		if(Player.GetInstance().StopMusic)
		{
			movAudio.volume=0;
		}
		
		movAudio.clip=gold;
		movAudio.Play ();
	}
}
