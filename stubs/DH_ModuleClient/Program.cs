// Stands in for DH_ModuleClient, the maker's update launcher that the laboratory program writes out
// and runs when it is started without arguments (DH_ModuleClient_Exe.Check_CapNhat). No update
// server can be had, so it updates nothing: it waits for the program that ran it to end, then starts
// the program it was given with the module's name as argument.
// Arguments: module, program file, title, id of the process that ran it.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace DH_ModuleClient
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2) return 2;
            int pid;
            if (args.Length > 3 && int.TryParse(args[3], out pid))
                for (int i = 0; i < 300 && Running(pid); i++) Thread.Sleep(100);
            Process.Start(new ProcessStartInfo(args[1], "\"" + args[0] + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(args[1]))
            });
            return 0;
        }

        static bool Running(int pid)
        {
            try { return !Process.GetProcessById(pid).HasExited; }
            catch (ArgumentException) { return false; }
        }
    }
}
