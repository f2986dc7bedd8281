using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in a test what the scenes and prefabs would hold: nodes by path, the components on them,
/// the prefabs the grids clone, the achievement popup and a save file written before the start.
/// </summary>
public static class UiTree
{
    public static GameObject Node(GameObject root, string path)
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
        return t.gameObject;
    }

    public static T Add<T>(GameObject root, string path) where T : Component
    {
        return Node(root, path).AddComponent<T>();
    }

    /// <summary>The panel UIManager cloned under PDUIPanel (still hidden), given its script.</summary>
    public static GameObject Panel<T>(string name) where T : Component
    {
        GameObject panel = GameObject.Find("PDUIPanel").transform.Find(name).gameObject;
        panel.AddComponent<T>();
        return panel;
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
