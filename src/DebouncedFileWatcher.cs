using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

// <summary>
//    A FileSystemWatcher that raises a created, changed or deleted event of a
//    file once, after the burst of such events for that file has been quiet
//    for the delay.
// </summary>
public sealed class DebouncedFileWatcher : FileSystemWatcher {

    // the quiet time in milliseconds
    private const int Delay = 300;

    private readonly Dictionary<string, Timer> pending = new Dictionary<string, Timer>();

    public new event FileSystemEventHandler Changed;

    public new event FileSystemEventHandler Created;

    public new event FileSystemEventHandler Deleted;

    public DebouncedFileWatcher() {
        base.Changed += (sender, e) => this.Debounce(e, () => this.Changed);
        base.Created += (sender, e) => this.Debounce(e, () => this.Created);
        base.Deleted += (sender, e) => this.Debounce(e, () => this.Deleted);
    }

    private void Debounce(FileSystemEventArgs e, Func<FileSystemEventHandler> handler) {
        string key = e.ChangeType + e.FullPath;
        lock (this.pending) {
            Timer timer;
            if (this.pending.TryGetValue(key, out timer)) {
                // the burst goes on: wait again
                timer.Change(Delay, Timeout.Infinite);
                return;
            }
            this.pending[key] = new Timer(state => {
                lock (this.pending) {
                    this.pending[key].Dispose();
                    this.pending.Remove(key);
                }
                FileSystemEventHandler raise = handler();
                if (raise != null) {
                    raise(this, e);
                }
            }, null, Delay, Timeout.Infinite);
        }
    }
}
