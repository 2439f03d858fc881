// Stand-in for the Ion server's board information, versions and transacted files (Ion.Framework).
using System;
using System.IO;
using System.Linq;

namespace Ion.Framework
{
    public enum BoardInfoBoard
    {
        CoreBoard,
        BOARD_SELF = CoreBoard,
        BOARD_ALL,
    }

    public enum BoardInfoCpu
    {
        CoreBoard,
        BOARD_CPU_SELF = CoreBoard,
    }

    // The older and newer names of one board, product or add-on share a value.
    public enum BoardInfoBoardType
    {
        BOARD_UNKNOWN,
        CORE,
        IAI,
        BOARD_PODIUM = CORE,
        BOARD_BRONZE = IAI,
    }

    public enum BoardInfoProductId
    {
        UNKNOWN,
        CORE,
        IAI,
        PRODUCT_ELVOLIO_DCU = CORE,
    }

    public enum BoardInfoAddonType
    {
        Core2CAM,
        BOARD_PLUGIN_AEODRS = Core2CAM,
    }

    public class BoardInfoBoardCpuInfo
    {
        public BoardInfoBoardCpuInfo(BoardInfoBoard board, BoardInfoCpu cpu)
        {
        }
    }

    public class BoardInfoString
    {
        public string value;
    }

    /// <summary>The board the server runs on, from the setting ION_BOARD ("key=value;...", keys type, product,
    /// addons (comma-separated), version, videoinputs, serial; by default a CORE board of product CORE).</summary>
    public static class BoardInfoWrapper
    {
        public delegate void SystemBootedDelegate();

        public static event SystemBootedDelegate OnSystemBooted;

        public static bool SystemBooted { get; private set; }

        /// <summary>Called by the host once its services exist.</summary>
        public static void RaiseSystemBooted()
        {
            SystemBooted = true;
            OnSystemBooted?.Invoke();
        }

        public static BoardInfoBoardType GetBoardType(BoardInfoBoard board)
        {
            return (BoardInfoBoardType)Enum.Parse(typeof(BoardInfoBoardType), Setting("type", "CORE"), true);
        }

        public static BoardInfoProductId GetProductId()
        {
            return (BoardInfoProductId)Enum.Parse(typeof(BoardInfoProductId), Setting("product", "CORE"), true);
        }

        public static bool IsAddonBoardPresent(BoardInfoBoard board, BoardInfoCpu cpu, BoardInfoAddonType addon)
        {
            return Setting("addons", "").Split(',').Where(a => a.Trim().Length > 0)
                .Any(a => (BoardInfoAddonType)Enum.Parse(typeof(BoardInfoAddonType), a.Trim(), true) == addon);
        }

        public static IonVersion GetBoardVersion(BoardInfoBoard board)
        {
            return new IonVersion(Setting("version", "1.0.0.0"));
        }

        public static int GetVideoInputCount(BoardInfoBoardCpuInfo info)
        {
            return int.Parse(Setting("videoinputs", "2"));
        }

        public static void GetBoardSerialNumberString(BoardInfoBoard board, ref BoardInfoString serial)
        {
            serial.value = Setting("serial", "0000000000");
        }

        private static string Setting(string key, string fallback)
        {
            foreach (string pair in (Environment.GetEnvironmentVariable("ION_BOARD") ?? string.Empty).Split(';'))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                if (parts.Length == 2 && string.Equals(parts[0].Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return parts[1].Trim();
                }
            }
            return fallback;
        }
    }

    /// <summary>A dotted version number, equal by value.</summary>
    public class IonVersion
    {
        private readonly Version m_Version;

        public IonVersion(string version)
        {
            m_Version = new Version(version);
        }

        public override bool Equals(object obj)
        {
            return obj is IonVersion && m_Version.Equals(((IonVersion)obj).m_Version);
        }

        public override int GetHashCode()
        {
            return m_Version.GetHashCode();
        }

        public override string ToString()
        {
            return m_Version.ToString();
        }

        public static bool operator ==(IonVersion a, IonVersion b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(IonVersion a, IonVersion b)
        {
            return !(a == b);
        }
    }

    /// <summary>Files written in a transaction: the stream writes over a copy of the file, which replaces the file
    /// when the stream closes. OpenAlways opens what the file holds, or an empty file where there is none.</summary>
    public static class TransactedFile
    {
        public enum CreationOption
        {
            OpenAlways,
        }

        public static bool Exists(string path)
        {
            return File.Exists(path);
        }

        public static Stream CreateFileStream(string path, CreationOption option)
        {
            if (File.Exists(path))
                File.Copy(path, path + ".transaction", true);
            return new CommitStream(path);
        }

        private class CommitStream : FileStream
        {
            private readonly string m_Target;

            public CommitStream(string target)
                : base(target + ".transaction", FileMode.OpenOrCreate)
            {
                m_Target = target;
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                if (disposing && File.Exists(m_Target + ".transaction"))
                {
                    File.Delete(m_Target);
                    File.Move(m_Target + ".transaction", m_Target);
                }
            }
        }
    }
}
