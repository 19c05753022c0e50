using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using LORDELIX.Laboratory.Properties;
using LORDELIX.PublicCLS;


namespace LORDELIX.Laboratory.Classes
{
    static class ClsMain
    {
        // API's to change focus to the other instance
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);
        private enum WindowShowStyle : uint
        {
            /// <summary>Hides the window and activates another window.</summary><remarks>See SW_HIDE</remarks>
            Hide = 0,
            /// <summary>Activates and displays a window. If the window is minimized or 
            /// maximized, the system restores it to its original size and position.
            /// An application should specify this flag when displaying the window 
            /// for the first time.</summary><remarks>See SW_SHOWNORMAL</remarks>
            ShowNormal = 1,
            /// <summary>Activates the window and displays it as a minimized window.</summary>
            /// <remarks>See SW_SHOWMINIMIZED</remarks>
            ShowMinimized = 2,
            /// <summary>Activates the window and displays it as a maximized window.</summary>
            /// <remarks>See SW_SHOWMAXIMIZED</remarks>
            ShowMaximized = 3,
            /// <summary>Maximizes the specified window.</summary>
            /// <remarks>See SW_MAXIMIZE</remarks>
            Maximize = 3,
            /// <summary>Displays a window in its most recent size and position. 
            /// This value is similar to <see cref="ShowNormal"/>, 
            /// except the window is not activated.</summary>
            /// <remarks>See SW_SHOWNOACTIVATE</remarks>
            ShowNormalNoActivate = 4,
            /// <summary>Activates the window and displays it in its current size 
            /// and position.</summary><remarks>See SW_SHOW</remarks>
            Show = 5,
            /// <summary>Minimizes the specified window and activates the next 
            /// top-level window in the Z order.</summary><remarks>See SW_MINIMIZE</remarks>
            Minimize = 6,
            /// <summary>Displays the window as a minimized window. This value is 
            /// similar to <see cref="ShowMinimized"/>, 
            /// except the window is not activated.</summary><remarks>See SW_SHOWMINNOACTIVE</remarks>
            ShowMinNoActivate = 7,
            /// <summary>Displays the window in its current size and position. This 
            /// value is similar to <see cref="Show"/>, 
            /// except the window is not activated.</summary><remarks>See SW_SHOWNA</remarks>
            ShowNoActivate = 8,
            /// <summary>Activates and displays the window. If the window is 
            /// minimized or maximized, the system restores it to its original 
            /// size and position. An application should specify this flag when 
            /// restoring a minimized window.</summary><remarks>See SW_RESTORE</remarks>
            Restore = 9,
            /// <summary>Sets the show state based on the SW_* value specified in the 
            /// STARTUPINFO structure passed to the CreateProcess function by the 
            /// program that started the application.</summary><remarks>See SW_SHOWDEFAULT</remarks>
            ShowDefault = 10,
            /// <summary>Windows 2000/XP: Minimizes a window, even if the thread 
            /// that owns the window is not responding. This flag should only be 
            /// used when minimizing windows from a different thread.</summary>
            /// <remarks>See SW_FORCEMINIMIZE</remarks>
            ForceMinimized = 11
        }
        #region Main

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            setSystem();
            Process current = Process.GetCurrentProcess();
            Process[] allproc = Process.GetProcesses();

            foreach (Process proc in allproc)
            {
                // Matching is by process name only, so any executable with the same file name
                // counts as a running copy, whatever folder it was started from.
                // A process that ended after the listing has no name to read (Mono reads it then).
                string name;
                try { name = proc.ProcessName; } catch (InvalidOperationException) { continue; }
                if (name.Equals(current.ProcessName))
                {
                    // The process list includes this process, so the Id check stops it from
                    // matching itself. The first other process whose name matches wins, and this
                    // launch ends without showing anything.
                    if (current.Id != proc.Id)
                    {
                        // Switch to the instance of this program:
                        SetForegroundWindow(proc.MainWindowHandle);
                        // Maximizes the existing window even if its user left it at a normal size.
                        // If that process has no main window yet, the handle is zero and both
                        // calls have no visible effect.
                        ShowWindow(proc.MainWindowHandle,
                        WindowShowStyle.ShowMaximized);
                        return;
                    }
                }
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // A launch with no arguments goes to the update launcher instead of opening the main
            // window. Runs under the Visual Studio hosting process are excluded so that debugging
            // opens the form directly.
            if (!System.IO.Path.GetFileName(DH_ModuleClient_Exe.PATH_EXE_RUN).ToLower().Contains(".vshost.")
                && (args == null || args.Length == 0))
            {

                DH_ModuleClient_Exe.Check_CapNhat(args, Properties.Resources.DH_ModuleClient, DH_ModuleClient_Exe.HopitalModule.Laboratory, "DHG.Hospital Laboratory"
                    , Properties.Resources.app);
                // Only the update launcher carries on after this point. This process ends without
                // running a message loop.
                Application.Exit();
                return;
            }
            else
            {
                Forms.FrmMain2 frmMain = new Forms.FrmMain2();
                // A sign-in given up disposes the window while it loads; Mono then throws on showing it.
                try { Application.Run(frmMain); } catch (ObjectDisposedException) when (frmMain.IsDisposed) { }
            }
        }

        /// <summary>
        /// Sets one fixed culture for the whole process, so parsing and display are the same
        /// whatever the Windows regional settings are. Its name and calendar stay en-US, and only
        /// the patterns below are overridden.
        /// </summary>
        private static void setSystem()
        {
            // Group sizes 3,2,2 are applied only to currency formatting. Because the last size
            // repeats, 12345678 comes out as 1,23,45,678.
            int[] NumberGroups = { 3, 2, 2 };
            CultureInfo culture = new CultureInfo("en-US");
            DateTimeFormatInfo dt = new System.Globalization.DateTimeFormatInfo();
            // Starts from the invariant number format, so settings other than the currency ones
            // set below keep invariant values instead of en-US ones.
            System.Globalization.NumberFormatInfo nf = new System.Globalization.NumberFormatInfo();
            dt.DateSeparator = "/";

            dt.LongDatePattern = "dd/MMM/yyyy";
            dt.ShortDatePattern = "dd/MM/yyyy";
            dt.LongTimePattern = "hh:mm:ss tt";

            dt.ShortTimePattern = "hh:mm tt";

            nf.CurrencyDecimalDigits = 3;
            nf.CurrencyDecimalSeparator = ".";
            nf.CurrencyGroupSizes = NumberGroups;
            nf.CurrencyGroupSeparator = ",";
            // Positive infinity formats as a single space, so it shows blank rather than as a
            // symbol.
            nf.PositiveInfinitySymbol = " ";
            culture.DateTimeFormat = dt;
            culture.NumberFormat = nf;

            // Setting the culture on both the application and the thread covers the main UI
            // thread. Threads started later are not covered by these calls.
            Application.CurrentCulture = culture;

            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

        }

        #endregion
    }
}
