using NLog;

// <summary>
//    The program's logger.
// </summary>
internal static class c {

    public static readonly Logger ge = LogManager.GetLogger("ITunesAsService");
}
