using System;
using System.IO;
using ITunesAsService.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Points the program's settings, its stores and the media-library stand-in at a fresh folder,
// before the first test touches the registry f.
internal static class TestHost
{
    public static readonly string Folder = Path.Combine(Path.GetTempPath(), "itas-tests-" + Guid.NewGuid().ToString("N"));

    public static readonly string Library = Path.Combine(Folder, "Library.txt");

    static TestHost()
    {
        Directory.CreateDirectory(Folder);
        Settings.Default["ITunesApplicationType"] = "ITunesStub.Application";
        Settings.Default["SettingsFile"] = Path.Combine(Folder, "Settings.xml");
        Settings.Default["CoreFile"] = Path.Combine(Folder, "Core.xml");
        Environment.SetEnvironmentVariable("ITUNES_STUB_LIBRARY", Library);
    }

    public static string NewFolder(string name)
    {
        string path = Path.Combine(Folder, name);
        Directory.CreateDirectory(path);
        return path;
    }
}
