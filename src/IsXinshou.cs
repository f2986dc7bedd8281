using UnityEngine;

/// <summary>
/// Tutorial hint panels: showing one pauses the game by setting timeScale to 0, and hiding one
/// resumes it at 1.
/// </summary>
public class IsXinshou : MonoBehaviour {

    public GameObject[] _object;
    public GameObject[] _object2;
    public void SetXianshi(int key)
    {
        // Fixed at three slots, so both arrays need at least three entries; a key outside 0..2
        // hides every panel and resumes the game.
        for (int i = 0; i < 3; i++)
        {
            if (i == key)
            {
                _object[i].SetActive(true);
                _object2[i].SetActive(true);
            }
            else
            {
                _object[i].SetActive(false);
                _object2[i].SetActive(false);
            }
        }
        Time.timeScale = key >= 0 && key < 3 ? 0 : 1;
    }
    public void SetXianshi2(int key)
    {
        // Only the given slot is hidden, but the game is resumed whatever other panels are
        // showing.
        _object[key].SetActive(false);
        _object2[key].SetActive(false);
        Time.timeScale = 1;
    }
}
