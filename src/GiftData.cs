using System.Collections.Generic;

/// <summary>
/// A gift pack: its type (2 a hero, 3 with a bonus badge, 4 free), its name and sprites, and what
/// it grants (item id to count).
/// </summary>
public class GiftData
{
    public int type;
    public string name;
    public string costHintId;
    public string giftTitleId;
    public string propId;
    public string roleName;
    public Dictionary<int, int> getItem;
}
