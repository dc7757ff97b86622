using System.ServiceProcess;

// <summary>
//    The service: keeps the media library in step with the watched folders
//    while it runs.
// </summary>
public sealed class WatchService : ServiceBase {

    private WatchFolderManager manager;

    public WatchService() {
        this.ServiceName = m.hw;
    }

    public static void Main() {
        ServiceBase.Run(new WatchService());
    }

    protected override void OnStart(string[] args) {
        this.manager = new WatchFolderManager();
        this.manager.StartScanning();
    }

    protected override void OnStop() {
        this.manager.StopScanning();
    }
}
