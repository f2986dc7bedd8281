/*
 * Plays the intro clip and full-screen movie for the player's chosen role, then starts loading the
 * "test" scene. The role ID is offset by 1001 to pick matching entries from the clip and movie
 * arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;  

public class MovieTest : MonoBehaviour
{
    public AudioSource movAudio;
    public AudioClip[] clip;
    public Renderer rend;

    private string[] movies = new string[5];

	void Start () {
        // Role 1001 maps to slot 0. For example, role 1002 gives id 1, so clip[1] plays along with
        // "3101.mp4".
        int id = Player.GetInstance().player_roleID - 1001;
        movAudio.clip = clip[id];
        movAudio.Play();

        movies[0] = "1101.mp4";
        movies[1] = "3101.mp4";
        movies[2] = "2101.mp4";
        movies[3] = "4101.mp4";
        movies[4] = "5101.mp4";

        Handheld.PlayFullScreenMovie(movies[id], Color.black, FullScreenMovieControlMode.CancelOnInput);
        Application.LoadLevelAsync("test");
        
	}

    private void OutScene()
    {
        // Unused assets are released before the blocking load of "test".
        Resources.UnloadUnusedAssets();
        Application.LoadLevel("test");
    }

    IEnumerator playMovie()
    {
        Handheld.PlayFullScreenMovie("logo_video.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        // Two end-of-frame waits pass before the completion message is logged.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        Debug.Log("Play Movice is finish !!!");
    }

}
