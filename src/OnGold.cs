using UnityEngine;

/// <summary>
/// Gold dropped by a monster: shown where it fell, added to the player's gold and to the battle's
/// tally MoniGold, which AgainGame and GameZanTing credit to the gold achievement on leaving.
/// </summary>
public class OnGold : MonoBehaviour
{
    public GameObject gold;
    public MusicGold music;

    /// <summary>
    /// Drops the current level's small-monster gold, XiaoGold of row GuankaID - 1.
    /// </summary>
    public void OnGoldDown(Transform position)
    {
        Player p = Player.GetInstance();
        OnGoldDown1(position, p.monsterdate[p.GuankaID - 1].XiaoGold);
    }

    public void OnGoldDown1(Transform position, int amount)
    {
        gold.transform.position = position.position;
        gold.SetActive(false);
        gold.SetActive(true);
        music.PlayGoldMusic();

        Player p = Player.GetInstance();
        p.AddGold(amount);
        p.MoniGold += amount;
        InfoGameDate.Instance.UpUIGold();
    }
}
