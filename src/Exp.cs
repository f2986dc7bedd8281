/// <summary>
/// A pair holding a level, _Lv, and an experience amount, _Exp.
/// </summary>
public struct Exp
{
    public int _Lv;
    public int _Exp;
}
