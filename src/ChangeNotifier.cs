using System;

// <summary>
//   Relays the change event of the core to its own listeners.
// </summary>

internal sealed class ChangeNotifier {

    private EventHandler changed;

    public ChangeNotifier() {
        // plug in the change event of the core
        f.gy().uv().iy(new EventHandler(this.OnChanged));
    }

    // <summary>
    //   Adds a listener to the change event.
    // </summary>
    public void AddChangedHandler(EventHandler handler) {
        EventHandler current;
        EventHandler previous = changed;
        do {
            current = previous;
            EventHandler combined = (EventHandler)System.Delegate.Combine(current, handler);
            previous = System.Threading.Interlocked.CompareExchange(ref this.changed, combined, current);
        } while (previous != current);
    }

    public void RemoveChangedHandler(EventHandler handler) {
        EventHandler current;
        EventHandler previous = changed;
        do {
            current = previous;
            EventHandler remaining = (EventHandler)System.Delegate.Remove(current, handler);
            previous = System.Threading.Interlocked.CompareExchange(ref this.changed, remaining, current);
        } while (previous != current);
    }

    public bool IsEnabled() {
        return f.gy().uv().iy();
    }

    private void OnChanged(object sender, EventArgs e) {
        if (changed != null) {
            changed(this, null);
        }
    }

    public string GetNewHostAdded() {
        return (f.gy().uv().__ndb649a046ab22b289c4f8864(f.ut() + ".NewHostAdded")
            as String);
    }
    public string GetNeedRetry() {
        return (f.gy().uv().__ndb649a046ab22b289c4f8864(f.ut() + ".NeedRetry")
            as String);
    }
}
