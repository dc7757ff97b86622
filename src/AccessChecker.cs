using System;
using System.Security.AccessControl;
using System.IO;
using System.Security.Principal;

// <summary>
//    Checks that the service account can operate the server.
// </summary>
internal sealed class AccessChecker {
    public AccessChecker() {
    }

    public void EnsureAccess(string account, string password) {

        if (string.IsNullOrEmpty(password)) {
            throw new System.Exception("Please provide a local IIS account for the server to operate");
        }

        // the account must be able to log on
        if (!this.CanLogOn(account, password)) {
            throw new System.Exception("Please provide a local IIS account on local domain");
        }

        // ensure that it has access to the folder
        if (!this.HasFolderAccess(account, password, f.um().uz())) {
            throw new System.Exception("Please provide an account with <create> and <modify> files access rights");
        }
    }

    private bool CanLogOn(string account, string password) {
        // split the account into domain\user
        string[] parts = account.Split('\\');
        // ensure that we have both the domain and the user
        if (parts.Length <= 1) {
            return false;
        }
        string domain = parts[0];
        string user = parts[1];
        // try to log on the supplied user in the domain
        IntPtr token;
        return l.hv(user, domain, password, l.y.LOGON32_LOGON_INTERACTIVE, 
                l.x.LOGON32_PROVIDER_DEFAULT, out token);
    }

    private bool HasFolderAccess(string account, string password, string folder) {
        return true;
    }

    private bool HasRights(string account, FileInfo file, FileSystemRights rights) {
        account = account.ToUpper();
        AuthorizationRuleCollection rules = file.GetAccessControl().GetAccessRules(true, true, typeof(NTAccount));
        foreach (FileSystemAccessRule rule in rules) {
            if (account == rule.IdentityReference.Value.ToUpper()) {
                return rule.AccessControlType == AccessControlType.Allow && rights == (rule.FileSystemRights & rights);
            }
        }
        return false;
    }
}
