using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using ITunesAsService.Logic;
using Xunit;

public class ServiceTests
{
    public ServiceTests()
    {
        Directory.CreateDirectory(TestHost.Folder);
    }

    [Fact]
    public void FoldersAreStoredAndAddingReachesTheHiddenStatus()
    {
        WatchFolderManager manager = new WatchFolderManager();
        Assert.True(manager.RemoveFolders(new List<string> { "/nowhere" }));

        // the stored folders are read back by another store of the same file
        var stored = (List<WatchFolder>)new SettingsStore(Path.Combine(TestHost.Folder, "Settings.xml"))
            .__ndb649a046ab22b289c4f8864("Folders", typeof(List<WatchFolder>));
        Assert.Empty(stored);

        // a new WatchFolder takes its status from the hidden strings, which this build does not decode
        Exception error = Record.Exception(() => manager.AddFolder(TestHost.NewFolder("music")));
        Assert.Contains("Strings.DecodeString", error.StackTrace);
        Assert.Empty(manager.GetFolders());
    }

    [Fact]
    public void IndexingAddsNewFilesAndDropsTracksOfGoneFiles()
    {
        string folder = TestHost.NewFolder("scan");
        Directory.CreateDirectory(Path.Combine(folder, "album"));
        string song = Path.Combine(folder, "a.mp3"), nested = Path.Combine(folder, "album", "b.m4a");
        string gone = Path.Combine(folder, "gone.mp3"), elsewhere = "/elsewhere/c.mp3";
        File.WriteAllText(song, "");
        File.WriteAllText(nested, "");
        File.WriteAllText(Path.Combine(folder, "notes.txt"), "");
        File.WriteAllLines(TestHost.Library, new[] { gone, elsewhere });

        FolderStats stats = f.um().ve(folder);
        Assert.Equal(2, stats.GetAddedCount());
        Assert.Equal(1, stats.GetDeletedCount());
        Assert.Equal(new[] { elsewhere, song, nested }, File.ReadAllLines(TestHost.Library));
        Assert.Equal(0, f.um().ve(folder).GetAddedCount());

        // what the watcher hands on for a created and a deleted file
        string created = Path.Combine(folder, "d.wav");
        File.WriteAllText(created, "");
        f.um().io(created);
        f.um().ip(song);
        Assert.Equal(new[] { elsewhere, nested, created }, File.ReadAllLines(TestHost.Library));
    }

    [Fact]
    public void InstallStoresTheAccountAndReachesTheHost()
    {
        ServiceInstaller installer = new ServiceInstaller();
        Exception error = Record.Exception(() => installer.InstallService("HOST\\root", "secret"));
        // Mono has no service manager behind ManagedInstallerClass
        Assert.IsType<NotImplementedException>(error);

        ServiceProcessInstaller process = new ProjectInstaller().Installers.OfType<ServiceProcessInstaller>().Single();
        Assert.Equal("/HOST\\root", process.Username);
        Assert.Equal("secret", process.Password);
    }

    [Fact]
    public void InstallRefusesAccountsThatCannotLogOn()
    {
        ServiceInstaller installer = new ServiceInstaller();
        Assert.Contains("IIS account for the server", Assert.ThrowsAny<Exception>(() => installer.InstallService("HOST\\root", "")).Message);
        Assert.Contains("on local domain", Assert.ThrowsAny<Exception>(() => installer.InstallService("HOST\\nobody-here", "secret")).Message);
        Assert.Contains("on local domain", Assert.ThrowsAny<Exception>(() => installer.InstallService("root", "secret")).Message);
    }

    [Fact]
    public void ChangesOfTheCoreAreRelayed()
    {
        ChangeNotifier notifier = new ChangeNotifier();
        ManualResetEvent changed = new ManualResetEvent(false);
        notifier.AddChangedHandler((sender, e) => changed.Set());

        // another process writes the core file
        CoreStore writer = new CoreStore(Path.Combine(TestHost.Folder, "Core.xml"));
        writer.__ndb649a046ab22b289c4f8864(f.ut() + ".NewHostAdded", "host-1");
        writer.__ndb649a046ab22b289c4f8864("Enabled", true);
        writer.__n9b05ac8a0a9964aaf6f6f4e0();

        Assert.True(changed.WaitOne(10000));
        Assert.Equal("host-1", notifier.GetNewHostAdded());
        Assert.Null(notifier.GetNeedRetry());
        Assert.True(notifier.IsEnabled());
    }
}
