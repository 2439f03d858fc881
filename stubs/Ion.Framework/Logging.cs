// Stand-in for the Ion server's Ion.Framework.Logging: writes log lines to standard error.
using System;

namespace Ion.Framework.Logging
{
    public enum TraceModule
    {
        Analytics,
        IONLOGMODULE_SERVICE_USER1,
        IONLOGMODULE_CONTROL,
    }

    public enum TraceLevel
    {
        TRACE_DEBUG,
        TRACE_INFO,
        TRACE_WARNING,
        TRACE_ERROR,
        TRACE_FATAL,
    }

    public interface ILogger
    {
        void Log(TraceModule module, string message, Exception ex);
        void Log(TraceModule module, Exception ex);
        void Log(TraceModule module, TraceLevel level, string message);
        void Log(TraceModule module, TraceLevel level, string format, params object[] args);
    }

    public class IonLogger : ILogger
    {
        private static readonly IonLogger s_Instance = new IonLogger();

        public static ILogger GetInstance()
        {
            return s_Instance;
        }

        public void Log(TraceModule module, string message, Exception ex)
        {
            Write(module, TraceLevel.TRACE_ERROR, message + ": " + ex);
        }

        public void Log(TraceModule module, Exception ex)
        {
            Write(module, TraceLevel.TRACE_ERROR, ex.ToString());
        }

        public void Log(TraceModule module, TraceLevel level, string message)
        {
            Write(module, level, message);
        }

        public void Log(TraceModule module, TraceLevel level, string format, params object[] args)
        {
            Write(module, level, args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        private static void Write(TraceModule module, TraceLevel level, string message)
        {
            Console.Error.WriteLine("{0:HH:mm:ss.fff} {1} {2}: {3}", DateTime.Now, module, level, message);
        }
    }
}
