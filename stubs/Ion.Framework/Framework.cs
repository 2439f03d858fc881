// Stand-in for the Ion server's environment (folders, platform), helpers and event handler type
// (Ion.Framework, Ion.Framework.CoreEx, Ion.Framework.Helpers).
using System;
using System.Diagnostics;
using System.IO;

namespace Ion.Framework
{
    /// <summary>The server's folders, under the root the setting ION_ROOT names (default: ion under the temp directory).</summary>
    public static class EnvironmentInfo
    {
        public static DirectoryInfo GetRootDirectory()
        {
            return Directory.CreateDirectory(Environment.GetEnvironmentVariable("ION_ROOT") ?? Path.Combine(Path.GetTempPath(), "ion"));
        }

        public static DirectoryInfo GetDatabaseDirectory()
        {
            return GetRootDirectory().CreateSubdirectory("database");
        }

        public static DirectoryInfo GetPrivateDataStoreDirectory(Guid id, bool roaming)
        {
            return GetRootDirectory().CreateSubdirectory(Path.Combine("private", id.ToString()));
        }

        public static DirectoryInfo GetIonAppDirectory()
        {
            return GetRootDirectory().CreateSubdirectory("app");
        }

        public static DirectoryInfo GetIonDataDirectory()
        {
            return GetRootDirectory().CreateSubdirectory("iondata");
        }

        public static bool IsUnixPlatform()
        {
            return Environment.OSVersion.Platform == PlatformID.Unix;
        }
    }
}

namespace Ion.Framework.CoreEx
{
    /// <summary>Handler of the events a service hands on to its listeners.</summary>
    public delegate void GenericEventHandler(string sender, string topic, EventArgs e);
}

namespace Ion.Framework.Helpers
{
    public static class ProfilerHelper
    {
        private static readonly System.Collections.Generic.Dictionary<string, Stopwatch> s_Watches = new System.Collections.Generic.Dictionary<string, Stopwatch>();

        public static void Start(string name, string module)
        {
            lock (s_Watches)
            {
                s_Watches[module + "/" + name] = Stopwatch.StartNew();
            }
        }

        public static void Stop(string name, string module)
        {
            Stopwatch watch;
            lock (s_Watches)
            {
                if (!s_Watches.TryGetValue(module + "/" + name, out watch))
                {
                    return;
                }
                s_Watches.Remove(module + "/" + name);
            }
            Debug.WriteLine("{0}/{1}: {2} ms", module, name, watch.ElapsedMilliseconds);
        }
    }
}
