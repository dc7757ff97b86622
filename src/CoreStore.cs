using System;

// <summary>
//    The store of the core: its values, its enabled flag and its change event.
// </summary>
internal sealed class CoreStore : SettingsStore {

    public CoreStore(string file)
        : base(file) {
    }

    // <summary>
    //   Adds a listener to the change event.
    // </summary>
    public void iy(EventHandler handler) {
        this.il(handler);
    }

    // <summary>
    //   Returns whether the core is enabled.
    // </summary>
    public bool iy() {
        return (bool?)this.__ndb649a046ab22b289c4f8864("Enabled", typeof(bool)) ?? false;
    }

    // <summary>
    //   Reads the text value of a key, null when it is missing.
    // </summary>
    public object __ndb649a046ab22b289c4f8864(string key) {
        return this.__ndb649a046ab22b289c4f8864(key, typeof(string));
    }
}
