using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTunesLib;
using ITunesAsService.Properties;

// <summary>
//    Keeps the media library in step with the files of the watched folders.
//    The setting ITunesApplicationType names the application of the library:
//    a ProgID on Windows, or the type of a stand-in.
// </summary>
internal sealed class LibraryIndexer {

    // the extensions of the files that the library takes
    private static readonly string[] extensions = new string[] {
        ".mp3", ".m4a", ".m4b", ".m4p", ".m4v", ".mp4", ".mov", ".aac", ".aif", ".aiff", ".wav"
    };

    private readonly object sync = new object();

    private readonly dynamic application;

    public LibraryIndexer() {
        string name = Settings.Default.ITunesApplicationType;
        Type type = Type.GetType(name) ?? Type.GetTypeFromProgID(name, true);
        this.application = Activator.CreateInstance(type);
    }

    // <summary>
    //   Returns the folder of the library.
    // </summary>
    public string uz() {
        return Path.GetDirectoryName((string)this.application.LibraryXMLPath);
    }

    // <summary>
    //   Returns the patterns of the supported files, such as "*.mp3".
    // </summary>
    public List<string> vb() {
        return extensions.Select(extension => "*" + extension).ToList();
    }

    // <summary>
    //   Adds the supported files of a folder that the library lacks and
    //   removes the tracks under it whose files are gone.
    // </summary>
    // <returns>The counts of added files and of removed tracks.</returns>
    public FolderStats ve(string path) {
        lock (this.sync) {
            List<IITFileOrCDTrack> tracks = this.GetFileTracks();
            HashSet<string> known = new HashSet<string>(tracks.Select(track => track.Location), StringComparer.OrdinalIgnoreCase);
            IEnumerable<string> files = this.vb()
                .SelectMany(pattern => Directory.GetFiles(path, pattern, SearchOption.AllDirectories))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .Where(file => !known.Contains(file)).ToList();
            foreach (string file in files) {
                this.io(file);
            }

            string folder = path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            List<IITFileOrCDTrack> gone = tracks.Where(track => track.Location.StartsWith(folder, StringComparison.OrdinalIgnoreCase)
                && !File.Exists(track.Location)).ToList();
            foreach (IITFileOrCDTrack track in gone) {
                track.Delete();
            }

            FolderStats stats = new FolderStats();
            stats.SetAddedCount(files.Count());
            stats.SetDeletedCount(gone.Count);
            return stats;
        }
    }

    // <summary>
    //   Adds a file to the library.
    // </summary>
    public void io(string path) {
        lock (this.sync) {
            this.application.LibraryPlaylist.AddFile(path);
        }
    }

    // <summary>
    //   Removes the tracks of a file from the library.
    // </summary>
    public void ip(string path) {
        lock (this.sync) {
            foreach (IITFileOrCDTrack track in this.GetFileTracks().Where(track =>
                    string.Equals(track.Location, path, StringComparison.OrdinalIgnoreCase))) {
                track.Delete();
            }
        }
    }

    private List<IITFileOrCDTrack> GetFileTracks() {
        List<IITFileOrCDTrack> tracks = new List<IITFileOrCDTrack>();
        foreach (object item in (IEnumerable)this.application.LibraryPlaylist.Tracks) {
            IITTrack track = item as IITTrack;
            if (track != null && track.Kind == ITTrackKind.ITTrackKindFile) {
                tracks.Add((IITFileOrCDTrack)track);
            }
        }
        return tracks;
    }
}
