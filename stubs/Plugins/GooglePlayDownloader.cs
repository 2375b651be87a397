// Stand-in for the Android expansion-file (OBB) plug-in: the expansion folder is the one the
// setting GAME_OBB_DIR names, and the main file is a `main.*.obb` file in it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public class GooglePlayDownloader
{
    public static string GetExpansionFilePath()
    {
        string folder = Environment.GetEnvironmentVariable("GAME_OBB_DIR");
        return !string.IsNullOrEmpty(folder) && Directory.Exists(folder) ? folder : null;
    }

    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (expansionFilePath == null || !Directory.Exists(expansionFilePath))
            return null;
        return Directory.GetFiles(expansionFilePath, "main.*.obb").FirstOrDefault();
    }
}

/// <summary>Stand-in for the plug-in's downloader screen.</summary>
public class DownloadObbExample : MonoBehaviour
{
}
