/*
 * Stand-in for the media player's COM application, which this machine lacks; the setting
 * ITunesApplicationType names it. It keeps its library, one track location a line, in the file
 * that the ITUNES_STUB_LIBRARY environment variable names (Library.txt beside the program when
 * unset), so indexing can be seen. Only the members that LibraryIndexer calls are here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTunesLib;

namespace ITunesStub
{
    public sealed class Application
    {
        public Application()
        {
            LibraryXMLPath = Environment.GetEnvironmentVariable("ITUNES_STUB_LIBRARY")
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Library.txt");
        }

        public string LibraryXMLPath { get; private set; }

        public Playlist LibraryPlaylist
        {
            get { return new Playlist(LibraryXMLPath); }
        }
    }

    public sealed class Playlist
    {
        private readonly string file;

        internal Playlist(string file)
        {
            this.file = file;
        }

        public List<IITFileOrCDTrack> Tracks
        {
            get { return Read().Select(location => (IITFileOrCDTrack)new Track(file, location)).ToList(); }
        }

        // Adds a file once, as the player does.
        public object AddFile(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(path);
            }
            if (!Read().Contains(path))
            {
                File.AppendAllLines(file, new[] { path });
            }
            return null;
        }

        private List<string> Read()
        {
            return File.Exists(file) ? File.ReadAllLines(file).Where(line => line.Length > 0).ToList() : new List<string>();
        }
    }

    public sealed class Track : IITFileOrCDTrack
    {
        private readonly string file;

        private string location;

        internal Track(string file, string location)
        {
            this.file = file;
            this.location = location;
        }

        public ITTrackKind Kind
        {
            get { return ITTrackKind.ITTrackKindFile; }
        }

        public string Location
        {
            get { return location; }
            set { Rewrite(value); location = value; }
        }

        public void Delete()
        {
            Rewrite(null);
        }

        // Replaces this track's line, or drops it for null.
        private void Rewrite(string replacement)
        {
            File.WriteAllLines(file, File.ReadAllLines(file)
                .Select(line => line == location ? replacement : line).Where(line => line != null));
        }
    }
}
