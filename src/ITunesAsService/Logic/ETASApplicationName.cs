/*
 * Two application names, EasyTunesAsService and EasyTunesServer, valued 0 and 1.
 */
namespace ITunesAsService.Logic
{
    internal enum ETASApplicationName
    {
        EasyTunesAsService,
        EasyTunesServer,
    };
}
