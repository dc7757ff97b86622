using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System;
using ITunesAsService.Logic;

// <summary>
//    A container for the watched folders. Rescans them periodically and
//    watches them for changed files.
// </summary>
public sealed class WatchFolderManager {
    List<WatchFolder> folders;
    EventHandler initialized;
    EventHandler folderAdded;
    EventHandler folderRemoved;
    Dictionary<WatchFolder, FileSystemWatcher> watchers;
    BackgroundWorker worker;
    Timer timer;

    // the interval after which a folder is scanned again
    private readonly TimeSpan rescanInterval = TimeSpan.FromMinutes(2);

    public WatchFolderManager() {
        this.SetWatchers(new Dictionary<WatchFolder, FileSystemWatcher>());

        // first load, don't wait for the change event
        OnFoldersChanged(this, null);

        // from now on, listen to the changes of the stored folders
        f.gy().hd().il(new EventHandler(this.OnFoldersChanged));

        // notify that the manager has been initialized
        if (initialized != null) {
            initialized(this, null);
        }
    }

    private Dictionary<WatchFolder, FileSystemWatcher> GetWatchers() {
        return this.watchers;
    }

    private void SetWatchers(Dictionary<WatchFolder, FileSystemWatcher> value) {
        this.watchers = value;
    }

    private BackgroundWorker GetWorker() {
        return this.worker;
    }

    private void SetWorker(BackgroundWorker value) {
        this.worker = value;
    }

    private Timer GetTimer() {
        return this.timer;
    }

    private void SetTimer(Timer value) {
        this.timer = value;
    }

    public void AddInitializedHandler(EventHandler handler) {
        EventHandler current;
        EventHandler previous = initialized;
        do {
            current = previous;
            EventHandler combined = (EventHandler)System.Delegate.Combine(current, handler);
            previous = System.Threading.Interlocked.CompareExchange(ref this.initialized, combined, current);
        } while (previous != current);
    }

    public void RemoveInitializedHandler(EventHandler handler) {
        EventHandler current;
        EventHandler previous = initialized;
        do {
            current = previous;
            EventHandler remaining = (EventHandler)System.Delegate.Remove(current, handler);
            previous = System.Threading.Interlocked.CompareExchange(ref this.initialized, remaining, current);
        } while (previous != current);
    }

    public void AddFolderAddedHandler(EventHandler handler) {
        EventHandler current;
        EventHandler previous = folderAdded;
        do {
            current = previous;
            EventHandler combined = (EventHandler)System.Delegate.Combine(current, handler);
            previous = System.Threading.Interlocked.CompareExchange(ref this.folderAdded, combined, current);
        } while (previous != current);
    }

    public void RemoveFolderAddedHandler(EventHandler handler) {
        EventHandler current;
        EventHandler previous = folderAdded;
        do {
            current = previous;
            EventHandler remaining = (EventHandler)System.Delegate.Remove(current, handler);
            previous = System.Threading.Interlocked.CompareExchange(ref this.folderAdded, remaining, current);
        } while (previous != current);
    }

    public void AddFolderRemovedHandler(EventHandler handler) {
        EventHandler current;
        EventHandler previous = folderRemoved;
        do {
            current = previous;
            EventHandler combined = (EventHandler)System.Delegate.Combine(current, handler);
            previous = System.Threading.Interlocked.CompareExchange(ref this.folderRemoved, combined, current);
        } while (previous != current);
    }

    public void RemoveFolderRemovedHandler(EventHandler handler) {
        EventHandler current;
        EventHandler previous = folderRemoved;
        do {
            current = previous;
            EventHandler remaining = (EventHandler)System.Delegate.Remove(current, handler);
            previous = System.Threading.Interlocked.CompareExchange(ref this.folderRemoved, remaining, current);
        } while (previous != current);
    }

