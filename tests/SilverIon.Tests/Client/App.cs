// Stands in for SilverIon's App (a WPF Application, which Mono can't load): only the static members the
// other files call. Logging is off in the program too (ms_DebugLogEnabled false), so Log does nothing.
namespace SilverIon
{
    public class App
    {
        public static bool IsJoystickSupported { get { return false; } }
        public static void Log(string message) { }
        public static void LogTime(string message) { }
    }
}
