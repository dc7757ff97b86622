/*
 * COM interface for a file or CD track that adds Delete and a read-write Location string
 * marshalled as BSTR; the DispIds route each call to the player's dispatch members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
    [CompilerGenerated]
    [TypeIdentifier]
    [Guid("00D7FE99-7868-4CC7-AD9E-ACFD70D09566")]
    [ComImport]
    public interface IITFileOrCDTrack : IITObject, IITTrack
    {
        [DispId(1610809344)]
        void Delete();

        string Location { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1610874880)] get; [DispId(1610874880)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
