// <summary>
//    The account of the service, kept in the settings for the installer.
// </summary>
internal static class h {

    internal const string AccountKey = "ServiceAccount";

    internal const string PasswordKey = "ServicePassword";

    // <summary>
    //   Stores the account.
    // </summary>
    public static void hi(string account) {
        Store(AccountKey, account);
    }

    // <summary>
    //   Stores the password.
    // </summary>
    public static void hj(string password) {
        Store(PasswordKey, password);
    }

    private static void Store(string key, string value) {
        SettingsStore store = f.gy().hd();
        store.__ndb649a046ab22b289c4f8864(key, value);
        store.__n9b05ac8a0a9964aaf6f6f4e0();
    }
}
