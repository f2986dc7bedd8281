/// <summary>
/// One buff row of Player.BuffDatas: buff_type picks the effect, buff_zhi is its value, buff_time
/// its length, and buff_diejia 1 makes it stack.
/// </summary>
public struct BuffTxT
{
    public int buff_id;
    public string buff_name;
    public int buff_debuff;
    public int buff_type;
    public int buff_ShuxingID;
    public float buff_zhi;
    public int buff_chixu;
    public float buff_time;
    public string buff_spritename;
    public string buff_ziyuan;
    public int buff_diejia;
    public int buff_tidai;
    public string buff_miaosu;
    public int buff_ZhiKind;
}
