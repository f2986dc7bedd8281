/*
 * Plays the monster clip on movAudio at the player's musicSize volume, or at zero volume when
 * StopMusic is set.
 */
using UnityEngine;

public class MusicMonster : MonoBehaviour {

	public AudioSource movAudio; //音频源
	public AudioClip monster;

	/// <summary>
	/// 播放音效
	/// </summary>
	public void  Play()
	{
		movAudio.volume=Player.GetInstance().musicSize;
		
		if(Player.GetInstance().StopMusic)
		{
			movAudio.volume=0;
		}
		
		movAudio.clip=monster;
		movAudio.Play ();
	}
}
