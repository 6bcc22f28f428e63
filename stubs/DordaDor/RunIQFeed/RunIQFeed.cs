// Stand-in for RunIQFeed.exe, the launcher that 005's IQ feed starts beside the program once the
// DordaDor feed program is installed (the EXEDIR entry its installer writes; m4env.sh makes that
// entry for the stand-in). The real launcher starts the feed program and lives as long as it runs;
// the feed treats the launcher's exit as the feed program's end. Plain: the stand-in feed program
// (stubs/DordaDor) needs no process, so this one only lives as long as the program that started it.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace DordaDor
{
    public static class RunIQFeed
    {
        public static void Main()
        {
            // The starter's process id: the field after the state in /proc/self/stat.
            var stat = File.ReadAllText("/proc/self/stat");
            var parent = int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
            while (IsRunning(parent))
                Thread.Sleep(1000);
        }

        private static bool IsRunning(int id)
        {
            try { return !Process.GetProcessById(id).HasExited; }
            catch (ArgumentException) { return false; }
        }
    }
}
