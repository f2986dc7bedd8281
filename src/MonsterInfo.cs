/// <summary>
/// A monster kind: name, path, scale, and its atk, armor and hp coefficients.
/// </summary>
public struct MonsterInfo
{
    public int ID;
    public string name;
    public string path;
    public float scale;
    public float atkCoefficient;
    public float armorCoefficient;
    public float hpCoefficient;
}
