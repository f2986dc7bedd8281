using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds in a test what the scenes and prefabs would hold: nodes by path, the components on them,
/// the panels, the prefabs the grids clone, the popups and a save file written before the start;
/// and clicks a button as a touch would.
/// </summary>
public static class UiTree
{
    /// <summary>The object at path below root, each missing step made a child; given these components.</summary>
    public static GameObject Node(GameObject root, string path, params Type[] components)
    {
        Transform t = root.transform;
        foreach (string part in path.Split('/'))
        {
            Transform child = t.Find(part);
            if (child == null)
            {
                child = new GameObject(part, typeof(RectTransform)).transform;
                child.SetParent(t, false);
            }
            t = child;
        }
        foreach (Type c in components)
        {
            t.gameObject.AddComponent(c);
        }
        return t.gameObject;
    }

    public static GameObject Node(Transform root, string path, params Type[] components)
    {
        return Node(root.gameObject, path, components);
    }

    /// <summary>The object at path, set active or (a part that waits to be shown) inactive.</summary>
    public static GameObject Node(GameObject root, string path, bool active)
    {
        GameObject go = Node(root, path);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject root, string path) where T : Component
    {
        return Node(root, path).AddComponent<T>();
    }

    public static T Add<T>(Transform root, string path) where T : Component
    {
        return Node(root, path).AddComponent<T>();
    }

    /// <summary>The panel UIManager cloned under PDUIPanel (still hidden).</summary>
    public static GameObject Panel(string name)
    {
        return GameObject.Find("PDUIPanel").transform.Find(name).gameObject;
    }

    /// <summary>The panel UIManager cloned under PDUIPanel (still hidden), given its script.</summary>
    public static GameObject Panel<T>(string name) where T : Component
    {
        GameObject panel = Panel(name);
        panel.AddComponent<T>();
        return panel;
    }

    /// <summary>The panel with its script, its close node and the achievement popup's parts.</summary>
    public static GameObject Panel<T>(string name, string close) where T : Component
    {
        GameObject panel = Panel<T>(name);
        Node(panel, close);
        Node(panel, "AchievementEffect");
        Node(panel, "Success");
        return panel;
    }

    /// <summary>The shop panel's goods: four tabs whose rows are clones of a prefab of the scene.</summary>
    public static ShopStore Shop()
    {
        GameObject p = Panel<PDShopPanel>("PDShopPanel", "BG/Image");
        ShopStore store = Add<ShopStore>(p, "BG/Goods");
        store.zuanText = Add<Text>(p, "BG/Zuan");
        store.recommendedGrid = Node(p, "BG/Goods/Recommended/Grid");
        store.fightingGrid = Node(p, "BG/Goods/Fighting/Grid");
        store.bagGrid = Node(p, "BG/Goods/Bag/Grid");
        store.diamondGrid = Node(p, "BG/Goods/Diamond/Grid");
        store.premptLerp = Prompt(p, "BG/Prompt");
        store.shop = Prefab("Goods");
        store.shop.AddComponent<ShopItem>();
        return store;
    }

    /// <summary>The bag panel's item pane and prompt; the grid's slots are clones of a tagged prefab of the scene.</summary>
    public static ItemDateTiShi Bag()
    {
        GameObject p = Panel<PDPackagePanel>("PDPackagePanel", "Bg/Close");
        GridItem grid = Add<GridItem>(p, "Bg/ScrollRect/Grid");
        grid.prepab = Prefab("Item");
        grid.prepab.tag = "Item";
        Item slot = grid.prepab.AddComponent<Item>();
        slot.icon = Add<Image>(grid.prepab, "Icon");
        slot.numObject = Node(grid.prepab, "Num");
        slot.text = Add<Text>(grid.prepab, "Num/Text");
        slot.xuanzhong = Node(grid.prepab, "Selected");
        ItemDateTiShi pane = Add<ItemDateTiShi>(p, "Bg/ScrollRect");
        pane.gridItem = grid;
        pane.itemIcon = Add<Image>(p, "Bg/Info/Icon");
        pane.itemName = Add<Text>(p, "Bg/Info/Name");
        pane.itemDes = Add<Text>(p, "Bg/Info/Des");
        pane.useButton = Node(p, "Bg/Info/Use");
        pane.noUseButton = Node(p, "Bg/Info/NoUse");
        pane.premptLerp = Prompt(p, "Bg/Prompt");
        return pane;
    }

    public static void Click(Transform root, string path)
    {
        root.Find(path).GetComponent<CarUIButton>().OnPointerClick(null);
    }

