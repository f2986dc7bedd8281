using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a reset stand-in engine whose save folder is a new temporary one.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Folder;

    protected GameTest()
    {
        Host.Reset();
        Folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Folder);
        Host.SetFolders(Path.Combine(Folder, "Assets"), Path.Combine(Folder, "Persistent"), ResourcesFolder());
    }

    static string ResourcesFolder()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "Assets", "Resources")))
        {
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        }
        return Path.Combine(dir, "Assets", "Resources");
    }

    /// <summary>Starts the game as the host does and steps past the tables' load.</summary>
    protected Player Boot()
    {
        new GameObject("InitGame").AddComponent<InitGame>();
        Host.Run(0.6f);
        return Player.GetInstance();
    }

    /// <summary>Steps frames (0.05 s unless given) until done or the seconds of real time are over.</summary>
    public static bool RunUntil(Func<bool> done, float seconds, float frame = 0.05f)
    {
        for (float t = 0f; t < seconds && !done(); t += frame)
        {
            Host.Step(frame);
        }
        return done();
    }

    protected string SaveFile
    {
        get { return Path.Combine(Folder, "config.xml"); }
    }

    protected GameData Saved()
    {
        XmlSaver xs = new XmlSaver();
        return (GameData)xs.DeserializeObject(xs.LoadXML(SaveFile), typeof(GameData));
    }

    public void Dispose()
    {
        // PurchaseManager outlives a test: a gift panel left open must not hear the next one's bills.
        GameObject ui = GameObject.Find("PDUIPanel");
        if (ui != null)
        {
            foreach (PDGiftPanel panel in ui.GetComponentsInChildren<PDGiftPanel>(true))
            {
                PurchaseManager.Instance.UnRegisterNotify(panel);
            }
        }
        Host.Reset();
        Directory.Delete(Folder, true);
    }
}
