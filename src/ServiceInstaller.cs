using System;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Reflection;


// <summary>
//    Operations to install, start and stop the service.
// </summary>
public sealed class ServiceInstaller {

    public ServiceInstaller() {
    }

    // <summary>
    //   Installs the service for the supplied account.
    // </summary>
    // <param name="account">The account to run the service.</param>
    // <param name="password">The password of the account.</param>
    // <exception cref="System.Exception">
    //    If the account cannot operate the server.
    // </exception>
    public void InstallService(string account, string password) {
        account = NormalizeAccount(account);

        // raises an exception if the account cannot operate the server
        f.uo().EnsureAccess(account, password);

        // stores the account settings
        h.hi(account);
        h.hj(password);

        // installs the service from this assembly
        ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetExecutingAssembly().Location });
    } // InstallService

    // <summary>
    //    Uninstalls the service if it is installed.
    // </summary>
    public void UninstallIfPresent() {
        if (this.IsServiceInstalled()) {
            ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetExecutingAssembly().Location });
        }
    } // UninstallIfPresent

    // <summary>
    //   Get the service current status.
    // </summary>
    public ServiceControllerStatus GetStatus() {
        ServiceController controller = new ServiceController(m.hw);
        return controller.Status;
    }

    // <summary>
    //   Starts the service using the service controller.
    // </summary>
    public void StartService() {
        ServiceController controller = new ServiceController(m.hw);
        controller.Start();
    }
    
    // <summary>
    //   Make sure that the service is running.
    // </summary>
    public void EnsureRunning() {
        if (this.IsServiceInstalled() && this.GetStatus() !=
                ServiceControllerStatus.Running) {
            try {
                this.StartService();
            } catch (System.InvalidOperationException ex) {
                if (ex.InnerException != null &&
                        ex.InnerException is System.ComponentModel.Win32Exception
                        && ex.InnerException.Message == "Cannot open " +
                            m.hw + " service on computer '.'.") {
                    // that's fine: it is started with the right user
                } else {
                    throw;
                }
            }
        }
    }

    // <summary>
    //   Stops the service using the service controller.
    // </summary>
    public void StopService() {
        ServiceController controller = new ServiceController(m.hw);
        controller.Stop();
    }

    // <summary>
    //   Returns whether the service is installed or not.
    // </summary>
    public bool IsServiceInstalled() {
        ServiceController found = null;
        ServiceController[] services = ServiceController.GetServices();
        for (int index = 0, count = services.Length; index < count; index++)
        if (services[index].ServiceName == m.hw) {
            found = services[index];
            break;
        }
        return found != null;
    }

    // <summary>
    //   Adds the prefix to the account when it is missing.
    // </summary>
    private string NormalizeAccount(string account) {
        string result = account;
        if (account.IndexOf("://") < 0
            && !account.StartsWith("/")) {
            result = "/" + account;
        }
        return result;
    }
} // class ServiceInstaller
