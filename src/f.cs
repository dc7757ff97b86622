using System;
using ITunesAsService.Logic;

// <summary>
//    The registry of the program's single instances.
// </summary>
internal static class f {

    private static readonly Lazy<LibraryIndexer> library = new Lazy<LibraryIndexer>(() => new LibraryIndexer());

    private static readonly Lazy<Stores> stores = new Lazy<Stores>(() => new Stores());

    private static readonly Lazy<AccessChecker> checker = new Lazy<AccessChecker>(() => new AccessChecker());

    // <summary>
    //   Returns the indexer of the media library.
    // </summary>
    public static LibraryIndexer um() {
        return library.Value;
    }

    // <summary>
    //   Returns the stores of the settings.
    // </summary>
    public static Stores gy() {
        return stores.Value;
    }

    // <summary>
    //   Returns the name of this application.
    // </summary>
    public static string ut() {
        return ETASApplicationName.EasyTunesAsService.ToString();
    }

    // <summary>
    //   Returns the checker of the service account.
    // </summary>
    public static AccessChecker uo() {
        return checker.Value;
    }
}
