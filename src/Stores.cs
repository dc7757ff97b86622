using ITunesAsService.Properties;

// <summary>
//    The stores of the settings: those of the service and those of the core.
// </summary>
internal sealed class Stores {

    private readonly SettingsStore settings = new SettingsStore(Settings.Default.SettingsFile);

    private readonly CoreStore core = new CoreStore(Settings.Default.CoreFile);

    // <summary>
    //   Returns the store of the service settings.
    // </summary>
    public SettingsStore hd() {
        return this.settings;
    }

    // <summary>
    //   Returns the store of the core.
    // </summary>
    public CoreStore uv() {
        return this.core;
    }
}
