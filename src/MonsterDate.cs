/// <summary>
/// One level's monster stats, which OnGold reads at index GuankaID - 1 for XiaoGold: small monster
/// and Boss atk, armor, hp, BaoJi, ShanBi, gold and exp.
/// </summary>
public struct MonsterDate
{
    public int GuankaID;
    public int MonsterAtk;
    public int MonsterArmor;
    public int MonsterHp;
    public float MonsterBaoJi;
    public float MonsterShanBi;
    public int XiaoGold;
    public int MaxGold;
    public int BossAtk;
    public int BossArmor;
    public int Bosshp;
    public float BossBaoji;
    public float BossShanbi;
    public int XiaoExp;
    public int BossExp;
}
