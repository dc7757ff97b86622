/*
 * The kind of a track; only file tracks have a location on disk.
 */
namespace iTunesLib
{
    public enum ITTrackKind
    {
        ITTrackKindFile = 1,
    }
}
