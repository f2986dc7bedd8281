using UnityEngine;

/// <summary>
/// On the hero: its death ends the battle. Time stops and the lose panel under "Gameui" shows;
/// AgainGame's buttons on it retry or go back and set the time scale to 1 again.
/// </summary>
public class LoseGame : MonoBehaviour
{
    public void OnLoseGmae()
    {
        Time.timeScale = 0;
        GameObject.Find("Gameui").transform.Find("Lose").gameObject.SetActive(true);
    }
}
