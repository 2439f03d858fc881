// Stand-in for the Ion server's operating-system helpers (Ion.Framework.Helpers): temp folder, shell commands,
// reboot requests, memory figures and Unix socket end points.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Ion.Framework.Helpers
{
    public static class OSHelper
    {
        /// <summary>The server's temp folder: tmp under the server root (see EnvironmentInfo).</summary>
        public static string TempDir
        {
            get { return EnvironmentInfo.GetRootDirectory().CreateSubdirectory("tmp").FullName; }
        }
    }

    public static class LinuxHelper
    {
        public static readonly List<string> Commands = new List<string>();

        /// <summary>Runs the command line with /bin/sh and waits for it; `sync` is only recorded.</summary>
        public static void ExecuteLinuxCommand(string commandLine)
        {
            lock (Commands)
            {
                Commands.Add(commandLine);
            }
            if (commandLine != "sync")
            {
                using (Process process = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + commandLine + "\"") { UseShellExecute = false }))
                {
                    process.WaitForExit();
                }
            }
        }
    }

    /// <summary>Reboots are only recorded.</summary>
    public static class SystemReboot
    {
        public static readonly List<string> Requests = new List<string>();

        public static void DelayedReboot(int milliseconds)
        {
            lock (Requests)
            {
                Requests.Add("DelayedReboot " + milliseconds);
            }
        }

        public static void Reboot()
        {
            lock (Requests)
            {
                Requests.Add("Reboot");
            }
        }
    }

    public static class IonPerformanceCounter
    {
        /// <summary>Available memory in percent of the total, from /proc/meminfo.</summary>
        public static int MemFreePercent
        {
            get
            {
                Dictionary<string, long> info = File.ReadAllLines("/proc/meminfo").Select(l => l.Split(':'))
                    .ToDictionary(p => p[0], p => long.Parse(p[1].Trim().Split(' ')[0]));
                return (int)(info["MemAvailable"] * 100 / info["MemTotal"]);
            }
        }
    }

    /// <summary>The end point of a Unix socket, as Mono.Posix gives it.</summary>
    public class UnixEndPoint : Mono.Unix.UnixEndPoint
    {
        public UnixEndPoint(string path)
            : base(path)
        {
        }
    }
}
