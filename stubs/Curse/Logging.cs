/*
 * Stand-in for Curse.Logging, which no registry here serves: a named LogCategory and the static
 * Logger write each line, with its level, its category, any data and any exception, to
 * System.Diagnostics.Trace.
 */
using System;
using System.Diagnostics;

namespace Curse.Logging
{
    public class LogCategory
    {
        private readonly string _name;

        public LogCategory(string name)
        {
            _name = name;
        }

        public void Debug(string message, object data = null) { Write("Debug", null, message, data); }
        public void Debug(Exception ex, string message, object data = null) { Write("Debug", ex, message, data); }
        public void Info(string message, object data = null) { Write("Info", null, message, data); }
        public void Info(Exception ex, string message, object data = null) { Write("Info", ex, message, data); }
        public void Warn(string message, object data = null) { Write("Warn", null, message, data); }
        public void Warn(Exception ex, string message, object data = null) { Write("Warn", ex, message, data); }
        public void Error(string message, object data = null) { Write("Error", null, message, data); }
        public void Error(Exception ex, string message, object data = null) { Write("Error", ex, message, data); }
        public void Fatal(string message, object data = null) { Write("Fatal", null, message, data); }
        public void Fatal(Exception ex, string message, object data = null) { Write("Fatal", ex, message, data); }

        private void Write(string level, Exception ex, string message, object data)
        {
            Trace.WriteLine($"[{level}] [{_name}] {message}" + (data == null ? "" : " " + data) + (ex == null ? "" : Environment.NewLine + ex));
        }
    }

    public static class Logger
    {
        private static readonly LogCategory Default = new LogCategory("Logger");

        public static void Debug(string message, object data = null) { Default.Debug(message, data); }
        public static void Debug(Exception ex, string message, object data = null) { Default.Debug(ex, message, data); }
        public static void Info(string message, object data = null) { Default.Info(message, data); }
        public static void Info(Exception ex, string message, object data = null) { Default.Info(ex, message, data); }
        public static void Warn(string message, object data = null) { Default.Warn(message, data); }
        public static void Warn(Exception ex, string message, object data = null) { Default.Warn(ex, message, data); }
        public static void Error(string message, object data = null) { Default.Error(message, data); }
        public static void Error(Exception ex, string message, object data = null) { Default.Error(ex, message, data); }
        public static void Fatal(string message, object data = null) { Default.Fatal(message, data); }
        public static void Fatal(Exception ex, string message, object data = null) { Default.Fatal(ex, message, data); }
    }
}
