using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

// <summary>
//    Settings kept in an XML file, each value written by XmlSerializer under
//    its key. Raises its change event when the file changes, so a process
//    sees the settings that another one saves.
// </summary>
internal class SettingsStore {

    private readonly string file;

    private readonly Dictionary<string, XElement> values = new Dictionary<string, XElement>();

    private readonly DebouncedFileWatcher watcher = new DebouncedFileWatcher();

    private EventHandler changed;

    // <summary>
    //   Opens the store of a file, relative to the program's folder.
    // </summary>
    public SettingsStore(string file) {
        this.file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        Directory.CreateDirectory(Path.GetDirectoryName(this.file));
        this.Load();

        this.watcher.Path = Path.GetDirectoryName(this.file);
        this.watcher.Filter = Path.GetFileName(this.file);
        this.watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;
        this.watcher.Changed += new FileSystemEventHandler(this.OnFileChanged);
        this.watcher.Created += new FileSystemEventHandler(this.OnFileChanged);
        this.watcher.EnableRaisingEvents = true;
    }

    // <summary>
    //   Adds a listener to the change event.
    // </summary>
    public void il(EventHandler handler) {
        lock (this.values) {
            this.changed += handler;
        }
    }

    // <summary>
    //   Reads the value of a key as the supplied type, null when it is missing.
    // </summary>
    public object __ndb649a046ab22b289c4f8864(string key, Type type) {
        lock (this.values) {
            XElement value;
            if (!this.values.TryGetValue(key, out value)) {
                return null;
            }
            return new XmlSerializer(type).Deserialize(value.CreateReader());
        }
    }

    // <summary>
    //   Writes the value of a key; Save stores it in the file.
    // </summary>
    public void __ndb649a046ab22b289c4f8864(string key, object value) {
        XDocument document = new XDocument();
        using (var writer = document.CreateWriter()) {
            new XmlSerializer(value.GetType()).Serialize(writer, value);
        }
        lock (this.values) {
            this.values[key] = document.Root;
        }
    }

    // <summary>
    //   Saves the values in the file.
    // </summary>
    public void __n9b05ac8a0a9964aaf6f6f4e0() {
        lock (this.values) {
            new XElement("Settings", this.values.Select(pair =>
                new XElement("Entry", new XAttribute("Key", pair.Key), pair.Value))).Save(this.file);
        }
    }

    private void Load() {
        lock (this.values) {
            this.values.Clear();
            if (File.Exists(this.file)) {
                foreach (XElement entry in XElement.Load(this.file).Elements("Entry")) {
                    this.values[(string)entry.Attribute("Key")] = entry.Elements().First();
                }
            }
        }
    }

    private void OnFileChanged(object sender, FileSystemEventArgs e) {
        this.Load();
        EventHandler handler = this.changed;
        if (handler != null) {
            handler(this, EventArgs.Empty);
        }
    }
}