    /// <summary>The scene's click sound that every CarUIButton plays; it starts on the next step.</summary>
    public static SoundsControl Sounds()
    {
        SoundsControl sounds = new GameObject("Sounds").AddComponent<SoundsControl>();
        sounds.audioSource2 = sounds.gameObject.AddComponent<AudioSource>();
        sounds.sounds = new[] { Resources.Load<AudioClip>("Sounds/OnClick") };
        return sounds;
    }

    /// <summary>Gives each widget and object field its own child, and each array of them count children, as the inspector does.</summary>
    public static void Wire(Component owner, int count = 5)
    {
        foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            Type part = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (part != typeof(GameObject) && !typeof(UIBehaviour).IsAssignableFrom(part))
            {
                continue;
            }
            if (!f.FieldType.IsArray)
            {
                f.SetValue(owner, Part(owner, part, f.Name));
                continue;
            }
            Array parts = Array.CreateInstance(part, count);
            for (int i = 0; i < count; i++)
            {
                parts.SetValue(Part(owner, part, f.Name + i), i);
            }
            f.SetValue(owner, parts);
        }
    }

    static object Part(Component owner, Type type, string name)
    {
        GameObject node = Node(owner.transform, name);
        return type == typeof(GameObject) ? (object)node : node.AddComponent(type);
    }

    /// <summary>The main menu panel's buttons and figures, on its clone, with its script.</summary>
    public static GameObject MainPanel()
    {
        GameObject main = Panel<PDMainPanel>("PDMainPanel");
        foreach (string path in new[] { "Button", "Button_ShangCheng", "Button_BeiBao", "Button_Chengjiu", "Button_Player", "ButtonYou",
            "ButtonZhuo/Image", "Btn_Checkday", "Xinshou", "Xinshou2", "Xinshou3", "JieSuoButton", "Button_SheZhi", "TousuButton", "Btn_Activity" })
        {
            Node(main, path);
        }
        foreach (string path in new[] { "LV/LV_Number", "Gold/Gold_Number", "Zuan/Zuan_Number", "JingYan/Text" })
        {
            Add<Text>(main, path);
        }
        Add<Image>(main, "JingYan/Exp_tiao");
        return main;
    }

    /// <summary>The parts of the gift pop-up (on its clone under PDUIPanel) that offering a gift fills, and its script.</summary>
    public static GameObject GiftPanel()
    {
        GameObject p = Panel<PDGiftPanel>("PDGiftPanel");
        foreach (string image in new[] { "Button_Close", "Button_Buy", "Button_Buy/BtnBuy_ban", "Button_Buy/BtnBuy_full",
            "Button_Buy/Button_Default", "bj", "biaoti", "zifei", "PropContent/Items/item/Image", "PropContent/Items/item/Image (1)",
            "PropContent/Zifei/Image", "RoleContent/RoleImg", "RoleContent/Image/Name" })
        {
            Add<Image>(p, "Content/" + image);
        }
        foreach (string text in new[] { "PropContent/Items/item/Text", "Text1", "Text2", "Text3", "Text4" })
        {
            Add<Text>(p, "Content/" + text);
        }
        return p;
    }

    /// <summary>A prefab: kept under an inactive holder, so only its clones run.</summary>
    public static GameObject Prefab(string name)
    {
        GameObject holder = new GameObject("Prefabs");
        holder.SetActive(false);
        return Node(holder, name);
    }

    /// <summary>The floating message; root must be inactive until its fields are set.</summary>
    public static PremptLerp Prompt(GameObject root, string path)
    {
        PremptLerp prompt = Add<PremptLerp>(root, path);
        prompt.image = Node(root, path + "/Image");
        prompt.text = Add<Text>(root, path + "/Image/Text");
        return prompt;
    }

    /// <summary>The main screen's achievement popup: effect, and success with its grow.</summary>
    public static AchievementStatic Achievements()
    {
        GameObject go = new GameObject("Achievement");
        go.SetActive(false);
        AchievementStatic popup = go.AddComponent<AchievementStatic>();
        popup.effect = Node(go, "Effect");
        popup.success = Node(go, "Success");
        Add<Image>(go, "Success/Image");
        Add<Text>(go, "Success/Text");
        popup.success.AddComponent<ChangeScale>().go = Node(go, "Success/Shine");
        go.SetActive(true);
        return popup;
    }

    public static void WriteSave(string file, Action<GameData> edit)
    {
        GameData data = new GameData();
        edit(data);
        XmlSaver xs = new XmlSaver();
        xs.CreateXML(file, xs.SerializeObject(data, typeof(GameData)));
    }
}
