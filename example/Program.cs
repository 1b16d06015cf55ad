using System;
using System.IO;
using UnityEngine;

// The save folder: UMA_SAVE_DIR, else a folder in the user's local data.
Application.persistentDataPath = Environment.GetEnvironmentVariable("UMA_SAVE_DIR")
    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UmaGame");
Application.temporaryCachePath = Path.Combine(Path.GetTempPath(), "UmaGame");
Console.OutputEncoding = System.Text.Encoding.UTF8;
Host.Boot();
for (string line; (line = Console.ReadLine()) != null;)
{
    Host.Execute(line);
}
