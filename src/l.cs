using System;
using System.Runtime.InteropServices;

// <summary>
//    The logon of an account through the Windows security API.
// </summary>
internal static class l {

    // the logon types
    internal enum y {
        LOGON32_LOGON_INTERACTIVE = 2
    }

    // the logon providers
    internal enum x {
        LOGON32_PROVIDER_DEFAULT = 0
    }

    [DllImport("advapi32.dll", EntryPoint = "LogonUser", SetLastError = true, CharSet = CharSet.Auto)]
    public static extern bool hv(string user, string domain, string password, y logonType, x provider, out IntPtr token);
}
