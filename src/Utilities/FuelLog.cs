/*
 * Sends each log call to two loggers at once: the Curse.Logging Logger and Serilog's static Log.
 * Each level from Debug to Fatal has a plain overload and an exception overload, and each overload
 * passes the matching pair of logger methods to logHelper or logHelperEx. Curse receives the
 * message and the data object unchanged. Serilog receives one string, with the data turned into
 * text by flattenData through reflection and appended to the message.
 */
using System;
using System.Text;
using Curse.Logging;
using Serilog;

namespace Amazon.Fuel.Logging
{
    /// <summary>
    /// Wrappers for enabling smooth transition-by-replacement away from using Curse.Logging.Logger/Curse/Logger.Instance
    /// </summary>
    public static class FuelLog
    {
        /// <summary>
        /// Written in place of any property name, property value or whole flattening that throws,
        /// so flattenData returns a string instead of throwing.
        /// </summary>
        private const string RetrieveFailedStr = "<retrieve_failed>";

        #region Debug
        public static void Debug(Exception ex, String msg, Object data = null)
        {
            logHelperEx(ex, Logger.Debug, Serilog.Log.Debug, msg, data);
        }

        public static void Debug(String msg, Object data = null)
        {
            logHelper(Logger.Debug, Serilog.Log.Debug, msg, data);

        }
        #endregion

        #region Info
        public static  void Info(Exception ex, String msg, Object data = null)
        {
            logHelperEx(ex, Logger.Info, Serilog.Log.Information, msg, data);
        }

        public static void Info(String msg, Object data = null)
        {
            logHelper(Logger.Info, Serilog.Log.Information, msg, data);
        }

        #endregion

        #region Warn
        public static void Warn(Exception ex, String msg, Object data = null)
        {
            logHelperEx(ex, Logger.Warn, Serilog.Log.Warning, msg, data);
        }

        public static void Warn(String msg, Object data = null)
        {
            logHelper(Logger.Warn, Serilog.Log.Warning, msg, data);
        }
        #endregion

        #region Error
        public static void Error(Exception ex, String msg, Object data = null)
        {
            logHelperEx(ex, Logger.Error, Serilog.Log.Error, msg, data);
        }

        public static void Error(String msg, Object data = null)
        {
            logHelper(Logger.Error, Serilog.Log.Error, msg, data);

        }
        #endregion

        #region Fatal
        public static void Fatal(Exception ex, String msg, Object data = null)
        {
            logHelperEx(ex, Logger.Fatal, Serilog.Log.Fatal, msg, data);
        }

        public static void Fatal(String msg, Object data = null)
        {
            logHelper(Logger.Fatal, Serilog.Log.Fatal, msg, data);
        }
        #endregion

        /// <summary>
        /// Curse gets the raw message and data first, and only then is the message extended, so
        /// Info("Saved", new { Id = 5 }) reaches Serilog as Saved { Id='5' }; with null data both
        /// loggers get the message unchanged.
        /// </summary>
        private static void logHelper(Action<String, Object> curseLogger, Action<String> serilogLogger, String msg, Object data = null)
        {
            curseLogger(msg, data);
            if (data != null)
            {
                msg = msg + " { " + flattenData(data) + " }";
            }
            serilogLogger(msg);
        }

        /// <summary>
        /// Works like logHelper for the exception overloads, but wraps the flattened data in
        /// parentheses instead of braces, so the same data gives Saved (Id='5').
        /// </summary>
        private static void logHelperEx(Exception ex, Action<Exception, String, Object> curseLogger, Action<Exception, String> serilogLogger, String msg, Object data = null)
        {
            curseLogger(ex, msg, data);
            if (data != null)
            {
                msg += $" ({flattenData(data)})";
            }
            serilogLogger(ex, msg);
        }

        /// <summary>
        /// Lists each readable public property as Name='value', joined with commas in the order
        /// reflection returns them.
        /// </summary>
        private static String flattenData(Object data)
        {
            try
            {
                var sb = new StringBuilder();
                // sep stays empty for the first pair, so no leading comma appears.
                var sep = "";
                foreach (var pi in data.GetType().GetProperties())
                {
                    if (pi.CanRead)
                    {
                        String name;
                        try { name = pi.Name; } catch (Exception) { name = RetrieveFailedStr; }
                        String val;
                        // A null property value throws on ToString and lands here, so it prints as
                        // <retrieve_failed>; indexed properties also fail here because no index is
                        // passed.
                        try { val = pi.GetValue(data).ToString(); } catch (Exception) { val = RetrieveFailedStr; }
                        sb.Append($"{sep}{name}='{val}'");
                        sep = ", ";
                    }
                }
                return  sb.ToString();
            }
            catch(Exception)
            {
                return RetrieveFailedStr;
            }
        }
    }
}
