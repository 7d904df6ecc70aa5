/*
 * Adds a Serilog extension that hands every log event, rendered, to a Curse LogCategory at the
 * matching level.
 */
using Curse.Logging;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Serilog
{
    public static class CurseLogExtension
    {
        /// <summary>
        /// Forwards every event it receives; it has no level check of its own, so only the logger's
        /// minimum level limits what reaches the category.
        /// </summary>
        private class CurseLogSink : ILogEventSink
        {
            private readonly LogCategory _category;

            public CurseLogSink(LogCategory category)
            {
                _category = category;
            }

            public void Emit(LogEvent logEvent)
            {
                // The template is rendered once with its property values filled in, and that text
                // goes to whichever method the level picks, together with logEvent.Exception,
                // which may be null.
                var message = logEvent.RenderMessage();
                switch (logEvent.Level)
                {
                    case LogEventLevel.Verbose:
                    case LogEventLevel.Debug:
                        _category.Debug(logEvent.Exception, message);
                        break;
                    case LogEventLevel.Information:
                        _category.Info(logEvent.Exception, message);
                        break;
                    case LogEventLevel.Warning:
                        _category.Warn(logEvent.Exception, message);
                        break;
                    case LogEventLevel.Error:
                        _category.Error(logEvent.Exception, message);
                        break;
                    // Takes Fatal and any level value outside the named ones, so no event is
                    // dropped for its level.
                    default:
                        _category.Fatal(logEvent.Exception, message);
                        break;
                }
            }
        }

        /// <summary>
        /// Copies log events to the given Curse log category.
        /// </summary>
        public static LoggerConfiguration CurseLog(this LoggerSinkConfiguration sinkConfiguration, LogCategory category)
        {
            // Used as WriteTo.CurseLog(category); it returns the LoggerConfiguration so further
            // calls chain.
            return sinkConfiguration.Sink(new CurseLogSink(category));
        }
    }
}