    // <summary>
    //   Reloads the stored folders.
    // </summary>
    //
    // <param name="sender">The sender of the event.</param>
    // <param name="e">The event arguments.</param>
    private void OnFoldersChanged(object sender, EventArgs e) {
        if (folders == null) {
            folders = new List<WatchFolder>();
        }

        // refresh the folders
        lock (folders) {
            List<WatchFolder> loaded = (List<WatchFolder>)
                f.gy().hd().__ndb649a046ab22b289c4f8864("Folders", typeof(List<WatchFolder>));

            if (loaded != null) {
                folders.RemoveAll(folder => !loaded.Any(item => item.Path == folder.Path));
                var added = loaded.Where(IsNewFolder);
                foreach (WatchFolder folder in added) {
                    folder.ForcedToScan = true;
                }
                folders.AddRange(added);
            }
        }
    }

    public IEnumerable<WatchFolder> GetFolders() {
        return folders;
    }

    // <summary>
    //   Adds the supplied folder path, unless it is already watched.
    // </summary>
    // <param name="path">The folder path.</param>
    // <returns>
    //    True, if the folder has been added, false if it was there already.
    // </returns>
    public bool AddFolder(string path) {
        if (folders.Any((WatchFolder folder) => folder.Path == path)) {
            return false;
        }
        c.ge.Info("Adding folder " + path);

        folders.Add(new WatchFolder {
            Path = path
        });
        // stores the folders update permanently
        SaveFolders();

        // notifies the listeners about the added folder
        if(folderAdded != null) {
            folderAdded(this, null);
        }

        return true;
    } // AddFolder

    // <summary>
    //   Removes the supplied folder paths.
    // </summary>
    // <param name="paths">The folder paths.</param>
    // <returns>
    //    Always true.
    // </returns>
    public bool RemoveFolders(List<string> paths) {
        lock (folders) {
            c.ge.Info("Removing folders " + string.Join(", ", paths));
            folders.RemoveAll((WatchFolder folder) => paths.Contains(folder.Path));
            // stores the folders update permanently
            SaveFolders();
        }   
        // notifies the listeners about the removed folders
        if (folderRemoved != null) {
            folderRemoved(this, null);
        }
        return true;
    }

    public void SetAllStatus(string status) {
        lock (folders) {
            foreach (var folder in folders) {
                if (Directory.Exists(folder.Path)) {
                    folder.Status = status;
                } else {
                    folder.Status = "Delivered to command line";
                }
            }
        }  
    }
    // <summary>
    //   Starts scanning the watched folders.
    // </summary>
    public void StartScanning() {
        // scan the folders once right away
        this.ScanFolders(null);

        // then check the folders every second
        this.SetTimer(new Timer(new TimerCallback(this.ScanFolders), null, 0, 1000));
    }

    // <summary>
    //   Stops scanning the watched folders.
    // </summary>
    public void StopScanning() {
        // dispose the timer and remove the current watch on the folders
        this.GetTimer().Dispose();
        this.SetTimer(null);
        foreach (WatchFolder folder in this.GetFolders()) {
            this.StopWatcher(folder);
        }
    }

    // <summary>
    //    Indexes each watched folder that is due and starts watching it.
    // </summary>
    //
    // <param name="state">
    //    Not used for this process.
    // </param>
    private void ScanFolders(object state) {
        lock (folders) {
            foreach (var folder in folders) {
                // scan the folder when there is no timer, when it is forced
                // or when the rescan interval has passed
                if (GetTimer() == null || folder.ForcedToScan || (DateTime.Now - folder.LatestScanDateTime >= this.rescanInterval)) {
                    if (Directory.Exists(folder.Path)) {
                        this.IndexFolder(folder);
                        this.StartWatcher(folder);
                    }
                    folder.LatestScanDateTime = DateTime.Now;
                    folder.ForcedToScan = false;
                }
            }
        }
    } // ScanFolders

    // <summary>
    //    Indexes a watched folder.
    // </summary>
    private void IndexFolder(WatchFolder folder) {
        c.ge.Trace("Improving indexing process in folder " + folder.Path + "...\n");
        FolderStats stats = f.um().ve(folder.Path);
        c.ge.Trace(string.Format(
            "Indexing process completed in folder {0}, {1} added, {2} deleted.", 
                folder.Path, stats.GetAddedCount(), stats.GetDeletedCount()));
    }

