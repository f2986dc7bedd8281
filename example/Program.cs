// The host's part of the player, and no more: it picks the folders (the project folder holds
// Assets/Resources and gets the save file), adds the start to a new object and steps frames for
// some seconds of game time (the first argument, 5 by default).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 5f;
        string project = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(project, "Assets", "Resources")))
        {
            project = Path.GetDirectoryName(project.TrimEnd(Path.DirectorySeparatorChar));
        }
        Host.SetFolders(Path.Combine(project, "Assets"), Path.Combine(project, "Persistent"));
        new GameObject("InitGame").AddComponent<InitGame>();
        Host.Run(seconds);
        return 0;
    }
}
