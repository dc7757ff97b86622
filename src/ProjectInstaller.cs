using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

// <summary>
//    The installer that ManagedInstallerClass runs: the service under the
//    stored account, started automatically.
// </summary>
[RunInstaller(true)]
public sealed class ProjectInstaller : Installer {

    public ProjectInstaller() {
        SettingsStore store = f.gy().hd();
        this.Installers.Add(new ServiceProcessInstaller {
            Account = ServiceAccount.User,
            Username = (string)store.__ndb649a046ab22b289c4f8864(h.AccountKey, typeof(string)),
            Password = (string)store.__ndb649a046ab22b289c4f8864(h.PasswordKey, typeof(string))
        });
        this.Installers.Add(new System.ServiceProcess.ServiceInstaller {
            ServiceName = m.hw,
            StartType = ServiceStartMode.Automatic
        });
    }
}
