/*
 * COM interface that exposes a track's read-only Kind on top of the IITObject members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
    [CompilerGenerated]
    [TypeIdentifier]
    [Guid("4CB0915D-1E54-4727-BAF3-CE6CC9A225A1")]
    [ComImport]
    public interface IITTrack : IITObject
    {
        ITTrackKind Kind { [DispId(1610809347)] get; }
    }
}
