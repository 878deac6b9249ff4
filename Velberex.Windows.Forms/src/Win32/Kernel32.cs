/*
 * Declares P/Invoke signatures for kernel32.dll and for the Restart Manager in rstrtmgr.dll, with
 * the marshalling types the Restart Manager calls need. The Restart Manager calls follow a session
 * order: RmStartSession opens a session and returns its handle, RmRegisterResources adds files,
 * processes or services, RmGetList reports the processes using them, and RmEndSession closes the
 * session.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using static Velberex.Win32.Constants;


namespace Velberex.Win32;

/// <summary>
///     Wrappers for PInvokes in kernel32.dll and rstrtmgr.dll.
/// </summary>
[SuppressMessage("Microsoft.Style", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "Following the name of the NativeMethods class as close as possible.")]
public static class Kernel32
{
    /// <summary>
    /// All members are private, so nothing outside this class can reach the Restart Manager through
    /// it.
    /// </summary>
    public class RestartManager
    {
        private const int RmRebootReasonNone = 0;
        /// <summary>
        /// Maximum name lengths in characters; the struct fields add 1 for the terminating null,
        /// giving 256 and 64.
        /// </summary>
        private const int CCH_RM_MAX_APP_NAME = 255;
        private const int CCH_RM_MAX_SVC_NAME = 63;

        private enum RM_APP_TYPE
        {
            RmUnknownApp = 0,
            RmMainWindow = 1,
            RmOtherWindow = 2,
            RmService = 3,
            RmExplorer = 4,
            RmConsole = 5,
            RmCritical = 1000
        }

        /// <summary>
        /// Sequential Unicode layout with the names stored inline, so the managed struct matches
        /// the native record field for field; each ByValTStr field holds at most SizeConst minus 1
        /// characters plus a terminator.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct RM_PROCESS_INFO
        {
            public RM_UNIQUE_PROCESS Process;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCH_RM_MAX_APP_NAME + 1)]
            public string strAppName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCH_RM_MAX_SVC_NAME + 1)]
            public string strServiceShortName;
            public RM_APP_TYPE ApplicationType;
            public uint AppStatus;
            public uint TSSessionId;
            /// <summary>
            /// Marshalled as a 4-byte BOOL to match the native field size.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool bRestartable;
        }

        /// <summary>
        /// A process id paired with its start time, which together tell a process apart from a
        /// later one reusing the same id.
        /// </summary>
        private struct RM_UNIQUE_PROCESS
        {
            public int dwProcessId;
            public Structures.FILETIME ProcessStartTime;
        }

        /// <summary>
        /// Returns 0 on success and writes the session handle to pSessionHandle; dwSessionFlags is
        /// passed as 0.
        /// </summary>
        [DllImport("rstrtmgr.dll", CharSet = CharSet.Unicode)]
        private static extern int RmStartSession(out uint pSessionHandle,
                                                int dwSessionFlags,
                                                string strSessionKey);

        [DllImport("rstrtmgr.dll")]
        private static extern int RmEndSession(uint pSessionHandle);

        /// <summary>
        /// Each count gives the length of the array after it; with a count of 0 the matching array
        /// can be null.
        /// </summary>
        [DllImport("rstrtmgr.dll", CharSet = CharSet.Unicode)]
        private static extern int RmRegisterResources(uint pSessionHandle,
                                                    uint nFiles,
                                                    string[] rgsFilenames,
                                                    uint nApplications,
                                                    [In] RM_UNIQUE_PROCESS[] rgApplications,
                                                    uint nServices,
                                                    string[] rgsServiceNames);

        /// <summary>
        /// pnProcInfo holds the array capacity on entry and the number filled on return, while
        /// pnProcInfoNeeded reports how many entries are required, so a call with too small an
        /// array can be repeated with a larger one.
        /// </summary>
        [DllImport("rstrtmgr.dll")]
        private static extern int RmGetList(uint dwSessionHandle,
                                            out uint pnProcInfoNeeded,
                                            ref uint pnProcInfo,
                                            [In, Out] RM_PROCESS_INFO[] rgAffectedApps,
                                            ref uint lpdwRebootReasons);
    }

    /// <summary>
    ///     Probe safe native wrappers.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Will be used in the next pass.")]
    public static class SafeNativeMethods
    {
        /// <summary>
        ///  Retrieves the thread identifier of the calling thread.
        /// </summary>
        /// <returns>
        ///  The thread identifier of the calling thread.
        /// </returns>
        /// <remarks>
        ///  <see href="https://docs.microsoft.com/windows/win32/api/processthreadsapi/nf-processthreadsapi-getcurrentthreadid"/>
        /// </remarks>
        [DllImport("kernel32.dll")]
        public static extern uint GetCurrentThreadId();
    }

    /// <summary>
    /// GetCurrentProcess returns a pseudo handle that needs no closing. GlobalAddAtom returns 0 on
    /// failure, and SetLastError lets Marshal.GetLastWin32Error read the reason; CharSet.Auto picks
    /// the Unicode variants. RegisterApplicationRestart returns an HRESULT.
    /// </summary>
    public static class UnsafeNativeMethods
    {
        /// <summary>
        ///  Retrieves a pseudo handle for the current process.
        /// </summary>
        /// <returns>
        ///  The return value is a pseudo handle to the current process.
        /// </returns>
        /// <remarks>
        ///  <see href="https://docs.microsoft.com/windows/win32/api/processthreadsapi/nf-processthreadsapi-getcurrentprocess"/>
        /// </remarks>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        public static extern nint GetCurrentProcess();

        /// <summary>
        ///  Unsafe probe native methods.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern ushort GlobalAddAtom(string lpString);

        /// <summary>
        ///  Unsafe probe native methods.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern short GlobalDeleteAtom(short nAtom);

        /// <summary>
        ///  Unsafe probe native methods.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern uint RegisterApplicationRestart(string pszCommandline, int dwFlags);
    }

}
