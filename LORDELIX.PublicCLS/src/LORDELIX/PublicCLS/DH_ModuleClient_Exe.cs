using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace LORDELIX.PublicCLS
{
    /// <summary>
    /// Starting a module through its update launcher (DH_ModuleClient): the launcher is written out
    /// beside the program and run; it starts the program again, with an argument, once this process
    /// has ended.
    /// </summary>
    public static class DH_ModuleClient_Exe
    {
        public enum HopitalModule
        {
            Laboratory
        }

        /// <summary>The running program's file.</summary>
        public static string PATH_EXE_RUN = (Assembly.GetEntryAssembly() ?? typeof(DH_ModuleClient_Exe).Assembly).Location;

        /// <summary>The launcher's file beside the program.</summary>
        public static string PATH_UPDATER
        {
            get { return Path.Combine(Path.GetDirectoryName(PATH_EXE_RUN), "DH_ModuleClient.exe"); }
        }

        /// <param name="updater">the launcher program</param>
        /// <param name="title">the module's title</param>
        /// <param name="app">the file name of the program to start afterwards, beside this one</param>
        public static void Check_CapNhat(string[] args, byte[] updater, HopitalModule module, string title, string app)
        {
            string dir = Path.GetDirectoryName(PATH_EXE_RUN);
            File.WriteAllBytes(PATH_UPDATER, updater);
            var info = new ProcessStartInfo(PATH_UPDATER, Quote(module.ToString()) + " " + Quote(Path.Combine(dir, app)) + " "
                + Quote(title) + " " + Process.GetCurrentProcess().Id)
            {
                UseShellExecute = false,
                WorkingDirectory = dir
            };
            Process.Start(info);
        }

        private static string Quote(string s)
        {
            return "\"" + s.Replace("\"", "\\\"") + "\"";
        }
    }
}