    // <summary>
    //   Starts the file system watcher for a folder.
    // </summary>
    // <param name="folder">The watched folder.</param>
    private void StartWatcher(WatchFolder folder) {
        // the folder is already watched
        if (this.GetWatchers().ContainsKey(folder)) {
            return;
        }

        DebouncedFileWatcher watcher = new DebouncedFileWatcher();
        this.GetWatchers()[folder] = watcher;
 
        // watch the files recursively
        watcher.Path = folder.Path;
        watcher.IncludeSubdirectories = true;
        watcher.Filter = "*.*";
        watcher.InternalBufferSize = 65536;

        watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.CreationTime;
        watcher.Changed += new FileSystemEventHandler(this.OnWatcherChanged);
        watcher.Created += new FileSystemEventHandler(this.OnWatcherChanged);
        watcher.Deleted += new FileSystemEventHandler(this.OnWatcherChanged);
        watcher.Error += new ErrorEventHandler(this.OnWatcherError);

        // activate the watcher
        watcher.EnableRaisingEvents = true;

        c.ge.Info("Watching folder " + folder.Path + "...");
    } // StartWatcher

    // <summary>
    //   Stops the file system watcher for a folder.
    // </summary>
    // <param name="folder">The watched folder.</param>
    private void StopWatcher(WatchFolder folder) {
        // verifies that the watcher for a folder is available
        if (!this.GetWatchers().ContainsKey(folder)) {
            return;
        }

        // stop watching and dispose the watcher
        this.GetWatchers()[folder].EnableRaisingEvents = false;
        this.GetWatchers()[folder].Dispose();
        this.GetWatchers().Remove(folder);

        c.ge.Info("Stop watching folder " + folder.Path + "...");
    } // StopWatcher

    // <summary>
    //   Raised by a folder watcher on an error.
    // </summary>
    private void OnWatcherError(object sender, ErrorEventArgs e) {
        Exception exception = e.GetException();
        FileSystemWatcher watcher = (FileSystemWatcher)sender;
        WatchFolder folder = global::e.go<WatchFolder, FileSystemWatcher>(this.GetWatchers(), watcher).Single();
        // recovers from errors by scanning the folder again
        folder.ForcedToScan = true;
        c.ge.TraceException("Improving observed folder " +
                folder.Path + ", exception trace follows.\n", exception);
    } // OnWatcherError

    // <summary>
    //   Raised by a folder watcher on changed files.
    // </summary>
    private void OnWatcherChanged(object sender, FileSystemEventArgs e) {
        string filePath = e.FullPath;
        string extension = Path.GetExtension(filePath);
        // only supported files are indexed
        if (!f.um().vb().Contains(Strings.DecodeString(-1710424213) + extension)) {
            return;
        }

        // finds the folder of the watcher
        FileSystemWatcher watcher = (FileSystemWatcher)sender;
        WatchFolder folder = global::e.go<WatchFolder, FileSystemWatcher>(this.GetWatchers(), watcher).Single();

        // handles the event based on the kind of change
        if (e.ChangeType == WatcherChangeTypes.Created) {
            f.um().io(filePath);
        } else if (e.ChangeType == WatcherChangeTypes.Deleted) {
            f.um().ip(filePath);
        } else {
            return;
        }
        c.ge.Trace("Improving observed folder " + folder.Path + " with file "
            + filePath + " was " + Enum.GetName(typeof(WatcherChangeTypes), e.ChangeType));

    } // OnWatcherChanged

    // <summary>
    //   Stores the folders in the persistent storage.
    // </summary>
    private void SaveFolders() {
        lock (folders) {
            f.gy().hd().__ndb649a046ab22b289c4f8864("Folders", folders);
            f.gy().hd().__n9b05ac8a0a9964aaf6f6f4e0();
            c.ge.Info("Persisting updated folders...");
        }   
    } // SaveFolders

    private bool IsNewFolder(WatchFolder folder) {
        return !folders.Any(item => item.Path == folder.Path);
    }
} // class WatchFolderManager
